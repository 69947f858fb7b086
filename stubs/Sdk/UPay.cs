// Stands in for the publisher's payment SDK (USDKUtils.UPay and its pay types): prices come from the game's tables; a coin or diamond price is confirmed in the game's dialog, taken from the player's count and the goods or level granted through UDataSupport; a real-money price goes to the billing (UPayment).
using System;
using System.Collections.Generic;

namespace USDKUtils
{
    public static class UPay
    {
        /// <summary>
        /// The price of countOrLevel of itemId (购买), or of raising itemId to level countOrLevel
        /// (升级, 高等快速升级); null where no table prices it. A shop row prices itself, an item its
        /// shop row (shopId), a stage its item's shop row, a task its refresh (costDiamond); an
        /// upgrade is priced by the pay-config row of the item and that level.
        /// </summary>
        public static UPayItem GetPayConfigItem(int itemId, int countOrLevel, UDealPayReason reason)
        {
            if (reason != UDealPayReason.购买)
            {
                foreach (UDatapayConfig row in UDataManager.Find<UDatapayConfig>())
                {
                    if (row.itemId == itemId && row.level == countOrLevel)
                        return new UPayItem { priceInCoin = row.priceInCoin, priceInDiamond = row.priceInDiamond };
                }
                return null;
            }
            UDataBase data = UDataManager.GetValueById(itemId);
            if (data is UDataTask)
                return new UPayItem { priceInDiamond = ((UDataTask)data).costDiamond * countOrLevel };
            UDataShop shop = ShopRow(data);
            if (shop == null)
                return null;
            UPayItem item = new UPayItem();
            int price = shop.price * countOrLevel;
            if (shop.costType == (int)CurrentType.Diamond)
                item.priceInDiamond = price;
            else if (shop.costType == (int)CurrentType.Coin)
                item.priceInCoin = price;
            else
                item.priceInRMB = price;
            return item;
        }

        /// <summary>
        /// Pays item's price, then grants the shop row's goods, goodsNum of each per count bought (a
        /// task refresh grants nothing: the caller swaps the task).
        /// </summary>
        public static void Buy(UPayItem item, int itemId, int count, int pageId, bool b1, Action<UPayResult, int, int> callback, bool b2)
        {
            UDataShop shop = ShopRow(UDataManager.GetValueById(itemId));
            int showId = shop == null ? 0 : shop.goodsId[0];
            int showCount = shop == null ? 0 : shop.goodsNum * count;
            Pay(item, showId, showCount, () =>
            {
                if (shop == null)
                    return;
                foreach (int goodsId in shop.goodsId)
                    UDataSupport.Instance.AddItemCount(goodsId, shop.goodsNum * count);
            }, paid => Answer(callback, paid, "buy", itemId, count, pageId));
        }

        /// <summary>
        /// Pays item's price, then raises itemId to targetLevel.
        /// </summary>
        public static void Upgrade(UPayItem item, int itemId, int targetLevel, int pageId, Action<UPayResult, int, int> callback, bool b)
        {
            Pay(item, itemId, targetLevel, () => UDataSupport.Instance.UpgradeItemLevel(itemId, targetLevel),
                paid => Answer(callback, paid, "upgrade", itemId, targetLevel, pageId));
        }

        public static void QuickUpgrade(UPayItem item, int itemId, int targetLevel, int pageId, Action<UPayResult, int, int> callback, bool b)
        {
            Pay(item, itemId, targetLevel, () => UDataSupport.Instance.UpgradeItemLevel(itemId, targetLevel),
                paid => Answer(callback, paid, "quick upgrade", itemId, targetLevel, pageId));
        }

        /// <summary>
        /// A stage is sold as its item, an item by its shop row.
        /// </summary>
        static UDataShop ShopRow(UDataBase data)
        {
            if (data is UDataStage)
                data = DataManagerShop.GetItemDataById(((UDataStage)data).itemId);
            if (data is UDataItem)
                return DataManagerShop.FindShopDataBuShopId(((UDataItem)data).shopId);
            return data as UDataShop;
        }

        /// <summary>
        /// A real-money price goes to the billing. A diamond (item 1) or coin (the current chapter's
        /// money item) price is confirmed in the game's dialog, naming showCount of item showId (or,
        /// where showId is no item, the price in that currency), then taken from the player's count;
        /// grant runs only once paid. No price (null) is not paid.
        /// </summary>
        static void Pay(UPayItem item, int showId, int showCount, Action grant, Action<bool> answer)
        {
            if (item == null)
            {
                answer(false);
                return;
            }
            if (item.priceInRMB > 0)
            {
                UPayment.Instance.paySDK.pay(item.priceInRMB, paid =>
                {
                    if (paid)
                        grant();
                    answer(paid);
                });
                return;
            }
            int currency = item.priceInDiamond > 0 ? (int)CurrentType.Diamond : DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoneyType();
            int price = item.priceInDiamond > 0 ? item.priceInDiamond : item.priceInCoin;
            if (DataManagerShop.GetItemDataById(showId) == null)
            {
                showId = currency;
                showCount = price;
            }
            UDataSupport.Instance.ShowCurrencyConfirmDialog(showId, showCount, -1, price, "", ok =>
            {
                bool paid = ok && UDataSupport.Instance.UseItemCount(currency, price);
                if (paid)
                    grant();
                answer(paid);
            });
        }

        static void Answer(Action<UPayResult, int, int> callback, bool paid, string what, int itemId, int countOrLevel, int pageId)
        {
            UnityEngine.Debug.Log("UPay " + what + " " + itemId + " x" + countOrLevel + " on page " + pageId + ": " + (paid ? "paid" : "not paid"));
            callback(new UPayResult { code = paid ? UPayResultCode.Success : UPayResultCode.Fail }, itemId, countOrLevel);
        }
    }
}

/// <summary>
/// A price: in coins (the current chapter's money item), diamonds (item 1), real money, or
/// fragments (no table prices in fragments, so it stays null).
/// </summary>
public class UPayItem
{
    public int priceInCoin;
    public int priceInDiamond;
    public int priceInRMB;
    public List<UInternalItem> priceInFragments;
}

public class UPayResult
{
    public UPayResultCode code;
}

public enum UPayResultCode
{
    Fail,
    Success,
}

/// <summary>
/// Why a price is paid. The game handles 升级 and 购买 (and 高等快速升级); the other names its
/// callers use stand for one of them: levelup raises a level, the shop, stamina, stage-item and
/// task-refresh purchases buy.
/// </summary>
public enum UDealPayReason
{
    升级 = 0,
    购买 = 1,
    高等快速升级 = 2,
    levelup = 升级,
    Shop = 购买,
    buyPower = 购买,
    商店买体力 = 购买,
    汉化组刷新 = 购买,
}
