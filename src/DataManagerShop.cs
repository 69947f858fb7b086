/*
 * Keeps shop, item and stage record lists loaded by Init and finds records by linear scan,
 * returning the first match or null. The item and shop list getters log an error on a null or
 * empty list but still return it unchanged.
 */
using System.Collections.Generic;

public sealed class DataManagerShop
{
    private static List<UDataShop> shopList = null;

    private static List<UDataItem> itemList = null;

    private static List<UDataStage> stageList = null;

    public static void Init()
    {
        shopList = UDataManager.Find<UDataShop>();
        itemList = UDataManager.Find<UDataItem>();
        stageList = UDataManager.Find<UDataStage>();
    }

    public static UDataItem GetItemDataById(int itemId)
    {
        // No null guard, so calling this before Init throws instead of returning null. When
        // several items share an id, the first one in list order wins.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].id == itemId)
                return itemList[i];
        }
        return null;
    }

    public static List<UDataItem> GetItemList()
    {
        if (itemList == null || itemList.Count <= 0)
        {
            DortanorLog.Error("数值为空");
        }
        return itemList;
    }

    public static List<UDataShop> GetShopList()
    {
        if (shopList == null || shopList.Count <= 0)
        {
            DortanorLog.Error("数值为空");
        }
        return shopList;
    }

    public static UDataShop FindShopDataBuShopId(int shopId)
    {
        for (int i = 0; i < shopList.Count; i++)
        {
            if (shopList[i].id == shopId)
            {
                return shopList[i];
            }
        }
        return null;
    }

    public static UDataStage GetStageDataByType(int stageType)
    {
        if (stageList == null || stageList.Count <= 0)
            return null;

        for (int i = 0; i < stageList.Count; ++i)
        {
            // Compares each record's itemType field with stageType. The guard above makes this
            // lookup return null before Init instead of throwing.
            if (stageList[i].itemType == stageType)
                return stageList[i];
        }
        return null;
    }
}
