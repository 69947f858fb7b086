/*
 * Shows only the TAG_LV node for the current level among TAG_LV + 1 up to levelMax and hides the
 * rest. It creates no items and binds no clicks, and a level-up runs the same pass again.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 单个调料道具显示形式
/// </summary>
public class StuffSingleDisplay : StuffItemBase
{
    protected override void OnInit()
    {
        base.OnInit();
        SetLevelData();
    }

    private void SetLevelData()
    {
        //step.1
        int level = GetLevel();

        //STEP.2
        UDataStuff stuffData = bindVO.stuffData;
        for (int i = 1; i <= stuffData.levelMax; i++)
        {
            //FIND naming节点
            Transform numT = trans.Find(TAG_LV + i);
            // The pass stops at the first missing level node, so later nodes keep whatever state
            // they had.
            if (numT == null)
            {
                return;
            }

            if (i != level)//只有当前等级才会显示指定调料
            {
                numT.gameObject.SetActive(false);
                continue;
            }

            numT.gameObject.SetActive(true);
            
        }
    }

    /// <summary>
    /// 调料升级
    /// </summary>
    public override void OnLevelUpBackFun()
    {
        SetLevelData();
    }
}
