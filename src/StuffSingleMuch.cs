/*
 * Builds a set of cups whose number comes from the level of the stuff returned by
 * FindCurStuffLastStuff, not from this stuff's own count. Each cup is placed at a point under
 * MovePos/pos + that level. The whole node takes clicks, and CheckBtnClick always moves the first
 * COMPLETE cup. Every cup restarts with 0 after a move, and the pour sound plays when cups start
 * or are added. Level changes reposition the existing cups and add missing ones through
 * ShowCHange.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 单个多种类道具（多杯道具）(果汁)
/// </summary>
public class StuffSingleMuch : StuffItemBase
{
    protected override void OnInit()
    {
        base.OnInit();

        AddBtnClick(trans, 0);

        UDataStuff orngData = bindVO.stuffData;
        UDataStuff prevData = DortanorInstanceEasy<StuffDataManager>.Instance.FindCurStuffLastStuff(orngData.id);
        int prevLevel = PlayerDataManager.GetStuffInitLv(prevData);
        // An initial level of 0 or less is raised to 1, so one cup is shown.
        if (prevLevel <= 0) prevLevel = 1;

        // At level 3, for example, the children of pos3 give the positions: cup i goes to child i
        // - 1, so pos3 needs at least 3 children.
        List<Transform> movePosList = CalculateCupPosTran(prevLevel);

        //==============================
        int num = prevLevel;
        int max = orngData.countMax;
        for (int i = 1; i <= max; i++)
        {
            Transform numTrans = trans.Find(TAG_NUM + i);
            if (numTrans == null)
            {
                // The first missing cup node ends the loop.
                break;
            }

            if (num < i)//空数据
            {
                numTrans.gameObject.SetActive( false);
                continue;
            }

            numTrans.gameObject.SetActive( true);
            numTrans.position = movePosList[i - 1].position;

            StuffItemVO VO = null;
            //添加调料层
            AddNumStuff(orngData, numTrans, ref VO);
        }
        
        StartReady();
    }

    // "MovePos" 下 "pos" + level 节点中的移动位置
    private List<Transform> CalculateCupPosTran(int level)
    {
        // Any level of 0 or less is clamped to 1, since no pos0 node is looked up.
        if (level <= 0) level = 1;

        List<Transform> tranList = new List<Transform>();

        //step.1
        //找到背景节点下的移动图片
        Transform movePosTran = trans.Find("MovePos");
        // Level 1 uses the pos1 node itself as the single position; higher levels use its children
        // in hierarchy order.
        Transform findLvPos = movePosTran.Find("pos" + level);
        //下探一级，不需要下探Lv
        if (level == 1) tranList.Add(findLvPos);
        else
        {
            //step.2
            //这个循环实现点位的填充
            for (int i = 0; i < findLvPos.childCount; i++)
            {
                Transform tran = findLvPos.GetChild(i);
                tranList.Add(tran);
            }
        }

        return tranList;
    }

    /// <summary>
    /// Builds and registers one cup with its make timer and food nodes and starts it with -1;
    /// callers that need a ready cup then set it with 0.
    /// </summary>
    private void AddNumStuff(UDataStuff stuffData, Transform numTrans,ref StuffItemVO VO)
    {
        StuffItemVO itemVO = new StuffItemVO(stuffData,null);
        bindVO.AddItemVO( itemVO);
        VO = itemVO;
        itemVO.AddStuffNumTrans(numTrans);

        int makeTime = GetMackTime();
        if (makeTime > 0) itemVO.AddTimeModel(numTrans.Find(TAG_STUFF_MAKE), makeTime, StuffTimeModelType.MAKE);

        for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
        {
            Transform tran = numTrans.Find(bindVO.stuffKeys[stuffInd]);
            itemVO.ChangeFoodImage(tran);
            itemVO.AddStuffTrans(tran);

            if (bindVO.isFood)
                stuffMgr.AddFoodLib(bindVO.stuffVO.foodList[stuffInd].Value, tran.gameObject);
        }

        itemVO.SetStuffActive(-1, false, true);
    }

    private void StartReady()
    {
        UDataStuff stuffData = bindVO.stuffData;
        int maxNum = 0;
        // The guide is checked once with step 0, and every cup gets the same guide flag and starts
        // with 0. One pour sound plays however many cups there are.
        bool isGuide = DortanorInstanceEasy<GuideDataManager>.Instance.CheckGuideLevelStuff(stuffData.id, 0, ref maxNum);

        int count = bindVO.GetItemCount();
        for (int i = 0; i < count; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            itemVO.SetStuffActive(0, isGuide, true);
        }


        USoundManager.Play("倒果汁声音");
    }

    /// <summary>
    /// The clicked cup does not matter: ind is overwritten with the index of the first COMPLETE
    /// cup, and if none is complete the click does nothing.
    /// </summary>
    protected override bool CheckBtnClick(ref int ind, Transform tran = null)
    {
        int count = bindVO.GetItemCount();

        //果汁需要遍历检查所有的果汁杯道具是否满足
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

        USoundManager.Play("倒果汁声音");

        StuffItemVO itemVO = bindVO.GetItemVO(ind);
        // Unlike the other item types, which reset with -1, a moved cup restarts with 0 right
        // away.
        itemVO.SetStuffActive(0, false, true);
    }

    /// <summary>
    /// OnLevelUpBackFun通常由UI层向下调用
    /// </summary>
    public override void OnLevelUpBackFun()
    {
        ShowCHange();
    }

    /// <summary>
    /// Reads the level with GetStuffLv and does not clamp it here. Every cup up to that level is
    /// moved to its new position: shown cups only refresh food images, and hidden ones are built,
    /// started with 0 and play the pour sound. If the level goes from 2 to 3, cups 1 and 2 move to
    /// the first two children of pos3, and cup 3 is created.
    /// </summary>
    private void ShowCHange()
    {
        UDataStuff stuffData = bindVO.stuffData;

        UDataStuff prevData = DortanorInstanceEasy<StuffDataManager>.Instance.FindCurStuffLastStuff(stuffData.id);
        int prevLevel = PlayerDataManager.GetStuffLv(prevData);

        List<Transform> movePosList = CalculateCupPosTran(prevLevel);

        //==============================
        int num = prevLevel;
        int max = stuffData.countMax;


        for (int i = 1; i <= max; i++)
        {
            Transform numTran = trans.Find(TAG_NUM + i);
            // A missing cup node ends the pass.
            if (numTran == null) return;

            // Cups beyond the level are left as they are.
            if (num < i) continue;

            numTran.position = movePosList[i - 1].position;

            if (numTran.gameObject.activeSelf)
            {
                //检查调料杯
                StuffItemVO itemVO = bindVO.GetItemVO(i - 1);
                //find卡片图片
                for (int stuffInd = 0; stuffInd < bindVO.stuffKeys.Length; stuffInd++)
                {
                    Transform ing = numTran.Find(bindVO.stuffKeys[stuffInd]);
                    itemVO.ChangeFoodImage(ing);
                }
            }
            else
            {
                numTran.gameObject.SetActive( true);

                StuffItemVO itemVO = null;
                AddNumStuff(stuffData, numTran,ref itemVO);
                itemVO.SetStuffActive(0, false, true);
                USoundManager.Play("倒果汁声音");
            }
        }
    }

    public override void OnStuffLvUpEffectNext(UDataStuff stuffData)
    {
        ShowCHange();
    }
}
