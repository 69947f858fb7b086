/*
 * Adapts the game's own stores to the abstract UDataSupport interface, so code that only knows
 * UDataSupport.Instance can read and change items, levels and progress. Item calls forward to the
 * static DataManager and UDataManager stores. Level queries read SDKSupport.instance and fall back
 * to 1 when it is absent. OpenLevel writes chapter, star and level progress through
 * PlayerDataManager and DataManagerLevel. The purchase confirmation builds a localized message and
 * hands everything to the callback field, so a handler must be assigned before
 * ShowCurrencyConfirmDialog has any effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DataSuport {
/// <summary>
/// 功能：系统环境下，统一物品、人物、游戏数据接口
/// </summary>
public class DataSuport : UDataSupport
{
    /// <summary>
    /// 确认购买回调
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    /// <param name="message"></param>
    /// <param name="callback"></param>
    /// <param name="chargeId">充值接口，这里小于0，则不进行充值，保持默认参数即可</param>
    public delegate void callback_confirm(int itemId, int count, int chargeId, float moeny, string message, Action<bool> callback);

    /// <summary>
    /// Handler used by ShowCurrencyConfirmDialog; while it is null that method returns without
    /// calling anything, so the caller's Action&lt;bool&gt; is never invoked.
    /// </summary>
    public callback_confirm callback;

    public DataSuport()
    {
        // Each construction overwrites the shared static, so the most recently created instance
        // serves every call made through UDataSupport.Instance.
        UDataSupport.Instance = this;
    }

    #region 物品接口
    /// <summary>
    /// 道具增加接口
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="addCount"></param>
    public override void AddItemCount(int itemId, int addCount)
    {
        // Forwards as is; the sign and size of addCount are not checked here.
        DataManager.addCount(itemId, addCount);
    }

    /// <summary>
    /// 道具数量获取
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public override int GetItemCount(int itemId)
    {
        return DataManager.getCount(itemId);
    }

    /// <summary>
    /// 道具等级，如果不存在返回0
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public override int GetItemLevel(int itemId)
    {
        // Uses the same getLevel(itemId, 1) call as UpgradeItemLevel, so the level read here is
        // the one that method compares against.
        return DataManager.getLevel(itemId, 1);
    }

    /// <summary>
    /// 道具名称，可用于在充值时显示的
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public override string GetItemName(int itemId)
    {
        // Returns the raw name field of the UDataManager record without localization, unlike
        // ShowCurrencyConfirmDialog; if GetValueById returns null, reading .name throws
        // NullReferenceException.
        return UDataManager.GetValueById(itemId).name;
    }

    /// <summary>
    /// 获取礼包信息接口
    /// </summary>
    /// <returns>数据结构，如111:1:true，j_message来解析</returns>
    public override string GetPakcageData()
    {
        return "";
    }
    #endregion

    #region 游戏接口
    /// <summary>
    /// 当前游戏关卡
    /// </summary>
    public override int CurrentGameLevel
    {
        get
        {
            // Without an SDKSupport instance the level reads as 1.
            if (SDKSupport.instance == null)
                return 1;
            int curLevel = SDKSupport.instance.curLevel;
            // Clamps non-positive values, so the result is at least 1: curLevel 0 or -3 yields 1,
            // curLevel 7 stays 7.
            if (curLevel <= 0)
                curLevel = 1;
            return curLevel;
        }
    }

    /// <summary>
    /// 当前是否是游戏关卡
    /// </summary>
    public override bool IsGaming
    {
        get
        {
            // True only while the active scene is the one at build index 2 in the build settings;
            // every other scene yields false.
            return SceneManager.GetActiveScene().buildIndex == 2;
        }
    }

    /// <summary>
    /// 当前通关的游戏关卡
    /// </summary>
    public override int PassedGameLevel
    {
        get
        {
            if (SDKSupport.instance == null)
                return 1;
            // Unlike CurrentGameLevel, maxLevel is not clamped here, so 0 or negative values pass
            // through unchanged.
            return SDKSupport.instance.maxLevel;
        }
    }

    /// <summary>
    /// 打开关卡，已通关的关卡
    /// </summary>
    /// <param name="levelTo"></param>
    public override void OpenLevel(int levelTo)
    {
        // Non-positive targets are ignored.
        if (levelTo <= 0)
            return;
        //当前打开的最大关卡
        int currentChapter = PlayerDataManager.GetChapterNum();
        // Highest level recorded for the player's current chapter; if it already reaches levelTo,
        // nothing is changed.
        int currentLevel = PlayerDataManager.GetChapterLevel(currentChapter);

        //已达到该关卡，无需开启
        if (currentLevel >= levelTo)
            return;

        UDataLevel levelData = DataManagerLevel.GetLevelDataByLevelId(levelTo);
        // Unknown ids (null) and special levels are skipped, so only regular levels can be opened
        // this way.
        if (levelData != null && levelData.specialLevel == false)
        {
            int levelChapter = levelData.chapter;
            // A target in a chapter before the current one changes nothing.
            if (levelChapter >= currentChapter)
            {
                // Visits chapters 1 through the target's chapter inclusive. For example, with
                // current chapter 2 and a target in chapter 3, i takes the values 1, 2 and 3.
                for (int i = 1; i <= levelChapter; ++i)
                {
                    int chapterLevel = PlayerDataManager.GetChapterLevel(i);
                    // Skips chapters whose recorded level is above levelTo; a chapter whose
                    // recorded level equals levelTo is still processed.
                    if (chapterLevel > levelTo)
                    {
                        continue;
                    }

                    // Every level of the chapter whose level value is at most levelTo gets 3
                    // stars; higher levels keep their stars.
                    List<UDataLevel> levelDataToList = DataManagerLevel.FindAllChapterLevel(i);
                    for (int l = 0; l < levelDataToList.Count; ++l)
                    {
                        if (levelDataToList[l].level > levelTo)
                            continue;
                        PlayerDataManager.SetPassLevelStar(levelDataToList[l], 3);
                    }

                    UDataChapter chapterData = DataManagerLevel.GetChapterDataById(i);
                    // Adds one to the count keyed by the chapter's id for every chapter visited in
                    // this call.
                    DataManager.addCount(chapterData.id, 1);
                    // A positive recorded level means the chapter already has an entry, so it is
                    // overwritten; otherwise a new entry is added. In both cases the chapter's
                    // level becomes levelTo.
                    if (chapterLevel > 0)
                        PlayerDataManager.SetChapterLevel(i, levelTo);
                    else
                        PlayerDataManager.AddChapterLevel(i, levelTo);
                    // Chapters are visited in ascending order, so after the loop the player's
                    // current chapter is the target's chapter.
                    PlayerDataManager.SetChapterNum(i);
                }
            }
        }
    }
    #endregion

    #region 人物接口
    /// <summary>
    /// 货币确认框
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="count"></param>
    /// <param name="message"></param>
    public override void ShowCurrencyConfirmDialog(int itemId, int count, int chargeId, float moeny, string message, Action<bool> callback)
    {
        if (this.callback != null)
        {
            // The format fills {0} with moeny, {1} with count and {2} with the localized item
            // name.
            string format = ULanguageManager.GetString("confirmui_paytip"); //你确定花费{0}元宝，购买{1}个{2}吗？
            // The item is looked up in DataManagerShop, not UDataManager as in GetItemName.
            UDataItem item = DataManagerShop.GetItemDataById(itemId);
            string itemName = ULanguageManager.GetString(item.name);
            // Replaces the incoming message parameter, so any text the caller passed is discarded.
            message = string.Format(format, moeny, count, itemName);
            // Passes the caller's Action<bool> through unchanged; whether and when it is invoked
            // depends on the assigned handler.
            this.callback.Invoke(itemId, count, chargeId, moeny, message, callback);
        }
    }

    /// <summary>
    /// 升级道具，如果该等级小于当前现在的等级，那么将忽略
    /// </summary>
    /// <param name="itemId">道具ID</param>
    /// <param name="levelUp">升级后的等级</param>
    public override void UpgradeItemLevel(int itemId, int levelUp)
    {
        // Only a strictly higher current level blocks the write. With current 3: levelUp 2 is
        // ignored, levelUp 3 rewrites 3, levelUp 5 sets 5.
        if (DataManager.getLevel(itemId, 1) > levelUp)
            return;
        DataManager.setLevel(itemId, levelUp);
    }

    /// <summary>
    /// 使用道具
    /// </summary>
    /// <param name="itemId"></param>
    /// <param name="useCount"></param>
    /// <returns>成功返回true，否则返回false</returns>
    public override bool UseItemCount(int itemId, int useCount)
    {
        // Returns DataManager.useCount's result unchanged.
        return DataManager.useCount(itemId, useCount);
    }
    #endregion
}
}
