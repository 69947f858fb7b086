/*
 * Shows a review prompt that sends the player to the store review page (Google Play through
 * GMGSDK, or an iOS link), grants a reward, or opens feedback and complaint dialogs. Show opens
 * the panel through UPanelManager, which must wake it so _Awake sets Instance before Show moves
 * it. A bubble object passed to Show is hidden when the player reviews or closes. On enable, the
 * localized text is loaded with each '@' turned into a line break, and the back action is routed
 * to OnClose.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using System;
using Dortanor;

public class GPCommentUI : UPanelBase<GPCommentUI>
{

    private const string c_name = "GPCommentUI";

    public static GPCommentUI Instance
    {
        get;
        private set;
    }

    public int maxRateDelays = 3;
    public MyRichText dataTxt = null;

    public static void Show()
    {

        // Instance is set in _Awake, so OpenPanel must wake the panel before the next line uses
        // it.
        USingletonMono<UPanelManager>.Instance.OpenPanel(c_name);

        // Moved far out along z after opening, for each Show overload.
        Instance.transform.localPosition = new Vector3(0, 0, -6000);
    }
    static GameObject EvaluteBubble;
    public static void Show(GameObject o)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(c_name);

        Instance.transform.localPosition = new Vector3(0, 0, -6000);
        // Kept across calls so the bubble can be hidden whether the player reviews or closes.
        EvaluteBubble = o;
    }
    static Action<int> callback;

    public override void _Awake()
    {
        base._Awake();
        Instance = this;
    }
    public override void _OnEnable()
    {
        base._OnEnable();
        specialBackFunction = OnClose;
        string str = ULanguageManager.GetString("GPCommentUI_txt");
        str = str.Replace("@", "\n");
        dataTxt.text = str;
    }

    public override void _OnDisable()
    {
        base._OnDisable();
        specialBackFunction = null;
    }

    public void OnCommentClick()
    {
        if (!SDKManager.isIOS)
        {
            GMGSDK.jumpToGP();//直接前往GooglePlay评价
        }
        else
        {
            Application.OpenURL("https://itunes.apple.com/cn/app/idYOUR_APP_ID?mt=8&action=write-review");
        }


        HidePanelSelf();
        // Show() does not clear EvaluteBubble, so a bubble stored by an earlier Show(GameObject)
        // call is still hidden here.
        if (EvaluteBubble != null)
        {
            EvaluteBubble.SetActive(false);

        }

        // The review reward string is built from type 1 and amount 100 in the "type_amount" form.
        string awardStr = 1 + "_" + 100;
        // The completion callback is empty, so nothing runs after the reward display ends.
        AwardDisPlayUI.Show(awardStr, 0, (o) =>
        {
          

        });
    }

    /// <summary>
    /// 游戏反馈按钮
    /// </summary>
    public void OnClickAdvice()
    {
        DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("gpcommoent");

        HidePanelSelf();
    }

    /// <summary>
    /// 客诉反馈表
    /// </summary>
    public void OnDialogClick()
    {
        GMGSDK.showComplaintDialog();
    }

    public void OnClose()
    {
        HidePanelSelf();
        if (EvaluteBubble != null)
        {
            EvaluteBubble.SetActive(false);

        }
    }

}
