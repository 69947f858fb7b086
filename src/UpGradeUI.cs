/*
 * Popup that offers to finish an ingredient level-up the player cannot afford with coins. Show
 * stores the ingredient and a callback, then InitUI writes a description of the coin shortfall and
 * the current-to-next gold, count and time values. On confirm the popup closes and HideUpGradeUI
 * either opens the diamond shop when the count read from DataManager with id 1 is below the
 * computed cost, or spends it, raises the level and invokes the callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpGradeUI : UPanelBase<UpGradeUI>
{
    public const string C_NAME = "UpGradeUI";

    public Popup popAnim = null;

    public MyRichText richText = null;

    public GameObject goldObj = null;

    public GameObject timeObj = null;

    public GameObject NumObj = null;

    private UDataStuff stuffData = null;

    /// <summary>
    /// Invoked only after a completed level-up; StuffIcon passes a method that plays its upgrade
    /// animation.
    /// </summary>
    private Action<UDataStuff> upgradeFunc = null;

    /// <summary>
    /// Computed in InitUI and spent in HideUpGradeUI, so the cost shown is the one charged.
    /// </summary>
    private int diamondNum = 0;

    public static void Show(UDataStuff stuffData, Action<UDataStuff> stuffaction)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(UpGradeUI.C_NAME, null, true);
        // Fields are set after OpenPanel because Instance is read through the opened panel, and
        // InitUI needs both of them.
        UpGradeUI.Instance.stuffData = stuffData;
        UpGradeUI.Instance.upgradeFunc = stuffaction;
        UpGradeUI.Instance.InitUI();
    }

    private void InitUI()
    {
        transform.localPosition = new Vector3(0f, 0f, -200f);
        UPayItem payItem = DataManager.getPayItem(stuffData, UDealPayReason.levelup, 1);
        int stuffUpNeedNum = payItem.priceInCoin;               // 金币升级需求数量
        int gold = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney();
        string goldSp = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoneyImage();
        string descStr = ULanguageManager.GetString("upgradeui_money_des");
        // Integer division truncates: needing 250 with 100 on hand gives 150 / 10 = 15.
        diamondNum = (stuffUpNeedNum - gold) / 10;
        // Placeholders are price, money sprite, money owned, money sprite, diamond cost; each @ in
        // the text becomes a line break.
        descStr = string.Format(descStr, stuffUpNeedNum, goldSp, gold, goldSp, diamondNum);
        descStr = descStr.Replace("@", "\n");
        richText.text = descStr;

        int level = PlayerDataManager.GetStuffLv(stuffData);

        //  金币
        string[] goldNum = stuffData.goldNum.Split(';');

        // Needs a level of at least 1 and a gold table with more than level entries, the same rule
        // as StuffIcon.InitData1.
        int goldNumSub = int.Parse(goldNum[level - 1]);
        int goldNumEnd = int.Parse(goldNum[level]);

        if( goldNumSub == goldNumEnd )
        {
            goldObj.SetActive(false);
        }
        else
        {
            goldObj.SetActive(true);
            Text sub = DortanorMonoUtil.Find<Text>(goldObj.transform, "starNum");
            Text end = DortanorMonoUtil.Find<Text>(goldObj.transform, "endNum");
            sub.text =  goldNumSub.ToString();
            end.text = goldNumEnd.ToString();
        }

        int stuffNum = PlayerDataManager.GetStuffNum(stuffData);
        int addNum = stuffData.addNum;
        if (addNum <= 0)
            addNum = 1;
        int stuffNumNext = stuffNum + addNum;
        // Capped at countMax but never below the current count, so an item already at the cap
        // hides this row.
        if (stuffNumNext > stuffData.countMax)
            stuffNumNext = Mathf.Max(stuffNum, stuffData.countMax);
        if( stuffNumNext == stuffNum )
        {
            NumObj.SetActive(false);
        }
        else
        {
            NumObj.SetActive(true);
            Text sub = DortanorMonoUtil.Find<Text>(NumObj.transform, "starNum");
            Text end = DortanorMonoUtil.Find<Text>(NumObj.transform, "endNum");
            sub.text = stuffNum.ToString();
            end.text = stuffNumNext.ToString();
        }

        // 时间
        string[] timeStr = stuffData.makeTime.Split(';');
        // A single entry, such as "0" for no cooking time, has no next level to show, so the row hides.
        if (timeStr.Length == 1)
            timeObj.SetActive(false);
        else
        {
            timeObj.SetActive(true);
            int timeSub = int.Parse(timeStr[level - 1]);            // 出餐时间
            int timeEnd = int.Parse(timeStr[level]);            // 出餐时间
            Text sub = DortanorMonoUtil.Find<Text>(timeObj.transform, "starNum");
            Text end = DortanorMonoUtil.Find<Text>(timeObj.transform, "endNum");
            sub.text = timeSub.ToString();
            end.text = timeEnd.ToString();
        }
    }

    public void OnUpGradeClick()
    {
        int level = PlayerDataManager.GetStuffLv(stuffData);
        // A maxed item just closes the popup without charging.
        if ( level >= stuffData.levelMax )
        {
            OnCloseClick();
        }
        else
            popAnim.Close(false, HideUpGradeUI);
    }

    private void HideUpGradeUI()
    {
        HidePanelSelf(false);
        int diamondNumber = DataManager.getCount(1);
        // With too few, the diamond shop opens and nothing is charged or levelled.
        if ( diamondNumber < diamondNum )
        {
            ShopUI.ShowUI(null, ShopUI.shopType.eDiamond);
        }
        else
        {
            // The count with id 2 is zeroed and the cost is taken from the count with id 1 before
            // the level is raised.
            DataManager.setCount(2, 0);
            DataManager.setCount(1, diamondNumber - diamondNum);
            PlayerDataManager.SetStuffLv(stuffData);
            if (upgradeFunc != null)
                upgradeFunc(stuffData);
        }
    }

    public void OnCloseClick()
    {
        popAnim.Close(false, CloseUI);
    }

    private void CloseUI()
    {
        HidePanelSelf(false);
    }
}
