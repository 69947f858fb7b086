/*
 * Applies configured progress jumps to the player's save. When enabled, an entry in levelOpenData
 * that matches the current chapter and its saved progress marks levels up to a target as
 * three-star. It then moves chapter progress to that target, optionally sets the guide step, and
 * raises the chapter's unlocked ingredients to level 2. InitCopyrightData must be called first,
 * because CheckIsOpenNewLevel returns early while the flag is false or the data is empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class CopyrightDataManager : DortanorInstanceEasy<CopyrightDataManager>
{
    /// <summary>
    ///  解锁关卡的条件
    /// </summary>
    private string levelOpenData = string.Empty;

    private bool isOpenLevel = false;

    public void InitCopyrightData(bool isOpen, string openData)
    {
        isOpenLevel = isOpen;
        levelOpenData = openData;
    }

    /// <summary>
    /// 检测是否开启新的关卡
    /// </summary>
    public void CheckIsOpenNewLevel()             //检测条件
    {
        if (!isOpenLevel)
        {
            return;
        }

        if (string.IsNullOrEmpty(levelOpenData))
        {
            return;
        }

        int curChapter = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter;
        if (curChapter <= 0)
        {
            return;
        }

        int curLevelId = PlayerDataManager.GetChapterLevel(curChapter);

        // Entries are separated by | and fields by ;, as chapter;level;target with an optional
        // guide step. With "2;5;8", chapter 2 at progress 5 gets three stars on every level up to
        // 8, and its progress becomes 8. Entries with fewer than 3 fields are skipped; int.Parse
        // throws on fields that are not numbers.
        string[] openArr = levelOpenData.Split('|');
        for (int i = 0; i < openArr.Length; i++)
        {
            string[] infoVal = openArr[i].Split(';');
            if (infoVal.Length < 3)
            {
                continue;
            }

            int chapter = int.Parse(infoVal[0]);
            if (chapter != curChapter)                         //检测章节是否一样
            {
                continue;
            }

            int level = int.Parse(infoVal[1]);
            if (curLevelId != level)                           //检测关卡是否一样
            {
                continue;
            }

            int levelId = int.Parse(infoVal[2]);
            List<UDataLevel> list = DataManagerLevel.FindAllChapterLevel(chapter);
            for (int j = 0; j < list.Count; j++)
            {
                if (list[j].level > levelId)
                {
                    continue;
                }

                PlayerDataManager.SetPassLevelStar(list[j], 3);
            }

            PlayerDataManager.SetChapterLevel(chapter, levelId);
            // The guide step is applied only when there are exactly four fields.
            if (infoVal.Length == 4)
            {
                int guideStep = int.Parse(infoVal[3]);
                PlayerDataManager.SetGuideStep(guideStep);
            }
            // Ingredients of the chapter whose openLevel is at or below the target level are
            // passed to SetLevel with level 2.
            SetStuffLevel(2, curChapter, levelId);
        }
    }

    private void SetStuffLevel(int level, int chapter, int levelId)
    {
        List<UDataStuff> _stuffList = DataManagerFood.GetStuffDataListBySection(chapter);
        for (int i = 0; i < _stuffList.Count; i++)
        {
            int openLevel = _stuffList[i].openLevel;
            if (openLevel > levelId)
            {
                continue;
            }

            SetLevel(_stuffList[i], 2);
        }
    }

    private void SetLevel(UDataStuff data, int level)
    {
        int curLv = PlayerDataManager.GetStuffLv(data);
        // Stuff already at levelMax or above the given level is left untouched, count included.
        if (curLv >= data.levelMax || curLv > level)
        {
            return;
        }

        // After the level is set, the count is topped up by addNum for each level gained, e.g.
        // addNum 3 from level 0 to 2 adds 6, with a minimum of 1. No count is added when it is
        // already at countMax or above.
        DataManager.setLevel(data.id, level);
        int have = PlayerDataManager.GetStuffNum(data);
        if (have >= data.countMax)
        {
            return;
        }

        int addNum = data.addNum * (level - curLv);
        if (addNum <= 0)
        {
            addNum = 1;
        }

        PlayerDataManager.SetStuffNum(data, have + addNum);
    }
}
