/*
 * One shop entry: FlushShopIcon stores the shop row, its pay item for shop purchases, the tab type
 * and a callback, then Refresh draws the icon, name, owned count and price from the row's first
 * goods id. OnBuyGoldClick checks goods-specific limits and runs the payment through
 * DataManager.dealPay. On success it records infinite-power or VIP state before redrawing itself.
 * Clicking the icon opens ItemDescribeUI for that goods id.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShopIcon : MonoBehaviour
{

    public Text iconNameTxt = null;
    public MyRichText priceTxt = null;
    public Image iconImg = null;
    /// <summary>
    /// 拥有数量
    /// </summary>
    public Text itemNumTxt = null;

    UDataShop shopDt = null; //商城数值
    UPayItem payItem = null; //计费点数值
    ShopUI.shopType shopType = ShopUI.shopType.eItem;
    public GameObject numObj = null;

    System.Action powerfunc = null;


    public void FlushShopIcon(UDataShop shopData, ShopUI.shopType shopTYpe, System.Action buyPowerFunc = null)
    {
        // A null row or a failed pay item lookup returns before Refresh, so the icon keeps showing
        // its previous contents.
        if (shopData == null)
        {
            DortanorLog.Error("商城数值为空");
            return;
        }
        // These fields are stored before the pay item lookup, so a later buy click uses this row
        // even if the lookup fails.
        powerfunc = buyPowerFunc;
        shopDt = shopData;
        shopType = shopTYpe;
        payItem = DataManager.getPayItem(shopData, UDealPayReason.Shop);

        if (payItem == null)
        {
            Debug.LogError("计费点数值查找失败:" + shopData.id);
            return;
        }

        Refresh();
    }


    //刷新icon数据
    void Refresh()
    {
        // Throughout this class only the first goods id is used: for the icon, the owned count and
        // the special cases for ids 3, 8, 9 and 10.
        UDataItem iconData = DataManagerShop.GetItemDataById(shopDt.goodsId[0]);
        string iconPath = iconData.icon;
        LoadSpriteManager.LoadSpriteByName(iconImg, iconPath, false);
        numObj.SetActive(shopType == ShopUI.shopType.eItem);
        if (shopType == ShopUI.shopType.eDiamond)
        {
            itemNumTxt.text = string.Empty;
        }
        else if (shopType == ShopUI.shopType.eItem)
        {
            int itemNum = DataManager.getCount(iconData.id);
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(itemNumTxt, "shopIcon_own", itemNum);
        }
        else
        {
            int powerId = shopDt.goodsId[0];
            // On the power tab, id 3 shows the current power; any other id shows 1 when the
            // InfinitePowerStarTime preference holds a value and 0 when it is empty.
            if (powerId == 3)
            {
                int powerNum = PlayerDataManager.GetGamePower();
                DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(itemNumTxt, "shopIcon_own", powerNum);
            }
            else
            {
                string playTimeStr = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("InfinitePowerStarTime");
                int powerNum = string.IsNullOrEmpty(playTimeStr) ? 0 : 1;
                DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(itemNumTxt, "shopIcon_own", powerNum);
            }

        }
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(iconNameTxt, shopDt.name);

        // Prices are checked in order: real money, then diamonds, then coins. If none is positive,
        // the price text keeps what it had.
        if (payItem.priceInRMB > 0)
        {
            // An English system language shows the row's englishMoney with a dollar sign; every
            // other language shows the pay item's RMB price with a yuan sign.
            if (Application.systemLanguage == SystemLanguage.English)
            {
                priceTxt.text = "$" + shopDt.englishMoney;
            }
            else
            {
                priceTxt.text = "¥" + payItem.priceInRMB;
            }
            int priceId = shopDt.goodsId[0];
            bool isVip = PlayerDataManager.IsVip();
            // For goods 10, a VIP player sees the NoADSStr text instead of a price.
            if (priceId == 10 && isVip)
            {
                priceTxt.text = ULanguageManager.GetString("NoADSStr");
            }
        }
        else if (payItem.priceInDiamond > 0)
        {
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(priceTxt, "shopicon_diamond", payItem.priceInDiamond);
        }
        else if (payItem.priceInCoin > 0)
        {
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(priceTxt, "shopicon_coin", payItem.priceInCoin);
        }
    }

    public void OnBuyGoldClick()
    {
        int goldId = shopDt.goodsId[0];
        // While the IsInInfinitePowerStarTime flag is set, goods 3, 8 and 9 are refused with the
        // power tip.
        bool isIninfinitePower = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsInInfinitePowerStarTime");
        if (isIninfinitePower)
        {
            if (goldId == 3 || goldId == 9 || goldId == 8)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("menuui_powertips");
                return;
            }
        }

        if (goldId == 3)
        {
            int powerNum = PlayerDataManager.GetGamePower();
            // Goods 3 is refused once power is 5 or more; for example, a player with 4 can buy and
            // a player with 5 cannot.
            if (powerNum >= 5)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("menuui_powertips");
                return;
            }
        }
        if (goldId == 10)
        {
            bool isVip = PlayerDataManager.IsVip();
            // A VIP buying goods 10 gets no tip and no payment.
            if (isVip)
                return;
        }

        DataManager.dealPay(shopDt, UDealPayReason.Shop, (success) =>
        {
            if (success)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("BuySuccess");

                if (goldId == 8)//无限体力
                {
                    string playTimeStr = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("InfinitePowerStarTime");
                    // The start time is written only when none is stored, so a repeat purchase
                    // keeps the first start.
                    if (string.IsNullOrEmpty(playTimeStr))
                        DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefStringVal("InfinitePowerStarTime", System.DateTime.Now.Ticks.ToString());
                    if (powerfunc != null)
                        powerfunc();
                }
                if (goldId == 9)//无限体力
                {
                    DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("IsInInfinitePowerStarTime", 1);
                    if (powerfunc != null)
                        powerfunc();
                }
                if (goldId == 10)//VIP
                {
                    GMGSDK.SetIsVIP(true);
                    PlayerDataManager.SetPlayerVip();
                }
                //刷新数据
                FlushShopIcon(shopDt, shopType, powerfunc);
            }
            else
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("PayFailStr");
            }

        });
    }

    public void OnShopIconClick()
    {
        int goodsId = shopDt.goodsId[0];
        UDataItem item = DataManagerShop.GetItemDataById(goodsId);
        
        if (item == null)
        {
            Debug.LogError("获取不到道具的数值：" + goodsId);
            return;
        }

        ItemDescribeUI.Show(item);
    }
}
