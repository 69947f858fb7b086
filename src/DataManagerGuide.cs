/*
 * Holds the guide, story and optional guide config lists loaded by Init and finds entries by
 * linear search, returning the first match or null. Any lookup before Init runs into a null list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataManagerGuide
{
    private static List<UDataGuide> guideList = null;

    private static List<UDataStory> storyList = null;

    private static List<UDataOptionalGuide> optionalGuideList = null;

    public static void Init()
    {
        guideList = UDataManager.Find<UDataGuide>("","");
        storyList = UDataManager.Find<UDataStory>("", "");
        optionalGuideList = UDataManager.Find<UDataOptionalGuide>("", "");
    }

    public static UDataGuide FindGuideDataByStep(int step)
    {
        for (int i = 0; i < guideList.Count; i++)
        {
            if (guideList[i].step == step)
                return guideList[i]; 
        }
        return null;
    }

    public static List<UDataGuide> GetAllGuideData()
    {
        return guideList;
    }

    public static UDataStory FindStoryDataById(int storyId)
    {
        for (int i = 0; i < storyList.Count; i++)
        {
            if (storyList[i].storyId == storyId)
                return storyList[i];
        }
        return null;
    }

    public static List<UDataStory> GetAllStoryList()
    {
        return storyList;
    }

    public static UDataOptionalGuide FindOptionalGuideDataById(int guideId)
    {
        if (guideId <= 0)
        {
            // Ids of zero or less are logged and rejected before the search. The search itself
            // compares against step, not against a separate id field.
            DortanorLog.Error("软引导的id错误：" + guideId);
            return null;
        }
        for (int i = 0; i < optionalGuideList.Count; i++)
        {
            if (optionalGuideList[i].step == guideId)
                return optionalGuideList[i];
        }
        return null;
    }

}
