/*
 * Manages the coin reward display above an NPC's food. The constructor gathers the CoinsAni
 * children as coins, along with their starting positions, and their own children as hidden
 * particles, then hands these lists to a CoinFly on the same object. SetFoodGoldAnim shows the
 * amount and restarts the pop animation. SetGoldFlyAnim then sends the coins to a target; once
 * CoinFly reports that all have arrived, the display hides and resets, and the caller's callback
 * runs. A show/hide state lets a fly start only after a show.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using System.Collections.Generic;


/// <summary>
/// NPC食物的金币显示
/// </summary>
public class NPCFoodGoldVO
{
    private Transform trans = null;
    private Vector3 starPos = Vector3.zero;
    private Text valTxt = null;
    private GoldState state = GoldState.hide;
    private List<Transform> goldTranList = new List<Transform>();
    private List<Vector3> coinPosList = new List<Vector3>();
    private List<Transform> particleList = new List<Transform>();
    private Animator animator = null;
    private CoinFly coinFly = null;
    private Action FlyEnd = null;

    public NPCFoodGoldVO(RectTransform rectTran, RectTransform selfTrans) {
        trans = selfTrans;
        starPos = trans.position;
        valTxt = selfTrans.Find<Text>("Text");
        if (valTxt == null) DortanorLog.Error(new object[] { "查找不到对应的Text数值："+selfTrans.name });
        trans.gameObject.SetActive(false);
        state = GoldState.hide;

        goldTranList.Clear();
        coinPosList.Clear();
        particleList.Clear();
        // The CoinsAni child must exist. Its children become coins with their starting local
        // positions, and their grandchildren become hidden particles, so 3 coins with 2 particles
        // each give 3 coins and 6 particles.
        Transform coinsAniTrans = selfTrans.Find("CoinsAni");
        coinFly = coinsAniTrans.GetComponent<CoinFly>();
        if (coinFly == null) coinFly = coinsAniTrans.gameObject.AddComponent<CoinFly>();

        animator = coinsAniTrans.GetComponent<Animator>();
        if (animator == null) DortanorLog.Error(new object[] { "查找不到动画控制器" });
        int len = coinsAniTrans.childCount;
        for (int i =0;i< len; i++) {
            Transform curTrans = coinsAniTrans.GetChild(i);
            goldTranList.Add(curTrans);
            coinPosList.Add(curTrans.localPosition);

            int pNum = curTrans.childCount;
            for (int j = 0; j < pNum; j++) {
                Transform pTrans =curTrans.GetChild(j);
                if (pTrans == null) continue;
                pTrans.gameObject.SetActive(false);
                particleList.Add(pTrans);
            }

        }


        // CoinFly keeps these same list instances for its flights.
        coinFly.InitCoinFlyData(goldTranList, coinPosList, particleList);

    }

    private void InitGoldNum( int goldNum) {
        // Negative amounts are shown as +0.
        if (goldNum < 0) goldNum = 0;
        valTxt.text = "+"+goldNum.ToString();
    }

    public void SetFoodGoldAnim( int goldNum) {
        InitGoldNum(goldNum);
        trans.gameObject.SetActive(true);
        state = GoldState.show;
        for (int i = 0; i < goldTranList.Count; i++) goldTranList[i].gameObject.SetActive(true);
        animator.enabled = true;
        DOTweenAnimation tweenAnim =trans.GetComponent<DOTweenAnimation>();
        // Without a tween component the method stops here, before the particles are hidden.
        if (tweenAnim == null) {
            DortanorLog.Error(new object[] { "组件上面没有绑定DOTween动画:"});
            return;
        }
        tweenAnim.DORestart();
        for (int i = 0; i < particleList.Count; i++)
            particleList[i].gameObject.SetActive(false);

    }

    public void SetGoldFlyAnim(Transform endTran,Action OnFlyEnd) {
        // Runs only after a show. The state turns to hide at once, so a second call during the
        // flight does nothing.
        if (state == GoldState.hide) return;
        animator.enabled = false;
        valTxt.text = string.Empty;
        state = GoldState.hide;
        USoundManager.Play("收钱");//////金币飞到目标点声音////
        Vector3 endPos = endTran.position;
        trans.gameObject.SetActive(true);
        FlyEnd = OnFlyEnd;
        coinFly.StartCoinFly(endTran, OnCoinFlyEnd);
    }

    /// <summary>
    /// The display is hidden and reset before the caller's callback runs.
    /// </summary>
    private void OnCoinFlyEnd() {
        HideUI();
        if (FlyEnd != null) FlyEnd();
    }

    private void HideUI() {
        trans.gameObject.SetActive(false);
        trans.position = starPos;
        valTxt.text = "0";
        for (int i = 0; i < particleList.Count; i++)
            particleList[i].gameObject.SetActive(false);
    }


    public bool GetGoldState() {
        // True while no gold is waiting to fly.
        return state == GoldState.hide;
    }

    private enum GoldState {
        hide = 0,
        show =1
    }
}
