/*
 * Lets the player refill game power in one of two ways: paying for shop item 3 through
 * DataManager.dealPay, or watching a video ad that grants one of item 3. Both paths first refuse
 * when power already equals or exceeds PlayerDataManager.maxPower, and show a tip instead. A
 * successful purchase closes the panel through the popup animation. The video reward hides the
 * panel at once and opens AwardDisPlayUI.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BuyPowerUI : UPanelBase<BuyPowerUI> {
	
	private const string C_NAME = "BuyPowerUI";

    public Popup popAnim = null;

    public MyRichText richText = null;

    public GameObject watchVideoObj = null;

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
    }

    public override void _Awake()
    {
        base._Awake();
        this.specialBackFunction = CloseUI;
        transform.localPosition = new Vector3(0,0,-200);
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(richText,"buypowerui_power");
        // The video button is shown only if the SDK reports a video ad type when the panel is set
        // up.
        bool hasVideo = GMGSDK.hasAdType(PushType.VIDEO);
        watchVideoObj.SetActive(hasVideo);
    }

    

    public void BuyPowerClick()
    {
        int power = PlayerDataManager.GetGamePower();
        if (power >= PlayerDataManager.maxPower)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("menuui_powertips");
            return;
        }
        UDataItem data = DataManagerShop.GetItemDataById(3);
        if (data == null)
        {
            DortanorLog.Error("查找不到道具数值:" + 4);
            return;
        }
        // The callback runs once the payment settles; on failure only a tip is shown and the panel
        // stays open.
        DataManager.dealPay(data, UDealPayReason.buyPower, (bool success) =>
        {
            if (success)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("BuySuccess");
                CloseUI();
            }else
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("PayFailStr");
            }
        }, 11, 1);
    }

    public void CloseUI()
    {
        // Without a Popup the panel hides at once; otherwise hiding waits until the close
        // animation finishes.
        if (popAnim != null) popAnim.Close(false, CloseUICLick);
        else CloseUICLick();
    }

    private void CloseUICLick()
    {
        HidePanelSelf();
    }

    public void WatchVideo()
    {
        int power = PlayerDataManager.GetGamePower();
        if (power >= PlayerDataManager.maxPower)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("menuui_powertips");
            return;
        }
        DortanorInstanceEasy<SDKManager>.Instance.WatchVideoAD(VideoType.关卡视频获取体力,()=> {
            HidePanelSelf(true);
            // Builds the reward text "3_1" from the same item id and count that addCount grants
            // below.
            string content = 3 + "_" + 1;
            DataManager.addCount(3, 1);
            AwardDisPlayUI.Show(content, 0);                   
        });
    }
}
