/*
 * Shows the endless-mode result panel. Show opens the panel, hands it the level and NPC managers,
 * then InitUIInfo starts an ad video and sounds, credits the gold earned plus a capped diamond
 * bonus, records the level score and sends a game-over log. Closing, by the button or the back
 * key, calls the popup's close and, 0.3 seconds later, hides the panel and calls
 * LoadingUI.EndlessAccountLoadUI.
 */
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

public class EndlessAccount : UPanelBase<EndlessAccount>
{
    /// <summary>
    ///     奖励数
    /// </summary>
    public Text awardNumTxt = null;

    /// <summary>
    ///     弹窗动画
    /// </summary>
    public Popup popAnim = null;

    private const string C_NAME = "EndlessAccount";

    /// <summary>
    ///     npc管理组件
    /// </summary>
    private LevelNPCMgr npcMgr = null;

    /// <summary>
    ///     level管理组件
    /// </summary>
    private GameLevelMgr levelMgr = null;

    /// <summary>
    ///     钻石Obj
    /// </summary>
    public GameObject diamondObj = null;

    /// <summary>
    ///     钻石数目Txt
    /// </summary>
    public Text diamondNumTxt = null;

    public static void Show(GameLevelMgr lvMger, LevelNPCMgr npcMgr)
    {
        // The panel must be opened before Instance is used, and both managers must be set before
        // InitUIInfo, which reads them.
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        Instance.npcMgr = npcMgr;
        Instance.levelMgr = lvMger;

        Instance.InitUIInfo();
    }

    public override void _Awake()
    {
        base._Awake();
        // Routes the back key to the same close path as CloseUI.
        specialBackFunction = OnESCClick;
    }

    private void InitUIInfo()
    {
        DortanorInstanceEasy<SDKManager>.Instance.WatchADVideo(VideoType.无尽关卡赢的界面);//无需检验，直接来看广告
        transform.localPosition = new Vector3(0, 0, -300f);
        USoundManager.Play("UI弹出音效");
        DortanorInstanceEasy<SoundManager>.Instance.PlayBgSound("游戏结算");

        var awardNum = npcMgr.GetGoldNum;
        var realAwardNum = awardNum;
        awardNumTxt.text = realAwardNum.ToString();    //获得的金币数量
        //给玩家加上金币
        DortanorInstanceEasy<ChapterDataManager>.Instance.AddChapterMoney(realAwardNum);

        // Diamonds are one per 100 gold, capped at 20. For an integer count, 250 gold gives 2,
        // 2500 gives 20, and anything under 100 gives 0, which hides the diamond display and
        // grants nothing.
        var diamondNum = awardNum / 100;
        if (diamondNum > 20)
            diamondNum = 20;
        diamondObj.SetActive(diamondNum > 0);
        if (diamondNum > 0)
        {
            diamondNumTxt.text = diamondNum.ToString();
            DataManager.addCount(1, diamondNum);
        }

        PlayerDataManager.SetEndLessScore(levelMgr.UData().level, awardNum);

        var itemCnt = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateGameItemUseCnt(npcMgr.ItemUseDic);
        USDKUtils.ULogSender.SendGameOverLog(true, itemCnt, 0, awardNum, (int)npcMgr.GetGameRunTime, realAwardNum);
    }

    /// <summary>
    ///     返回键点击
    /// </summary>
    private void OnESCClick()
    {
        CloseUI();
    }

    /// <summary>
    ///     关闭UI界面
    /// </summary>
    public void CloseUI()
    {
        if (popAnim != null)
            popAnim.Close(false, null);

        // The panel is hidden and the next loading step starts only after 0.3 seconds, following
        // the popup close call above.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            HidePanelSelf();

            LoadingUI.EndlessAccountLoadUI();
        });
    }
}
