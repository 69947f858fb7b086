/*
 * Builds a single item without binding a click, and passes OnFoodMackEnd to the StuffItemVO as its
 * callback. That callback resets the item and sends it to stuffMgr.StuffClick at index 0.
 * Background sprites follow the level through OnLevelUpBackFun, both at init and after an upgrade.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 自动提供装配的道具
/// </summary>
public class StuffSingleAutoHand : StuffItemBase
{

    protected override void OnInit()
    {
        base.OnInit();
        int level = GetLevel();
        UDataStuff stuffData = bindVO.stuffData;

        // This is the only item, so every method below uses index 0.
        StuffItemVO itemVO = new StuffItemVO(stuffData, OnFoodMackEnd);
        bindVO.AddItemVO(itemVO);

        int makeTime = GetMackTime();
        if (makeTime > 0)
        {
            itemVO.AddTimeModel(trans.Find(TAG_STUFF_MAKE), makeTime, StuffTimeModelType.MAKE);
        }

        for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
        {
            //find背景大盘和食物
            Transform tran = trans.Find(bindVO.stuffKeys[stuffInd]);
            itemVO.ChangeFoodImage(tran);
            itemVO.AddStuffTrans(tran);

            if (bindVO.isFood)
                stuffMgr.AddFoodLib(bindVO.stuffVO.foodList[stuffInd].Value, tran.gameObject);
        }

        itemVO.SetStuffActive(-1, false, true);
        // Loads the level background sprite with the same code that runs after an upgrade.
        OnLevelUpBackFun();

    }


    private void OnFoodMackEnd()
    {

        // Resets the item through OnMoveCallback, then hands bindVO and index 0 to StuffClick with
        // a null transform; backVO is not read afterwards.
        OnMoveCallback(0);
        StuffBindVO backVO = null;
        stuffMgr.StuffClick(bindVO, 0, null, ref backVO);
    }

    /// <summary>
    /// 升级回调
    /// </summary>
    public override void OnLevelUpBackFun()
    {
        //step1
        string imgName = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffLvSprite(bindVO.stuffData);

        //step2
        Image bgImg = DortanorMonoUtil.Find<Image>(trans,"BG/Image");
        LoadSpriteManager.LoadSpriteByName(bgImg, imgName, false);
    }

    protected override void OnMoveCallback(int ind)
    {
        base.OnMoveCallback(ind);
        StuffItemVO itemVO = bindVO.GetItemVO(ind);
        itemVO.SetStuffActive(-1, false, true);
    }

    public override void OnStuffLvUpEffectNext(UDataStuff stuffData)
    {

        //step.1
        StuffItemVO itemVO = bindVO.GetItemVO(0);
        //find卡片图片
        for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
        {
            //step.a
            //查询自身的
            Transform tran = trans.Find(bindVO.stuffKeys[stuffInd]);
            //step2.
            itemVO.ChangeFoodImage(tran);
        }

    }

}
