/*
 * Stores and reads player progress through UPlayerUtils string and integer keys: stuff levels and
 * counts, chapter progress, level scores and stars, chapter boxes, endless-mode records, guide
 * step, stamina and VIP flag. Per-record keys join a prefix and an id, so stuff 7's count lives
 * under "StuffNum7". Several records keep a whole list in one string of "a_b" entries joined by
 * ';', and the methods rebuild that string on each write. Most setters only move a value upward,
 * and every stamina read and write caps the value at maxPower. Many methods are extension methods
 * on UDataStuff or UDataLevel.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public static class PlayerDataManager
{
    private static string LastLoginTime = "LastLoginTime";
    private static string UsePowerTime = "UsePowerTime";
    /// <summary>
    /// Read by GetStuffInitLv to find the cleared level of the current chapter.
    /// </summary>
    public static int curChapter = 1;
    public static bool isInGuide = false;
    public static bool isCanClick = true;
    public static UDataGuide guideData = null;

    public static bool closeGuide = false;

    private const string StuffNum = "StuffNum";
    private const string chapterNum = "ChapterNum";
    private const string chapterOpenAward = "chapterOpenAward";
    private const string PassLevelStar = "PassLevelStar";
    private const string PassLevelCnt = "PassLevelCnt";
    private const string LevelMaxScore = "LevelMaxScore";

    /// <summary>
    /// Each of these keys holds one string of "id_value" entries separated by ';'.
    /// </summary>
    private const string chapterData = "chapterData";
    private const string chapterLevel = "chapterLevel";
    private const string endLessChanllgeCnt = "endLessChanllgeCnt";
    private const string endLessScore = "endLessScore";

    private const string guideStep = "guideStep";

    /// <summary>
    /// Stamina cap.
    /// </summary>
    public const int maxPower = 5;
    public const int recoverTime = 900;

    #region 角色
    /// <summary>
    /// 设置角色或者道具等级
    /// </summary>
    /// <param name="data"></param>
    public static void SetStuffLv(this UDataStuff data)
    {
        // Raises the level by one unless it has reached levelMax, then tops up the stock through
        // FlushStuffNum. For example, level 2 with levelMax 3 saves level 3 and adds addNum to the
        // count; level 3 changes nothing.
        int lv = GetStuffLv(data);
        if (lv >= data.levelMax)
            return;

        DataManager.setLevel(data, lv + 1);
        FlushStuffNum(data);
    }

    /// <summary>
    /// 获取角色道具等级等级
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int GetStuffLv(this UDataStuff data)
    {
        return DataManager.getLevel(data.id);
    }

    /// <summary>
    /// Unlike the extension overload, this one passes 1 as the second argument to
    /// DataManager.getLevel.
    /// </summary>
    public static int GetStuffLv(int id)
    {
        return DataManager.getLevel(id, 1);
    }

    public static int GetStuffInitLv(this UDataStuff data)
    {
        // A stored level above 0 is returned as it is. Otherwise the stuff unlocks when openLevel
        // is 0 or no higher than the current chapter's cleared level. For example, openLevel 5
        // with cleared level 4 returns 0, while cleared level 5 stores level 1 through SetStuffLv
        // and returns 1.
        int curLevel = DataManager.getLevel(data.id);
        if (curLevel > 0)
            return curLevel;

        int openLv = data.openLevel;
        int passLevel = PlayerDataManager.GetChapterLevel(PlayerDataManager.curChapter);
        if (openLv == 0 || openLv <= passLevel)
        {
            PlayerDataManager.SetStuffLv(data);
            return 1;
        }

        return 0;
    }

    public static void FlushStuffNum(this UDataStuff data)
    {
        // The cap is checked before adding, so the stored count can end above countMax. For
        // example, count 9, countMax 10 and addNum 3 saves 12. An addNum of 0 or below counts as
        // 1.
        int curNum = GetStuffNum(data);
        if (curNum >= data.countMax)
            return;

        int addNum = data.addNum;
        if (addNum <= 0)
            addNum = 1;

        SetStuffNum(data, curNum + addNum);
    }

    public static void SetStuffNum(this UDataStuff data, int num)
    {
        UPlayerUtils.Save(StuffNum + data.id, num);
    }

    public static int GetStuffNum(this UDataStuff data)
    {
        return UPlayerUtils.GetInt(StuffNum + data.id);
    }
    #endregion

    #region 任务
    public static void SetChapterNum(int num)
    {
        // This local holds the saved chapter number and hides the static curChapter field. The
        // saved value is only ever raised.
        int curChapter = GetChapterNum();
        if (curChapter >= num)
            return;

        UPlayerUtils.Save(chapterNum, num);
    }

    public static int GetChapterNum()
    {
        // Returns 1 when nothing has been saved yet.
        return UPlayerUtils.GetInt(chapterNum, 1);
    }
    #endregion

    #region 关卡
    public static void SetChapterOpenAward(int chapterId)
    {
        // Appends the id to a '_'-separated list without checking for duplicates. For example, "3"
        // plus chapter 5 becomes "3_5".
        string chapterStrand = GetChapterOpenAward();
        if (!string.IsNullOrEmpty(chapterStrand))
            chapterStrand += "_" + chapterId;
        else
            chapterStrand = chapterId.ToString();

        UPlayerUtils.Save(chapterOpenAward, chapterStrand);
    }

    public static string GetChapterOpenAward()
    {
        return UPlayerUtils.GetString(chapterOpenAward);
    }

    public static bool CheckChapterOpenAward(int chapterId)
    {
        string chapterStrand = GetChapterOpenAward();
        if (string.IsNullOrEmpty(chapterStrand))
            return false;

        string[] chapterArray = chapterStrand.Split('_');
        for (int i = 0; i < chapterArray.Length; ++i)
        {
            // int.Parse throws if any stored segment is not a number.
            int chapter = int.Parse(chapterArray[i]);
            if (chapter == chapterId)
                return true;
        }
        return false;
    }

    public static void SetLevelMaxScore(this  UDataLevel level, int score)
    {
        // Keeps the best score only: a lower or equal score leaves the saved value as it is.
        int curScore = GetLevelMaxScore(level);
        if (curScore >= score)
            return;

        UPlayerUtils.Save(LevelMaxScore + level.id, score);
    }

    public static int GetLevelMaxScore(this UDataLevel level)
    {
        return UPlayerUtils.GetInt(LevelMaxScore + level.id, 0);
    }

    public static void SetPassLevelStar(this UDataLevel level, int star)
    {
        // Keeps the highest star count only.
        int curStar = GetPassLevelStar(level);
        if (curStar >= star)
            return;

        UPlayerUtils.Save(PassLevelStar + level.id, star);
    }

    public static int GetPassLevelStar(this UDataLevel level)
    {
        return UPlayerUtils.GetInt(PassLevelStar + level.id);
    }

    /// <summary>
    /// Keyed by level.level rather than level.id, so the int overload below must be given that
    /// level number. A positive value overwrites the stored count instead of adding to it.
    /// </summary>
    public static void SetPassLevelCnt(this UDataLevel level, int times)
    {
        if (times <= 0)
            return;

        UPlayerUtils.Save(PassLevelCnt + level.level, times);
    }

    public static int GetPassLevelCnt(this UDataLevel level)
    {
        return UPlayerUtils.GetInt(PassLevelCnt + level.level);
    }

    public static int GetPassLevelCnt(int levelID)
    {
        return UPlayerUtils.GetInt(PassLevelCnt + levelID);
    }

    public static void AddChapterBoxData(int chapterId, int boxIndex)
    {
        string saveData = GetChapterBoxData();
        // Appends a "chapter_box" entry, so "1_0" plus (1, 2) becomes "1_0;1_2".
        string addData = chapterId + "_" + boxIndex;
        if (!string.IsNullOrEmpty(saveData))
            addData = ";" + addData;

        saveData += addData;
        UPlayerUtils.Save(chapterData, saveData);
    }

    public static string GetChapterBoxData()
    {
        return UPlayerUtils.GetString(chapterData);
    }

    public static bool JudgeBoxIsOpen(int chapterId, int boxIndex)
    {
        string saveData = GetChapterBoxData();
        if (string.IsNullOrEmpty(saveData))
            return false;

        // Returns true only when both the chapter and the box index match one stored entry.
        string[] chapterStrand = saveData.Split(';');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            string[] chapterArray = chapterStrand[i].Split('_');
            int lvChapterId = int.Parse(chapterArray[0]);
            int lvBoxIndex = int.Parse(chapterArray[1]);
            if (lvChapterId == chapterId && boxIndex == lvBoxIndex)
                return true;
        }
        return false;
    }

    private static string GetChapterLevel()
    {
        return UPlayerUtils.GetString(chapterLevel);
    }

    /// <summary>
    /// Appends a new entry without checking for an existing one. GetChapterLevel(int) reads the
    /// first matching entry, so a later duplicate is never read back.
    /// </summary>
    public static void AddChapterLevel(int chapterId, int level)
    {
        string saveData = GetChapterLevel();
        string addData = chapterId + "_" + level;
        if (string.IsNullOrEmpty(saveData))
        {
            UPlayerUtils.Save(chapterLevel, addData);
        }
        else
        {
            saveData += ";" + addData;
            UPlayerUtils.Save(chapterLevel, saveData);
        }
    }

    public static void SetChapterLevel(int chapterId, int level)
    {
        // Only raises a chapter's level. For a non-empty string, each entry is rebuilt and the
        // matching chapter gets the new level, so "1_3;2_1" with (2, 4) becomes "1_3;2_4". When no
        // entry matches, the string is saved back unchanged, and only AddChapterLevel creates
        // entries.
        int curLevel = GetChapterLevel(chapterId);
        if (curLevel >= level)
            return;

        string saveData = GetChapterLevel();
        if (string.IsNullOrEmpty(saveData))
        {
            string addData = chapterId + "_" + level;
            UPlayerUtils.Save(chapterLevel, addData);
        }
        else
        {
            string temp = string.Empty;
            string[] chapterStrand = saveData.Split(';');
            for (int i = 0; i < chapterStrand.Length; ++i)
            {
                string[] chapterArray = chapterStrand[i].Split('_');
                int lvChapterId = int.Parse(chapterArray[0]);
                int lvLevel = int.Parse(chapterArray[1]);
                if (lvChapterId == chapterId)
                    lvLevel = level;

                string value = lvChapterId + "_" + lvLevel;
                if (!string.IsNullOrEmpty(temp))
                    value = ";" + value;
                temp += value;
            }

            UPlayerUtils.Save(chapterLevel, temp);
        }
    }

    public static int GetChapterLevel(int chapterId)
    {
        // Returns 0 when the string is empty or has no entry for the chapter.
        string saveData = GetChapterLevel();
        if (string.IsNullOrEmpty(saveData))
            return 0;

        string[] chapterStrand = saveData.Split(';');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            string[] chapterArray = chapterStrand[i].Split('_');
            int lvChapterId = int.Parse(chapterArray[0]);
            if (lvChapterId == chapterId)
                return int.Parse(chapterArray[1]);
        }
        return 0;
    }

    public static void AddEndLessChallengeTime(int id, int times)
    {
        string saveData = GetEndlessCHallengeTime();
        // Each call appends a separate "id_times" entry, and GetEndlessChallengeTime adds them up.
        string addData = id + "_" + times;
        if (!string.IsNullOrEmpty(saveData))
            addData = ";" + addData;

        saveData += addData;
        UPlayerUtils.Save(endLessChanllgeCnt, saveData);
    }

    public static void ClearChanllgeTime()
    {
        // The empty string makes the readers below report 0.
        UPlayerUtils.Save(endLessChanllgeCnt, string.Empty);
    }

    public static string GetEndlessCHallengeTime()
    {
        return UPlayerUtils.GetString(endLessChanllgeCnt);
    }

    public static int GetEndlessChallengeTime(int levelID)
    {
        string saveData = GetEndlessCHallengeTime();
        if (string.IsNullOrEmpty(saveData))
            return 0;

        int count = 0;
        string[] chapterStrand = saveData.Split(';');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            string[] chapterArray = chapterStrand[i].Split('_');
            int lvId = int.Parse(chapterArray[0]);
            // Sums every entry for the id, so "4_1;4_2" gives 3 for id 4.
            if (lvId == levelID)
                count += int.Parse(chapterArray[1]);
        }
        return count;
    }

    private static string GetEndLessScore()
    {
        return UPlayerUtils.GetString(endLessScore);
    }

    public static void SetEndLessScore(int levelId, int score)
    {
        // Keeps the best score only. The rebuild replaces the matching entry's score, and the
        // found flag appends a missing id, so "10_50" with (11, 30) becomes "10_50;11_30".
        int curScore = GetEndLessScore(levelId);
        if (curScore >= score)
            return;

        string saveData = GetEndLessScore();
        if (string.IsNullOrEmpty(saveData))
        {
            string addData = levelId + "_" + score;
            UPlayerUtils.Save(endLessScore, addData);
        }
        else
        {
            string temp = string.Empty;
            bool found = false;
            string[] chapterStrand = saveData.Split(';');
            for (int i = 0; i < chapterStrand.Length; ++i)
            {
                string[] chapterArray = chapterStrand[i].Split('_');
                int lvLevelID = int.Parse(chapterArray[0]);
                int lvScore = int.Parse(chapterArray[1]);
                if (lvLevelID == levelId)
                {
                    lvScore = score;
                    found = true;
                }

                string value = lvLevelID + "_" + lvScore;
                if (!string.IsNullOrEmpty(temp))
                    value = ";" + value;
                temp += value;
            }

            if (!found)
                temp += ";" + levelId + "_" + score;

            UPlayerUtils.Save(endLessScore, temp);
        }
    }

    public static int GetEndLessScore(int levelId)
    {
        string saveData = GetEndLessScore();
        if (string.IsNullOrEmpty(saveData))
            return 0;

        string[] chapterStrand = saveData.Split(';');
        for (int i = 0; i < chapterStrand.Length; ++i)
        {
            string[] chapterArray = chapterStrand[i].Split('_');
            int lvLevelID = int.Parse(chapterArray[0]);
            if (lvLevelID == levelId)
                return int.Parse(chapterArray[1]);
        }
        return 0;
    }
    #endregion

    #region 引导
    public static void SetGuideStep(int step)
    {
        int curStep = GetGuideStep();
        // A lower step is ignored; an equal step is written again.
        if (step < curStep)
            return;

        UPlayerUtils.Save(guideStep, step);
    }

    public static int GetGuideStep()
    {
        return UPlayerUtils.GetInt(guideStep, 0);
    }

    #endregion

    #region 体力相关
    public static string GetGameLastLoginTime()
    {
        // Time strings are stored and returned as given, with no parsing here.
        return UPlayerUtils.GetString(LastLoginTime);
    }
    public static void SetGameLastLoginTime(string time)
    {
        UPlayerUtils.Save(LastLoginTime, time);
    }

    public static void SetUsePowerTime(string time)
    {
        UPlayerUtils.Save(UsePowerTime, time);
    }

    public static string GetUsePowerTime()
    {
        return UPlayerUtils.GetString(UsePowerTime);
    }

    /// <summary>
    /// 游戏中的体力只存档不上报
    /// </summary>
    /// <param name="powerNum"></param>
    public static void SetGamePower(int powerNum)
    {
        // Values above maxPower are cut to 5 and clear UsePowerTime. For example, 7 saves 5.
        // Values below 0 pass through unchanged.
        if (powerNum > maxPower)
        {
            SetUsePowerTime(string.Empty);
            powerNum = maxPower;
        }
        DataManager.setCount(CurrentType.Power, powerNum);
    }

    public static void AddGamePower(int addNum)
    {
        // GetGamePower has already capped the base value. For example, 4 plus 3 gives 7, which
        // saves 5 and clears UsePowerTime.
        int powerNum = GetGamePower();
        powerNum += addNum;
        if (powerNum > maxPower)
        {
            SetUsePowerTime(string.Empty);
            powerNum = maxPower;
        }
        DataManager.setCount(CurrentType.Power, powerNum);
    }

    public static int GetGamePower()
    {
        // Repairs a stored value above the cap on read, so callers never see more than maxPower.
        int power = DataManager.getCount(CurrentType.Power);
        //如果大于5的情况
        if (power > maxPower)
        {
            SetUsePowerTime(string.Empty);
            DataManager.setCount(CurrentType.Power, maxPower);
            power = maxPower;
        }
        return power;
    }
    #endregion

    public static void SetPlayerVip()
    {
        // Uses the same key string as PlayerPrefKey.IsVIP.
        UPlayerUtils.Save("PlayerVip", 1);
    }

    public static bool IsVip()
    {
        int vip = UPlayerUtils.GetInt("PlayerVip", 0);
        // Only a stored 1 counts as VIP; a missing key reads as 0.
        if (vip == 1)
            return true;
        else
            return false;
    }

}
