/*
 * Decides whether a story scene plays when a level starts, and remembers which stories have been
 * finished. CheckGameStory looks up the first unfinished story whose open condition matches the
 * given one and whose open number fits the current chapter or level. When one is found it opens
 * StoryUI and returns true; otherwise it runs the guide callback and returns false. Finished story
 * ids are kept as a semicolon-separated string in a player preference, appended by RecorvedStoryId
 * and read by CheckStoryIdIsComplete.
 */
using System.Collections.Generic;
using UnityEngine;


public class StoryDataManager : DortanorInstanceEasy<StoryDataManager>
{
    //检查是否存在游戏剧情 -关卡时调用
    public bool CheckGameStory(StoryOpenCondition condition, System.Action OnStoryEnd = null, System.Action GuideFunc = null)
    {
        UDataStory storyData = FindStoryByOpenCondition(condition);
        if (storyData == null)
        {
            if (GuideFunc != null)
                GuideFunc();
        }
        else
        {
            StoryUI.Show(storyData.storyId, OnStoryEnd);
            return true;
        }

        // OnStoryEnd is only passed to StoryUI, so it is never called when no story is found.
        return false;
    }


    //根据条件查找剧情
    UDataStory FindStoryByOpenCondition(StoryOpenCondition condition)
    {
        int chapterCur = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter;
        int levelCur = PlayerDataManager.GetChapterLevel(chapterCur);
        List<UDataStory> totleStoryList = DataManagerGuide.GetAllStoryList();
        for (int i = 0; i < totleStoryList.Count; i++)
        {
            StoryOpenCondition tempConditon = (StoryOpenCondition)totleStoryList[i].openCondition;
            // Condition 0 is skipped even if the caller asked for it. List order decides which
            // match wins, because the first entry that passes is returned.
            if ((int)tempConditon == 0 || condition != tempConditon)
                continue;
            bool isComplete = CheckStoryIdIsComplete(totleStoryList[i].storyId);
            if (isComplete)//完成了的
                continue;
            int openValue = totleStoryList[i].openNum;
            // A condition with no case here matches on the condition alone, with openNum ignored.
            switch (tempConditon)
            {
                case StoryOpenCondition.chapterOpen:
                    if (chapterCur != openValue)
                        continue;
                    break;
                case StoryOpenCondition.levelOpen:
                    if (levelCur != openValue)
                        continue;
                    break;
                case StoryOpenCondition.chapterLockOpen:
                    if (chapterCur != openValue)
                        continue;
                    break;
            }

            return totleStoryList[i];
        }

        return null;
    }


    //是否已经完成过的剧情了
    public bool CheckStoryIdIsComplete(int storyId)
    {
        if (storyId <= 0)
            return false;

        string storyStr = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("storyStepCount");
        if (string.IsNullOrEmpty(storyStr))
            return false;

        string[] storyArray = storyStr.Split(';');
        for (int i = 0; i < storyArray.Length; i++)
        {
            // int.Parse throws if the saved string holds a part that is not an integer.
            int tempId = int.Parse(storyArray[i]);
            if (tempId == storyId)
                return true;
        }

        return false;
    }

    //记录完成过的剧情id
    public void RecorvedStoryId(int storyId)
    {
        if (storyId <= 0)
        {
            DortanorLog.Error("需要记录的剧情id错误：" + storyId);
            return;
        }
        string storyStr = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("storyStepCount");
        // The first id is written without a separator so the split has no empty part. Ids are not
        // deduplicated, so recording the same id twice stores it twice.
        if (string.IsNullOrEmpty(storyStr))
            storyStr = storyStr + storyId;
        else
            storyStr = storyStr + ";" + storyId;

        DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefStringVal("storyStepCount", storyStr);
    }
}
