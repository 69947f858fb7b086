/*
 * Runs one level's in-game HUD and its flow. _Awake pauses the game, builds the level, stuff and
 * NPC managers, places the level prefab, and fills in the top bar and the scene. It then plays a
 * story or goes straight to a countdown whose end sets the state to Enter and turns isRun on.
 * Update then steps the NPC manager and drives the level timer, the combo timer and the optional
 * guide finger. The managers call the public Flush and Set methods to update the HUD. The pause
 * and level-up panels hold gameState at Pause until their close callbacks run.
 */
using DG.Tweening;
using Dortanor;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameUI : UPanelBase<GameUI>
{
    /// <summary>
    /// 游戏界面资源名
    /// </summary>
    public const string C_NAME = "GameUI";

    [Header("食物颜色测试")]
    public StuffColorGradual stuffColor = null;

    /// <summary>
    /// 连击间隔时间
    /// </summary>
    [DortanorInspectorLabel("连击间隔时间")]
    public float boubleHitTime = 5f;
    /// <summary>
    /// 关卡金币获取的百分比，0.3
    /// </summary>
    [DortanorInspectorLabel("关卡金币获取的百分比，0.3")]
    public float goldPercent = 0.3f;
    /// <summary>
    /// 金币获取的最低限制，0.5
    /// </summary>
    [DortanorInspectorLabel("金币获取的最低限制，0.5")]
    public float goldTargetPercent = 0.5f;
    /// <summary>
    /// NPC获得食物回血百分比，0.25
    /// </summary>
    [DortanorInspectorLabel("NPC获得食物回血百分比，0.25")]
    public float NPCBackHpPercent = 0.25f;
    /// <summary>
    /// NPC旋转速度
    /// </summary>
    [DortanorInspectorLabel("NPC旋转速度")]
    public float rotateSpeed = 3f;
    /// <summary>
    /// 连击道具数据
    /// </summary>
    public DoubleData[] doubleDataArr = null;
    /// <summary>
    /// 测试角色
    /// </summary>
    [DortanorInspectorLabel("测试角色")]
    public bool test = false;

    /// <summary>
    /// 3秒倒计时时间
    /// </summary>
    [DortanorInspectorLabel("3秒倒计时时间")]
    public float cntdownTime = 5f;
    /// <summary>
    /// 游戏内升级开启关卡
    /// </summary>
    [DortanorInspectorLabel("游戏内升级开启关卡")]
    public int levelUpOpen = 7;
    /// <summary>
    /// 锁对象列表
    /// </summary>
    [DortanorInspectorLabel("锁对象列表")]
    public List<Lock> lockObjList = new List<Lock>();
    [Header("参数数据")]
    public GameUIParametData parametData;
    public Image bgTran3D = null;
    public Image throwImg = null;
    public Image targetImg = null;
    public Image targetSld = null;
    public Text targetNum = null;
    public Image doubleHitSld = null;
    public Text npcNumTxt = null;

    public Image doubleHitTimeSld = null;
    public GameObject sldBgObj = null;
    public Text hitTxt = null;
    public Text doubleHitTxt = null;
    public Image lvImg = null;
    public GameObject closeBtn = null;
    public Transform starTran = null;
    public Transform endTran = null;
    public Transform starParentTran = null;
    public Transform fingerTran = null;
    public Transform decorateParent = null;
    public GameObject countDown3Obj = null;
    public GameObject countDown5Obj = null;
    public Image deskImg = null;
    public GameObject topSldObj = null;
    public GameObject specialLvObj = null;
    public Text specialScoreTxt = null;
    public Text maxScoreTxt = null;
    public GameObject maxScoreObj = null;
    public GameObject emptyObj = null;
    public Transform heroSkillParent = null;
    /// <summary>
    /// 特技单元特效父物体
    /// </summary>
    public Transform skillEffectParent = null;

    public LevelStuffMgr stuffMgr;
    public GameLevelMgr levelMgr;
    public LevelNPCMgr npcMgr;
    /// <summary>
    /// isOpenDownTime is true for levels that are limited by time, and downTime is the number of
    /// seconds left; waitTime collects frame time until a whole second has passed.
    /// </summary>
    private bool isOpenDownTime = false;
    private int downTime = 0;
    private float waitTime = 0f;
    private float doubleHitWaitTime = 0f;
    private int npcTotalCnt = 0;
    /// <summary>
    /// Once true, CheckGameIsOver stops counting, so the timeout only fires once.
    /// </summary>
    private bool showLostUI = false;
    public void SetDownTime(int time)
    {
        downTime = time;
        npcNumTxt.text = downTime.ToString();
        emptyObj.SetActive(false);
    }
    /// <summary>
    /// Clears the flag so that CheckGameIsOver can count down and fire the timeout again.
    /// </summary>
    public void SetShowLostUI() { showLostUI = false; }
    private GameStateType gameState = GameStateType.NONE;

    /// <summary>
    /// Pushes the state to the global GameStateManger and keeps a local copy, which Update reads
    /// every frame.
    /// </summary>
    public void SetGameSate(GameStateType state, bool hideCountDown = false, bool playAudio = false)
    {
        DortanorInstanceEasy<GameStateManger>.Instance.SetGameSate(state);
        gameState = state;
        if (null != countDown5Obj && hideCountDown)
            countDown5Obj.SetActive(false);
        if (playAudio)
            USoundManager.Play("倒计时结束");
    }
    /// <summary>
    /// The number of target points needed, taken from the level target and scaled by SpecialRate in
    /// InitTopInfo.
    /// </summary>
    private int starTargetNum = 0;
    private bool isOpenGuide = false;
    [NonSerialized]
    public int guideCnt = 0;

    #region 关卡界面及逻辑处理

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
    }

    private Transform LevelParent = null;

    /// <summary>
    /// Update does nothing while isRun is false; it turns true again in OnSkillPlayEnd after the
    /// countdown.
    /// </summary>
    private bool isRun = true;
    private elevelType curLevelType = elevelType.NpcCnt;

    private int endlessScore = 0;
    /// <summary>
    /// Starts at 1 so that the first guide check in CheckIsOpenOptionGuide runs without the 0.2 s
    /// wait.
    /// </summary>
    private float guideTime = 1f;
    private bool isGuide = false;
    /// <summary>
    /// Whether combo display is allowed; InitMgr sets it from guide progress.
    /// </summary>
    public bool isShowDouble = true;
    public override void _Awake()
    {
        // Pausing through CalculateSkillType before InitMgr keeps Update idle until the story or
        // countdown has finished, and InitMgr must run before anything below that reads
        // levelMgr.UData().
        countDown3Obj.SetActive(false);
        countDown5Obj.SetActive(false);
        DortanorInstanceEasy<SoundManager>.Instance.PlayBgSound("餐厅背景音乐");
        CalculateSkillType();
        base._Awake();
        InitMgr();
        DortanorInstanceEasy<SoundManager>.Instance.ClearStuffAudioDic();
        doubleHitWaitTime = 0f;
        InitTopInfo();
        isRun = true;
        emptyObj.SetActive(false);

        isInLevelUp = false;
        PlayerDataManager.closeGuide = false;
        guideCnt = 0;
        fingerTran.gameObject.SetActive(false);

        // The optional finger guide is only for levels passed with fewer than 3 stars that also
        // have a guide step.
        isOpenGuide = PlayerDataManager.GetPassLevelStar(levelMgr.UData()) < 3 && levelMgr.UData().guideStep > 0;
        if (isOpenGuide) DortanorInstanceEasy<OptionalGuideManager>.Instance.InitFoodPath(LevelParent, levelMgr.UData());

        string bgName = levelMgr.UData().levelBg;
        LoadSpriteManager.LoadSpriteByName(bgTran3D, bgName);
        LoadSpriteManager.LoadSpriteByName(deskImg, levelMgr.UData().desk);

        CreateDecorate(levelMgr.UData());

        specialBackFunction = OnSpecialFunc;
    }

    private void CalculateSkillType()
    {
        // Only sets the state to Pause, which holds Update until OnSkillPlayEnd sets Enter.
        SetGameSate(GameStateType.Pause);
    }

    /// <summary>
    /// 播放英雄技能
    /// </summary>
    private void PlayHeroSkill()
    {
        // Goes straight to the end-of-skill handling; no skill animation is played here.
        OnSkillPlayEnd();
    }

    private void OnSkillPlayEnd()
    {
        heroSkillParent.gameObject.SetActive(false);
        // If the level has the Add_FoodStick skill, the level-up manager's effect is shown 2.2 s
        // later.
        UDataSkill skill = DortanorInstanceEasy<LevelInfoManager>.Instance.GetGameSkillData(SkillType.Add_FoodStick);
        if (null != skill)
        {
            DOVirtual.DelayedCall(2.2f, () =>
            {
                DortanorInstanceEasy<GameLvUpManager>.Instance.SetEffectTanActive();
            });
        }
        isRun = true;
        // Enter together with isRun lets Update start stepping the level; a level in forced guide
        // then shows its guide notice.
        SetGameSate(GameStateType.Enter);
        if (isGuide)
            NoticeGuide.Show(levelMgr.UData().guideStep);
    }

    /// <summary>
    /// 3秒倒计时
    /// </summary>
    private void OpenCountDown()
    {
        // Stops Update until the countdown ends; CancelInvoke keeps only one PlayCountDown pending
        // even if StoryUI calls this through both of its callbacks.
        isRun = false;
        countDown3Obj.SetActive(true);
        CancelInvoke("PlayCountDown");
        // Waits cntdownTime seconds, which defaults to 5, before the level starts.
        Invoke("PlayCountDown", cntdownTime);
    }

    private void PlayCountDown()
    {
        countDown3Obj.SetActive(false);
        PlayHeroSkill();
    }

    /// <summary>
    ///  根据关卡信息创建场景
    /// </summary>
    /// <param name="levelData"></param>
    private void CreateDecorate(UDataLevel levelData)
    {
        // Only the child whose name equals the level's prefab name stays active and becomes
        // diffuseTran; if none matches, diffuseTran keeps its earlier value.
        for (int i = 0; i < decorateParent.childCount; ++i)
        {
            Transform tran = decorateParent.GetChild(i);
            bool isLevel = levelData.levelPrefab == tran.name;
            tran.gameObject.SetActive(isLevel);
            if (isLevel)
            {
                diffuseTran = tran;
                Image img = diffuseTran.GetComponent<Image>();
                //lv1_garbage_close
                string imgName = "lv" + trashIndex.ToString() + "_garbage_close";
                LoadSpriteManager.LoadSpriteByName(img, imgName, false);
            }
        }
    }

    [NonSerialized]
    public Transform diffuseTran = null;
    [NonSerialized]
    public int trashIndex = 0;
    /// <summary>
    /// 特殊按钮功能
    /// </summary>
    private void OnSpecialFunc()
    {
        OnClickPause();
    }
    public override void _OnDisable()
    {
        specialBackFunction = null;
    }

    private void InitTopInfo()
    {
        isOpenDownTime = false;
        UDataLevel data = levelMgr.UData();
        if (null == data)
        {
            DortanorLog.Error("关卡数值错误，查找不到。");
            return;
        }
        // InitTopInfo reads levelMgr, so it must run after InitMgr has set it up.
        curLevelType = DortanorInstanceEasy<LevelInfoManager>.Instance.FindCurLevelType(data);
        DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitFailImg(throwImg, data);
        DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitWinImg(targetImg, data);
        string targetStr = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelTarget(data);
        string[] targetArr = targetStr.Split('_');
        // Takes the second '_'-separated part of the target string, multiplies it by SpecialRate
        // and truncates it; a value of 20 with a rate of 1.5 gives 30.
        starTargetNum = (int)(int.Parse(targetArr[1]) * DortanorInstanceEasy<LevelInfoManager>.Instance.SpecialRate);
        targetNum.text = "0" + "/" + starTargetNum;
        doubleHitSld.fillAmount = 0f;
        targetSld.fillAmount = 0f;

        npcTotalCnt = DortanorInstanceEasy<LevelInfoManager>.Instance.FindCurLevelTypeData(data);
        string tips = string.Empty;
        // NpcCnt levels show npcTotalCnt as the number of customers left; any other type treats
        // the same value as seconds and switches on the level timer.
        if (curLevelType == elevelType.NpcCnt)
        {
            npcNumTxt.text = npcTotalCnt.ToString();
        }
        else
        {
            downTime = npcTotalCnt;
            isOpenDownTime = true;
            waitTime = 0f;
            npcNumTxt.text = downTime.ToString();
        }
        DortanorInstanceEasy<LevelInfoManager>.Instance.SetCurLevelTypeImage(lvImg, data);
        doubleHitTimeSld.fillAmount = 0f;
        showLostUI = false;
        hitTxt.gameObject.SetActive(false);
        doubleHitTxt.gameObject.SetActive(false);
        sldBgObj.SetActive(false);

        // Special levels show the score and best-score area in place of the target bar and stars.
        specialLvObj.SetActive(data.specialLevel);
        topSldObj.SetActive(!data.specialLevel);
        starParentTran.gameObject.SetActive(!data.specialLevel);
        if (!data.specialLevel)
        {
            float starSldTotalWidth = endTran.position.x - starTran.position.x;
            float temp = starSldTotalWidth / starTargetNum;
            starParentTran.gameObject.SetActive(false);
        }
        else
        {
            endlessScore = PlayerDataManager.GetEndLessScore(data.level);
            specialScoreTxt.text = "0";
            maxScoreTxt.text = endlessScore.ToString();
            maxScoreObj.SetActive(endlessScore > 0);
            float offsetX = endlessScore > 0 ? 0 : 100;//另外位置移动100
            specialLvObj.transform.localPosition = new Vector3(offsetX, specialLvObj.transform.localPosition.y, 0);
        }
    }
    /// <summary>
    /// 判断游戏是否结束
    /// </summary>
    private void CheckGameIsOver()
    {
        // The timer pauses during the level-7 forced guide and stops once the timeout has fired.
        if (isOpenDownTime && !showLostUI && !CheckIsInGuide())
        {
            waitTime += Time.deltaTime;
            // Counts down in whole seconds; frame time builds up in waitTime until it reaches 1 s.
            if (waitTime >= 1f)
            {
                waitTime = 0f;
                downTime--;
                // The five-second countdown object appears when 6 is reached, but only on special
                // levels or levels with a time limit.
                if (downTime == 6 && (levelMgr.UData().specialLevel || curLevelType == elevelType.levelTime))
                    countDown5Obj.SetActive(true);
                npcNumTxt.text = downTime.ToString();
                // Plays a sound at every positive multiple of 30, such as 90, 60 and 30, but not
                // at 0.
                if (downTime > 0 && downTime % 30 == 0)
                    USoundManager.Play("每30秒计时");
            }

            if (downTime <= 0)
            {
                // Sets Over with the end-of-countdown sound, shows the empty overlay and asks the
                // NPC manager to settle the game as a loss for lack of time.
                showLostUI = true;
                SetGameSate(GameStateType.Over, false, true);
                emptyObj.SetActive(true);
                npcMgr.CheckGameWin(eItemType.TIME_NotEnough);
            }
        }
    }

    private void Update()
    {
        // Enter and Running both let the frame through; Over, Pause or isRun being false skip
        // everything below.
        if (gameState == GameStateType.Over || gameState == GameStateType.Pause || !isRun)
            return;

        npcMgr.Update(Time.deltaTime);

        CheckGameIsOver();

        // While the combo guide is active, the combo timer and the optional guide are both
        // skipped.
        if (DortanorInstanceEasy<GuideDataManager>.Instance.CheckGuideTypeDouble()) return;
        doubleHitWaitTime += Time.deltaTime;
        if (doubleHitTimeSld.fillAmount > 0f)
            doubleHitTimeSld.fillAmount = (boubleHitTime - doubleHitWaitTime) / boubleHitTime;
        else
            sldBgObj.SetActive(false);
        if (doubleHitWaitTime >= boubleHitTime)
        {
            // Once the window runs out the combo resets, which also sets doubleHitWaitTime back to
            // 0.
            FlushPlayerDoubleHit(0);
        }

        CheckIsOpenOptionGuide();
    }

    /// <summary>
    /// 判断可选新手引导
    /// </summary>
    private void CheckIsOpenOptionGuide()
    {
        // Hides the finger as soon as the guide is closed, even when the checks below return
        // early.
        if (PlayerDataManager.closeGuide && fingerTran.gameObject.activeSelf)
            fingerTran.gameObject.SetActive(false);

        // Stops polling once FindFoodPath has raised guideCnt above 0, and never runs during the
        // forced guide.
        if (!isOpenGuide || PlayerDataManager.isInGuide || guideCnt > 0)
            return;
        guideTime += Time.deltaTime;
        if (guideTime < 0.2f)
            return;
        guideTime = 0f;
        // guideCnt is updated through ref; an empty path hides the finger, and any other path is
        // looked up under the level prefab's Stuff node.
        string path = DortanorInstanceEasy<OptionalGuideManager>.Instance.FindFoodPath(ref guideCnt);
        fingerTran.gameObject.SetActive(!string.IsNullOrEmpty(path));
        if (string.IsNullOrEmpty(path)) return;
        path = levelMgr.UData().levelPrefab + "/Stuff/" + path;
        fingerTran.position = LevelParent.Find(path).position;
    }

    private bool CheckIsInGuide()
    {
        // Counts as being in the guide only on level 7 while the forced guide is active.
        return PlayerDataManager.isInGuide && null != levelMgr && 7 == levelMgr.UData().level;
    }

    private void InitMgr()
    {
        levelMgr = new GameLevelMgr();
        stuffMgr = new LevelStuffMgr();
        npcMgr = new LevelNPCMgr();

        LevelParent = DortanorMonoUtil.Find<Transform>(base.transform, "LevelParent");
        Transform tran;

        // A level already placed under LevelParent as its only child supplies the level id from
        // the part of its name after the sixth character; otherwise the level comes from
        // LevelInfoManager and its prefab is loaded from Resources.
        if (LevelParent.childCount == 1)
        {
            tran = LevelParent.GetChild(0);
            levelMgr.Init(int.Parse(tran.name.Substring(6)));
        }
        else
        {
            int levelID = DortanorInstanceEasy<LevelInfoManager>.Instance.levelID;

            levelMgr.Init(levelID);

            GameObject curLevelPrefab = Resources.Load<GameObject>(string.Concat("UIPrefabs/GameLevel/", levelMgr.UData().levelPrefab));
            tran = GameObject.Instantiate(curLevelPrefab).transform;
            tran.SetParent(LevelParent);
        }

        tran.localPosition = Vector3.zero;
        tran.localScale = Vector3.one;
        string levelName = levelMgr.UData().levelPrefab; ;
        // Renaming to the prefab name keeps the path lookups in CheckIsOpenOptionGuide and
        // CreateDecorate matching this object.
        tran.name = levelName;
        string[] levelArr = levelName.Split('_');
        // The second '_'-separated part of the prefab name must be an integer; it picks the trash
        // sprite in CreateDecorate.
        trashIndex = int.Parse(levelArr[1]);
        DortanorInstanceEasy<StuffDataManager>.Instance.CheckHaveNewFoodDeLock(levelMgr.UData());
        isShowDouble = true;
        int guideStep = levelMgr.UData().guideStep;
        int savedStep = PlayerDataManager.GetGuideStep();
        if (guideStep > 0)
        {
            // A guide step higher than the saved one starts the forced guide with combo display
            // off; otherwise combo display is shown only once the saved step is at least 60.
            if (savedStep < guideStep)
            {
                PlayerDataManager.isInGuide = true;
                isGuide = true;
                isShowDouble = false;
                UDataGuide data = DataManagerGuide.FindGuideDataByStep(guideStep);
                if (null == data)
                    DortanorLog.Error("查找不到新手引导数据:" + guideStep);
                PlayerDataManager.guideData = data;
            }
            else
            {
                PlayerDataManager.guideData = null;
                isShowDouble = savedStep >= 60;
            }
        }
        else
        {
            isShowDouble = savedStep >= 60;
        }
        // The managers are set up only after the guide state has been decided.
        stuffMgr.Init(tran);
        npcMgr.Init();
        int storyId = levelMgr.UData().storyId;
        if (storyId > 0)
        {
            bool isSeen = DortanorInstanceEasy<StoryDataManager>.Instance.CheckStoryIdIsComplete(storyId);
            // An unseen story runs first and starts the countdown when it ends; a seen story or no
            // story starts it at once.
            if (!isSeen)
                StoryUI.Show(storyId, OpenCountDown, OpenCountDown);
            else
                OpenCountDown();
        }
        else
            OpenCountDown();
    }

    public void OnClickPause()
    {
        // Ignored while the NPC manager is in its GetIsAccount state or IsCheck is false; the back
        // button also comes here through OnSpecialFunc.
        if (npcMgr.GetIsAccount || !npcMgr.IsCheck)
            return;

        int itemCnt = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateGameItemUseCnt(npcMgr.ItemUseDic);
        // Logs the run as not won, with the number of items used, the run time and the gold, and
        // then returns to the menu.
        USDKUtils.ULogSender.SendGameOverLog(false, itemCnt, 0, 0, (int)npcMgr.GetGameRunTime, npcMgr.GetGoldNum);

        DortanorInstanceEasy<SoundManager>.Instance.RemoveAllStuffAudio();
        LoadingUI.LoadMenu();
    }

    public void FlushTopTargetNum(int curNum)
    {
        if (!npcMgr.IsCheck) return;

        targetNum.text = curNum + "/" + starTargetNum;
        // The fill is the share of the target reached, so 15 out of 30 tweens the bar to 0.5 over
        // 0.5 s; once the bar is full, no further tweens start.
        float width = (float)curNum / starTargetNum;
        if (targetSld.fillAmount < 1f)
            targetSld.DOFillAmount(width, 0.5f);
        specialScoreTxt.text = curNum.ToString();
    }

    public void FlushNPCNum()
    {
        // Only NpcCnt levels count customers down here, and the count stops at 0.
        if (isOpenDownTime) return;
        npcTotalCnt--;
        if (npcTotalCnt <= 0)
            npcTotalCnt = 0;
        npcNumTxt.text = npcTotalCnt.ToString();
    }
    public void SetNPCTotleCnt(int addCnt)
    {
        npcNumTxt.text = addCnt.ToString();
        // Adds to the remaining count and hides the empty overlay, which CheckGameIsOver shows on
        // timeout.
        npcTotalCnt += addCnt;
        emptyObj.SetActive(false);
    }

    public void FlushPlayerDoubleHit(int hitNum)
    {
        // A positive hit count refills the timer bar and restarts the window; 0 or less empties
        // it.
        if (hitNum <= 0)
            doubleHitTimeSld.fillAmount = 0f;
        else
            doubleHitTimeSld.fillAmount = 1f;
        doubleHitWaitTime = 0f;
        // The shown count is capped at GameConstData.maxDoubleHit, and the combo UI is visible
        // only from 2 hits up.
        if (hitNum > GameConstData.maxDoubleHit)
            hitNum = GameConstData.maxDoubleHit;
        hitTxt.gameObject.SetActive(hitNum >= 2);
        doubleHitTxt.gameObject.SetActive(hitNum >= 2);
        sldBgObj.SetActive(hitNum >= 2);
        doubleHitTimeSld.gameObject.SetActive(hitNum >= 2);
        doubleHitTxt.text = ULanguageManager.GetString("doublekill") + hitNum;
    }

    public void FlushLockUI(int index, int num)
    {
        // index is 1-based; objects at positions num and above stay active, so with num 2 and four
        // objects, items 0 and 1 hide while 2 and 3 show.
        Lock data = lockObjList[index - 1];
        if (null != data)
        {
            for (int i = 0; i < data.objList.Count; ++i)
                data.objList[i].SetActive(num - 1 < i);
        }
    }

    public void OnGoldClick(GameObject obj)
    {
        if (null == obj)
        {
            DortanorLog.Error("点击对象为空");
            return;
        }
        // The single character at position 4 of the clicked object's name is the 1-based gold
        // slot, turned into a 0-based index for the stuff manager.
        int index = int.Parse(obj.name.Substring(4, 1));
        NPCFoodGoldVO itemVO = stuffMgr.GetFoodGoldVO(index - 1);
        if (null == itemVO)
        {
            DortanorLog.Error("金币数值为空:" + index);
            return;
        }
        itemVO.SetGoldFlyAnim(targetImg.transform, OnGoldFlyEnd);
    }

    private void OnGoldFlyEnd()
    {
        // Only NpcCnt levels check for a win when gold arrives or a panel closes.
        if (curLevelType == elevelType.NpcCnt)
            npcMgr.CheckGameWin(eItemType.Target_NotEnought);
    }

    private bool isInLevelUp = false;
    public bool IsInLevelUp { get { return isInLevelUp; } }

    public void OnLevelUpClick()
    {
        if (!npcMgr.IsCheck)
            return;

        // Pauses the game and sets isInLevelUp until OnLevelBackFunc runs.
        isInLevelUp = true;

        SetGameSate(GameStateType.Pause);
        DortanorInstanceEasy<GameLvUpManager>.Instance.ClearDataList();
        LevelUp.Show(OnLevelBackFunc, GameStateType.Enter, 1);
    }
    private void OnLevelBackFunc()
    {
        isInLevelUp = false;
        USDKUtils.ULogSender.SendPageLog(false, "升级界面", "游戏界面", "");
        // Applies the level-up results and then checks for a win, as a gold arrival does.
        DortanorInstanceEasy<GameLvUpManager>.Instance.GameLevelUpLogic();
        OnGoldFlyEnd();
    }

    public void OnPauseClick()
    {
        if (npcMgr.GetIsAccount || !npcMgr.IsCheck)
            return;
        SetGameSate(GameStateType.Pause);
        // The pause panel uses the same isInLevelUp flag, so IsInLevelUp is true while it is open.
        isInLevelUp = true;
        PauseUI.Show(levelMgr.UData(), OnPauseClose);
    }

    private void OnPauseClose()
    {
        isInLevelUp = false;
        // Closing the pause panel sets the state to Running and checks for a win.
        SetGameSate(GameStateType.Running);
        OnGoldFlyEnd();
    }



    #endregion
}
