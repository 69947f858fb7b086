/*
 * Keeps per-id player progress (levels and counts) in UPlayerUtils storage under prefixed keys,
 * and routes purchases and upgrades through USDKUtils.UPay. Init loads every config manager, and
 * coin lookups need DataManagerLevel loaded. Counts for CurrentType.Coin are redirected to the
 * current chapter's chapterMoney id, so each chapter keeps its own coin balance. Every level or
 * count write notifies one static listener chain with the id that was written. dealPayCustom
 * stores its arguments in static fields before calling the SDK, so only one payment callback can
 * be waiting at a time.
 */
using System;
using UnityEngine;

/// <summary>
/// 数据管理
/// </summary>
public static class DataManager
{
    /// <summary>
    /// Key prefixes with the data id appended, so the level of id 10001 is stored under
    /// "DataManagerL10001" and its count under "DataManagerC10001".
    /// </summary>
    private const string KEY_LEVEL = "DataManagerL";
    private const string KEY_COUNT = "DataManagerC";
    private const string KEY_EXP = "DataManagerE";


    ///<summary>
    ///初始化数据
    ///</summary>
    public static void Init()
    {       
        DataManagerLevel.Init();
        DataManagerFood.Init();
        DataManagerNPC.Init();
        DataManagerRole.Init();
        DataManagerShop.Init();
        DataManagerGuide.Init();
        DataManagerTask.Init();
    }

    /// <summary>
    /// Multicast delegate that receives the id whose level or count changed; it is null when nobody
    /// listens.
    /// </summary>
    static Action<int> s_callback;

    public static void addListener(Action<int> callback)
    {
        // Removing before adding keeps one subscription per delegate, so calling addListener twice
        // does not fire the callback twice.
        s_callback -= callback;
        s_callback += callback;
    }

    public static void removeListener(Action<int> callback)
    {
        s_callback -= callback;
    }

    public static void sendListener(int id)
    {
        if (s_callback != null)
            s_callback(id);
    }

    /// <summary>
    /// 获取等级
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int getLevel(this UDataBase data)
    {
        // Falls back to level 1 when nothing has been saved for this id.
        return getLevel(data.id);
    }

    /// <summary>
    /// 获取等级
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int getLevel(int id,int level = 1)
    {
        return UPlayerUtils.GetInt(KEY_LEVEL + id, level);
    }

    public static void setLevel(this UDataBase data, int level)
    {
        setLevel(data.id, level);
    }

    public static void addLevel(this UDataBase data, int level)
    {
        addLevel(data.id, level);
    }

    public static void addLevel(int id ,int level)
    {
        // Adds to the stored level, starting from 1 when unsaved: an unsaved id plus 2 saves 3,
        // and setLevel then notifies listeners.
        setLevel(id, getLevel(id,1) + level);
    }

    /// <summary>
    /// 设置玩家等级
    /// </summary>
    /// <param name="data"></param>
    /// <param name="level"></param>
    public static void setLevel(int id ,int level)
    {
        UPlayerUtils.Save(KEY_LEVEL + id, level);
        // Notifies only after saving, so a listener that calls getLevel sees the new value.
        sendListener(id);
    }

    /// <summary>
    /// 获取数量
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int getCount(this UDataBase data)
    {
        return getCount(data.id);
    }

    public static int getCount(CurrentType type)
    {
        return getCount((int)type);
    }

    public static void setCount(CurrentType type, int count)
    {
        setCount((int)type, count);
    }

    /// <summary>
    /// 获取数量
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static int getCount(int id)
    {
        // Coin is a virtual id whose balance lives under the current chapter's chapterMoney id.
        // GetChapterDataById must find curChapter, or the member access throws.
        if (id == (int)CurrentType.Coin)
            id = DataManagerLevel.GetChapterDataById(PlayerDataManager.curChapter).chapterMoney;
        // A count that was never saved reads as 0.
        return UPlayerUtils.GetInt(KEY_COUNT + id, 0);
    }

    /// <summary>
    /// 设置数量
    /// </summary>
    /// <param name="data"></param>
    /// <param name="level"></param>
    public static void setCount(int id, int count)
    {
        if (id == (int)CurrentType.Coin)
        {
            int chapterMoney = DataManagerLevel.GetChapterDataById(PlayerDataManager.curChapter).chapterMoney;
            UPlayerUtils.Save(KEY_COUNT + chapterMoney, count);
        }
        else
            UPlayerUtils.Save(KEY_COUNT + id, count);
        // Listeners receive the id that was passed in, so a coin change is reported as
        // CurrentType.Coin and not as the chapter money id.
        sendListener(id);
    }

    /// <summary>
    /// 增加数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public static void addCount(int id, int count)
    {
        if (id == (int)CurrentType.Coin)
        {
            int chapterMoney = DataManagerLevel.GetChapterDataById(PlayerDataManager.curChapter).chapterMoney;
            // Reads the current value under the chapter money id and saves it plus count. A
            // negative count subtracts with no floor at zero.
            UPlayerUtils.Save(KEY_COUNT + chapterMoney,getCount(chapterMoney)  + count);
        }
        else
            UPlayerUtils.Save(KEY_COUNT + id, getCount(id) + count);
        sendListener(id);
    }

    /// <summary>
    /// 使用数量
    /// </summary>
    /// <param name="id"></param>
    /// <param name="count"></param>
    public static bool useCount(int id, int useCount)
    {
        int lastcount = 0;
        if (id == (int)CurrentType.Coin)
        {
            int chapterMoney = DataManagerLevel.GetChapterDataById(PlayerDataManager.curChapter).chapterMoney;
            lastcount = getCount(chapterMoney);
        }
        else
            lastcount = getCount(id);
        // Spends only when the balance covers the amount. With a balance of 50 and useCount 30, it
        // saves 20 through setCount, which resolves the coin key again and notifies, and returns
        // true. With useCount 60 nothing changes and it returns false.
        if (lastcount >= useCount)
        {
            setCount(id, lastcount - useCount);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 获取类型
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static UDataType getType(this UDataBase data)
    {
        return UDataUtils.GetDataType(data);
    }

    /// <summary>
    /// 通过id获取
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static UDataType getTypeByID(int id)
    {
        return UDataUtils.GetDataTypeById(id);
    }

    /// <summary>
    /// 获取商店数据
    /// </summary>
    /// <param name="reason"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static UPayItem getPayItem(this UDataBase data,UDealPayReason reason, int buyCount = 1)
    {
        // countOrLevel comes from getPayParam: the next level for an upgrade, or buyCount for a
        // purchase.
        return getPayItemCustom(data, reason, getPayParam(data, reason, buyCount));
    }

    /// <summary>
    /// 获取商店数据
    /// </summary>
    /// <param name="reason"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public static UPayItem getPayItemCustom(this UDataBase data, UDealPayReason reason, int countOrLevel)
    {
        return USDKUtils.UPay.GetPayConfigItem(data.id, countOrLevel, reason);
    }

    /// <summary>
    /// 获取处理参数
    /// </summary>
    /// <param name="data"></param>
    /// <param name="reason"></param>
    /// <param name="buyCount"></param>
    /// <returns></returns>
    static int getPayParam(UDataBase data, UDealPayReason reason, int buyCount)
    {
        switch (reason)
        {
            case UDealPayReason.升级:
            {
                // Prices the upgrade by the level being bought, so an item at level 3 asks for the
                // level-4 config.
                return data.getLevel() + 1;
            }
            case UDealPayReason.购买:
            {
                return buyCount;
            }
            default:
            {
                // Any other reason, including 高等快速升级, throws. A quick upgrade therefore has to go
                // through dealPayCustom with an explicit countOrLevel.
                throw new Exception("该方法忘记实现!通知 陈晓 增加接口");
            }
        }
    }



    /// <summary>
    /// Static state for the single payment in progress. A new dealPayCustom call overwrites it and
    /// replaces any callback still waiting.
    /// </summary>
    static Action<bool> s_callbackDealPay;
    static UDataBase s_data;
    static UDealPayReason s_reason;
    static int s_countOrLevel;
    static int s_levelUp;


    /// <summary>
    /// 处理消费
    /// </summary>
    /// <param name="data"></param>
    /// <param name="reason"></param>
    public static void dealPay(this UDataBase data, UDealPayReason reason, Action<bool> action = null, int pageID = -1, int buyCount = 1)
    {
      
                dealPayCustom(data, reason, getPayParam(data, reason, buyCount), action, pageID);

    }

    /// <summary>
    /// 处理消费
    /// </summary>
    /// <param name="data"></param>
    /// <param name="reason"></param>
    public static void dealPayCustom(this UDataBase data, UDealPayReason reason, int countOrLevel, Action<bool> action = null, int pageID = -1)
    {
        s_callbackDealPay = action;
        s_data = data;
        s_reason = reason;
        s_countOrLevel = countOrLevel;
        // Levels gained by this payment: a target of 5 from a current level of 3 gives 2.
        s_levelUp = s_countOrLevel - data.getLevel();
        
       
        // -1 means no page was given, so the SDK's top charge page is used instead.
        if (pageID == -1)
        {
            pageID = USDKUtils.UCommon.TopChargePageId; 
         
        }

        switch (reason)
        {
            case UDealPayReason.购买:
                {
                    UPayItem pitem = USDKUtils.UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.购买);
                    USDKUtils.UPay.Buy(pitem,data.id,countOrLevel, pageID, true, callback_dealPay, true);
					
                    break;
                }
            case UDealPayReason.升级:
                {
                    UPayItem pitem = USDKUtils.UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.升级);
                    USDKUtils.UPay.Upgrade(pitem, data.id, countOrLevel, pageID, callback_dealPay, true);
                    break;
                }
            case UDealPayReason.高等快速升级:
                {
                    UPayItem pitem = USDKUtils.UPay.GetPayConfigItem(data.id, countOrLevel, UDealPayReason.高等快速升级);
                    // Saves the id of the item being quick-upgraded to player storage before the
                    // SDK call starts.
                    SaveQickUpgradeId(data.id);
                    USDKUtils.UPay.QuickUpgrade(pitem, data.id, countOrLevel, pageID, callback_dealPay, true);
                    break;
                }
        }
    }

    /// <summary>
    /// Passes true to the caller only when the code is UPayResultCode.Success; itemID and itemCount
    /// are not used.
    /// </summary>
    static void callback_dealPay(UPayResult result,int itemID,int itemCount)
    {
        if (s_callbackDealPay != null)
        {
            s_callbackDealPay(result.code == UPayResultCode.Success);
            // Cleared after firing, so a later SDK result with no new payment call does nothing.
            s_callbackDealPay = null;
        }
    }


    /// <summary>
    /// 保存快速升级id
    /// </summary>
    /// <param name="id"></param>
    private static void SaveQickUpgradeId(int id)
    {
        UPlayerUtils.Save("SaveQickUpgradeId", id);
    }


    /// <summary>
    /// 获取当前是否获得过
    /// </summary>
    /// <param name="data"></param>
    /// <returns></returns>
    public static bool isGet(this UDataBase data)
    {
        // Owned means a stored count above zero; for the coin id this goes through the chapter
        // redirect.
        return getCount(data) > 0;
    }
}
