/*
 * Decides when guide steps start and answers gameplay questions about the guide step in progress.
 * CheckCurUIGuide matches the player's saved step against the guide table for the UI being opened,
 * applies an optional extra condition and asks NoticeGuide to show the match. Most query methods
 * read PlayerDataManager.guideData and fall back to a default when the player is not in a guide or
 * no step is stored. Condition and list fields are ';'-separated strings, and stuffArr entries are
 * also split by '|'.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuideDataManager : DortanorInstanceEasy<GuideDataManager>
{
    //是否激活某一UI里面的新手引导,并有条件的限制
    public void CheckCurUIGuide(string uiName, UIConditionType conType = UIConditionType.NONE)
    {
        // Takes the first entry whose guideUI equals uiName and whose non-negative uiCondition
        // equals the saved step; later matches are ignored.
        List<UDataGuide> tempList = DataManagerGuide.GetAllGuideData();
        UDataGuide targetGuideData = null;
        int curGuideStep = PlayerDataManager.GetGuideStep();  //玩家数据里记录的新手引导进度
        for (int i = 0; i < tempList.Count; i++)
        {
            string jumpUi = tempList[i].guideUI;
            if (string.IsNullOrEmpty(jumpUi) || jumpUi != uiName)
                continue;

            int uiStep = tempList[i].uiCondition;
            if (uiStep < 0 || curGuideStep != uiStep)
                continue;

            targetGuideData = tempList[i];
            break;
        }

        if (targetGuideData != null)
        {
            bool isCan = true;
            // A conType with no case here leaves isCan true, as NONE does.
            switch (conType)
            {
                case UIConditionType.NONE:
                    isCan = true;
                    break;

                case UIConditionType.LevelType: 
                    isCan = CheckLevelCondition(targetGuideData);
                    break;

                case UIConditionType.LevelUpType: 
                    isCan = CheckStuffCanLevelUp(ref targetGuideData);
                    break;
            }

            if (isCan)
                NoticeGuide.Show(targetGuideData.step);
        }
    }

    //检测指定章节或关卡检测
    private bool CheckLevelCondition(UDataGuide guideData)
    {
        // levelCondition is "chapter;level", e.g. "3;5" passes only in chapter 3 once the player's
        // level there is at least 5. Empty, "0" and wrongly formatted values all pass.
        if (string.IsNullOrEmpty(guideData.levelCondition) || guideData.levelCondition == "0")
            return true;
        string[] levelArr = guideData.levelCondition.Split(';');
        if (levelArr.Length != 2)
        {
            Debug.LogError("新手引导格式填写错误，levelCondition字段正确格式：1;2");
            return true;
        }

        int nextLevel = int.Parse(levelArr[1]);
        int chapterNum = int.Parse(levelArr[0]);

        int curChapter = ChapterDataManager.Instance.GetChapter;
        if (curChapter != chapterNum)
            return false;

        // With a level of 0 or less, being in the right chapter is enough.
        if (nextLevel <= 0)
            return true;

        int curCapLevel = PlayerDataManager.GetChapterLevel(curChapter);
        return (curCapLevel >= nextLevel);
    }

    //升级某一食材检测
    private bool CheckStuffCanLevelUp(ref UDataGuide guideData)
    {
        // Here levelCondition holds a stuff id, e.g. "12": passes unless stuff 12 is already at
        // its levelMax. A non-numeric value makes int.Parse throw. guideData is never reassigned,
        // even though it is passed by ref.
        int guideStuffId = int.Parse(guideData.levelCondition);

        if (guideStuffId <= 0)
            return true;

        int stuffLv = PlayerDataManager.GetStuffLv(guideStuffId);
        UDataStuff objData = DataManagerFood.GetStuff(guideStuffId);
        if (objData.levelMax <= stuffLv)
        {
            return false;
        }

        return true;
    }

    //取得前四波等級不足的食材,如果！=null 则是目前层数满足新手引导条件的食材id集
    public List<int> GetGuideFood()
    {
        // Splits foodArr into ids, e.g. "101;102" gives [101, 102]. Returns null when not in a
        // guide or when foodArr is empty.
        if (!PlayerDataManager.isInGuide || PlayerDataManager.guideData == null)
            return null;

        string foodStr = PlayerDataManager.guideData.foodArr;
        if (string.IsNullOrEmpty(foodStr))
            return null;

        string[] foodArr = foodStr.Split(';');

        List<int> resultList = new List<int>();
        for (int i = 0; i < foodArr.Length; i++)
        {
            int foodId = int.Parse(foodArr[i]);
            resultList.Add(foodId);
        }
        return resultList;
    }
    #region 游戏开始第一波出现的特需食材，完成指定操作后才能捏合
    /// <summary>
    /// 游戏开始前，需要做的操作
    /// </summary>
    /// <param name="stuffId">移动的食材ID</param>
    /// <param name="curNum">移动前的刚怪物个数</param>
    /// <param name="index">索引</param>
    /// <returns></returns>
    public bool CheckGuideLevelStuff(int stuffId, int curNum, ref int index)
    {
        // stuffArr holds '|'-separated "id;count;index" entries, e.g. "12;3;0|15;2;1". For stuffId
        // 15 and curNum 1, index becomes 1 and the result is 1 < 2, true. index is written for
        // each entry parsed, including entries before the match.
        if (stuffId <= 0)
            return false;

        if (!PlayerDataManager.isInGuide || PlayerDataManager.guideData == null)
            return false;

        string stuffStr = PlayerDataManager.guideData.stuffArr;
        if (string.IsNullOrEmpty(stuffStr))
            return false;

        string[] stuffArr = stuffStr.Split('|');
        for (int i = 0; i < stuffArr.Length; i++)
        {
            string[] stuffInfo = stuffArr[i].Split(';');

            int entryStuffId = int.Parse(stuffInfo[0]);
            int stuffNum = int.Parse(stuffInfo[1]);
            index = int.Parse(stuffInfo[2]);

            if (entryStuffId == stuffId)
                return curNum < stuffNum;
        }
        return false;
    }
    #endregion

    public bool CheckNPCIsEnterGame()
    {
        if (!PlayerDataManager.isInGuide || PlayerDataManager.guideData == null)
            return false;

        return PlayerDataManager.guideData.enterGame;
    }

    public bool CheckGuideTypeDouble()
    {
        if (!PlayerDataManager.isInGuide || PlayerDataManager.guideData == null)
            return false;

        return PlayerDataManager.guideData.guideType == (int)GuideType.DoubleHit;
    }

    public GuideType GetCurGuideType()
    {
        if (!PlayerDataManager.isInGuide || PlayerDataManager.guideData == null)
            return GuideType.NONE;

        return (GuideType)PlayerDataManager.guideData.guideType;
    }

    /// <summary>
    /// Unlike the methods above, this does not check isInGuide, so a stored step is reported even
    /// after the guide ends.
    /// </summary>
    public GuideRecordType GetCurGuideRecordeType()
    {
        if (PlayerDataManager.guideData == null)
            return GuideRecordType.None;

        return (GuideRecordType)PlayerDataManager.guideData.recordStep;
    }

    public bool CheckFoodIsCanStick()
    {
        // At or below the foodStick level threshold, sticking is always off. Above it, sticking is
        // allowed outside a guide, and inside one the step's flag decides.
        if (UPanelBase<GameUI>.Instance.levelMgr.UData().level <= GameConstData.foodStick)
        {
            return false;
        }

        if (!PlayerDataManager.isInGuide || PlayerDataManager.guideData == null)
            return true;

        return PlayerDataManager.guideData.foodStick;
    }
}
