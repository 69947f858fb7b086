/*
 * Confirmation popup that offers a video-ad reward in the chapter currency or in diamonds and
 * reports the user's choice through one boolean callback. Show opens the panel through
 * UPanelManager, then init sets the texts, the icon and the video section. The close paths play
 * the popup close animation and call back false after 0.3 seconds. Cancel calls back false and
 * re-enters the current chapter's endless level. Watching a video grants the reward chosen in
 * FlushVideoUI, then calls back false; m_type carries that choice from init to the handlers.
 */
using DG.Tweening;
using USDKUtils;
using UnityEngine;
using UnityEngine.UI;

[DortanorInspectorLabel("确认窗体")]
public class ConfirmUI : UPanelBase<ConfirmUI>
{
    public Popup popAnim = null;
    public const string c_name = "ConfirmUI";
    [DortanorInspectorLabel("提示标题")]
    public Text m_labelTitle;
    [DortanorInspectorLabel("提示标志图片")]
    public Image m_spriteItem;
    [DortanorInspectorLabel("确认按钮")]
    public GameObject m_buttonOK;
    [DortanorInspectorLabel("取消按钮")]
    public GameObject m_buttonCancel;
    [DortanorInspectorLabel("确认按钮文本")]
    public Text m_labelOK;
    [DortanorInspectorLabel("取消按钮文本")]
    public Text m_labelCancel;
    [DortanorInspectorLabel("二次确认信息文本")]
    public Text m_labelInfo;
    [DortanorInspectorLabel("金币视频对象")]
    public GameObject goldVideoObj = null;
    [DortanorInspectorLabel("钻石视频对象")]
    public GameObject diamondVideoObj = null;
    //金币的数量
    [DortanorInspectorLabel("奖励的数量")]
    public Text awardNumTxt = null;
    public GameObject videoObj = null;
    CallBack_Void_B m_callback;
    public int goldVideoAward = 200;
    public int diamondVideoAward = 20;  
    public Text m_labelInfoItem;
    public static CallBack_Void_callbackVB s_callbackStore;
    private TypeVideo m_type;
    /// <summary>
    /// A depth of -1 moves the panel to the origin; any other value becomes z. init then sets z to
    /// -5500, keeping x and y from here.
    /// </summary>
    public static void Show(string tile, string info, string spriteName, string ok, string cancel,
        CallBack_Void_B callback, bool fingerOK = false, bool fingerCancel = false, int depth = -1,
        TypeVideo type = TypeVideo.None)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(c_name);
        if (depth == -1)
            Instance.transform.localPosition = Vector3.zero;
        else
            Instance.transform.localPosition = new Vector3(Instance.transform.localPosition.x, Instance.transform.localPosition.y, depth);
        // Cleared before init; FlushVideoUI then sets it to Coin or Diamond.
        Instance.m_type = TypeVideo.None;
        Instance.init(tile, info, spriteName, ok, cancel, callback, fingerOK, fingerCancel, type);
    }
    public override void _Awake()
    {
        base._Awake();
        specialBackFunction = OnCloseX;
    }
    /// <summary>
    /// Disabling plays the close animation and hides the panel 0.3 seconds later, giving the
    /// animation time to run.
    /// </summary>
    public override void _OnDisable()
    {
        base._OnDisable();
        if (popAnim != null)
            popAnim.Close(false);
        DOVirtual.DelayedCall(0.3f, () =>
        {
            HidePanelSelf(false);
        });
    }
    protected void init(string tile, string info, string spriteName, string ok, string cancel, CallBack_Void_B calback,
        bool fingerOK, bool fingerCancel, TypeVideo type)
    {
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -5500);
        this.m_callback = calback;
        RefreshTitleInfoItem(tile, info, spriteName);
        m_labelOK.text = ok;
        USoundManager.Play("UI弹出音效");
        //显示视频广告
        FlushVideoUI(cancel, type);
    }
    private void FlushVideoUI(string cancel, TypeVideo type)
    {
        // Any type other than Coin, including None, is treated as Diamond.
        m_type = (type == TypeVideo.Coin) ? TypeVideo.Coin : TypeVideo.Diamond;
        bool isGolderAward = type == TypeVideo.Coin;
        // The video block shows only when the SDK reports a video ad type. The cancel button shows
        // only for coin rewards while the game is not paused.
        bool isVideo = GMGSDK.hasAdType(PushType.Video);
        videoObj.SetActive(isVideo);
        goldVideoObj.SetActive(isGolderAward);
        GameStateType stateType = DortanorInstanceEasy<GameStateManger>.Instance.GetGameState;
        m_buttonCancel.SetActive(isGolderAward && !(stateType == GameStateType.Pause));
        diamondVideoObj.SetActive(!isGolderAward);
        int awardNum = isGolderAward ? goldVideoAward : diamondVideoAward;
        awardNumTxt.text = awardNum.ToString();
    }
    private void RefreshTitleInfoItem(string title, string info, string item)
    {
        if (string.IsNullOrEmpty(title))
            title = ULanguageManager.GetString("Hint");
        m_labelTitle.text = title;
        // With a sprite name, the icon is loaded and the info text panel is hidden; the info text
        // is shown only when no sprite name is given. An empty title falls back to the localized
        // Hint string.
        if (!string.IsNullOrEmpty(item))
            LoadSpriteManager.LoadSpriteByName(m_spriteItem, item, false);
        if (string.IsNullOrEmpty(item))
        {
            m_labelInfo.text = info;
            m_labelInfo.transform.parent.gameObject.SetActive(true);
        }
        else
            m_labelInfo.transform.parent.gameObject.SetActive(false);
    }
    /// <summary>
    /// After the 0.3 second close animation, the panel is hidden through Hide when m_type is set,
    /// and then false is reported.
    /// </summary>
    public void OnClose()
    {
        if (popAnim != null)
            popAnim.Close(false);
        DOVirtual.DelayedCall(0.3f, () =>
        {
            if (m_type != TypeVideo.None)
            {
                Hide();
            }
            if (m_callback != null)
                m_callback(false);
        });
    }
    /// <summary>
    /// Set as the back-button handler in _Awake; it reports false after the delay but does not call
    /// Hide itself.
    /// </summary>
    public void OnCloseX()
    {
        if (popAnim != null)
            popAnim.Close(false);
        DOVirtual.DelayedCall(0.3f, () =>
        {
            if (m_callback != null)
                m_callback(false);
        });
    }
    /// <summary>
    /// Only forwards true; the panel is not hidden here.
    /// </summary>
    public void OnClickOK()
    {
        if (m_callback != null)
            m_callback(true);
    }

    public void OnClickCancle()
    {
        if (m_callback != null)
            m_callback(false);
        //取消按钮给一个提示  表示在自己重开本关  
        int cur = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter;
        DortanorInstanceEasy<ChapterDataManager>.Instance.EnterCookGame(cur, true);
    }
    //点击观看视频的按钮
    public void OnWatchVideoClick()
    {
        //1.Play video
        DortanorInstanceEasy<SDKManager>.Instance.WatchVideoAD(VideoType.计费不足提示框, () =>
        {
            // Runs in the ad completion callback. For coins, the current chapter's currency is
            // added and displayed as type_amount, e.g. type 5 with 200 gives 5_200. For diamonds,
            // the reward goes to item id 1 and displays as 1_20 with the default amount.
            switch (m_type)
            {
                case TypeVideo.Coin:
                    DortanorInstanceEasy<ChapterDataManager>.Instance.AddChapterMoney(goldVideoAward);
                    int type = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoneyType();
                    string coinAwardStr = type + "_" + goldVideoAward;
                    AwardDisPlayUI.Show(coinAwardStr, 1, null,
                        () =>
                        {
                        });
                    break;
                case TypeVideo.Diamond:
                    DataManager.addCount(1, diamondVideoAward);
                    string diamondAwardStr = 1 + "_" + diamondVideoAward;
                    AwardDisPlayUI.Show(diamondAwardStr, 1, null,
                        () =>
                        {
                        });
                    break;
                default:
                    break;
            }
            //退出
            if (m_callback != null)
                m_callback(false);
        });
    }

    public static void Hide()
    {
        USingletonMono<UPanelManager>.Instance.HidePanel(c_name);
    }
}
