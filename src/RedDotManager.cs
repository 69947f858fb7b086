/*
 * Decides whether red-dot badges show for chapters, endless mode, tool upgrades, the food book and
 * daily tasks. It reads saved player prefs, player progress and the level, food and task tables.
 * Each check stands alone and returns true as soon as it finds a reason.
 */
using System.Collections.Generic;
using UnityEngine;

public class RedDotManager : DortanorInstanceEasy<RedDotManager>
{
    /// <summary>
    /// 是否有新的章节出现
    /// 已解锁但是章节未挑战
    /// 已完成并且未领取章节武器箱奖励
    /// </summary>
    /// <returns></returns>
    public bool CheckChapterRedPoint()
    {
        // A positive saved flag shows the dot straight away, before any chapter is checked.
        int wChapterOpen = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("HaveNewChapterOpen", 0);
        if (wChapterOpen > 0) return true;
        List<UDataChapter> wChapterList = DataManagerLevel.GetAllChapterDataList();
        for (int i = 0; i < wChapterList.Count; i++)
        {
            // A chapter counts only if it is open and its open award is unclaimed, and the
            // player's stars and level in it meet the next chapter's starOpen and levelOpen. A
            // chapter with no next chapter is skipped.
            if (!wChapterList[i].chapterOpen) continue;
            bool wIsGetOpenArawd = PlayerDataManager.CheckChapterOpenAward(wChapterList[i].chapter);
            if (wIsGetOpenArawd) continue;
            int wCurChapterStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(wChapterList[i].chapter);
            int wCurLevel = PlayerDataManager.GetChapterLevel(wChapterList[i].chapter);
            //第15章状态判定为开启 其实是第16章未开启!
            UDataChapter wChapterData = DataManagerLevel.GetChapterDataById(wChapterList[i].chapter + 1);
            if (wChapterData == null) continue;
            int wChapterStarOpen = wChapterData.starOpen;
            if (wCurChapterStarNum < wChapterStarOpen || wCurLevel < wChapterData.levelOpen) continue;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 是否有新的章节出现
    /// 1.已解锁但是无尽未挑战
    /// </summary>
    /// <returns></returns>
    public bool CheckEndLessLevelRedPoint()
    {
        // The dot shows when the player's level in the current chapter has reached openCondition
        // and fewer challenges have been used than chanllengeCnt allows.
        int wLevelIndex = DortanorInstanceEasy<ChapterDataManager>.Instance.FindChapterEndlessId(0);
        if (wLevelIndex <= 0) return false;
        UDataEndLessLevel wEndlessLevel = DataManagerLevel.GetEndLessData(wLevelIndex);
        if (wEndlessLevel == null) return false;
        int wChapter = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter;
        int wCurLevel = PlayerDataManager.GetChapterLevel(wChapter);
        int wTargetLevel = wEndlessLevel.openCondition;
        if (wCurLevel < wTargetLevel) return false;
        int wTime = PlayerDataManager.GetEndlessChallengeTime(wLevelIndex);
        int wChallenge = wEndlessLevel.chanllengeCnt;
        if (wChallenge <= wTime) return false;
        return true;
    }

    /// <summary>
    /// 判定该章节的工具是否有小红点
    /// 1.升级的工具是否满足当前条件
    /// </summary>
    /// <param name="stuffSection"></param>
    /// <returns></returns>
    public bool CheckLevelUpRedDot(int stuffSection)
    {
        List<UDataStuff> wList = DataManagerFood.GetStuffDataListBySection(stuffSection);
        if (wList == null || wList.Count <= 0) return false;
        int wChapter = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter;
        int wCurLv = PlayerDataManager.GetChapterLevel(wChapter);
        List<UDataLevel> wAllList = DataManagerLevel.FindAllLevelDtaByUpgradeSection(stuffSection);
        // The first level returned for this section is treated as the level that unlocks it; below
        // that level there is no dot.
        int wMinGetNum = wAllList[0].level;
        if (wMinGetNum > wCurLv) return false;
        for (int i = 0; i < wList.Count; i++)
        {
            // Any stuff that is already open and below its levelMax shows the dot.
            int wSatrtOpen = wList[i].openLevel;
            if (wSatrtOpen > wCurLv) continue;
            int wLevel = PlayerDataManager.GetStuffLv(wList[i]);
            int wMax = wList[i].levelMax;
            if (wLevel >= wMax) continue;
            return true;
        }
        return false;
    }


    /// <summary>
    /// 判断是否显示图鉴小红点
    /// </summary>
    /// <returns></returns>
    public bool CheckBookUIRedDot()
    {
        string wStr = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("FoodNewBlockList", "");
        // Any saved non-empty list of new foods shows the book dot.
        if (string.IsNullOrEmpty(wStr)) return false;
        return true;
    }

    /// <summary>
    /// 获取到是否获得了任务小红点
    /// </summary>
    /// <returns></returns>
    public bool CheckDailyTaskRedDot()
    {
        string wReadTask = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("DailyTaskData", "");
        // Stored task types are '_'-joined; none saved yet means no dot.
        if (string.IsNullOrEmpty(wReadTask)) return false;
        string[] wReadArray = wReadTask.Split('_');
        int wDoneNum = 0;
        for (int i = 0; i < wReadArray.Length; i++)
        {
            // Each saved value is a task type. A finished task whose award flag is still 0 shows
            // the dot straight away.
            UDataTask wData = DataManagerTask.FindTaskDataByType(int.Parse(wReadArray[i]));
            if (wData == null)
            {
                Debug.LogError("任务数值查找不到：" + int.Parse(wReadArray[i]));
                continue;
            }
            int wProgress = DortanorInstanceEasy<TaskDataManager>.Instance.GetDailyTaskProgress(wData.taskType);
            if (wProgress < wData.taskNum) continue;
            int wIsGet = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("DailyTaskTypeAward", wData.taskType);
            if (wIsGet == 0) return true;
            wDoneNum++;
        }
        // Otherwise at least two finished and claimed tasks are needed, plus an unclaimed box.
        // With "1_2_3", where 1 and 2 are claimed and 3 is unfinished, wDoneNum is 2 and the dot
        // follows the box flag.
        if (wDoneNum < 2) return false;
        int wIsGetBoxNumber = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("DailyTaskBoxAward", 0);
        if (wIsGetBoxNumber == 0) return true;
        return false;
    }
}
