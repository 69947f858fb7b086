/*
 * Fills in a purchase button from a UPayItem. init stores the item, an availability callback, the
 * two label strings and the button type, captures the RMB label's original font sizes once, then
 * calls Refresh. Refresh asks the callback which label applies, then picks a single price display
 * in a fixed order: fragments first, then coin, diamond, RMB, and finally a free label chosen by
 * type. It passes the choice to RefreshPay, which shows or hides each sub-object by whether its
 * string is empty. Button text goes through switchButtonText, whose rewrites depend on PushControl
 * values read at every call.
 */
using System;
using DG.Tweening;
using Dortanor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 购买按钮UI更新，抽象通用类
/// </summary>
public class PayButtonConfig : MonoBehaviour
{
    const string c_stringMoney = null;
    [DortanorInspectorLabel("按钮上显示文本")]
    public Text m_labelButton;
    [DortanorInspectorLabel("人民币Obj")]
    public GameObject m_objectRMB;
    [DortanorInspectorLabel("人民币图片")]
    public Image m_spriteRMB;
    [DortanorInspectorLabel("人民币价格显示文本")]
    public Text m_labelRMB;

    [DortanorInspectorLabel("金币钻石Obj")]
    public GameObject m_objectPay;
    [DortanorInspectorLabel("金币钻石图片")]
    public Image m_spritePay;
    [DortanorInspectorLabel("金币钻石数量显示文本")]
    public Text m_labelPay;
    public GameObject m_objectNumber;
    public Text m_labelNumber;

    [DortanorInspectorLabel("碎片显示Obj")]
    public GameObject m_objectFragment;
    [DortanorInspectorLabel("碎片图片")]
    public Image m_spriteFragment;
    [DortanorInspectorLabel("碎片数量显示文本")]
    public Text m_labelFragment;
    [DortanorInspectorLabel("碎片提示文本")]
    public Text m_labeTip;

    private CallBack_Bool_V m_callback;
    private UPayItem m_payConfig;
    private string m_stringPrice;
    private string m_stringPriceNot;
    public string m_stringFreeUnlock = "免费解锁";
    public string m_stringFreeReborn = "免费进化";
    public string m_stringFreeQuickReborn = "免费一键进化";
    public string m_stringFreeUpgrade = "免费升级";
    public string m_stringFreeQuickUpgrade = "免费一键升级";
    private int m_Level;
    private TypeButtonPay m_type;
    private static UDataItem _itemCoin;
    private static UDataItem _itemDiamond;

    /// <summary>
    /// Re-fetched from ChapterDataManager on each access, so the coin icon follows the current
    /// chapter's money item. The diamond item below is instead cached after its first non-null
    /// lookup of item id 1.
    /// </summary>
    private static UDataItem s_itemCoin
    {
        get
        {
            _itemCoin = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoneyItemData();
            return _itemCoin;
        }
    }

    private static UDataItem s_itemDiamond
    {
        get
        {
            if (_itemDiamond == null)
            {
                _itemDiamond = DataManagerShop.GetItemDataById(1);
            }
            return _itemDiamond;
        }
    }

    //控制按钮上显示的文字
    public static int s_typeShowSpecialText {
        get
        {
            // Values 1 and 2 select the character replacements in switchButtonText; any other
            // value leaves the text as given.
            return PushControl.Instance.GetButtonPayConfigValue();
        }
    }
    //控制人民币价格文本大小
    public static bool s_isRMBSmall
    {
        get
        {
            return PushControl.Instance.GetbuttonRMBSmallValue() == 1;
        }
    }
    //控制购买一键升至X级/一键进化至X级/进化至X级/
    public static bool s_isBuyQuickUpgrade
    {
        get
        {
            return PushControl.Instance.GetButtonBuyQuickUpGradeValue() == 1;
        }
    }
    //控制购买觉醒
    public static bool s_isBuyWing {
        get
        {
            return PushControl.Instance.GetButtonBuyWingValue() == 1;
        }
    }
    bool m_isFirstTime = true;
    int m_IFontRMB = 0;
    int m_IFontRMBMax = 0;

    public void init(UPayItem payItem, CallBack_Bool_V callbackPrice, string stringPrice, string stringPriceNot, TypeButtonPay type = TypeButtonPay.None, int Level = 0)
    {
        m_payConfig = payItem;
        m_callback = callbackPrice;
        m_stringPrice = stringPrice;
        m_stringPriceNot = stringPriceNot;
        m_Level = Level;

        m_type = type;
        // The sizes are captured only on the first init, so the 16-point reduction in RefreshPay
        // always starts from the label's original size and does not compound over repeated calls.
        if (m_isFirstTime)
        {
            m_isFirstTime = false;
            if (m_labelRMB != null)
            {
                m_IFontRMB = m_labelRMB.fontSize;
                m_IFontRMBMax = m_labelRMB.resizeTextMaxSize;
            }
        }
        this.Refresh();
    }

    public void Refresh()
    {
        // Without a callback the button is left exactly as it was, not even activated.
        if (m_callback == null)
            return;
        // True means the normal price label is used. False shows m_stringPriceNot with the RMB and
        // currency displays hidden.
        if (m_callback())
        {
            // Only the first fragment cost is shown and checked.
            if (m_payConfig != null && m_payConfig.priceInFragments != null && m_payConfig.priceInFragments.Count > 0)
            {
                var isEnough = this.ShowFragPrice(m_payConfig.priceInFragments[0]);
                // With enough fragments only the fragment count is shown, and the method returns
                // before RefreshPay, so the button label and activation are left unchanged. With
                // too few, the tip appears and the normal price below is shown beside the fragment
                // count.
                if (isEnough)
                {
                    m_objectRMB.SetActive(false);
                    m_objectPay.SetActive(false);
                    m_labeTip.gameObject.SetActive(false);
                    return;
                }
                else
                {
                    m_labeTip.gameObject.SetActive(true);
                }
            }
            else if (m_objectFragment)
                m_objectFragment.SetActive(false);

            if (m_payConfig == null)
            {
                RefreshPay("", "", m_stringPrice, "", "");
            }
            else if (m_payConfig.priceInCoin > 0)
            {
                // Coin comes before diamond, and diamond before RMB, when several prices are set.
                // The amount gets a leading space, so a coin price of 50 shows as " 50" beside the
                // coin icon.
                RefreshPay(s_itemCoin.icon, " " + m_payConfig.priceInCoin , m_stringPrice, "", "");
            }
            else if (m_payConfig.priceInDiamond > 0)
            {
                RefreshPay(s_itemDiamond.icon, " " + m_payConfig.priceInDiamond, m_stringPrice, "", "");
            }
            else if (m_payConfig.priceInRMB > 0)
            {
                // The RMB amount is shown with a "$" prefix, and null is passed as the RMB sprite
                // name; the currency object stays hidden.
                RefreshPay("", "", m_stringPrice, null, "$" + m_payConfig.priceInRMB);
            }
            else
            {
                // When no price is set, the type picks a free label. The None type and any other
                // value show the coin icon with "X0" and the normal label.
                switch (m_type)
                {
                    case TypeButtonPay.Unlock:
                        RefreshPay("", "", m_stringFreeUnlock, "", "");
                        break;
                    case TypeButtonPay.Upgrade:
                        RefreshPay("", "", m_stringFreeUpgrade, "", "");
                        break;
                    case TypeButtonPay.Reborn:
                        RefreshPay("", "", m_stringFreeReborn, "", "");
                        break;
                    case TypeButtonPay.QuickReborn:
                        RefreshPay("", "", m_stringFreeQuickReborn, "", "");
                        break;
                    case TypeButtonPay.QuickUpgrade:
                        RefreshPay("", "", m_stringFreeQuickUpgrade, "", "");
                        break;
                    default:
                        RefreshPay(s_itemCoin.icon, "X0", m_stringPrice, "", "");
                        break;
                }
            }
        }
        else
        {
            RefreshPay("", "", m_stringPriceNot, "", "");
        }
    }

    void RefreshPay(string payKind, string price, string button, string rmbSprite = "", string rmbPrice = "")
    {
        // Every path through RefreshPay re-activates the button, even if it was hidden earlier.
        gameObject.SetActive(true);
        // RMB
        if (m_objectRMB != null)
        {
            m_objectRMB.SetActive(!string.IsNullOrEmpty(rmbPrice));
        }
        if (m_spriteRMB != null)
        {
            LoadSpriteManager.LoadSpriteByName(m_spriteRMB, rmbSprite);
        }
        if (m_labelRMB != null)
        {
            m_labelRMB.text = rmbPrice;
            if (s_isRMBSmall)
            {
                // With the small option the font shrinks by 16 from the captured size, kept at
                // least 1, and the best-fit maximum never drops below its minimum. For a captured
                // size and maximum of 40 with a minimum of 10, both become 24.
                m_labelRMB.fontSize = Mathf.Max(1, m_IFontRMB - 16);
                m_labelRMB.resizeTextMaxSize = Mathf.Max(m_labelRMB.resizeTextMinSize, m_IFontRMBMax - 16);
            }
            else {
                m_labelRMB.resizeTextMaxSize = m_IFontRMBMax;
                m_labelRMB.fontSize = m_IFontRMB;
            }
        }

        // 付款方式
        if (m_objectPay != null)
        {
            // The currency group shows when either the icon name or the amount is set, while the
            // icon itself is enabled only when there is a name.
            m_objectPay.SetActive(!string.IsNullOrEmpty(payKind) || !string.IsNullOrEmpty(price));
        }
        if (m_spritePay != null)
        {
            m_spritePay.enabled = !string.IsNullOrEmpty(payKind);
            LoadSpriteManager.LoadSpriteByName(m_spritePay, payKind);
        }
        if (m_labelPay != null)
            m_labelPay.text = price;

        // 标签
        if (m_labelButton != null)
        {
            switchButtonText(m_labelButton, button);
        }
    }

    void switchButtonText(Text txt, string stringText)
    {
        // Null or empty text is written through without any rewrite rule.
        if (string.IsNullOrEmpty(stringText))
        {
            txt.text = stringText;
            return;
        }
        string stringRe;
        switch (s_typeShowSpecialText)
        {
            case 1:
                // Both characters must appear somewhere in the text, not necessarily together,
                // before either is replaced.
                if (stringText.Contains("购") && stringText.Contains("买"))
                {
                    stringRe = stringText.Replace("购", "领");
                    stringRe = stringRe.Replace("买", "取");
                    txt.text = stringRe;
                }
                else
                {
                    txt.text = stringText;
                }
                break;
            case 2:
                if (stringText.Contains("购") && stringText.Contains("买"))
                {
                    stringRe = stringText.Replace("购", "解");
                    stringRe = stringRe.Replace("买", "锁");
                    txt.text = stringRe;
                }
                else
                {
                    txt.text = stringText;
                }
                break;
            default:
                txt.text = stringText;
                break;
        }
        // These prefixes are applied to the original stringText, so a match here overwrites any
        // replacement made by the switch above.
        if (s_isBuyQuickUpgrade)
        {
            // Each Contains tests a single character, so any text holding all four, in any order,
            // matches.
            if (stringText.Contains("一") &&
                stringText.Contains("键") &&
                stringText.Contains("满") &&
                stringText.Contains("级"))
            {
                txt.text = "购买" + stringText;
            }
            else if (stringText.Contains("一") &&
                stringText.Contains("键") &&
                stringText.Contains("进") &&
                stringText.Contains("化"))
            {
                txt.text = "购买" + stringText;
            }
            else if (stringText.Contains("超") &&
                stringText.Contains("级") &&
                stringText.Contains("进") &&
                stringText.Contains("化"))
            {
                txt.text = "购买" + stringText;
            }
        }
        // Both rules write the same prefixed text, so a text matching both still gets the prefix
        // only once.
        if (s_isBuyWing) {
            if (stringText.Contains("觉") &&
                stringText.Contains("醒"))
            {
                txt.text = "购买" + stringText;
            }
        }
    }

    bool ShowFragPrice(UInternalItem item)
    {
        if (m_objectFragment)
        {
            m_objectFragment.SetActive(true);
        }

        // Labels the fragment count as owned over required, such as "3/10", and returns true only
        // when the owned count reaches the requirement.
        var itemData = DataManagerShop.GetItemDataById(item.itemId);
        LoadSpriteManager.LoadSpriteByName(m_spriteFragment, itemData.icon);
        m_labelFragment.text = DataManager.getCount(itemData) + "/" + item.Count;

        return DataManager.getCount(itemData) >= item.Count;
    }
}
