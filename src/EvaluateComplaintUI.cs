/*
 * Shows a rating panel with a row of stars and a set of feedback items that toggle on and off.
 * Show opens the panel through UPanelManager, resets the stars and stores an optional callback.
 * Star clicks run a coroutine that lights or dims stars and keeps currentIndex in step. Submit and
 * close report false to the stored callback once, and submit also saves a flag so the player is
 * not asked again.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 评分及投诉界面
/// </summary>
public class EvaluateComplaintUI : UPanelBase<EvaluateComplaintUI>
{
    /// <summary>
    /// 演示、审核的时候可以手动靠该字段来跳过评分界面
    /// </summary>
    public int GPNeverRateAgain
    {
        // Read from saved player data under the key "NeverRateAgain", giving 0 when nothing is
        // stored; OnClickSubmit writes 1.
        get { return UPlayerUtils.GetInt("NeverRateAgain", 0); }
        set { UPlayerUtils.Save("NeverRateAgain", value); }
    }

    /// <summary>
    /// 本类资源名
    /// </summary>
    public static string c_name = "EvaluateComplaintUI";

    /// <summary>
    /// 当前界面实例
    /// </summary>
    public static EvaluateComplaintUI Instance;

    /// <summary>
    /// 第二个区域的背景
    /// </summary>
    public Image[] bgImg;

    /// <summary>
    /// 闪亮的星星
    /// </summary>
    public Image[] brightStar;

    /// <summary>
    /// 标记图
    /// </summary>
    public Image[] GouImg;

    /// <summary>
    /// 当前用户点击的评价
    /// </summary>
    public int currentIndex = 1;
    /// <summary>
    /// 点击星星提交界面
    /// </summary>
    /// <param name="num"></param>
    public void OnClickFiveStar(int num)
    {
        // Starts the coroutine by its name, so each click runs its own animation; the coroutine,
        // not this method, updates currentIndex.
        StartCoroutine("ShowFiveStarAnima", num);

    }

    /// <summary>
    /// Lights stars 0 through currentIndex inclusive and dims the rest at once, with no animation;
    /// with the default currentIndex of 1, the first two stars are lit.
    /// </summary>
    private void initFiveStar()
    {
        for (int i = 0; i < brightStar.Length; i++)
        {
            // currentIndex is the highest lit star, as in ShowFiveStarAnima.
            if (i <= currentIndex)
            {
                brightStar[i].enabled = true;
            }
            else
            {
                brightStar[i].enabled = false;
            }
        }
        Debug.Log("初始化");
    }

    /// <summary>
    /// 星星的动画效果
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    private IEnumerator ShowFiveStarAnima(int num)
    {
        // Rising case: going from currentIndex 1 to num 3 lights stars 1, 2 and 3, 0.1 s apart,
        // and currentIndex becomes 3 only after the last one is lit.
        if (num > currentIndex)
        {
            int startIndex = currentIndex;
            for (var i = startIndex; i <= num; ++i)
            {
                brightStar[i].enabled = true;
                yield return new WaitForSeconds(0.1f);
            }
            currentIndex = num;
        }
        else
        {
            // Falling or equal case: currentIndex is set first, then the stars above it dim from
            // the last one downward, 0.1 s apart; going from 3 to 1 on five stars dims 4, then 3,
            // then 2.
            currentIndex = num;
            for (var i = brightStar.Length-1; i > currentIndex; --i)
            {
                brightStar[i].enabled = false;
                yield return new WaitForSeconds(0.1f);
            }
        }
    }

    /// <summary>
    /// 点击该区域
    /// </summary>
    /// <param name="num"></param>
    public void OnClickSelectItem(int num)
    {
        // bgImg and GouImg are indexed in parallel, and the background's active state decides
        // whether both turn on or both turn off.
        if (bgImg[num].gameObject.activeSelf)
        {
            bgImg[num].gameObject.SetActive(false);
            GouImg[num].gameObject.SetActive(false);
        }
        else
        {
            bgImg[num].gameObject.SetActive(true);
            GouImg[num].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 点击提交
    /// </summary>
    public void OnClickSubmit()
    {
        Debug.Log("提交！");
        ShowAnim("PopopClose");
        // Reports false to the stored callback and clears it, before the flag is saved and the
        // panel hides.
        OnCloseBtnClick();
        GPNeverRateAgain = 1;
        HidePanelSelf();
        GPCommentUI.Instance.OnClose();
        USingletonMono<UPanelManager>.Instance.ShowTips("Submit Success!");
    }

    private void ShowAnim(string trigger)
    {
    }

    private CallBack_Void_B callBack;
    public static void Show(CallBack_Void_B _callBack = null)
    {
        // Instance is only assigned in _Awake, so the panel must be awake by the time OpenPanel
        // returns for the following lines to reach it.
        USingletonMono<UPanelManager>.Instance.OpenPanel(c_name);
        Instance.ShowAnim("PopupOpen");
        Instance.initFiveStar();
        Instance.callBack = _callBack;

    }
    public override void _Awake()
    {
        base._Awake();
        Instance = this;

        // The panel's back action runs the same code as the close button.
        specialBackFunction = this.OnCloseBtnClick;
    }

    public override void _OnEnable()
    {
        base._OnEnable();
    }

    public override void _OnDisable()
    {
        base._OnDisable();
        specialBackFunction = null;
        HidePanelSelf(false);
    }

    public void OnCloseBtnClick()
    {
        // The callback fires at most once for each Show, because it is cleared right after it
        // runs.
        if (null != callBack)
        {
            callBack(false);
            callBack = null;
        }
    }
}
