/*
 * Offers an item for diamonds or, when an ad is available, for watching videos. FlushUI shows the
 * diamond price from the stage's pay item, the item name and icon, and how many views remain.
 * Buying hides the panel and passes payment to DataManager.dealPay, which runs the buy callback
 * only on success. Video views are counted per stage id in the "watchVideoAssontItem" preference
 * until the stage's watchVideo target is reached; then AwardDisPlayUI shows the reward, and its
 * confirm callback, OnWatchSucces, credits the item.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BuyUI : UPanelBase<BuyUI>
{
    private const string C_NAME = "BuyUI";
    /// <summary>
    /// 看视频的体力奖励个数
    /// </summary>
    [DortanorInspectorLabel("看视频的体力奖励个数")]
    public int powerAward = 10;
    [DortanorInspectorLabel("看视频的道具奖励个数")]
    public int itemAward = 1;

    private Action CancleBackFunc = null;
    private Action BuyBackFunc = null;
    private string imageName = string.Empty;
    /// <summary>
    /// Stage row that supplies the price, the item shown in the award popup and the number of views
    /// required.
    /// </summary>
    private UDataStage baseDt = null;
    private int itemId = 0;
    public GameObject watchVideoBtn = null;
    public Text titleTxt = null;
    public Text watchVideoTxt = null;
    public Image iconImg = null;
    public Text itemDes = null;
    public Text itemNameTxt = null;
    public Popup popAnim = null;
    #region 外部接口
    public static void Show(UDataStage baseData, string imageName, int itemId,Action cancleFunc = null,Action buyFunc = null)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<BuyUI>.Instance.CancleBackFunc = cancleFunc;
        UPanelBase<BuyUI>.Instance.BuyBackFunc = buyFunc;
        UPanelBase<BuyUI>.Instance.imageName = imageName;
        UPanelBase<BuyUI>.Instance.baseDt = baseData;
        UPanelBase<BuyUI>.Instance.itemId = itemId;
        UPanelBase<BuyUI>.Instance.FlushUI();
    }
    #endregion
    private void FlushUI()
    {
        transform.localPosition = new Vector3(0, 0, -1200);
        UPayItem priceData = DataManager.getPayItem(baseDt, UDealPayReason.商店买体力, 1);
        // If either lookup fails, the method logs and returns, and the panel stays open and only
        // partly filled.
        if (priceData == null)
        {
            DortanorLog.Error("计费数值查找错误：");
            return;
        }
        USoundManager.Play("UI弹出音效");
        UDataItem itemInfoData = DataManagerShop.GetItemDataById(itemId);
        if (itemInfoData == null)
        {
            DortanorLog.Error("道具数值空:" + itemId);
            return;
        }
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(itemNameTxt,itemInfoData.name);
        itemDes.text = priceData.priceInDiamond.ToString();
        LoadSpriteManager.LoadSpriteByName(iconImg,imageName);
        bool haveVideo = GMGSDK.hasAdType(PushType.VERTICAL_VIDEO_ASSIST);
        watchVideoBtn.SetActive(haveVideo);
        
            // Item id 3 selects the "supplementpower" title and, in the reward paths, powerAward;
            // any other id uses "helppasslevel" and itemAward.
            string key = itemId == 3 ? "supplementpower" : "helppasslevel";
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(titleTxt,key);

        watchVideoTxt.text = string.Empty;
        // Remaining views equal the target minus the stored count: with watchVideo 3 and 1 stored,
        // the text shows 2.
        if (baseDt.watchVideo > 0)
        {
            int watchCnt = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal(
                        "watchVideoAssontItem", baseDt.id);
            int val = baseDt.watchVideo - watchCnt;
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(watchVideoTxt, "watchvideogetitem", val);
        }
    }

    #region 按钮回调
    public void OnBuyClick()
    {
        // The panel hides before payment, so a failed payment only shows the "PayFailStr" tip.
        HidePanelSelf();
        if (baseDt == null)
        {
            DortanorLog.Error("表格数值为空");
            return;
        }
        DataManager.dealPay(baseDt,UDealPayReason.商店买体力,(bool success) => 
        {
            if (success)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("BuySuccess");
                if (BuyBackFunc != null)
                    BuyBackFunc();
            }
            else
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("PayFailStr");
            }
        }, 6, 1);
    }
    public void OnWatchVideoClick()
    {
        DortanorInstanceEasy<SDKManager>.Instance.WatchVideoAD(VideoType.购买界面,()=> 
        {
            // With watchVideo 3, views one and two store 1 and 2 and show 2 and 1 remaining; on
            // view three 2 + 1 < 3 fails, so the reward popup opens and the count resets to 0.
            if (baseDt.watchVideo > 0)
            {
                int watchCnt = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal(
                    "watchVideoAssontItem", baseDt.id);
                if (watchCnt + 1 < baseDt.watchVideo)
                {
                    watchCnt += 1;
                    int val = baseDt.watchVideo - watchCnt;
                    // Stored as "stageId;count" under the same key that FlushUI reads.
                    string str = baseDt.id + ";" + watchCnt;
                    DortanorInstanceEasy<PlayerPrefManager>.Instance.SetStringPlayerPrefVal("watchVideoAssontItem", str);
                    DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(watchVideoTxt, "watchvideogetitem", val);
                    return;
                }
                else
                {
                    int award = (itemId == 3) ? powerAward : itemAward;
                    string awardStr = baseDt.itemId + "_" + award;
                    // No claim callback is passed, so AwardDisPlayUI only displays the reward with
                    // its OK button; the items are added later by OnWatchSucces when that popup
                    // confirms.
                    AwardDisPlayUI.Show(awardStr, 1,null, () =>OnWatchSucces());
                    string str = baseDt.id + ";0";
                    DortanorInstanceEasy<PlayerPrefManager>.Instance.SetStringPlayerPrefVal("watchVideoAssontItem", str);
                }
            }
            else
                OnWatchSucces();
        });
    }
    /// <summary>
    /// Hides the panel, credits itemId with powerAward or itemAward, and runs the buy callback.
    /// </summary>
    private void OnWatchSucces()
    {
        HidePanelSelf();
        int addCnt = itemId == 3 ? powerAward : itemAward;
        DataManager.addCount(itemId, addCnt);
        if (BuyBackFunc != null)
            BuyBackFunc();
    }
    public void OnCancleCLick()
    {
        if (popAnim != null) popAnim.Close();
        DOVirtual.DelayedCall(0.3f, () =>
        {
            HidePanelSelf();
            if (CancleBackFunc != null)
                CancleBackFunc();
        });
    }
    #endregion
}
