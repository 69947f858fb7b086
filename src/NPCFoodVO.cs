/*
 * Each instance manages one dish slot in a customer's order. The constructor copies the scale of a
 * "Food" template, destroys the template and hides the slot's completion marker. SetFood stores
 * the dish data, and Show then borrows a dish transform from the stuff manager and places it under
 * "FoodParent". The click overload of CheckFood sends a borrowed copy flying onto that dish and
 * then pops the completion marker. foodState moves from unfinished to Fly to Complete, and Show
 * and Hide reset it. Hide and InitFoodTran hand borrowed transforms back to the stuff manager's
 * parent.
 */
using UnityEngine;
using DG.Tweening;
using Dortanor;
using UnityEngine.UI;
using System;

public class NPCFoodVO
{
    //-----数据-----
    public int ind { get; private set; }//位置信息
    private bool hasFood = false; //是否有食物
    private UDataFood data;//数据
    private RectTransform foodTrans;//原料父级信息
    private Vector3 specialPos = Vector3.zero;//特殊位置
    public Vector3 foodScale = Vector3.one;
    private GameObject completeObj; //完成信息
    private RectTransform completeTrans;
    private FoodState foodState = FoodState.unfinished;//是否已完成
    private Transform foodParent = null; //食物的父级
    private Transform flyFoodTran = null; //飞行原料的父级

    private LevelStuffMgr stuffMgr; //关卡原料管理器

    public NPCFoodVO(int ind, Transform parentTrans)
    {
        stuffMgr = UPanelBase<GameUI>.Instance.stuffMgr;
        // The stored index is zero-based, but lookups use the number that was passed in: an
        // argument of 1 finds "Food1" and "Food1Complete" and stores 0.
        this.ind = ind - 1;
        RectTransform cloneTrans = DortanorMonoUtil.Find<RectTransform>(parentTrans, "Food" + ind);
        foodScale = cloneTrans.localScale;
        // The template is only read for its scale. Show places a transform taken from the stuff
        // manager in its place.
        GameObject.Destroy(cloneTrans.gameObject);

        completeTrans = DortanorMonoUtil.Find<RectTransform>(parentTrans, "Food" + ind + "Complete");
        completeObj = completeTrans.gameObject;
        completeObj.SetActive(false);

        foodParent = parentTrans.Find("FoodParent");
        Hide();
    }

    public void SetFood(UDataFood data, Vector3 pos)
    {
        this.data = data;
        hasFood = true;
        specialPos = pos;
    }

    public void Show(int index)
    {
        if (!hasFood)
        {
            return;
        }
        foodState = FoodState.unfinished;
        foodTrans = stuffMgr.GetFoodTrans(data.id);
        if (foodTrans == null)
            DortanorLog.Error("食物创建失败");
        foodTrans.SetParent(foodParent);
        foodTrans.localScale = foodScale;
        foodTrans.gameObject.SetActive(true);
        completeObj.SetActive(false);
        // This must run after foodTrans is assigned above, because SetFoodPostion moves foodTrans.
        SetFoodPostion(specialPos);
        InitFoodTran();
    }

    public void SetFoodPostion(Vector3 specialPos)
    {
        if (!hasFood)
            return;
        // Applying the anchored position and then zeroing local x and z keeps only the vertical
        // placement from specialPos. The dish and its marker end up centred horizontally under
        // their parents.
        foodTrans.anchoredPosition = specialPos;
        foodTrans.localPosition = new Vector3(0, foodTrans.localPosition.y, 0);
        completeTrans.anchoredPosition = specialPos;
        completeTrans.transform.localPosition = new Vector3(0, completeTrans.transform.localPosition.y, 0);
    }

    public int GetFoodGoldNum
    {
        get
        {
            if (!hasFood)
                return 0;
            return CalculateFoodGoldNum();
        }
    }

    /// <summary>
    /// The total adds the level gold of every id in data.stuff and of every comma-separated id in
    /// stuff_gold. For example, stuff {3,5} worth 10 and 20 plus stuff_gold "7" worth 15 gives 45.
    /// </summary>
    private int CalculateFoodGoldNum()
    {
        int num = 0;
        int[] foodArr = data.stuff;
        for (int i = 0; i < foodArr.Length; i++)
        {
            int lvGold = GetStuffLvGold(foodArr[i]);
            num += lvGold;
        }
        if (string.IsNullOrEmpty(data.stuff_gold))
            return num;
        string[] goldStuffIds = data.stuff_gold.Split(',');
        for (int i = 0; i < goldStuffIds.Length; i++)
        {
            int id = int.Parse(goldStuffIds[i]);
            int lvGold = GetStuffLvGold(id);
            num += lvGold;
        }
        return num;
    }

    /// <summary>
    /// goldNum holds one semicolon-separated value per level, and level lv reads entry lv-1. With
    /// "10;20;30", level 2 gives 20, and level 0 falls back to the first entry, 10. An unknown
    /// stuff id adds 0.
    /// </summary>
    private int GetStuffLvGold(int stuffId)
    {
        //获取原料数据
        UDataStuff stuffData = DataManagerFood.GetStuff(stuffId);
        if (stuffData == null)
        {
            DortanorLog.Error("原料数据查找失败:" + stuffId);
            return 0;
        }
        //原料对应的等级
        int lv = PlayerDataManager.GetStuffLv(stuffData);
        int num = 0;
        if (lv > 0)
            num = int.Parse(stuffData.goldNum.Split(';')[lv - 1]);
        else
            num = int.Parse(stuffData.goldNum.Split(';')[0]);
        return num;
    }

    /// <summary>
    /// Clearing hasFood makes GetFoodGoldNum return 0 and both CheckFood overloads ignore this slot
    /// until SetFood runs again.
    /// </summary>
    public void Hide()
    {
        hasFood = false;
        foodState = FoodState.unfinished;
        if (foodTrans != null)
        {
            foodTrans.gameObject.SetActive(false);
            foodTrans.SetParent(UPanelBase<GameUI>.Instance.stuffMgr.FoodStuffParent());
            foodTrans = null;
        }
        completeObj.SetActive(false);
        InitFoodTran();
    }
    //初始化飞出来的原料
    private void InitFoodTran()
    {
        if (flyFoodTran != null)
        {
            flyFoodTran.DOKill(false);
            flyFoodTran.gameObject.SetActive(false);
            flyFoodTran.SetParent(stuffMgr.FoodStuffParent());
            flyFoodTran = null;
        }
    }

    //点击原料，原料飞
    public FoodState CheckFood(int foodId, Transform clickTran,
        Action<NPCVO> OnFoodMoveEnd, NPCVO vo)
    {
        // The result is Fly only when this slot's dish matches and is not already flying or
        // complete. Repeated clicks during a flight return unfinished and spawn no second copy.
        if (!hasFood || foodTrans == null)
            return FoodState.unfinished;
        if (data.id == foodId)
        {
            if (foodState == FoodState.Fly || foodState == FoodState.Complete)
                return FoodState.unfinished;
            foodState = FoodState.Fly;
            flyFoodTran = stuffMgr.GetFoodTrans(foodId);
            flyFoodTran.localScale = foodScale;
            // The copy starts at the clicked object's x and y with z forced to 0.
            flyFoodTran.position = new Vector3(clickTran.position.x, clickTran.position.y, 0);
            flyFoodTran.gameObject.SetActive(true);
            flyFoodTran.DOKill(false);
            // The target is the dish's world position taken when the tween starts, and the flight
            // lasts 0.5 seconds.
            flyFoodTran.DOMove(foodTrans.position, 0.5f).OnComplete(() =>
            {
                // When the copy lands it is returned first, and marking the slot Complete makes
                // later matching clicks return unfinished.
                InitFoodTran();
                foodState = FoodState.Complete;
                if (foodTrans != null)
                {
                    foodTrans.gameObject.SetActive(false);
                    foodTrans.SetParent(UPanelBase<GameUI>.Instance.stuffMgr.FoodStuffParent());
                    foodTrans = null;
                }
                //显示食物完成
                completeObj.transform.localScale = Vector3.zero;
                completeObj.SetActive(true);
                // The marker grows from scale 0 to 1 over 0.2 seconds and stays for 0.8 seconds.
                // Then it hides and OnFoodMoveEnd receives vo.
                completeObj.transform.DOScale(1f, 0.2f).OnComplete(() =>
                {
                    DOVirtual.DelayedCall(0.8f, () =>
                    {
                        completeObj.SetActive(false);
                        if (OnFoodMoveEnd != null)
                            OnFoodMoveEnd(vo);
                    });
                });

                //计算连击数
                UPanelBase<GameUI>.Instance.npcMgr.CalculateDoubleHit();
            });
            // The click returns Fly straight away. Complete is only set when the tween finishes.
            return foodState;
        }
        else
        {
            return FoodState.unfinished;
        }
    }

    //表格上Normal类型的检查是否对应的order表的食物
    public bool CheckFood(int foodId)
    {
        // This overload only tests the slot: it returns true for a matching dish that is still
        // unfinished, and plays no animation.
        if (!hasFood)
            return false;
        if (data.id == foodId)
        {
            if (foodState == FoodState.unfinished)
                return true;
            return false;
        }
        else
        {
            return false;
        }
    }

    //获取食物Id
    public int GetFoodId()
    {
        // A result of 0 means the slot needs nothing, whether it is empty, flying or already
        // complete.
        if (!hasFood || data == null || foodState != FoodState.unfinished)
            return 0;
        return data.id;
    }
}
