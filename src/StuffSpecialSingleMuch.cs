/*
 * Builds slots TAG_NUM + i up to GetNum, creating one StuffItemVO per slot. Each slot's background
 * and the Images on its key nodes get the sprite from GetStuffGameBgSprite. The whole node takes
 * clicks, and CheckBtnClick picks the first COMPLETE item whatever was clicked. A moved item is
 * set back with -1. On level-up, shown slots are reskinned and newly allowed ones are built, while
 * OnStuffLvUpEffectNext only refreshes food images.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 特殊多种道具
/// </summary>
public class StuffSpecialSingleMuch : StuffItemBase
{
    protected override void OnInit()
    {
        base.OnInit();

        AddBtnClick(trans, 0);

        UDataStuff stuffData = bindVO.stuffData;
        string bgImgName = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffGameBgSprite(stuffData);

        int stuffNum = GetNum();
        int max = stuffData.countMax;

        for (int i = 1; i <= max; i++)
        {
            Transform numTran = trans.Find(TAG_NUM + i);
            // The first missing slot node ends the loop, so later slots stay as they are.
            if (numTran == null) return;

            if (stuffNum < i)//数量不足返回
            {
                numTran.gameObject.SetActive(false);
                continue;
            }

            numTran.gameObject.SetActive( true);
            AddNumStuff(stuffData, numTran,bgImgName);
        }
    }

    private void AddNumStuff(UDataStuff stuffData, Transform numTrans, string bgImgName)
    {
        Image img = DortanorMonoUtil.Find<Image>(numTrans,"BG/Image");
        LoadSpriteManager.LoadSpriteByName(img, bgImgName, false);

        StuffItemVO itemVO = new StuffItemVO(stuffData,null);
        bindVO.AddItemVO( itemVO);
        itemVO.AddStuffNumTrans(numTrans);

        for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
        {
            Transform tran = numTrans.Find(bindVO.stuffKeys[stuffInd]);
            itemVO.AddStuffTrans(tran);

            // A key node's own Image, when it has one, takes the background sprite before
            // ChangeFoodImage runs on that node.
            Image wImg = tran.GetComponent<Image>();
            if (wImg != null) LoadSpriteManager.LoadSpriteByName(wImg, bgImgName, false);

            itemVO.ChangeFoodImage(tran);

            if (bindVO.isFood)
                stuffMgr.AddFoodLib(bindVO.stuffVO.foodList[stuffInd].Value, tran.gameObject);
        }

        itemVO.SetStuffActive(-1, false, true);
    }

    /// <summary>
    /// Any click chooses the first item in COMPLETE state and writes its index to ind; with none
    /// complete the click does nothing.
    /// </summary>
    protected override bool CheckBtnClick(ref int ind, Transform tran = null)
    {
        int count = bindVO.GetItemCount();

        for (int i = 0; i < count; i++)
        {           
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO.GetItemState() != StuffItemState.COMPLETE) continue;

            ind = i;
            return true;
        }

        return false;
    }

    protected override void OnMoveCallback(int ind)
    {
        base.OnMoveCallback(ind);
        StuffItemVO itemVO = bindVO.GetItemVO(ind);
        itemVO.SetStuffActive(-1, false, true);
    }

    public override void OnLevelUpBackFun()
    {
        // Slots within the count that are already shown get the new sprite on their background and
        // key Images; hidden ones are shown and built. There is no null check, so each slot node
        // up to the count must exist.
        string imgName = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffGameBgSprite(bindVO.stuffData);
        int stuffNum = GetNum();
        int max = bindVO.stuffData.countMax;

        for (int i = 1; i <= max; i++)
        {
            Transform numTrans = trans.Find(TAG_NUM + i);

            //超出当前数量的档位不显示
            if (i > stuffNum)
            {
                continue;
            }
            
            if (numTrans.gameObject.activeSelf)
            {
                Image numImg = DortanorMonoUtil.Find<Image>(numTrans,"BG/Image");
                LoadSpriteManager.LoadSpriteByName(numImg, imgName, false);
                for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
                {
                    Image img = DortanorMonoUtil.Find<Image>(numTrans, bindVO.stuffKeys[stuffInd]);
                    if (img != null) LoadSpriteManager.LoadSpriteByName(img, imgName, false);
                }

                continue;
            }

            numTrans.gameObject.SetActive( true);
            AddNumStuff( bindVO.stuffData, numTrans, imgName);
        }
    }

    public override void OnStuffLvUpEffectNext(UDataStuff sDt)
    {
        int stuffNum = GetNum();
        int max = bindVO.stuffData.countMax;

        for (int i = 1; i <= max; i++)
        {
            Transform numTrans = trans.Find(TAG_NUM + i);

            // Ignores sDt and the count. The item at i - 1 is fetched before the visibility check,
            // and each slot node up to countMax must exist.
            StuffItemVO itemVO = bindVO.GetItemVO(i - 1);
            //如果数量节点关闭则不执行
            if (!numTrans.gameObject.activeSelf) continue;
            //find卡片图片
            for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
            {
                Transform tran = numTrans.Find(bindVO.stuffKeys[stuffInd]);
                itemVO.ChangeFoodImage(tran);
                
            }
        }
    }

}
