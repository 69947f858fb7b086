/*
 * Caches the level, chapter and endless-level config lists at Init and answers lookups by linear
 * scan. A single lookup returns the first row with a matching number, or null. The Find methods
 * build a new list, which is empty when nothing matches, filtering by chapter, section or
 * stuffSection.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataManagerLevel
{
    static List<UDataLevel> data;

    public static void Init()
    {
        data = UDataManager.Find<UDataLevel>("","");

        // The chapter list must be loaded before any coin count call, because DataManager resolves
        // coin keys through GetChapterDataById.
        chapterList = UDataManager.Find<UDataChapter>("", "");

        endLessList = UDataManager.Find<UDataEndLessLevel>("", "");
    }


    public static List<UDataLevel> GetAllLevelData()
    {
        return data;
    }

    public static UDataEndLessLevel GetEndLessData(int levelId)
    {
        for (int i = 0; i < endLessList.Count; i++)
        {
            if (endLessList[i].level == levelId)
                return endLessList[i];
        }

        return null;
    }

    public static UDataLevel GetLevelDataByLevelId(int levelId)
    {
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].level == levelId)
                return data[i];
        }

        return null;
    }

    public static List<UDataLevel> FindAllChapterLevel(int chapterId)
    {
        List<UDataLevel> chapterData = new List<UDataLevel>();

        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].chapter == chapterId)
                chapterData.Add(data[i]);
        }

        return chapterData;
    }

    static List<UDataChapter> chapterList = null;

    static List<UDataEndLessLevel> endLessList = null;

    /// <summary>
    /// 根据章节获取章节信息
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    public static UDataChapter GetChapterDataById(int chapterId)
    {
        for (int i = 0; i < chapterList.Count; i++)
        {
            if (chapterList[i].chapter == chapterId)
                return chapterList[i];
        }
        return null;
    }

    /// <summary>
    /// 获取所有章节信息
    /// </summary>
    /// <returns></returns>
    public static List<UDataChapter> GetAllChapterDataList()
    {
        // Returns the cached list, not a copy.
        return chapterList;
    }

    public static List<UDataLevel> FindAllLevelDtaBySection(int section)
    {
        List<UDataLevel> levels = new List<UDataLevel>();

        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].section == section)
                levels.Add(data[i]);
        }

        return levels;
    }

    public static List<UDataLevel> FindAllLevelDtaByUpgradeSection(int section)
    {
        List<UDataLevel> levels = new List<UDataLevel>();

        for (int i = 0; i < data.Count; i++)
        {
            // Matches on stuffSection rather than section.
            if (data[i].stuffSection == section)
                levels.Add(data[i]);
        }

        return levels;
    }
}
