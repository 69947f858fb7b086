/*
 * Tracks the player's current chapter and derives chapter facts from level configuration and saved
 * player data. The SetChapter setter writes the current chapter to a private field and mirrors it
 * into PlayerDataManager.curChapter. CalculateCurChapterId fills that field from the saved chapter
 * count while it is still 0. CheckIsOpenNextChapter advances the saved chapter count once the next
 * chapter's star and level conditions are met, grants that chapter's unlock item and flags the
 * unlock animation in PlayerPrefs. The chapter-currency helpers resolve the currency id through
 * GetChapterMoneyType, so they need a current chapter to be set first.
 */
using System.Collections.Generic;
using UnityEngine;
using USDKUtils;
using UnityEngine.UI;

[DortanorInspectorLabel("章节数据管理")]
public class ChapterDataManager : DortanorInstanceEasy<ChapterDataManager>
{
    /// <summary>
    /// A value of 0 means no chapter is chosen yet; CalculateCurChapterId and GetChapterMoneyType
    /// treat any value of 0 or below as unset.
    /// </summary>
    int curChapter = 0;
    /// <summary>
    /// Starts at 1 and is read and written only through GetCurLevelID and SetCurLevelID.
    /// </summary>
    private int curLevelId = 1;
    //章节的ID
    public int SetChapter
    {
        // Both copies are written together so the static PlayerDataManager field matches what
        // GetChapter returns.
        set
        {
            curChapter = value;
            PlayerDataManager.curChapter = value;
        }
    }
    //获取当前章节的ID
    public int GetChapter
    {
        get
        {
            return curChapter;
        }
    }
    //计算出当前章节
    public int CalculateCurChapterId()
    {
        // A positive chapter is returned as is; otherwise the saved chapter count, for example 3,
        // is adopted through SetChapter, so later calls skip the lookup.
        if (curChapter > 0)
        {
            return curChapter;
        }
        else
        {
            int curId = PlayerDataManager.GetChapterNum();
            SetChapter = curId;
            return curId;
        }
    }
    //检测是否开启下一个章节
    public bool CheckIsOpenNextChapter()
    {
        int curId = PlayerDataManager.GetChapterNum();
        // Only the furthest unlocked chapter can unlock the next one: with current chapter 2 and
        // saved count 3, this returns false and changes nothing.
        if (GetChapter < curId)
        {
            return false;
        }
        // The next chapter's config supplies the thresholds; a missing entry, as past the last
        // chapter, logs an error and returns false.
        UDataChapter chapterDt = DataManagerLevel.GetChapterDataById(curId + 1);
        if (chapterDt == null)
        {
            DortanorLog.Error("不存在下一章节数据:" + (curId + 1));
            return false;
        }
        if (!chapterDt.chapterOpen)
        {
            return false;
        }
        int starCondition = chapterDt.starOpen;//获取到下一章节开启的条件
        // Stars and level progress are measured in chapter curId but compared with the next
        // chapter's starOpen and levelOpen; both must pass, e.g. starOpen 30 and levelOpen 10 need
        // at least 30 stars and level 10.
        int curStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(curId);
        int chapterLevel = PlayerDataManager.GetChapterLevel(curId);
        if (curStarNum >= starCondition && chapterLevel >= chapterDt.levelOpen)//满足下一个章节的条件
        {
            // The saved count is raised before the rewards are granted, so a repeat call fails the
            // first check unless the current chapter has also moved forward, and the same unlock
            // is not granted twice.
            PlayerDataManager.SetChapterNum(curId + 1);
            //1. 给玩家添加一个当前解锁章节的的货币道具的数量
            DataManager.addCount(chapterDt.id, 1);
            //记录到数据中心 用于解锁章节的动画
            DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("HaveNewChapterOpen",
                chapterDt.chapter);
            //记录一下本地化数据  意味是否播放动画  动画播放完毕 则会设置为0 
            DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("IsPlayOutAnim", 0);

            //默认设置下新开章节的第一关的ID
            List<UDataLevel> list = DataManagerLevel.FindAllChapterLevel(curId + 1);
            // Seeds the new chapter with its first configured level id minus one, e.g. 101 gives
            // 100; if the chapter has no levels, nothing is recorded and the unlock still returns
            // true.
            if (list.Count > 0)
            {
                int lvId = list[0].level;
                PlayerDataManager.AddChapterLevel(curId + 1, lvId - 1);
            }
            return true;
        }

        return false;
    }
    //当前章节的无尽
    public int FindChapterEndlessId(int chapterId = 0)
    {
        // A chapterId of 0 stands for the current chapter.
        if (chapterId == 0)
        {
            chapterId = GetChapter;
        }
        List<UDataLevel> chapterList = DataManagerLevel.FindAllChapterLevel(chapterId);
        // The first level flagged specialLevel, in list order, is the endless level; 0 tells
        // callers the chapter has none.
        for (int i = 0; i < chapterList.Count; i++)
        {
            if (chapterList[i].specialLevel)
            {
                return chapterList[i].level;
            }
        }

        return 0;
    }
    //进入炒菜游戏
    public bool EnterCookGame(int chapterId, bool recored = false)
    {
        // Each failed check returns false before anything opens; only an endless level whose
        // openCondition is reached opens LevelInfoUI.
        int levelId = DortanorInstanceEasy<ChapterDataManager>.Instance.FindChapterEndlessId(chapterId);
        if (levelId <= 0)
        {
            DortanorLog.Error("本章节不存在无尽关卡");
            return false;
        }

        UDataEndLessLevel endlessData = DataManagerLevel.GetEndLessData(levelId);
        if (endlessData == null)
        {
            DortanorLog.Error("无尽关卡配置错误：" + levelId);
            return false;
        }
        int chapterLevel = PlayerDataManager.GetChapterLevel(chapterId);
        int openCondition = endlessData.openCondition;
        // With progress 7 and openCondition 10, a tip is shown with 10 as its argument and false
        // is returned.
        if (chapterLevel < openCondition)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("levelOpenin12", openCondition);
            return false;
        }

        LevelInfoUI.Show(levelId, recored);
        return true;
    }

    //判断章节是否开启
    public bool JudgeChapterIsOpen(UDataChapter chapterData)
    {
        // Reports whether the chapter after chapterData meets its opening conditions. Stars come
        // from chapterData's chapter, but level progress comes from the next chapter itself,
        // whereas CheckIsOpenNextChapter reads the current chapter's progress. It returns false
        // when no next chapter exists.
        int curStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(chapterData.chapter);
        UDataChapter nextChapterDt = DataManagerLevel.GetChapterDataById(chapterData.chapter + 1);
        if (nextChapterDt == null)
        {
            return false;
        }

        int starCondition = nextChapterDt.starOpen;//获取到下一章节开启的条件
        if (curStarNum < starCondition)
        {
            return false;
        }

        int nextChapterLevel = PlayerDataManager.GetChapterLevel(chapterData.chapter + 1);
        if (nextChapterLevel < nextChapterDt.levelOpen)
        {
            return false;
        }

        return true;
    }
    //添加一个章节的货币
    public void AddChapterMoney(int money)
    {
        int dataId = GetChapterMoneyType();
        DataManager.addCount(dataId, money);
    }
    //获取一个章节的货币的数量
    public int GetChapterMoney()
    {
        int dataId = GetChapterMoneyType();
        return DataManager.getCount(dataId);
    }
    //章节的货币的类型
    public int GetChapterMoneyType()
    {
        int curChapterId = GetChapter;
        // After the error is logged, 0 is returned as the currency id. AddChapterMoney and
        // GetChapterMoney then pass 0 to DataManager.
        if (curChapterId <= 0)
        {
            Debug.LogError("章节错误:" + curChapterId);
            return 0;
        }
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(curChapterId);
        int moneyType = chapterData.chapterMoney;
        if (moneyType <= 0)
        {
            Debug.LogError("章节的货币错误:" + moneyType);
            return 0;
        }
        return moneyType;
    }
    //章节货币的图片
    public void SetChapterMoneyImage(Image img)
    {
        // GetChapterMoneyItemData returns null for no chapter or a bad currency; the image is kept.
        UDataItem itemData = GetChapterMoneyItemData();
        if (itemData == null)
            return;
        LoadSpriteManager.LoadSpriteByName(img, itemData.icon, false);
    }
    //获得当前章节的货币图片名字
    public string GetChapterMoneyImage()
    {
        UDataItem itemData = GetChapterMoneyItemData();
        if (itemData == null)
            return string.Empty;
        return itemData.icon;
    }
    public UDataItem GetChapterMoneyItemData()
    {
        // Returns null after logging when DataManagerShop has no item for the id, including the 0
        // that GetChapterMoneyType returns on error; both icon helpers check for that null.
        int dataId = GetChapterMoneyType();
        UDataItem itemData = DataManagerShop.GetItemDataById(dataId);
        if (itemData == null)
        {
            Debug.LogError("道具数据为空:" + dataId);
            return null;
        }

        return itemData;
    }
    public int GetCurLevelID()
    {
        return curLevelId;
    }

    public void SetCurLevelID(int curID)
    {
        curLevelId = curID;
    }
}
