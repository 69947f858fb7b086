/*
 * Pause panel for a level: Show opens it, stores the level and an optional callback, pauses the
 * game through GameUI and lays out one slot per child of itemParent, each child named by a skill
 * id. Slots show unlock state from chapter progress, ownership and held item counts, and a
 * DataManager listener keeps the counts current. Clicking a slot adds or removes it as a pause
 * skill, or offers the shop when none are held. Continue resumes after a delay, and exit hands
 * over to PowerTipsUI.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// 游戏暂停界面
/// </summary>
public class PauseUI : UPanelBase<PauseUI>
{
    public const string C_NAME = "PauseUI";

    public static void Show(UDataLevel levelData, System.Action bacuFunc = null)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);

        Instance.levelInfo = levelData;
        Instance.OnUIBackFunc = bacuFunc;
        Instance.InitUI();
    }

    public Text levelName = null;
    public Transform itemParent = null;

    UDataLevel levelInfo = null;
    public Popup popAnim = null;
    System.Action OnUIBackFunc = null;

    //打开界面
    public override void _Awake()
    {
        specialBackFunction = OnContinueClick;
        // Registered here and removed in _OnDisable; the handler ignores its argument and
        // refreshes every slot's count.
        DataManager.addListener(OnItemCntChanged);
    }

    public override void _OnDisable()
    {
        base._OnDisable();
        DataManager.removeListener(OnItemCntChanged);

        specialBackFunction = null;
    }

    //数据刷新
    public void InitUI()
    {
        UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Pause, false);

        int levelId = levelInfo.level;
        int starCnt = PlayerDataManager.GetPassLevelStar(levelInfo);
        // Clamping to 2 caps the shown number at 3: with level 5, 0 stars gives "5-1", and 3 or
        // more stars gives "5-3".
        if (starCnt >= 3)
            starCnt = 2;
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(levelName, "psuselevel", levelId + "-" + ((starCnt) + 1));

        //刷新道具数据
        int chapterCur = PlayerDataManager.GetChapterLevel(levelInfo.chapter);
        for (int e = 0; e < itemParent.childCount; e++)
        {
            Transform childItem = itemParent.GetChild(e);
            // Each slot GameObject must be named with its numeric skill id, because int.Parse
            // throws on any other name.
            int itemId = int.Parse(childItem.name);
            UDataSkill skillData = DataManagerRole.FindSkillDataById(itemId);
            if (skillData == null)
            {
                continue;
            }
            int levelOpenCur = skillData.levelOpen;//解锁等级
            // A skill unlocks once the chapter level reaches its levelOpen; for example, chapter
            // level 4 unlocks levelOpen 4 but not levelOpen 5.
            bool isOpen = chapterCur >= levelOpenCur;
            bool isOwn = DortanorInstanceEasy<LevelInfoManager>.Instance.SkillDtaIsOwn(itemId);

            //图片
            Image icon = DortanorMonoUtil.Find<Image>(childItem, "Icon");
            LoadSpriteManager.LoadSpriteByName(icon, skillData.namePic);
            icon.gameObject.SetActive(isOpen);
            //没解锁
            Transform lockBg = childItem.Find("Lock");
            lockBg.gameObject.SetActive(!isOpen);
            //数量
            Transform numObj = childItem.Find("NumBg");
            // The count badge shows only for unlocked skills not yet owned; owned ones show the
            // select mark instead.
            numObj.gameObject.SetActive(isOpen && !isOwn);
            Text numText = DortanorMonoUtil.Find<Text>(childItem, "NumBg/ItemNum");
            numText.text = DataManager.getCount(skillData.itemId).ToString();
            //已装备
            Transform selectTran = childItem.Find("select");
            selectTran.gameObject.SetActive(isOwn && isOpen);
            //游戏内使用道具
            Transform tagTran = childItem.Find("tag");
            tagTran.gameObject.SetActive((levelInfo.recordSkillID == itemId) && isOpen);
        }
    }

    //刷新道具数量数据
    void OnItemCntChanged(int num)
    {
        for (int e = 0; e < itemParent.childCount; e++)
        {
            Transform childItem = itemParent.GetChild(e);
            int itemId = int.Parse(childItem.name);
            UDataSkill skillData = DataManagerRole.FindSkillDataById(itemId);
            if (skillData == null)
                continue;
            //数量
            Text numText = DortanorMonoUtil.Find<Text>(childItem, "NumBg/ItemNum");
            numText.text = DataManager.getCount(skillData.itemId).ToString();
        }
    }
    #region 点击事件

    //继续
    public void OnContinueClick()
    {

        if (popAnim != null)
            popAnim.Close(false, null);
        // The game resumes and the panel hides only after 0.3 seconds, while OnUIBackFunc below
        // runs at once, before the game state returns to Running.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Running, false);
            HidePanelSelf();
            // The pause-skill bookkeeping is applied after the panel hides, and the FoodStick
            // effect is switched on only when GetGameSkillData finds a skill of that type.
            DortanorInstanceEasy<LevelInfoManager>.Instance.InitPauseSkillCnt();
            DortanorInstanceEasy<LevelInfoManager>.Instance.CombineSkillList();
            UDataSkill tanData = DortanorInstanceEasy<LevelInfoManager>.Instance.GetGameSkillData(SkillType.Add_FoodStick);
            if (tanData != null)
                DortanorInstanceEasy<GameLvUpManager>.Instance.SetEffectTanActive();
        });


        if (OnUIBackFunc != null)
            OnUIBackFunc();

    }
    //退出关卡
    public void OnExitClick()
    {
        HidePanelSelf();
        // Passes the level label text as shown, so PowerTipsUI displays the same localized name,
        // and forwards the same callback.
        PowerTipsUI.Show(levelName.text, levelInfo, OnUIBackFunc);
    }

    public void OnItemClick(GameObject itemObj)
    {
        int itemId = int.Parse(itemObj.name);
        UDataSkill skillData = DataManagerRole.FindSkillDataById(itemId);
        if (skillData == null)
            return;
        int chapterCur = PlayerDataManager.GetChapterLevel(levelInfo.chapter);
        if (chapterCur < skillData.levelOpen)
        {
            return;
        }
        bool isOwn = DortanorInstanceEasy<LevelInfoManager>.Instance.SkillDtaIsOwn(itemId);
        if (isOwn)
            return;
        int numCur = DataManager.getCount(skillData.itemId);
        //道具不足，打开购买界面
        if (numCur <= 0)
        {
            string tips = ULanguageManager.GetString("itemnotenought");
            BuyTipsUI.Show(tips, OnBuyClick);
            return;
        }
        bool isContent = DortanorInstanceEasy<LevelInfoManager>.Instance.CheckPauseSkill(itemId);
        Transform numObj = itemObj.transform.Find("NumBg");
        Transform selectTran = itemObj.transform.Find("select");
        numObj.gameObject.SetActive(isContent);
        selectTran.gameObject.SetActive(!isContent);

        // A true result from CheckPauseSkill shows the count badge and removes the pause skill;
        // false shows the select mark and adds it.
        if (!isContent)
            DortanorInstanceEasy<LevelInfoManager>.Instance.AddPauseSkill(itemId);
        else
            DortanorInstanceEasy<LevelInfoManager>.Instance.RemovePauseSkill(itemId);
    }




    void OnBuyClick()
    {
        ShopUI.ShowUI(null, ShopUI.shopType.eItem);
    }


    #endregion
}
