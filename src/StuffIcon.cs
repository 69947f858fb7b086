/*
 * Drives one ingredient card in a level-up list. InitStuffIcon reads the ingredient's
 * semicolon-separated gold, time and count tables and shows either the current-to-next comparison
 * (InitData1, when the player level reaches openLevel and the item is below levelMax) or a fixed
 * summary (InitData2). A tap upgrades with coins through DataManager.dealPay, or opens UpGradeUI
 * when chapter money is short. Watching videos is a second path: each success is counted per
 * ingredient in player prefs until enough watches raise the level. Both paths end in
 * PlayStuffImgAnim, which blocks taps, swaps the sprite and reports back through the stored
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class StuffIcon : MonoBehaviour
{
    [DortanorInspectorLabel("Icon的描述Txt")]
    public Text title = null;                   // 标题
    [DortanorInspectorLabel("Icon图片")]
    public Image stuffImg = null;                 // 原料图片
    [DortanorInspectorLabel("金币的数量")]
    public Text goldNumTxt = null;                //需要金币
    [DortanorInspectorLabel("满级的组件")]
    public Transform maxLvTran = null;          // 满级图片
    [DortanorInspectorLabel("金币组件")]
    public Transform goldTran = null;           // 金币组件
    [DortanorInspectorLabel("等级开放提示Txt")]
    public Text lvOpenTxt = null;               //等级开放提示
    [DortanorInspectorLabel("1号数据对象")]
    public Transform data1Tran = null;          //右边1对象
    [DortanorInspectorLabel("数据1金币")]
    public Transform data1Gold = null;          //右边1对象
    [DortanorInspectorLabel("数据1时间")]
    public Transform data1Time = null;          //右边1对象
    [DortanorInspectorLabel("数据1数量")]
    public Transform data1Num = null;          //右边1对象
    [DortanorInspectorLabel("2号数据对象")]
    public Transform data2Tran = null;          //右边2对象
    [DortanorInspectorLabel("数据2金币")]
    public Transform data2Gold = null;          //右边2对象
    [DortanorInspectorLabel("数据2时间")]
    public Transform data2Time = null;          //右边2对象
    [DortanorInspectorLabel("数据2数量")]
    public Transform data2Num = null;          //右边2对象
    [DortanorInspectorLabel("特效对象")]
    public Transform effectTran = null;         // 等级提升特效
    [DortanorInspectorLabel("小红点")]
    public Transform redPointTran = null;       // 小红点
    [DortanorInspectorLabel("数据1图标")]
    public Image data1Img = null;              // 数据1图标
    [DortanorInspectorLabel("数据2图标")]
    public Image data2Img = null;              // 数据2图标
    public Image stuffNumImg = null;

    public PayButtonConfig payConfig = null;
    [DortanorInspectorLabel("观看视频按钮")]
    public GameObject watchVideoBtn = null;
    [DortanorInspectorLabel("观看视频提示文字")]
    public Text watchTimeTxt = null;
    [DortanorInspectorLabel("观看视频的小红点")]
    public GameObject videoRedDotObj = null;
    /// <summary>
    /// Set by InitStuffIcon and read by every later method, so InitStuffIcon must run before any
    /// click or video handler.
    /// </summary>
    private UDataStuff stuffData = null;
    /// <summary>
    /// Called with true after an animated level-up and with false after a counted video watch that
    /// did not yet raise the level.
    /// </summary>
    private Action<UDataStuff, bool> BackFunc = null;
    private Action WatchVideoFail = null;
    /// <summary>
    /// Cleared while PlayStuffImgAnim runs so repeated taps cannot start overlapping upgrades.
    /// </summary>
    private bool isCanClick = true;
    private bool isShowIcon = false;
    /// <summary>
    /// Built in InitData1 only; OnIconLvUpClick reads its coin price.
    /// </summary>
    private UPayItem payItem = null;


    public void InitStuffIcon(UDataStuff stuffData, Action<UDataStuff, bool> OnLvUpBackFunc, bool isShowRedPoint, int curLevel, bool openVideo, Action WatchVideoFail)
    {
        if (stuffData == null)
            DortanorLog.Error("原料数据错误");

        this.stuffData = stuffData;

        this.WatchVideoFail = WatchVideoFail;

        BackFunc = OnLvUpBackFunc;

        // StuffType must hold at least two underscore-separated parts with a number second, or the
        // indexing or int.Parse throws.
        string[] data = stuffData.StuffType.Split('_');
        isShowIcon = int.Parse(data[1]) == 1 ? true : false;

        string url = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffLvSprite(stuffData);
        LoadSpriteManager.LoadSpriteSetWidth(stuffImg, url, false, true, 160f);

        int level = PlayerDataManager.GetStuffInitLv(stuffData);
        // True when the player level has reached the opening level and the ingredient can still be
        // raised; this chooses between the two data rows below.
        bool isEnough = curLevel >= stuffData.openLevel && level < stuffData.levelMax;
        // An open ingredient still at level 0 is displayed as level 1, so InitData1 never indexes
        // the tables at -1.
        if(isEnough && level <= 0)
            level = 1;

        int colNum = PlayerDataManager.GetStuffNum(stuffData);
        // The count badge appears only for more than one item, using the sprite named num_ plus
        // the count.
        stuffNumImg.gameObject.SetActive(colNum > 1);
        if(colNum > 1)
            LoadSpriteManager.LoadSpriteByName(stuffNumImg, "num_" + colNum, true);
        
        // 介绍
        string descStr = DortanorInstanceEasy<LocalizationManager>.Instance.GetLocalizationText(stuffData.name);
        //格式前面是等级数字就写数字在前面
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(title, "levelNum", level, descStr);

        maxLvTran.gameObject.SetActive(level >= stuffData.levelMax);        // 是否满级

        lvOpenTxt.gameObject.SetActive(curLevel < stuffData.openLevel);    // 未达到等级，显示等级开放提示
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(lvOpenTxt, "lvOpen", stuffData.openLevel);

        goldTran.gameObject.SetActive(isEnough && !openVideo);        // 显示如何得到

        // The video button needs a level between 1 and levelMax - 1, so locked and maxed items
        // never show it.
        bool isOpean = openVideo && ( level < stuffData.levelMax && level > 0 );
        watchVideoBtn.SetActive(isOpean);
        if(isOpean)
        {
            int curWatch = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("StuffWatchVideoTimes", stuffData.id);
            // Watches needed at this level; for level 2 and section 3 this is 4, and with 1 watch
            // stored the text shows 3 remaining. OnWatchVideoSuccess uses the same threshold.
            int secMax = level + stuffData.section - 1;
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(watchTimeTxt, "LvUpwatchVideo", secMax - curWatch);
        }

        // A level-0 item shows its plain name without the level number written above.
        if(level <= 0)
        {
            title.text = descStr;
        }

        redPointTran.gameObject.SetActive(isShowRedPoint);// 小红点是否显示
        videoRedDotObj.SetActive(isShowRedPoint);

        data1Tran.gameObject.SetActive(isEnough);            // 显示数据1
        data2Tran.gameObject.SetActive(!isEnough);           // 显示数据2
        if (isEnough)
            InitData1(level);
        else
            InitData2(level);

        isCanClick = true;
    }

    /// <summary>
    /// Each table is indexed at curLv - 1 and curLv, so curLv must be at least 1 and every table
    /// needs at least curLv + 1 entries. For goldNum "10;20;30" and curLv 2 the row shows 20 to 30.
    /// </summary>
    private void InitData1(int curLv)
    {
        // 金币
        int goldNumSub = int.Parse(stuffData.goldNum.Split(';')[curLv - 1]);
        int goldNumEnd = int.Parse(stuffData.goldNum.Split(';')[curLv]);
        // Equal gold at both levels means nothing changes, so the row is hidden.
        if (goldNumSub == goldNumEnd)
            data1Gold.gameObject.SetActive(false);
        else
        {
            data1Gold.gameObject.SetActive(true);
            Text goldsubTxt = DortanorMonoUtil.Find<Text>(data1Gold, "starNum");
            Text goldendTxt = DortanorMonoUtil.Find<Text>(data1Gold, "endNum");   // 需要花费的金币
            goldsubTxt.text = goldNumSub.ToString();
            goldendTxt.text = goldNumEnd.ToString();
        }

        // 数量
        int stuffNum = PlayerDataManager.GetStuffNum(stuffData);
        int addNum = stuffData.addNum;
        // A missing or negative increment still counts as 1.
        if (addNum <= 0)
            addNum = 1;
        int stuffNumNext = stuffNum + addNum;
        // The next count is capped at countMax but never drops below the current count: with 3
        // owned, addNum 2 and countMax 4 it becomes 4; with 4 owned it stays 4 and the row hides.
        if (stuffNumNext > stuffData.countMax)
            stuffNumNext = Mathf.Max(stuffNum, stuffData.countMax);
        if (stuffNumNext == stuffNum)
            data1Num.gameObject.SetActive(false);
        else
        {
            data1Num.gameObject.SetActive(true);
            Text numsubTxt = DortanorMonoUtil.Find<Text>(data1Num, "starNum");
            Text numendTxt = DortanorMonoUtil.Find<Text>(data1Num, "endNum");
            numsubTxt.text = stuffNum.ToString();
            numendTxt.text = stuffNumNext.ToString();
        }

        // 时间
        string[] timeStr = stuffData.makeTime.Split(';');
        // A single entry, such as "0" for no cooking time, has no next level to show, so the row
        // is hidden.
        if (timeStr.Length == 1)
            data1Time.gameObject.SetActive(false);
        else
        {
            data1Time.gameObject.SetActive(true);
            int timeSub = int.Parse(timeStr[curLv - 1]);            // 出餐时间
            int timeEnd = int.Parse(timeStr[curLv]);
            Text timesubTxt = DortanorMonoUtil.Find<Text>(data1Time, "starNum");
            Text timeendTxt = DortanorMonoUtil.Find<Text>(data1Time, "endNum");   // 出餐时间
            timesubTxt.text = timeSub + "";
            timeendTxt.text = timeEnd + "";
        }

        payItem = DataManager.getPayItem(stuffData, UDealPayReason.levelup, 1);
        // The predicate captures curLv as it was at init, so it stays the same until InitStuffIcon
        // runs again.
        payConfig.init(payItem, () => curLv < stuffData.levelMax, string.Empty, null, TypeButtonPay.Upgrade, 0);
    }

    /// <summary>
    /// Summary for an item that is locked or maxed: level 0 shows the first table entries and a
    /// count of 1, any higher level shows the last entries and countMax. Each row hides when its
    /// value is 0 or less.
    /// </summary>
    private void InitData2(int curLv)
    {
        //  金币
        int level = curLv <= 0 ? 1 : 2;
        string[] goldNum = stuffData.goldNum.Split(';');
        int goldNumEnd = 0;
        if (level == 1)
            goldNumEnd = int.Parse(goldNum[0]);
        else
            goldNumEnd = int.Parse(goldNum[goldNum.Length - 1]);
        data2Gold.gameObject.SetActive(goldNumEnd > 0);
        Text goldsubTxt = DortanorMonoUtil.Find<Text>(data2Gold, "starNum");
        goldsubTxt.text = goldNumEnd.ToString();

        // 时间
        string[] timeStr = stuffData.makeTime.Split(';');
        int timeEnd = 0;
        if (level == 1)
            timeEnd = int.Parse(timeStr[0]);
        else
            timeEnd = int.Parse(timeStr[timeStr.Length - 1]);    // 出餐时间
        data2Time.gameObject.SetActive(timeEnd > 0);
        Text timesubTxt = DortanorMonoUtil.Find<Text>(data2Time, "starNum");
        timesubTxt.text = timeEnd + "";

        // 数量
        int numEnd = 1;
        if (level == 2)
            numEnd = stuffData.countMax;
        data2Num.gameObject.SetActive(numEnd > 0);
        Text numsubTxt = DortanorMonoUtil.Find<Text>(data2Num, "starNum");
        numsubTxt.text = numEnd+ "";
    }

    public void OnIconLvUpClick()
    {
        if (stuffData == null)
            DortanorLog.Error("原料数据错误");
        // Taps are ignored while the level-up animation plays, for locked items and for maxed
        // items.
        if (!isCanClick)
            return;

        int stuffLv = PlayerDataManager.GetStuffLv(stuffData);
        if (stuffLv <= 0)
            return;
        if (stuffLv >= stuffData.levelMax)
        {
            return;
        }
        int stuffUpNeedNum = payItem.priceInCoin;               // 金币升级需求数量
        int gold = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney();
        // With enough chapter money the coin payment is made directly; the effects follow only
        // when dealPay reports confirmation.
        if ( gold >= stuffUpNeedNum )
        {

            DataManager.dealPay(stuffData, UDealPayReason.levelup, (bool IsConfirm) =>
            {
                if (IsConfirm)
                {
                    DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("LevelUpSuccess");
                    PlayerDataManager.FlushStuffNum(stuffData);
                    PlayStuffImgAnim();
                }
            }, 8, 1);
        }
        else
        {
            // Short on chapter money, the upgrade panel takes over and calls back here only if it
            // performs the level-up.
            UpGradeUI.Show(stuffData, OnStuffLevelUpSuccess);
        }
    }

    private void OnStuffLevelUpSuccess(UDataStuff stuffDt)
    {
        PlayStuffImgAnim();
    }

    // 播放升级UI特效
    private void PlayStuffImgAnim()
    {
        isCanClick = false;
        stuffImg.transform.DOScale(0f, 0.5f).OnComplete(() =>
        {
            USoundManager.Play("餐具人物升级音效");
            string url = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffLvSprite(stuffData);
            LoadSpriteManager.LoadSpriteByName(stuffImg, url, false);
            stuffImg.transform.DOScale(1f, 0.2f).OnComplete(() =>
            {
                isCanClick = true;
                effectTran.gameObject.SetActive(true);
                DOVirtual.DelayedCall(1f, () =>
                {
                    effectTran.gameObject.SetActive(false);
                });
                if (BackFunc != null)
                    BackFunc(stuffData, true);
            });
        });
    }

    public void OnWatchVideoLevelUp()
    {
        DortanorInstanceEasy<SDKManager>.Instance.WatchVideo(VideoType.LevelUpUI, OnWatchVideoSuccess, OnWatchVideoFail);
    }

    /// <summary>
    /// Each success bumps a global total, then either levels up or stores the per-item count as
    /// "id;count". With level 2 and section 3 the threshold is 4: a stored 2 becomes 3 and only the
    /// callback runs; a stored 3 reaches 4 and the item levels up.
    /// </summary>
    private void OnWatchVideoSuccess(AdPlayResultCode coed)
    {
        DortanorInstanceEasy<PlayerPrefManager>.Instance.AddIntPlayerprefVal("LevelUpWatchTimes", 1);   // 添加观看视频的总次数
        int level = PlayerDataManager.GetStuffLv(stuffData);
        int endlevel = level + stuffData.section - 1;
        int watchTime = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("StuffWatchVideoTimes", stuffData.id);
        if (watchTime + 1 >= endlevel)
        {
            PlayerDataManager.SetStuffLv(stuffData);
            PlayStuffImgAnim();
        }
        else
        {
            string time = stuffData.id + ";" + (watchTime + 1);
            DortanorInstanceEasy<PlayerPrefManager>.Instance.SetStringPlayerPrefVal("StuffWatchVideoTimes", time);
            if (BackFunc != null)
                BackFunc(stuffData, false);
        }
    }
    /// <summary>
    /// Failures are counted separately from successes, and the caller's handler runs only if one
    /// was passed in.
    /// </summary>
    private void OnWatchVideoFail(AdPlayResultCode code)
    {
        DortanorInstanceEasy<PlayerPrefManager>.Instance.AddIntPlayerprefVal("LevelUpWatchFailTime", 1);   // 添加观看视频失败的次数
        if (WatchVideoFail != null)
            WatchVideoFail();
    }
}
