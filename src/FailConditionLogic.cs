/*
 * Picks how a level failure is presented. ExecuteFailLogic maps the lost condition to one of four
 * checks, each tied to its own model object on LevelNPCMgr. Each check needs the NPC manager, its
 * matching model object, and the game UI with its throwImg. If all are present it opens FailUI
 * with the model's transform and the close callback. If any is missing, the close callback runs at
 * once and an error is logged, so the caller still moves on without a fail screen.
 */
using UnityEngine;

/// <summary>
/// 失败判断逻辑
/// </summary>
public class FailConditionLogic : DortanorInstanceEasy<FailConditionLogic>
{
    /// <summary>
    /// 判断执行哪个方法来判断失败条件
    /// </summary>
    /// <param name="lostCondition">失败条件</param>
    /// <param name="npcMgr">NPC组件</param>
    /// <param name="FailUIClose">失败界面关闭委托</param>
    public void ExecuteFailLogic(LevelLostCondition lostCondition, LevelNPCMgr npcMgr, System.Action FailUIClose)
    {
        // None and unrecognised values only log an error. Unlike a failed lookup in the checks,
        // they never invoke FailUIClose.
        switch (lostCondition)
        {
            case LevelLostCondition.DiscardNum:
                CheckFoodDiscardPath(npcMgr, FailUIClose, lostCondition);
                break;
            case LevelLostCondition.NPCAngerLeaveNum:
                CheckNPCAngerLeavePath(npcMgr, FailUIClose, lostCondition);
                break;
            case LevelLostCondition.NPCAngerNum:
                CheckNPCAngerPath(npcMgr, FailUIClose, lostCondition);
                break;
            case LevelLostCondition.StickNum:
                CheckFoodStickPath(npcMgr, FailUIClose, lostCondition);
                break;
            case LevelLostCondition.None:
                Debug.LogError("失败条件错误:" + lostCondition);
                break;
            default:
                Debug.LogError("失败条件错误");
                break;
        }
    }

    // 获取失败界面弹出内容模型(NPC愤怒失败)
    private void CheckNPCAngerPath(LevelNPCMgr npcMgr, System.Action FailUIClose, LevelLostCondition lostCondition)
    {
        //检查初始化放东西的容器是否存在
        if (npcMgr == null || npcMgr.angerModelObj == null)
        {
            // Invoking the callback here lets flow that waits on FailUIClose continue even though
            // no fail screen was shown.
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("模型查找失败");
        }
        else if (UPanelBase<GameUI>.Instance == null || UPanelBase<GameUI>.Instance.throwImg == null)
        {
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("失败的图标查找失败");
        }
        else
        {
            // throwImg is only checked, not passed on; FailUI.Show receives the anger model's
            // transform.
            FailUI.Show(lostCondition, npcMgr.angerModelObj.transform, FailUIClose);
        }
    }

    // 获取失败界面弹出内容模型(NPC气跑失败)
    private void CheckNPCAngerLeavePath(LevelNPCMgr npcMgr, System.Action FailUIClose, LevelLostCondition lostCondition)
    {
        //检查初始化放东西的容器是否存在
        if (npcMgr == null || npcMgr.LeaveModelObj == null)
        {
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("模型查找失败");
        }
        else if (UPanelBase<GameUI>.Instance == null || UPanelBase<GameUI>.Instance.throwImg == null)
        {
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("失败的图标查找失败");
        }
        else
        {
            // Shows the model held in LeaveModelObj; the failure branches above mirror the anger
            // check.
            FailUI.Show(lostCondition, npcMgr.LeaveModelObj.transform, FailUIClose);
        }
    }


    // 获取失败界面弹出内容模型(打碎食物失败)
    private void CheckFoodDiscardPath(LevelNPCMgr npcMgr, System.Action FailUIClose, LevelLostCondition lostCondition)
    {
        //检查初始化放东西的容器是否存在
        if (npcMgr == null || npcMgr.foodDiscardObj == null)
        {
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("模型查找失败");
        }
        else if (UPanelBase<GameUI>.Instance == null || UPanelBase<GameUI>.Instance.throwImg == null)
        {
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("失败的图标查找失败");
        }
        else
        {
            // Uses foodDiscardObj as the displayed model for the discard-count failure.
            FailUI.Show(lostCondition, npcMgr.foodDiscardObj.transform, FailUIClose);
        }
    }

    // 获取失败界面弹出内容模型(食物落地失败)
    private void CheckFoodStickPath(LevelNPCMgr npcMgr, System.Action FailUIClose, LevelLostCondition lostCondition)
    {
        //检查初始化放东西的容器是否存在
        if (npcMgr == null || npcMgr.foodStickObj == null)
        {
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("模型查找失败");
        }
        else if (UPanelBase<GameUI>.Instance == null || UPanelBase<GameUI>.Instance.throwImg == null)
        {
            if (FailUIClose != null)
                FailUIClose();
            Debug.LogError("失败的图标查找失败");
        }
        else
        {
            // Uses foodStickObj for the stick-count failure. The checks above run in the same
            // order as in the other three methods: manager and model first, then the game UI.
            FailUI.Show(lostCondition, npcMgr.foodStickObj.transform, FailUIClose);
        }
    }
}
