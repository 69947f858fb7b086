/*
 * Helpers for ingredient data. Several methods turn a semicolon-separated sprite list into the
 * entry for the player's current ingredient level. Two scans pick a recommended ingredient to
 * upgrade, one from a section's data and one from the running game's bound list, and
 * CheckIsShowRedDot builds on the section scan. Other methods find an ingredient's predecessor,
 * record food unlocks in player prefs, and work out the level at which a food unlocks.
 */
using System.Collections.Generic;

using Dortanor;


public class StuffDataManager : DortanorInstanceEasy<StuffDataManager>
{
    public string GetStuffLvSprite(UDataStuff stuffData)
    {
        if (stuffData == null) DortanorLog.Error("原料数据获取失败:");

        // Level n maps to entry n-1 and any level of 0 or less maps to entry 0, e.g. "a;b;c" at
        // level 2 gives "b". A level above the entry count throws IndexOutOfRangeException.
        int stuffLv = PlayerDataManager.GetStuffLv(stuffData);
        if (stuffLv <= 0) return stuffData.lvSprite.Split(';')[0];
        return stuffData.lvSprite.Split(';')[stuffLv - 1];
    }

    public string GetStuffGameBgSprite(UDataStuff stuffData)
    {
        if (stuffData == null) DortanorLog.Error("原料数据获取失败:");

        // Same level-to-entry mapping, applied to bgIcon.
        int stuffLv = PlayerDataManager.GetStuffLv(stuffData);
        if (stuffLv <= 0) return stuffData.bgIcon.Split(';')[0];
        return stuffData.bgIcon.Split(';')[stuffLv - 1];
    }

    public string GetStuffGameRipeSprite(UDataStuff stuffData)
    {
        if (stuffData == null) DortanorLog.Error("原料数据获取失败:");
        // Same level-to-entry mapping, applied to ripeFoodIcon.
        int stuffLv = PlayerDataManager.GetStuffLv(stuffData);
        if (stuffLv <= 0) return stuffData.ripeFoodIcon.Split(';')[0];
        return stuffData.ripeFoodIcon.Split(';')[stuffLv - 1];
    }

    public string GetStuffGameRipeSprite(int stuffId)
    {
        // Looks the ingredient up by id, then maps it like the overload above.
        UDataStuff stuffData = DataManagerFood.GetStuff(stuffId);
        if (stuffData == null) DortanorLog.Error("原料数据获取失败:");
        int stuffLv = PlayerDataManager.GetStuffLv(stuffData);
        if (stuffLv <= 0) return stuffData.ripeFoodIcon.Split(';')[0];
        return stuffData.ripeFoodIcon.Split(';')[stuffLv - 1];
    }

    /// <summary>
    /// 寻找当前充值数据
    /// priority 为显示的优先级，优先级越大的显示的位置越靠前
    /// 当前章节中寻找，如果当前章节（限定的15个Stuff ID） 全部满等级，但是没有全部开启则寻找，已开启的但是等级不是最大的
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    public UDataStuff FindRecommondStuffData(int chapterId)
    {
        // 寻找未满等级的数据中
        int minLv = int.MaxValue;
        // minLv starts at int.MaxValue, so the first eligible ingredient always becomes the
        // candidate.
        UDataStuff minStuffData = null;

        List<UDataStuff> dataList = DataManagerFood.GetStuffDataListBySection(chapterId);
        for (int i = 0; i < dataList.Count; i++)
        {
            // 前15个顺序的id数据
            if (dataList[i].id > UDataStuff.MIN_ID && dataList[i].id < UDataStuff.MAX_ID)
            {
                int maxLevel = dataList[i].levelMax;
                // Uses GetStuffInitLv, unlike the in-game scan, which uses GetStuffLv.
                int curLevel = PlayerDataManager.GetStuffInitLv(dataList[i]);

                // 已经满等级的
                if (maxLevel <= curLevel) {
                    continue;
                }

                // 没有开启的
                if (curLevel <= 0)
                {
                    continue;
                }

                // 最小级数的数据
                if (curLevel == minLv && minStuffData != null && minStuffData.priority > dataList[i].priority)
                {
                    minStuffData = dataList[i];
                }
                else if (curLevel < minLv)
                {
                    minLv = curLevel;
                    minStuffData = dataList[i];
                }
            }
        }

        // Null when the section has no ingredient that is open and below its maximum level.
        return minStuffData;
    }

    /// <summary>
    /// 检测是否显示提示红点（视频提示+价格）
    /// </summary>
    /// <param name="chapterId"></param>
    /// <returns></returns>
    public bool CheckIsShowRedDot(int chapterId)
    {
        UDataStuff stuffData = FindRecommondStuffData(chapterId);
        // With no recommended ingredient there is no dot.
        if (stuffData == null) return false;

        int curVideoTimes = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("LevelUpWatchTimes", 0);
        // Fewer than 3 stored watches shows the dot regardless of price.
        if ( curVideoTimes < 3 ) return true;

        // The price is for one upgrade. The coin price is checked first; the diamond price is
        // checked only when the coin price is not positive, and with neither price set the dot
        // shows. E.g. 100 coins against 80 chapter money hides it.
        UPayItem priceData = DataManager.getPayItem(stuffData, default(UDealPayReason), 1);
        if (priceData.priceInCoin > 0)
        {
            int payVal = priceData.priceInCoin;
            int curVal = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney();
            if (curVal < payVal) return false;
        }
        else if (priceData.priceInDiamond > 0)
        {
            int payVal = priceData.priceInDiamond;
            int curVal = DataManager.getCount(CurrentType.Diamond);
            if (curVal < payVal) return false;
        }
        return true;
    }

    #region 游戏内部升级界面当前需要弹出的
    public UDataStuff FindCurStuffLastStuff(int stuffId)
    {
        // Ids of 0 or less return null immediately.
        if (stuffId <= 0) return null;
        List<UDataStuff> dataList = DataManagerFood.GetUDataStuffList();
        if (dataList == null || dataList.Count <= 0) return null;
        for (int i = 0; i < dataList.Count; i++)
        {
            int nextId = dataList[i].nextStuff;
            if (nextId <= 0) continue;
            // Returns the first ingredient whose nextStuff equals the id, that is, the one that
            // leads to it; null if none does.
            if (nextId == stuffId) return dataList[i];
        }
        return null;
    }
    #endregion

    public string GetStuffLvLastSprite(UDataStuff stuffData)
    {
        if (stuffData == null) DortanorLog.Error("原料数据获取失败:");
        // An empty StuffIcon field returns an empty string; otherwise the same level-to-entry
        // mapping applies.
        if (string.IsNullOrEmpty(stuffData.StuffIcon)) return string.Empty;
        int stuffLv = PlayerDataManager.GetStuffLv(stuffData);
        if (stuffLv <= 0) return stuffData.StuffIcon.Split(';')[0];
        return stuffData.StuffIcon.Split(';')[stuffLv - 1];
    }

    public string GetStuffLvLastSprite(int stuffId)
    {
        UDataStuff stuffData = DataManagerFood.GetStuff(stuffId);
        if (stuffData == null) DortanorLog.Error("原料数据获取失败:");
        // By-id form of the method above.
        if (string.IsNullOrEmpty(stuffData.StuffIcon)) return string.Empty;
        int stuffLv = PlayerDataManager.GetStuffLv(stuffData);
        if (stuffLv <= 0) return stuffData.StuffIcon.Split(';')[0];
        return stuffData.StuffIcon.Split(';')[stuffLv - 1];
    }

    /// <summary>
    /// 寻找游戏内当前推荐升级的原料
    /// priority 为显示的优先级，优先级越大的显示的位置越靠前
    /// </summary>
    /// <returns></returns>
    public UDataStuff FindGameRecommondStuffData()
    {
        // Reads the bound list from GameUI.Instance, so it depends on that instance and its
        // stuffMgr being present.
        List<StuffBindVO> stuffBindVOList = GameUI.Instance.stuffMgr.GetStuffBindVOList();
        if (stuffBindVOList == null || stuffBindVOList.Count <= 0) return null;
        // 寻找未满等级的数据中
        int minLv = int.MaxValue;
        UDataStuff minStuffData = null;

        for (int i = 0; i < stuffBindVOList.Count; i++)
        {
            UDataStuff stuffData = stuffBindVOList[i].stuffData;
            // Bound entries with no ingredient data are skipped.
            if (stuffData == null) continue;

            // 前15个顺序的id数据
            if (stuffData.id > UDataStuff.MIN_ID && stuffData.id < UDataStuff.MAX_ID)
            {
                int maxLevel = stuffData.levelMax;
                // This uses GetStuffLv, while FindRecommondStuffData uses GetStuffInitLv. Otherwise
                // the rules match: skip maxed and unopened ingredients, prefer the lowest level,
                // and on a tie take the lower priority.
                int curLevel = PlayerDataManager.GetStuffLv(stuffData);

                // 已经满等级的
                if (maxLevel <= curLevel)
                    continue;

                // 没有开启的
                if (curLevel <= 0)
                    continue;

                // 最小级数的数据
                if (curLevel == minLv && minStuffData != null && minStuffData.priority > stuffData.priority)
                {
                    minStuffData = stuffData;
                }
                else if (curLevel < minLv)
                {
                    minLv = curLevel;
                    minStuffData = stuffData;
                }
            }
        }

        return minStuffData;
    }
    public void CheckHaveNewFoodDeLock(UDataLevel levelData)
    {
        if (levelData == null) return;
        List<int> foodIdList = DortanorInstanceEasy<OptionalGuideManager>.Instance.FindFoodLib(levelData.foodLib);
        for (int i = 0; i < foodIdList.Count; i++)
        {
            int foodId = foodIdList[i];
            UDataFood foodData = DataManagerFood.GetFood(foodId);
            // Foods that are missing or do not have desplay set are skipped.
            if (foodData == null || !foodData.desplay) continue;

            bool isExitFood = DortanorInstanceEasy<PlayerPrefManager>.Instance.
                               CheckPlayerPrefVal("FoodDeBlockingList", foodId);

            // 永远看不到的食物
            if (isExitFood) continue;

            // 把永远看不到的食物放入对应的权限列表中
            DortanorInstanceEasy<PlayerPrefManager>.Instance.
                AnalysisPlayerPrefVal("FoodDeBlockingList", foodId);

            // 新料理解锁列表中的数据
            bool isOpenFood = DortanorInstanceEasy<PlayerPrefManager>.Instance.
                               CheckPlayerPrefVal("FoodNewBlockList", foodId);
            // 已经手动开启的新料理
            if (isOpenFood) continue;

            // 把料理放入展示区
            DortanorInstanceEasy<PlayerPrefManager>.Instance.
                AnalysisPlayerPrefVal("FoodNewBlockList", foodId);
        }
    }

    public int CalculateFoodDeLockLevel(int foodId)
    {
        int unLockLevel = 0;
        List<UDataLevel> levelData = DataManagerLevel.GetAllLevelData();
        for( int i = 0; i < levelData.Count; i++ )
        {
            // Levels are scanned in list order and the first library containing the food sets the
            // unlock level. E.g. a food in both levels 4 and 7 gets whichever level appears first.
            List<int> foodIdList = DortanorInstanceEasy<OptionalGuideManager>.Instance.FindFoodLib(levelData[i].foodLib);
            bool isFind = false;
            for( int j = 0; j < foodIdList.Count; j++ )
            {
                if( foodIdList[j] == foodId )
                {
                    unLockLevel = levelData[i].level;
                    isFind = true;
                    break;
                }
            }
            if( isFind )
            {
                break;
            }
        }
        // 没查询料理对应的来源屋子，则查询备有材料
        if ( unLockLevel <= 0 )
        {
            UDataFood foodData = DataManagerFood.GetFood(foodId);
            int stuffId = foodData.stuff[0];
            UDataStuff stuffData = DataManagerFood.GetStuff(stuffId);
            unLockLevel = stuffData.openLevel;
        }
        return unLockLevel;
    }
}
