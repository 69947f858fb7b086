/*
 * Runs the level-failure panel. Show opens the panel through the panel manager, stores the close
 * callback and calls InitUI, which places the failure marker at the given transform, picks a
 * localization key by lost condition, animates the option fill and schedules CLoseUI after
 * UICLoseTime seconds. CLoseUI is reached either by that timer or by the back action set in
 * _Awake.
 */
using System;
using DG.Tweening;
using Dortanor;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;

/// <summary>
/// 闯关失败面板
/// </summary>
public class FailUI : UPanelBase<FailUI>
{
    private const string C_NAME = "FailUI";

    public Transform failTran = null;//失败属性位置指向

    public Text failDesTxt = null;//失败条件文本
    public Image selectTran = null;//选项tran

    public Image failImg = null;//失败图标

    [DortanorInspectorLabel("失败图标飞行时间")]
    public float failFlyTime = 1;

    [DortanorInspectorLabel("界面关闭时间")]
    public float UICLoseTime = 3;

    /// <summary>
    /// 关闭时回调
    /// </summary>
    private Action OnCloseUI = null;

    /// <summary>
    /// 开启界面
    /// </summary>
    /// <param name="failType"></param>
    /// <param name="tranParent"></param>
    /// <param name="OnUIClose"></param>
    public static void Show(LevelLostCondition failType, Transform tranParent, Action OnUIClose)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<FailUI>.Instance.OnCloseUI = OnUIClose;
        UPanelBase<FailUI>.Instance.InitUI(tranParent, failType);
    }

    public override void _Awake()
    {
        base._Awake();
        // Routing the back action to CLoseUI means the stored callback runs whether the panel
        // closes by back press or by timer.
        specialBackFunction = CLoseUI;
        USDKUtils.ULogSender.SendPageLog(false, "游戏界面", "条件失败界面");
    }

    /// <summary>
    /// 初始化界面数据
    /// </summary>
    /// <param name="failType"></param>
    private void InitUI(Transform trans, LevelLostCondition failType)
    {
        DortanorInstanceEasy<GameCommonLogicMgr>.Instance
            .InitFailImg(failImg, UPanelBase<GameUI>.Instance.levelMgr.UData());
        failTran.position = trans.position;
        // The world position is copied first, then only local z is overwritten, so x and y stay at
        // the target transform.
        failTran.localPosition = new Vector3(failTran.localPosition.x, failTran.localPosition.y, -500);

        selectTran.fillAmount = 0;

        // Vertical offset in local units: 40 for the two NPC conditions, 0 for the others. For
        // example, NPCAngerNum gives key "npcanger" and raises the marker by 40.
        float value = 0;
        string failType_des = string.Empty;
        switch (failType) {
        case LevelLostCondition.DiscardNum:
            failType_des = "foodStick";
            break;
        case LevelLostCondition.NPCAngerLeaveNum:
            failType_des = "npcLeave";
            value = 40;
            break;
        case LevelLostCondition.NPCAngerNum:
            failType_des = "npcanger";
            value = 40;
            break;
        case LevelLostCondition.StickNum:
            failType_des = "foodDiffuse";
            break;
        }

        if (value != 0)
            failTran.localPosition = failTran.localPosition + new Vector3(0, value, 0);

        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(failDesTxt, failType_des);
        // Fills from the 0 set above to 1 over one second.
        selectTran.DOFillAmount(1, 1);

        //启动定时间关闭游戏界面
        Invoke("CLoseUI", UICLoseTime);
    }

    /// <summary>
    /// 关闭界面
    /// </summary>
    private void CLoseUI()
    {
        // A back press closes before the timer, which then must not close a second time.
        CancelInvoke("CLoseUI");
        HidePanelSelf();

        // The null check lets Show be called without a callback.
        if (OnCloseUI != null)
            OnCloseUI();
    }
}
