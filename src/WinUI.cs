/*
 * Builds the end-of-level result panel for both outcomes. Show opens the panel, stores the level
 * manager, NPC manager, finished count and win flag on the singleton Instance, then calls
 * InitData, which switches titles and branches to InitWinData or InitFailUI. The win path settles
 * rewards, stars, power, chapter progress, guide step, task counters and logs, then after a 3.5 s
 * delay shows the double-gold amount and counts the gold text up to the full total. The fail path
 * shows saved stars and progress toward the level target. Retry buttons go through EnterGame,
 * which charges power and reloads the game.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;
using System;

public class WinUI : UPanelBase<WinUI>
{
    private const string C_NAME = "WinUI";
    /// <summary>
    /// Assigned by Show before InitData runs; the win and fail setup read them directly.
    /// </summary>
    private GameLevelMgr levelMgr = null;
    private LevelNPCMgr npcMgr = null;
    /// <summary>
    /// Count reported by the level; on a win it is checked against the stored max score, on a loss
    /// it is shown against the target.
    /// </summary>
    private int finishNum = 0;
    private bool isWin = false;

    [DortanorInspectorLabel("模型的父级")]
    public Transform modelParent = null;

    [DortanorInspectorLabel("第..关")]
    public Text lvTxt=null;

    [DortanorInspectorLabel("星级的父级")]
    public Transform starParent = null;

    [DortanorInspectorLabel("星星奖励的父级")]
    public GameObject awardObj = null;

    [DortanorInspectorLabel("金币数量Txt")]
    public Text awardGoldTxt = null;

    [DortanorInspectorLabel("输界面目标对象")]
    public GameObject targetObj = null;

    [DortanorInspectorLabel("输界面的目标数值")]
    public Text failTargetTxt = null;

    [DortanorInspectorLabel("输界面的进度条")]
    public Image failSldImg = null;

    [DortanorInspectorLabel("输界面的条件")]
    public Image failImg = null;

    [DortanorInspectorLabel("赢界面标题")]
    public GameObject winTitleObj = null;

    [DortanorInspectorLabel("输界面标题")]
    public GameObject failTitleObj = null;

    [DortanorInspectorLabel("双倍金币奖励按钮")]
    public GameObject boubleBtnObj = null;

    [DortanorInspectorLabel("体力奖励数据")]
    public Text powerTxt = null;

    public Image FailTargetImg = null;
    public Image goldImg = null;
    public Text diamondNumTxt = null;

    public GameObject doubleGoldNumObj = null;
    public Text doubleNumTxt = null;

    public GameObject goldKeyAwardObj = null;
    /// <summary>
    /// 胜利时的金币结算值
    /// </summary>
    private int finialGoldNum = 0;
    //模型
    private GameObject modelObj = null;
    //默认模型
    private int modelId = 1000;

    public static void Show(GameLevelMgr lvMger, int finishNum, bool isWin, LevelNPCMgr npcMgr)
    {

        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        Instance.levelMgr = lvMger;
        Instance.npcMgr = npcMgr;
        Instance.finishNum = finishNum;
        Instance.isWin = isWin;
        // Called last because InitData reads levelMgr, npcMgr and finishNum assigned on the lines
        // above.
        Instance.InitData(isWin);
    }
    /// <summary>
    /// 初始化游戏数据
    /// </summary>
    public void InitData(bool isWin)
    {
        DortanorInstanceEasy<SoundManager>.Instance.RemoveAllStuffAudio();
        transform.localPosition = new Vector3(0, 0, -500);
        // Routes the panel's back action to OnBgClick, which closes the panel and loads the menu.
        specialBackFunction = OnBgClick;
        DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapterMoneyImage(goldImg);
        // Kept hidden until the delayed call in InitWinData shows it; on a loss it stays hidden.
        doubleGoldNumObj.SetActive(false);
        //初始化ui
        //第  关
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(lvTxt, "levelName",levelMgr.UData().level);

        winTitleObj.SetActive(isWin);
        failTitleObj.SetActive(!isWin);

        if (!isWin)
        {
            InitFailUI();

        }
        else
        {
            InitWinData();
        }


    }

    private void InitWinData()
    {
        // Current level id minus one offsets the video type, e.g. level id 2 gives 1 and casts 4
        // to VideoType.
        int level = DortanorInstanceEasy<ChapterDataManager>.Instance.GetCurLevelID() - 1;
        DortanorInstanceEasy<SDKManager>.Instance.WatchADVideo((VideoType)(3 + level));
        USoundManager.Play("关卡胜利");
        DortanorInstanceEasy<SoundManager>.Instance.PlayBgSound("游戏结算");
        targetObj.SetActive(false);
        Animator ani = GetComponent<Animator>();
        if (ani == null)
            DortanorLog.Error("没有挂载动画控制器");
        ani.CrossFade("WinUIani", 0.0f);

        bool isInVideoTime = GMGSDK.hasAdType(PushType.VIDEO);
        // The double-gold button shows only when GameUI allows it and a video ad is available.
        boubleBtnObj.SetActive(UPanelBase<GameUI>.Instance.isShowDouble ? isInVideoTime : false);

        //显示本次游戏奖励
        int goldNum = npcMgr.GetGoldNum - (int)npcMgr.DoubleGoldNum;

        int addStarNum = 0;
        //显示星级
        if (levelMgr.UData().specialLevel) //是无限模式
        {
            // Endless levels light every star and store the reduced gold as the score; addStarNum
            // stays 0, so the three-star sound plays and 0 stars are logged.
            for (int i = 0; i < starParent.childCount; i++)
                starParent.GetChild(i).gameObject.SetActive(true);

            //存储无限模式中的本次得分
            PlayerDataManager.SetEndLessScore(levelMgr.UData().level, goldNum);

        }
        else
        {
            int costPower = levelMgr.UData().powerCost;
            //获取的星级
            addStarNum = CalculateLevelStar();
            if (addStarNum > 3 || addStarNum <= 0)
            {
                DortanorLog.Error("计算错误:" + addStarNum);
            }
            for (int i = 0; i < starParent.childCount; i++)
                starParent.GetChild(i).gameObject.SetActive(addStarNum > (i));

            int finishCnt = PlayerDataManager.GetPassLevelCnt(levelMgr.UData());

            int curPower = PlayerDataManager.GetGamePower();
            // Adds the level's powerCost to the current power, and powerTxt shows that amount.
            PlayerDataManager.SetGamePower(curPower + costPower);
            powerTxt.text = costPower.ToString();
            //保存星星
            PlayerDataManager.SetPassLevelStar(levelMgr.UData(), addStarNum);
            //完成关卡累加哦
            PlayerDataManager.SetPassLevelCnt(levelMgr.UData(), finishCnt + 1);

            // The gold key reward appears only when the earned stars equal the level's keyStar.
            goldKeyAwardObj.SetActive(addStarNum == levelMgr.UData().keyStar);

            //章节完成记录
            int curLevel = PlayerDataManager.GetChapterLevel(DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter);
            // Chapter progress is only raised, never lowered, when replaying an earlier level.
            if (curLevel < levelMgr.UData().level)
                PlayerDataManager.SetChapterLevel(DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter, levelMgr.UData().level);

            //检测是否解锁下一章节
            DortanorInstanceEasy<ChapterDataManager>.Instance.CheckIsOpenNextChapter();

            //检测是否解锁版权关卡
            DortanorInstanceEasy<CopyrightDataManager>.Instance.CheckIsOpenNewLevel();
        }

        // Full gold including the doubled part; it is credited to chapter money here and reused by
        // the count-up and OnDoubleGoldCLick.
        finialGoldNum = npcMgr.GetGoldNum;
        //增加本次游戏获取的金币
        DortanorInstanceEasy<ChapterDataManager>.Instance.AddChapterMoney(finialGoldNum);
        awardGoldTxt.text = goldNum.ToString();

        // 1 and 2 stars get their own sounds; every other value, including 0 from endless mode,
        // plays the three-star sound.
        if (addStarNum == 1)
        {
            USoundManager.Play("获得1星");
        }else if (addStarNum == 2)
        {
            USoundManager.Play("获得2星");
        }
        else
        {
            USoundManager.Play("获得3星");
        }
        // After 3.5 s the doubled amount is revealed and the award text counts up from the reduced
        // value toward finialGoldNum.
        DOVirtual.DelayedCall(3.5f,()=> {
            doubleNumTxt.text = ((int)npcMgr.DoubleGoldNum).ToString();
            doubleGoldNumObj.SetActive(true);
            StartCoroutine(SetDoubleGoldNum(finialGoldNum));
        });
        //更新教学步骤
        GuideRecordType recordType = DortanorInstanceEasy<GuideDataManager>.Instance.GetCurGuideRecordeType();
        if (recordType == GuideRecordType.Win)
        {
            // Only when the guide expects a win is the pending step committed and guideData
            // cleared.
            PlayerDataManager.SetGuideStep(PlayerDataManager.guideData.step);
            PlayerDataManager.guideData = null;
        }

        //记录玩家的最高分
        int maxscore = 0;
        int playerMaxScore = PlayerDataManager.GetLevelMaxScore(levelMgr.UData());
        // maxscore stays 0 unless this run beats the stored record, so the log carries a score
        // only for a new best.
        if (playerMaxScore < finishNum)
        {
            maxscore = finishNum;
            PlayerDataManager.SetLevelMaxScore(levelMgr.UData(), finishNum);
        }
        //记录游戏结束打点
        int useItemCount = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateGameItemUseCnt(npcMgr.ItemUseDic);
        ULogSender.SendGameOverLog(true, useItemCount, maxscore, addStarNum, (int)npcMgr.GetGameRunTime, npcMgr.GetGoldNum);

        // 钻石为随机奖励 3-5 个
        int diamon = UnityEngine.Random.Range(3, 6);
        diamondNumTxt.text = diamon.ToString();
        //获取奖励钻石
        DataManager.addCount(1, diamon);

        //广播任务数据刷新
        DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Challenge, 1);
        DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Level_Gold, finialGoldNum);
        string conditionStr = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelTarget(levelMgr.UData());
        // The target string is underscore-separated with the condition type first; int.Parse
        // throws if that field is not a number.
        string[] arrayCondition = conditionStr.Split('_');
        int type = int.Parse(arrayCondition[0]);

        LevelWinCondition condition = (LevelWinCondition)type;
        if (condition == LevelWinCondition.OrderNum)
            DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Level_Order, finishNum);
        else if (condition == LevelWinCondition.FavorNum)
            DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Level_Favor, finishNum);

        //当玩家通过五关的时候
        bool isOpen = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsOpenFiveStarUI");
        // The rating prompt opens once, at level 5, guarded by the IsOpenFiveStarUI pref written
        // just before it.
        if (levelMgr.UData().level == 5 && !isOpen)
        {
            DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("IsOpenFiveStarUI", 1);
            GPCommentUI.Show();
        }
    }


    private IEnumerator SetDoubleGoldNum(int totleNum)
    {
        // Uses 3 steps below 100 gold and 5 otherwise, at least 1 per step. E.g. total 120 from
        // 100 gives step 24: 100 to 124 ends the loop, then the text is set to 120.
        int changeNum = totleNum < 100 ? 3 : 5;
        int perNum = Mathf.Max(1, totleNum / changeNum);
        // Starts from the reduced gold already written to awardGoldTxt, so the text must still
        // hold a plain integer.
        int goldNum = int.Parse(awardGoldTxt.text);
        while (goldNum < totleNum)
        {
            goldNum += perNum;
            awardGoldTxt.text = goldNum.ToString();
            yield return new WaitForSeconds(0.1f);
        }

        // Overwrites any overshoot from the last step with the exact total.
        awardGoldTxt.text = totleNum.ToString();
    }

    private int CalculateLevelStar()
    {
        if (levelMgr == null)
            return 0;

        UDataLevel levelData = levelMgr.UData();
        //本关卡保存的星级
        int curStarNum = PlayerDataManager.GetPassLevelStar(levelData);

        // At three saved stars the level's entry is removed from the SpecialLevelList pref.
        if (curStarNum >= 3)
            DortanorInstanceEasy<PlayerPrefManager>.Instance.RemoveStringPlayerPrefVal("SpecialLevelList", levelData.level);

        //本次关卡获得的星级
        if (curStarNum + 1 >= 3)
            return 3;
        else
            return curStarNum + 1;
    }



    //回主页
    public void OnBgClick()
    {
        HidePanelSelf(true);
        LoadingUI.LoadMenu();
    }

    //打开更衣室
    public void OnHeroLvUpClick()
    {
        DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("NOOpen");
    }

    private void InitModel(int modelId)
    {
        // Reloads only when the id differs or no model exists, destroying the old instance first
        // so only one stays under modelParent.
        if (this.modelId != modelId || modelObj == null)
        {
            if (modelObj != null)
            {
                Destroy(modelObj);
                modelObj = null;
            }
            string modelPath = DataManagerRole.FindRoleData(modelId).roleModel;

            // Loads the prefab from Resources under Players/ plus the role's roleModel path.
            GameObject model = Resources.Load("Players/" + modelPath) as GameObject;
            modelObj = Instantiate(model);
            DortanorMonoUtil.ResetLocal(modelObj.transform, modelParent);

        }
        Animator ani = modelObj.GetComponent<Animator>();
        ani.CrossFade("胜利动作", 0.1f);
    }

    public void OnDoubleGoldCLick()
    {
        DortanorInstanceEasy<SDKManager>.Instance.WatchVideoAD(VideoType.WinUI, () =>
        {
            boubleBtnObj.SetActive(false);
            // A non-positive amount is only logged; the award display still opens with it.
            if (finialGoldNum <= 0)
                DortanorLog.Error("数值错误");

            UDataItem itemData = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoneyItemData();
            // The award is passed as the chapter money item id and amount joined by an underscore.
            string strInfor = (itemData.id + "_" + finialGoldNum);
            AwardDisPlayUI.Show(strInfor, 0, (int obj) =>
            {
            });
        });
    }

    public void TryAgainClick()
    {
        EnterGame();
    }

    private void OnSkillTimesBuy()
    {
    }

    //广告回调
    private void OnWatchVideo()
    {
        // Both ad and cancel callbacks log their source, then retry through EnterGame.
        ULogSender.SendPageLog(false, "购买提示界面", "输的界面", "看视频回调进入");
        EnterGame();
    }

    private void OnCancleClick()
    {
        ULogSender.SendPageLog(false, "购买提示界面", "输的界面", "取消回调进入");
        EnterGame();
    }

    private void EnterGame()
    {
        // With the infinite-power flag set, no power is checked or charged.
        bool hasInfiniteTime = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsInInfinitePowerStarTime");
        if (!hasInfiniteTime)
        {
            int cPower = PlayerDataManager.GetGamePower();
            int needPower = levelMgr.UData().powerCost;
            string str = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("InfinitePowerStarTime", "");
            // Only when no InfinitePowerStarTime string is stored is power checked; too little
            // power opens BuyPowerUI and stops the retry.
            if (string.IsNullOrEmpty(str))
            {
                if (cPower < needPower)
                {
                    BuyPowerUI.Show();
                    return;
                }
                else
                {
                    PlayerDataManager.SetGamePower(cPower - needPower);
                }
            }


            string time = PlayerDataManager.GetUsePowerTime();
            // The power-use time is recorded as DateTime ticks only if none is stored yet.
            if (string.IsNullOrEmpty(time))
                PlayerDataManager.SetUsePowerTime(DateTime.Now.Ticks.ToString());

            PowerTimeManager.instance.SetStartTime(PlayerDataManager.recoverTime);
            // Runs whichever branch ran above, writing cPower minus needPower again or charging
            // without the sufficiency check.
            PlayerDataManager.SetGamePower(cPower - needPower);
        }


        DortanorInstanceEasy<LevelInfoManager>.Instance.ClearGameSkill();
        HidePanelSelf(true);
        // GameUI is hidden only when its instance exists, before the game scene is loaded.
        if(UPanelBase<GameUI>.Instance!=null)
            UPanelBase<GameUI>.Instance.HidePanelSelf(true);
        LoadingUI.LoadGame(true);

        ULogSender.SendPageLog(false, "输的界面", "游戏界面");
    }

    public void OnItemLevelUpClick()
    {
        //强化跳转
        HidePanelSelf(true);
        // The level's stuffSection tells the upgrade screen which section to open.
        int sectionId = levelMgr.UData().stuffSection;
        LoadingUI.LoadLvUp(sectionId);
    }

    //输界面 一些数据
    private void InitFailUI()
    {
        targetObj.SetActive(true);
        int starNum = PlayerDataManager.GetPassLevelStar(levelMgr.UData());

        // A loss shows the stars already saved for the level, not new ones.
        for (int i = 0; i < starParent.childCount; i++)
            starParent.GetChild(i).gameObject.SetActive(starNum > (i));

        Animator ani = GetComponent<Animator>();
        if (ani == null)
            DortanorLog.Error("没有挂载动画控制器");
        ani.CrossFade("Lost", 0.0f);



        DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitWinImg(FailTargetImg, levelMgr.UData());
        DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitFailImg(failImg, levelMgr.UData());
        string strInfor = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelTarget(levelMgr.UData());
        string[] strArry = strInfor.Split('_');
        // The target is the second field times SpecialRate, truncated, e.g. 30 at rate 1.5 gives
        // 45.
        int ownNum = (int)(int.Parse(strArry[1]) * DortanorInstanceEasy<LevelInfoManager>.Instance.SpecialRate);

        failTargetTxt.text = finishNum + "/" + ownNum;
        // Float division, so a zero target gives infinity or NaN instead of throwing.
        failSldImg.fillAmount = (float)finishNum / ownNum;

        //记录游戏结束打点
        int useItemCount = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateGameItemUseCnt(npcMgr.ItemUseDic);

        // Loss log sends finishNum as the score and 0 stars.
        ULogSender.SendGameOverLog(false, useItemCount, finishNum, 0, (int)npcMgr.GetGameRunTime, npcMgr.GetGoldNum);
    }


}
