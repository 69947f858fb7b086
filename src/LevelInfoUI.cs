/*
 * Runs the level info popup shown before a level starts. It shows the level's stars, win and fail
 * targets, item slots and key, and from it the player starts the level, opens the upgrade screen
 * or closes the popup. The static Show(levelId) opens the panel, loads the level row and fills the
 * widgets, then plays the open animation. At the end of that animation a gold-key animation may
 * play, after which isCanRunGuide turns on and the buttons respond. Starting a level checks the
 * endless-level challenge count and stamina, takes the stamina, plays a short animation and hands
 * off to the loading screen.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

/// <summary>
/// 关卡信息界面
/// </summary>
public class LevelInfoUI : UPanelBase<LevelInfoUI>
{
    public Text levelTxt = null;           //关卡数
    public Transform starParent = null;    //星星父生物
    public Image successImg = null;        //胜利目标
    public Text targetNumTxt = null;       //目标数量
    public Image failImg = null;           //失败条件
    public Transform itemParent = null;    //道具父生物
    public Text chellengeTimesTxt = null;  //挑战次数
    public Text endlessDes = null;         //无尽途径描述

    public GameObject healthObj = null;    //体力图标
    public GameObject redDotObj = null;    //小红点
    public Popup popAnim = null;

    public Image levelTypeImg = null;     //游戏类型(水果忍者，魔王，传送门，弹珠游戏)
    public Image goldImg = null;          //金币或时间Icon

    public GameObject powerObj = null;

    public Transform goldKeyTran = null;     // 金钥匙
    public Transform keyPosTran = null;      // 金钥匙摆放位置

    const string C_NAME = "LevelInfoUI";
    private UDataLevel levelData = null;      //关卡数据
    private int curChapterId = 0;             //当前关卡id
    /// <summary>
    /// World position of powerObj, taken in _Awake; the stamina icon is put back here after each
    /// flight toward healthObj.
    /// </summary>
    private Vector3 initPos = Vector3.zero;
    private bool isRecored = false;   //是否来自于控制面板
    /// <summary>
    /// Every button handler needs both flags set. isCanClick turns off once a level start is under
    /// way (PlayPowerAnim). isCanRunGuide is off while the open and key animations run.
    /// </summary>
    private bool isCanClick = true;
    private bool isCanRunGuide = false;

    /// <summary>
    /// Sets the record flag and LevelInfoManager.levelId before InitLevelInfoData, so the data and
    /// the buttons see the current level.
    /// </summary>
    public static void Show(int levelId, bool isRecored = false)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<LevelInfoUI>.Instance.isRecored = isRecored;
        DortanorInstanceEasy<LevelInfoManager>.Instance.levelId = levelId;

        Instance.isCanClick = true;
        Instance.InitLevelInfoData(levelId);
        Instance.ShowUIinAnim();
    }

    private void ShowUIinAnim()
    {
        if(popAnim != null)
            popAnim.Open(OnOpenAnimPlayEnd);
        else
            OnOpenAnimPlayEnd();
    }

    /// <summary>
    /// The check is delayed 0.03s on a timer that ignores time scale. For a non-endless level whose
    /// key has not been shown yet, the key flies to keyPosTran (0.3s), spins 720 degrees (0.5s),
    /// then flies to the key star while shrinking to 0.6 (0.4s). After that it lights that star's
    /// key icon, runs the guide check and enables the buttons. The PlayerPref is written when the
    /// animation starts, so it plays once per level. Once the pref is set, FlushLevelData shows the
    /// icon directly.
    /// </summary>
    private void OnOpenAnimPlayEnd()
    {
        isCanRunGuide = false;
        DOVirtual.DelayedCall(0.03f, () =>
        {
            if (!DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerPrefVal("IsShowKeyAnim", levelData.level) && !levelData.specialLevel)
            {
                goldKeyTran.gameObject.SetActive(true);
                DortanorInstanceEasy<PlayerPrefManager>.Instance.AnalysisPlayerPrefVal("IsShowKeyAnim", levelData.level);

                goldKeyTran.DOMove(keyPosTran.position, 0.3f).OnComplete(()=>
                {
                    goldKeyTran.DOLocalRotate(new Vector3(0, 0, 720), 0.5f, RotateMode.WorldAxisAdd).OnComplete(() =>
                    {
                        Transform keyTran = GetGoldKeyTrans();

                        goldKeyTran.DOMove(keyTran.position, 0.4f).OnComplete(() =>
                        {
                            goldKeyTran.gameObject.SetActive(false);
                            keyTran.GetChild(0).gameObject.SetActive(true);
                            DortanorInstanceEasy<GuideDataManager>.Instance.CheckCurUIGuide(C_NAME);
                            isCanRunGuide = true;
                        });
                        goldKeyTran.DOScale(Vector3.one*0.6f,0.4f);
                    });
                });
            }   
            else
            {
                goldKeyTran.gameObject.SetActive(false);
                DortanorInstanceEasy<GuideDataManager>.Instance.CheckCurUIGuide(C_NAME);
                isCanRunGuide = true;
            }
        }, true);
    }

    /// <summary>
    /// Maps the 1-based keyStar onto a star child. For example, keyStar 2 returns child index 1. A
    /// keyStar of 0, or one above the star count, returns null.
    /// </summary>
    private Transform GetGoldKeyTrans()
    {
        int keyStar = levelData.keyStar;
        for (int i = 0; i < starParent.childCount; i++)
        {
            Transform keyTrans = starParent.GetChild(i);
            if (keyStar == (i+1))
                return keyTrans;
        }
        return null;
    }

    /// <summary>
    /// Reopens the panel without reloading level data or replaying the open animation, so the
    /// widgets and isCanRunGuide keep their current state. OnLevelUpBackFunc uses it when returning
    /// from the upgrade screen.
    /// </summary>
    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        Instance.isCanClick = true;
    }

    public override void _OnDisable()
    {
        DataManager.removeListener(OnItemCountChange);
    }

    /// <summary>
    /// Refreshes only the count text of each slot. A slot's GameObject name must parse as a skill
    /// id. Slots whose skill lookup fails are skipped.
    /// </summary>
    void OnItemCountChange(int num)    // 道具监听
    {
        for (int i = 0; i < itemParent.childCount; i++)
        {
            Transform itemTrans = itemParent.GetChild(i);
            int skillId = int.Parse(itemTrans.name);
            UDataSkill rowDataSkill = DataManagerRole.FindSkillDataById(skillId);
            if (rowDataSkill == null) continue;
            Text numTxt = DortanorMonoUtil.Find<Text>(itemTrans, "NumBg/ItemNum");

            numTxt.text = DataManager.getCount(rowDataSkill.itemId).ToString();
        }
    }

    public override void _OnEnable()
    {
        // Added on each showing and removed in _OnDisable, so item counts shown in the slots
        // update while the panel is enabled.
        DataManager.addListener(OnItemCountChange);
    }

    public override void _Awake()
    {
        // Routes the back action to CloseLevelInfo, so it obeys the same click and guide gates as
        // the close button.
        specialBackFunction = CloseLevelInfo;
        isCanClick = true;
        powerObj.SetActive(false);
        initPos = powerObj.transform.position;
        //清除技能数据
        DortanorInstanceEasy<LevelInfoManager>.Instance.ClearGameSkill();
    }

    void InitLevelInfoData(int levelId)
    {
        USoundManager.Play("UI弹出音效");
        // The chapter id is computed on each showing. FlushLevelData and the upgrade and item
        // handlers compare item and upgrade unlock levels against that chapter's progress.
        curChapterId = DortanorInstanceEasy<ChapterDataManager>.Instance.CalculateCurChapterId();
        transform.localPosition = new Vector3(0, 0, -650);
        levelData = DataManagerLevel.GetLevelDataByLevelId(levelId);
        // On a missing row the method returns before the widgets are touched, so they keep the
        // previous level's content.
        if (levelData == null)
        {
            Debug.LogError("关卡数据为空:");
            return;
        }
        //检测小红点
        bool isShowRedDot = DortanorInstanceEasy<RedDotManager>.Instance.CheckLevelUpRedDot(levelData.stuffSection);
        redDotObj.gameObject.SetActive(isShowRedDot);

        healthObj.SetActive(false);
        chellengeTimesTxt.gameObject.SetActive(levelData.specialLevel);

        // Endless levels show the chapter currency image as their type icon. Other levels show
        // their own level type image.
        if (!levelData.specialLevel)
            DortanorInstanceEasy<LevelInfoManager>.Instance.SetCurLevelTypeImage(levelTypeImg, levelData);
        else
            DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapterMoneyImage(levelTypeImg);
        FlushLevelData(levelData);
    }


    /// <summary>
    /// 关卡信息
    /// </summary>
    void FlushLevelData(UDataLevel levelData)
    {
        // Endless levels hide the stars and item bar and show the endless description instead.
        // Normal levels do the reverse.
        starParent.gameObject.SetActive(!levelData.specialLevel);
        itemParent.gameObject.SetActive(!levelData.specialLevel);
        endlessDes.gameObject.SetActive(levelData.specialLevel);

        if (levelData.specialLevel)
        {
            //无尽关卡
            DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitFailImg(failImg, levelData);
            UDataEndLessLevel endLessData = DataManagerLevel.GetEndLessData(levelData.level);
            DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(levelTxt,endLessData.name);

            // Endless levels take their target number straight from LevelInfoManager, with no rate
            // applied, and show the time icon.
            int targetNum = DortanorInstanceEasy<LevelInfoManager>.Instance.FindCurLevelTypeData(levelData);
            targetNumTxt.text = targetNum.ToString();
            LoadSpriteManager.LoadSpriteByName(goldImg, "leveltype_time", false);
        }
        else
        {
            DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapterMoneyImage(goldImg);
            levelTxt.text = DortanorInstanceEasy<LocalizationManager>.Instance.GetLocalizationText("levelName", levelData.level);
            int keyStar = levelData.keyStar;
            int passStarNum = PlayerDataManager.GetPassLevelStar(levelData);

            bool isShowKeyAnim = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerPrefVal("IsShowKeyAnim", levelData.level);
            for (int i = 0; i < starParent.childCount; i++)
            {
                // A star is lit when its index is below the stars earned. With 2 stars earned and
                // 3 children, children 0 and 1 get _01 and child 2 gets _02.
                string imgName = passStarNum > i ? "Img_ready_01" : "Img_ready_02";
                Transform starTrans = starParent.GetChild(i);
                LoadSpriteManager.LoadSpriteByName(starTrans.GetComponent<Image>(), imgName, false);
                // The key icon on the key star is shown only after the key animation has been
                // recorded. Before that, every key icon stays off until the animation reveals one.
                if (isShowKeyAnim)
                    starTrans.GetChild(0).gameObject.SetActive(keyStar == (i+1));
                else
                    starTrans.GetChild(0).gameObject.SetActive(false);
            }
            DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitFailImg(failImg, levelData);
            DortanorInstanceEasy<GameCommonLogicMgr>.Instance.InitWinImg(successImg, levelData);
            string winStr = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelTarget(levelData);
            // The target string holds the win condition number before '_' and the target amount
            // after it. Both parts must parse as integers.
            string[] spStr = winStr.Split('_');
            int winCond = int.Parse(spStr[0]);
            LevelWinCondition winCondenum = (LevelWinCondition)winCond;
            // The rate is specialRate only for gold-count targets on levels already cleared with 3
            // or more stars, otherwise 1. It is also stored in LevelInfoManager for use elsewhere.
            float rate =((winCondenum == LevelWinCondition.GoldNum && passStarNum >= 3) ? GameConstData.specialRate : 1);
            DortanorInstanceEasy<LevelInfoManager>.Instance.SpecialRate = rate;

            // The cast truncates. For example, an amount of 10 with a rate of 1.25 shows 12.
            int targetNum = (int)(int.Parse(spStr[1]) * rate);
            targetNumTxt.text = targetNum.ToString();
            //道具栏
            int chapterLevel = PlayerDataManager.GetChapterLevel(curChapterId);
            for (int i = 0; i < itemParent.childCount; i++)
            {
                Transform itemTrans = itemParent.GetChild(i);
                int skillId = int.Parse(itemTrans.name);
                UDataSkill rowDataSkill = DataManagerRole.FindSkillDataById(skillId);
                if (rowDataSkill == null) continue;
                int openLevel = rowDataSkill.levelOpen;
                // A slot is open once the chapter progress reaches the skill's open level. An open
                // slot shows its icon and count, and a closed one shows only its lock.
                bool isOpen = chapterLevel >= openLevel;
                Image icon = DortanorMonoUtil.Find<Image>(itemTrans, "Icon");
                LoadSpriteManager.LoadSpriteByName(icon, rowDataSkill.namePic, false);
                icon.gameObject.SetActive(isOpen);

                var lockTrans = itemTrans.Find("Lock");
                lockTrans.gameObject.SetActive(!isOpen);
                var numBgTrans = itemTrans.Find("NumBg");
                numBgTrans.gameObject.SetActive(isOpen);
                Text numTxt = DortanorMonoUtil.Find<Text>(itemTrans, "NumBg/ItemNum");
                numTxt.text = DataManager.getCount(rowDataSkill.itemId).ToString();
                var selectTrans = itemTrans.Find("select");
                // The selection marker is reset on each refresh. The tag marks the level's
                // recorded skill, and only when that slot is open.
                selectTrans.gameObject.SetActive(false);
                var tagTrans = itemTrans.Find("tag");
                tagTrans.gameObject.SetActive((levelData.recordSkillID == skillId) && isOpen);
            }
        }
    }

    /// <summary>
    /// 开始战斗
    /// </summary>
    public void OnBattleClick()
    {
        // Normal levels, and endless levels with challenges left, go straight to EnterGame. An
        // endless level whose used count has reached its limit first needs a challenge item (item
        // 4).
        if (!isCanClick || !isCanRunGuide) return;
        if(levelData.specialLevel)
        {
            //无尽关卡
            UDataEndLessLevel endLessData = DataManagerLevel.GetEndLessData(levelData.level);
            int usedCnt = PlayerDataManager.GetEndlessChallengeTime(levelData.level);
            int challengeCnt = endLessData.chanllengeCnt;
            if( challengeCnt <= usedCnt)
            {
                int count = DataManager.getCount(4);
                if(count >0)
                {
                    UDataItem itemData = DataManagerShop.GetItemDataById(4);
                    // OnUseItemBack goes on to EnterGame and takes one from the item count only
                    // when the level starts.
                    OnUseItemBack(itemData.id);
                    return;
                }
                // Without a challenge item, the shop row for the Challenge item type opens the buy
                // dialog. A successful purchase goes through OnBuyChallengeSuccess.
                UDataStage shopData = DataManagerShop.GetStageDataByType((int)eItemType.Challenge);
                if (shopData == null)
                {
                    DortanorLog.Error("查找不到道具数值:" + (int)eItemType.Challenge);
                    return;
                }
                string priceStr = shopData.Icon;
                BuyUI.Show(shopData, priceStr, 4, null, OnBuyChallengeSuccess);
                USDKUtils.ULogSender.SendPageLog(false, "关卡信息界面", "购买界面", "买挑战券");
                return;
            }
        }
        EnterGame();
    }

    private void OnBuyChallengeSuccess()
    {
        // The bought challenge item goes the same way as an owned one, and is taken from the count
        // only when the level starts.
        OnUseItemBack(4);
    }

    /// <summary>
    /// Stamina is checked only when the infinite flag is off and no infinite-time string is stored.
    /// Too little stamina opens the stamina offer and leaves isCanClick on.
    /// </summary>
    void EnterGame()
    {
        bool isTimeInfinite = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsInInfinitePowerStarTime");
        if (!isTimeInfinite)
        {
            string timeStr = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("InfinitePowerStarTime", "");
            if (string.IsNullOrEmpty(timeStr))
            {
                int power = PlayerDataManager.GetGamePower();
                if (power < levelData.powerCost)
                {
                    //提示界面
                    BuyPowerUI.Show();
                    return;
                }
            }
        }

        // When powerCost is 0, PlayPowerAnim calls LoadGame right away. The manager's IsRecored is
        // therefore assigned after that load call.
        PlayPowerAnim();
        DortanorInstanceEasy<LevelInfoManager>.Instance.IsRecored = isRecored;
    }


    /// <summary>
    /// Takes the stamina cost unless the infinite flag is set. If no use time is stored yet, it
    /// stores the current ticks and restarts the recovery timer. An endless level also counts one
    /// used challenge here.
    /// </summary>
    void PlayPowerAnim()
    {
        bool isTimeInfinite = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsInInfinitePowerStarTime");
        if (!isTimeInfinite)
        {
            int power = PlayerDataManager.GetGamePower();
            string useTimeStr = PlayerDataManager.GetUsePowerTime();
            if (string.IsNullOrEmpty(useTimeStr)) PlayerDataManager.SetUsePowerTime(System.DateTime.Now.Ticks.ToString());
            PowerTimeManager.instance.SetStartTime(PlayerDataManager.recoverTime);
            PlayerDataManager.SetGamePower(power - levelData.powerCost);
        }

        if(levelData.specialLevel)
            PlayerDataManager.AddEndLessChallengeTime(levelData.level, 1);
        // Turning this off blocks every button for the rest of the start sequence. OnUseItemBack
        // reads it as the sign that the level really started.
        isCanClick = false;

        // With a cost, the stamina icon flies to healthObj in 0.5s and returns to initPos. The
        // game then loads 1.1s later. Without a cost, it loads at once.
        if (levelData.powerCost > 0)
        {
            powerObj.SetActive(true);
            powerObj.transform.DOMove(healthObj.transform.position, 0.5f).OnComplete(() =>
            {
                powerObj.SetActive(false);
                powerObj.transform.position = initPos;
                healthObj.SetActive(true);

                DOVirtual.DelayedCall(1.1f, () =>
                {
                    LoadGame();
                }, true);
            });
        }
        else
            LoadGame();
    }

    void LoadGame()
    {
        // When opened from the control panel, the panel named in LevelInfoManager.UIName is hidden
        // too. It is skipped if that name is empty or names this panel.
        if(isRecored)
        {
            string curUiName = DortanorInstanceEasy<LevelInfoManager>.Instance.UIName;
            if(!string.IsNullOrEmpty(curUiName) && curUiName != C_NAME)
                USingletonMono<UPanelManager>.Instance.HidePanel(curUiName, false);
        }
        DortanorInstanceEasy<LevelInfoManager>.Instance.InitItemNum();

        HidePanelSelf();

        USoundManager.Play("点击关卡详情开始游戏按钮的音效");
        LoadingUI.LoadGame(isRecored);
        USDKUtils.ULogSender.SendPageLog(false, "关卡信息界面", "游戏界面", "");
    }

    void OnUseItemBack(int itemId)
    {
        EnterGame();
        // The item is spent only once the level starts, which blocks the buttons; short of
        // stamina, EnterGame opens the stamina offer and the item stays.
        if (isCanClick)
            return;
        int count = DataManager.getCount(itemId);
        DataManager.setCount(itemId, (count - 1));
    }

    /// <summary>
    /// 升级界面
    /// </summary>
    public void OnLevelUpInfoClick()
    {
        // The first level of the upgrade section sets the chapter progress needed. Below it, a tip
        // shows that level. A section of 0 or less, or one with no levels, only logs an error.
        if (!isCanClick || !isCanRunGuide) return;
        int levelSection = levelData.stuffSection;
        if (levelSection <= 0)
        {
            DortanorLog.Error("原料区间填写错误：" + levelSection);
            return;
        }
        List<UDataLevel> levelList = DataManagerLevel.FindAllLevelDtaByUpgradeSection(levelSection);
        if (levelList == null || levelList.Count <= 0)
        {
            Debug.LogError("数值错误：" + levelSection);
            return;
        }
        int chapterLevel = levelList[0].level;
        int curGameLevel = PlayerDataManager.GetChapterLevel(curChapterId);

        if (curGameLevel < chapterLevel)
        {
            //提示
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("stuffnoopen", chapterLevel);
            return;
        }

        // This panel is hidden while LevelUp is open. OnLevelUpBackFunc reopens it and rechecks
        // the red dot, since upgrades may have changed it.
        HidePanelSelf(false);
        LevelUp.Show(OnLevelUpBackFunc, GameStateType.Enter, levelSection);
    }

    void OnLevelUpBackFunc()
    {
        Show();
        bool isShowRedDot = DortanorInstanceEasy<RedDotManager>.Instance.CheckLevelUpRedDot(levelData.stuffSection);
        redDotObj.gameObject.SetActive(isShowRedDot);
        USDKUtils.ULogSender.SendPageLog(false, "升级界面", "关卡详情", "");
    }

    public void CloseLevelInfo()
    {
        // The popup's close animation gets 0.3s before the panel is hidden. The delay ignores time
        // scale.
        if (!isCanClick || !isCanRunGuide) return;
        if(popAnim != null)
            popAnim.Close();
        DOVirtual.DelayedCall(0.3f, () => {
            HidePanelSelf();
        }, true);
    }

    /// <summary>
    /// 点击道具栏
    /// </summary>
    public void OnItemClick(GameObject itemObj)
    {
        // A locked slot shows its open level, and an empty one offers the shop. Otherwise a click
        // toggles the skill in LevelInfoManager. A selected slot shows its marker instead of its
        // count, and deselecting brings the count back.
        if (!isCanClick || !isCanRunGuide) return;
        int skillId = int.Parse(itemObj.name);
        UDataSkill dataSkill = DataManagerRole.FindSkillDataById(skillId);
        int chapterLevel = PlayerDataManager.GetChapterLevel(curChapterId);
        if (chapterLevel < dataSkill.levelOpen)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("itemopenlevel", dataSkill.levelOpen);
            return;
        }
        int num = DataManager.getCount(dataSkill.itemId);
        if (num <= 0)
        {
            //提示没有道具或购买道具
            string tipStr = ULanguageManager.GetString("itemnotenought");
            BuyTipsUI.Show(tipStr, OnBuyClick);
            return;
        }

        bool isSelected = DortanorInstanceEasy<LevelInfoManager>.Instance.SkillDtaIsOwn(skillId);

        var numBgTrans = itemObj.transform.Find("NumBg");
        Transform selectTrans = itemObj.transform.Find("select");
        numBgTrans.gameObject.SetActive(isSelected);
        selectTrans.gameObject.SetActive(!isSelected);
        if (!isSelected)
            DortanorInstanceEasy<LevelInfoManager>.Instance.AddGameSkill(skillId);
        else
            DortanorInstanceEasy<LevelInfoManager>.Instance.RemoveGameSkill(skillId);
    }

    void OnBuyClick()
    {
        ShopUI.ShowUI(null, ShopUI.shopType.eItem);
    }
}
