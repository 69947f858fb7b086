/*
 * Represents one NPC's order: three food slots built from the children Food1 to Food3, plus slider
 * and background images and a combo counter. SetFood places each food according to the order's
 * total count and raises foodCount, the number of foods still unserved. CheckFood offers a served
 * food id to the slots in turn. A finished serve lowers foodCount either directly or through
 * OnFoodMoveComplete, which also re-lays out the remaining foods. IsComplete is true once
 * foodCount reaches zero, and Hide resets it for reuse.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;

/// <summary>
/// NPC食物分组
/// </summary>
public class NPCFoodGroupVO
{
    private List<NPCFoodVO> foodList = new List<NPCFoodVO>();
    private RectTransform trans;
    private GameObject obj;
    private int foodCount = 0;
    private int index = 0;
    private List<Image> sldList = new List<Image>();
    private List<Image> BgList = new List<Image>();
    private List<Vector3> foodPosList = new List<Vector3>();
    private Transform doubleHitTran = null;
    private Text doubleHitTxt = null;
    private Tween doubleHitHide = null;
    private Transform sliderParent =null;
    public Transform GetSliderParent() {
        return sliderParent;
    }

    /// <summary>
    /// Gate for OnFoodMoveComplete, which counts a finished move only while this is true.
    /// </summary>
    private bool isCheckComplete = false;
    /// <summary>
    /// 食物移动返回回调
    /// </summary>
    private Action<NPCVO> MoveBackFunc = null;

    public NPCFoodGroupVO(RectTransform trans) {
        this.trans = trans;
        obj = trans.gameObject;
        sldList.Clear();
        foodPosList.Clear();
        Transform parentTran = trans.Find("Slider");
        for (int i = 0; i < parentTran.childCount; i++) {
            Image img = parentTran.GetChild(i).GetComponent<Image>();
            sldList.Add(img);
        }

        sliderParent = parentTran;

        doubleHitTran =trans.Find("DoubleHit");
        doubleHitTran.gameObject.SetActive(false);
        doubleHitTxt =doubleHitTran.Find<Text>("doubleHit");

        BgList.Clear();
        Transform bgTran = trans.Find("bg");
        for (int i = 0; i < bgTran.childCount; i++) {
            Image img = bgTran.GetChild(i).GetComponent<Image>();
            BgList.Add(img);
        }

        Vector2 groupPos = trans.anchoredPosition;
        // Slot positions are the group's anchored position plus each FoodN's anchored position,
        // stored as indices 0 to 2 for Food1 to Food3.
        for (int i = 1; i < 4; i++) {
            RectTransform rectTran = trans.Find<RectTransform>("Food" + i);
            Vector3 foodPos = groupPos + rectTran.anchoredPosition;
            foodPosList.Add(foodPos);
            NPCFoodVO foodVo = new NPCFoodVO(i, trans);
            foodList.Add(foodVo);

        }

        obj.SetActive(false);
       
        SetImageAlter(BgList[1]);
    }

    private void SetImageAlter( Image img) {
        // Loops forever, fading alpha to 0.5 and back every 0.5 seconds; GetFoodBg returns this
        // same image.
        img.DOFade(0.5f,0.5f).SetLoops(-1,LoopType.Yoyo);
        img.gameObject.SetActive(false);
    }

    public List<Image> GetFoodSlider() {
        return sldList;
    }

    public Image GetFoodBg() {
        return BgList[1];
    }

    public void SetFood(int ind, UDataFood foodData,int totleCnt) {
        Vector3 pos = CalculateFoodPos(totleCnt, ind);
        foodList[ind].SetFood(foodData, pos);
        foodCount++;
        index++;

    }
    
    /// <summary>
    /// 计算食物的位置
    /// </summary>
    private Vector3 CalculateFoodPos( int totleCnt,int index) {
        // One food uses the middle slot. Two foods use their own slots shifted down 25 units, so
        // total 2 and index 1 give foodPosList[1] + (0, -25, 0). Three foods use their own slots.
        if (totleCnt <= 1) {
            //只有一个食物的情况
            return foodPosList[1];
        } else if (totleCnt == 2) {
            //两个食物的情况
            return foodPosList[index]+new Vector3(0,-25,0);
        } else {
            return foodPosList[index];
        }
        
    }

    /// <summary>
    /// 设置食物组动画
    /// </summary>
    public void SetFoodGroupAnim() {
        if (obj == null) {
            DortanorLog.Error(new object[] { "食物组对象为空:" });
            return;
        }

        DOTweenAnimation tweenAnim = obj.GetComponent<DOTweenAnimation>();
        if (tweenAnim != null) tweenAnim.DORestart();
    }

    public void Show() {
        for (int i = 0; i < foodList.Count; i++) foodList[i].Show(i);
        obj.SetActive(true);

    }

    public void Hide() {
        for (int i = 0; i < foodList.Count; i++) foodList[i].Hide();
        foodCount = 0;
        index = 0;
        obj.SetActive(false);
    }

    public int GetOrderGoldNum() {
        int goldNum = 0;
        for (int i = 0; i < foodList.Count; i++) goldNum += foodList[i].GetFoodGoldNum;
        return goldNum;
    }

    public bool IsComplete() {
        return foodCount == 0;
    }

    public List<NPCFoodVO> GetNPCFoodList() {
        return foodList;
    }


    public bool CheckFood(int foodId, Transform clickTran,Action<NPCVO> MoveBackFunc,NPCVO vo) {

        isCheckComplete = true;
        this.MoveBackFunc = MoveBackFunc;
        // The first slot that answers Fly or Complete ends the scan. Fly leaves the counting to
        // OnFoodMoveComplete, while Complete counts at once and calls the callback directly.
        for (int i = 0; i < foodList.Count; i++) {
            FoodState state= foodList[i].CheckFood(foodId, clickTran,OnFoodMoveComplete,vo);
            if (state == FoodState.Fly) {
                isCheckComplete = true;
                return true;
            }else if (state == FoodState.Complete) {
                foodCount--;
                MoveBackFunc(vo);
                // this.MoveBackFunc was just set from the parameter, so a non-null callback closes
                // the gate, and OnFoodMoveComplete will not count this food again.
                if (this.MoveBackFunc != null) isCheckComplete = false;
                return true;

            }
        }

        return false;

    }

    private void OnFoodMoveComplete(NPCVO npcVo) {
        if (!isCheckComplete) return;
        // Stopping at zero keeps the count from going negative.
        if (!(foodCount > 0)) return;
        foodCount--;
        if (this.MoveBackFunc != null) MoveBackFunc(npcVo);

        if (!(foodCount > 0)) return;
        // The remaining foods are re-laid out for the new count, so after one of three is served,
        // the two left take slots 0 and 1 shifted down 25 units.
        for (int i = 0; i < foodCount; i++) {
            Vector3 foodPos = CalculateFoodPos(foodCount, i) ;
            NPCFoodVO foodVO =GetNPCFoodVo(i);
            foodVO.SetFoodPostion(foodPos);
        }

    }

    private NPCFoodVO GetNPCFoodVo(int index) {
        int canUseFoodIndex = 0;
        for (int i = 0; i < foodList.Count; i++) {
            // Only slots with a non-zero food id count, so index picks the n-th occupied slot; the
            // result is null when fewer slots are occupied.
            if (foodList[i].GetFoodId() != 0) {
                if (index == canUseFoodIndex)
                    return foodList[i];
                canUseFoodIndex++;
            }

        }

        return null;
    }

    public void ShowDoubleHitNum(int num) {
        // A combo of 1 or less shows nothing.
        if (num <= 1) return;
        doubleHitTxt.text = "+" + num;
        doubleHitTran.gameObject.SetActive(true);
        // A new combo restarts the 0.8 seconds.
        if (doubleHitHide != null) doubleHitHide.Kill();
        doubleHitHide = DOVirtual.DelayedCall(0.8f,()=> {
            doubleHitTran.gameObject.SetActive(false);
        });
    }

}
