/*
 * Shows one item whose look depends on level: among the children TAG_LV + 1 up to levelMax, only
 * the node for the current level is shown, and a single StuffItemVO is built over its key nodes.
 * Click index 0 is bound to bindVO.trans, and a level-up rebuilds the item.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 单个道具
/// </summary>
public class StuffSingle : StuffItemBase
{
    protected override void OnInit()
    {
        base.OnInit();

        AddBtnClick( bindVO.trans, 0);

        SetSingleData();
    }

    private void SetSingleData()
    {
        int level = GetLevel();

        // The item VO for the current level replaces the one of the level before an upgrade.
        bindVO.ClearItemVO();
        for (int i = 1; i <= bindVO.stuffData.levelMax; i++)
        {
            Transform lvTran = trans.Find(TAG_LV + i);
            // The first missing level node ends the loop, so level nodes after a gap are neither
            // hidden nor built.
            if (lvTran == null) return;

            if (i != level)
            {
                lvTran.gameObject.SetActive( false);
                continue;
            }

            lvTran.gameObject.SetActive( true);
            //创建调料
            StuffItemVO itemVO = new StuffItemVO(bindVO.stuffData, null);
            for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
            {
                itemVO.AddStuffTrans(lvTran.Find(bindVO.stuffKeys[stuffInd]));
            }
            bindVO.AddItemVO(itemVO);
            // The new item starts with 0.
            itemVO.SetStuffActive( 0, false, true);
        }
    }

    public override void OnLevelUpBackFun()
    {
        SetSingleData();
    }
}
