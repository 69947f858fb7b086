/*
 * Modal panel offering to spend a consumable item to recover from a level setback: too little
 * time, too few targets, or a failed condition. Show stores the item type, the callbacks and the
 * level manager, then calls InitUI. InitUI shows the matching sub-panel, loads stage data keyed by
 * the item type and shows the owned count. Using the item takes one from the stock and hands
 * control back through the use callback. With no stock, it opens the buy panel and retries after a
 * successful purchase.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UseItemUI : UPanelBase<UseItemUI>
{
    #region 成员变量
    public const string C_NAME = "UseItemUI";

    #endregion
    /// <summary>
    /// All fields must be set before InitUI, because it reads curItemType and levelMgr.
    /// </summary>
    public static void Show(eItemType itemType, System.Action OnCancleClicks, System.Action<eItemType> UseItem, GameLevelMgr levelMgr)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<UseItemUI>.Instance.OnCancleFunc = OnCancleClicks;
        UPanelBase<UseItemUI>.Instance.curItemType = itemType;
        UPanelBase<UseItemUI>.Instance.levelMgr = levelMgr;
        UPanelBase<UseItemUI>.Instance.itemUseFunc = UseItem;
        UPanelBase<UseItemUI>.Instance.InitUI();
    }
    public override void _OnEnable()
    {
        USoundManager.Play("UI弹出音效");
        base._OnEnable();
        // The listener is added on enable and removed on disable, so the count label refreshes
        // only while the panel is visible.
        DataManager.addListener(OnItemNumChanged);
        // Makes the back action behave exactly like pressing cancel, including the cancel
        // callback.
        specialBackFunction = OnCancleClick;
    }

    public override void _OnDisable()
    {
        base._OnDisable();
        specialBackFunction = null;
        DataManager.removeListener(OnItemNumChanged);
    }
    #region UI元素
    [Header("标题")]
    public Text titleTxt = null;

    [Header("道具数量")]
    public Text itemNumTxt = null;

    [Header("失败概率")]
    public Image failImg = null;

    [Header("时间不足界面")]
    public GameObject timeObj = null;

    [Header("目标不足界面")]
    public GameObject npcObj = null;

    [Header("再试一次")]
    public GameObject tryAgainObj = null;
    private eItemType curItemType = default(eItemType);
    private System.Action OnCancleFunc = null;
    private System.Action<eItemType> itemUseFunc = null;
    private GameLevelMgr levelMgr = null;
    private UDataStage stageData = null;
    public void InitUI()
    {
        timeObj.SetActive(curItemType == eItemType.TIME_NotEnough);
        npcObj.SetActive(curItemType == eItemType.Target_NotEnought);
        tryAgainObj.SetActive(curItemType == eItemType.ConditionFail);
        transform.localPosition = new Vector3(0, 0, -300);
        // stageData supplies the item id, name and icon used by every later method here.
        stageData = DataManagerShop.GetStageDataByType((int)curItemType);
        itemNumTxt.text = DataManager.getCount(stageData.itemId) + "";
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(titleTxt, stageData.name);

        failImg.gameObject.SetActive(curItemType == eItemType.ConditionFail);
        // For a failed condition, the generic title is replaced by a key for the specific fail
        // type. An unknown type logs an error and passes an empty key.
        if (curItemType == eItemType.ConditionFail)
        {
            DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitFailImg(failImg, levelMgr.UData());

            string stringKey = string.Empty;
            LevelLostCondition failType = DortanorInstanceEasy<LevelInfoManager>.Instance.FindLevelFailCondition(levelMgr.UData());
            switch (failType)
            {
                case LevelLostCondition.DiscardNum:
                    stringKey = "foodStick";
                    break;
                case LevelLostCondition.NPCAngerLeaveNum:
                    stringKey = "npcLeave";
                    break;
                case LevelLostCondition.NPCAngerNum:
                    stringKey = "npcanger";
                    break;
                case LevelLostCondition.StickNum:
                    stringKey = "foodDiffuse";
                    break;
                default:
                    DortanorLog.Error("关卡失败类型错误：" + failType);
                    break;
            }
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(titleTxt, stringKey);
        }
    }

    /// <summary>
    /// Example: with 2 items the count becomes 1, then the use callback runs and the panel hides.
    /// With 0 items the buy panel opens, and OnBuySuccessClick runs this method again to re-check
    /// the count.
    /// </summary>
    public void OnItemUseClick()
    {
        int itemNum = DataManager.getCount(stageData.itemId);
        if (itemNum <= 0)
        {
            string icon = stageData.Icon;
            BuyUI.Show(stageData, icon, stageData.itemId, null, OnBuySuccessClick);
        }
        else
        {
            DataManager.setCount(stageData.itemId,itemNum - 1);
            if (itemUseFunc != null)
                itemUseFunc(curItemType);
            HidePanelSelf();
        }
    }

    private void OnBuySuccessClick()
    {
        OnItemUseClick();
    }

    /// <summary>
    /// The num argument is ignored; the count is read again from DataManager.
    /// </summary>
    private void OnItemNumChanged(int num)
    {
        itemNumTxt.text = DataManager.getCount(stageData.itemId) + "";
    }

    public void OnCancleClick()
    {
        if (OnCancleFunc != null)
            OnCancleFunc();
        HidePanelSelf();
    }
    #endregion
}
