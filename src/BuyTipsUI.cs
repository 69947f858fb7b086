/*
 * Shows a confirmation popup with rich text and up to three outcomes: confirm, cancel, or a video
 * ad in place of the purchase. Show stores the callbacks before InitUI, which reads OnWatchVideo
 * to decide whether the video button appears. Cancel and confirm pass their handler to the Popup's
 * close call, or call it at once when there is no Popup; both handlers hide the panel before
 * running the caller's callback.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;


public class BuyTipsUI : UPanelBase<BuyTipsUI>
{
    private const string C_NAME = "BuyTipsUI";
    public MyRichText tipsTxt = null;
    public GameObject watchBtnObj = null;
    private Action ConfiremClick = null;
    private Action OnWatchVideo = null;
    private Action Cancle = null;

    public Popup popAnim = null;

    #region 外部接口
    public static void Show(string tips, Action confirm = null, Action OnWatchVideo = null, Action OnCancle = null)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<BuyTipsUI>.Instance.ConfiremClick = confirm;
        UPanelBase<BuyTipsUI>.Instance.Cancle = OnCancle;
        UPanelBase<BuyTipsUI>.Instance.OnWatchVideo = OnWatchVideo;
        UPanelBase<BuyTipsUI>.Instance.InitUI(tips);
    }
    #endregion
    public override void _Awake()
    {
        base._Awake();
        specialBackFunction = OnCancleClick;
    }
    private void InitUI(string tips)
    {
        USoundManager.Play("UI弹出音效");
        transform.localPosition = new Vector3(0, 0, -1200);
        tipsTxt.text = tips;
        bool haveVideo = GMGSDK.hasAdType(PushType.VERTICAL_VIDEO_ASSIST);
        // The video button needs both a callback and an available ad of that type.
        watchBtnObj.SetActive(OnWatchVideo!=null&&haveVideo);
    }
    #region 按钮回调
    public void OnCancleClick()
    {
        if (popAnim != null) popAnim.Close(false, OnCancle);
        else OnCancle();
    }
    void OnCancle()
    {
        HidePanelSelf();
        if (Cancle != null)
            Cancle();
    }
    public void OnConfiremClick()
    {
        if (popAnim != null) popAnim.Close(false, OnConfirem);
        else OnConfirem();
    }
    void OnConfirem()
    {
        HidePanelSelf();
        if (ConfiremClick != null)
            ConfiremClick();
    }
    public void OnVideoWatchClick()
    {
        // The panel stays open until the ad's completion callback hides it and runs OnWatchVideo.
        DortanorInstanceEasy<SDKManager>.Instance.WatchVideoAD(VideoType.购买提示界面,() =>
        {
            HidePanelSelf();
            if (OnWatchVideo != null)
                OnWatchVideo();
        });
    }
    #endregion
}
