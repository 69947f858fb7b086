/*
 * Shows one section's ingredients as type tabs and a row of upgrade icons. Show stores the back
 * callback, game state and section, then InitUI picks a recommended ingredient, builds one tab per
 * ingredient type and opens the recommended type's tab. CreateStuffIcon fills the row from a pool
 * of icons, then updates the scroll arrows, the tab highlight and the guide finger. Icon callbacks
 * for upgrade results and video failures go through FlushData, which reloads currencies, the
 * recommendation and the red-dot flag, then rebuilds the current tab. Title buttons and icons are
 * both pooled: they are created on demand, reused by index, and any extras are hidden.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DG.Tweening;

using Dortanor;


using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using USDKUtils;


public class LevelUp : UPanelBase<LevelUp>
{
    private const string C_NAME = "LevelUp";

    /// <summary>
    /// Daily cap checked against the stored "LevelUpWatchTimes" counter; once the counter reaches
    /// it, IsShowWatchVideoBtn returns false.
    /// </summary>
    [DortanorInspectorLabel("每日升级界面看视频次数")]
    public int dailyWatchCnt = 3;

    /// <summary>
    /// The chapter level must be at least this value before the video button can appear.
    /// </summary>
    [DortanorInspectorLabel("解锁第。关开启看视频")]
    public int levelOpen = 5;

    /// <summary>
    /// Limit for the stored "LevelUpWatchFailTime" counter; reaching it both hides the video button
    /// and triggers a refresh in OnWatchVideoFailFunc.
    /// </summary>
    [DortanorInspectorLabel("每日关卡视频可失败次数")]
    public int watchFailTime = 3;

    [DortanorInspectorLabel("标题的父节点")]
    public Transform titleParent = null;

    [DortanorInspectorLabel("标题组件")]
    public GameObject titleBtn = null;

    [DortanorInspectorLabel("滑动组件")]
    public ScrollRect scrollTran = null;

    /// <summary>
    /// Scale given to the images of unselected tabs; the selected tab is drawn at 1.
    /// </summary>
    [DortanorInspectorLabel("未选中框的比例：0.8f")]
    public float titleScale = 0.8f;

    public GameObject leftArrowObj = null;
    public GameObject rightArrowObj = null;

    public Text diamondTxt = null;
    public Text levelUpName = null;
    public Image goldImg = null;

    /// <summary>
    /// Set by Show and passed to every section-based data lookup; it stays 0 until Show runs.
    /// curStuffType is the type of the open tab, which FlushData rebuilds.
    /// </summary>
    int stuffSection = 0;
    int curStuffType = 0;

    #region 原料

    public Transform itemParentTran = null;
    public Text goldNumTxt = null;

    /// <summary>
    /// Recommended ingredient; it picks the initial tab and the single icon that may carry a red
    /// dot. It may be null.
    /// </summary>
    UDataStuff stuffData = null;

    /// <summary>
    /// When set, CloseUI calls this instead of returning to the menu.
    /// </summary>
    Action OnLevelUpBack = null;

    /// <summary>
    /// Enter uses the section-based recommendation; any other state uses the in-game one.
    /// </summary>
    GameStateType stateType = GameStateType.Enter;

    /// <summary>
    /// All title objects ever created, in creation order; index i is reused for the i-th tab on
    /// each rebuild.
    /// </summary>
    private List<GameObject> titleBtnList = new List<GameObject>();

    /// <summary>
    /// First child of each active title, rebuilt on every CreateTitleBtnIcon call, so its indices
    /// line up with titleBtnList.
    /// </summary>
    private List<GameObject> btnList = new List<GameObject>();
    /// <summary>
    /// Maps each title object to the ingredient type it currently shows; entries are overwritten on
    /// reuse, never removed.
    /// </summary>
    private Dictionary<GameObject, int> titleDic = new Dictionary<GameObject, int>();

    bool isShowRedDot = false;

    /// <summary>
    /// Pooled icons; each StuffIcon sits on a child of the pooled root, so activation and naming
    /// happen on its parent.
    /// </summary>
    private List<StuffIcon> stuffIconList = new List<StuffIcon>();

#endregion
    /// <summary>
    /// OpenPanel runs before Instance is touched, so Instance is expected to exist once the panel
    /// is open. stuffSection is stored for every data lookup on this screen.
    /// </summary>
    public static void Show(Action OnBackFunc = null, GameStateType gameState = GameStateType.Enter,int stuffSection = 1)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        Instance.OnLevelUpBack = OnBackFunc;
        Instance.stateType = gameState;
        Instance.stuffSection = stuffSection;
        // InitUI reads stateType and stuffSection, so it has to run after they are assigned.
        Instance.InitUI();
    }

    #region 标题
    /// <summary>
    /// indexList.Count == 0 则 返回的是空
    /// </summary>
    /// <param name="indexList"></param>
    private void CreateTitleBtnIcon(List<int> indexList)
    {
        btnList.Clear();

        for (int i = 0; i < indexList.Count; i++)
        {
            GameObject obj = null;

            if (titleBtnList.Count > i)
            {
                obj = titleBtnList[i];
            }
            else
            {
                obj = Instantiate<GameObject>(titleBtn);
                DortanorMonoUtil.ResetLocal(obj.transform, titleParent);
                UButton btn = obj.GetComponentInChildren<UButton>();
                // The lambda captures the object and looks up its type in titleDic at click time,
                // so a reused button follows its new type.
                btn.onClick.AddListener(() => { OnTitleClick(obj); });
                titleBtnList.Add(obj);
            }

            obj.SetActive(true);
            // The type mapping is written before the data lookup, so a tab whose data is missing
            // still maps to its type.
            if (titleDic.ContainsKey(obj))
                titleDic[obj] = indexList[i];
            else
                titleDic.Add(obj, indexList[i]);
            btnList.Add(obj.transform.GetChild(0).gameObject);

            UDataStuff stuffData = DataManagerFood.GetStuffDataByType(indexList[i]);
            if (stuffData == null)
            {
                DortanorLog.Error("查找不到原料的数据：" + indexList[i]);
                // Skipping here leaves the object active, with the name and sprites from its
                // earlier use.
                continue;
            }
            obj.name = stuffData.id.ToString();

            Image titleImge = DortanorMonoUtil.Find<Image>(obj.transform, "TitleButton/TitleImg");

            LoadSpriteManager.LoadSpriteByName(titleImge, stuffData.foodIcon);

            Image imgeObj = DortanorMonoUtil.Find<Image>(obj.transform, "TitleButton/TitleImg1");

            LoadSpriteManager.LoadSpriteByName(imgeObj, stuffData.foodIcon);
        }

        // Hides the pooled titles beyond the current count, e.g. with 5 pooled and 3 types,
        // entries 3 and 4 are hidden.
        for (int i = indexList.Count; i < titleBtnList.Count; i++) titleBtnList[i].SetActive(false);
    }

    /// <summary>
    /// 需要缩小不需要的标题至对应比例
    /// </summary>
    /// <param name="index"></param>
    private void ShowTitleSelect(int index)
    {
        // btnList holds the active titles, the first entries of titleBtnList; hidden ones are
        // skipped.
        for (int i = 0; i < btnList.Count; i++)
        {
            // Reads the type through titleBtnList[i] because btnList holds the children; this
            // relies on the two lists sharing indices.
            int titleType = titleDic[titleBtnList[i]];
            bool isShow = titleType == index;
            btnList[i].transform.Find("Image").gameObject.SetActive(isShow);
            float scale = isShow ? 1f : titleScale;
            Image img1 = DortanorMonoUtil.Find<Image>(btnList[i].transform, "TitleImg");
            Image img2 = DortanorMonoUtil.Find<Image>(btnList[i].transform, "TitleImg1");
            img1.transform.localScale = Vector3.one * scale;
            img2.transform.localScale = Vector3.one * scale;
            float alpha = isShow ? 1f : 0.8f;
            // A zero duration sets the alpha at once; only the first image is faded, while both
            // are scaled.
            img1.DOFade(alpha, 0f);
        }
    }

    private void OnTitleClick(GameObject obj)
    {
        int index = titleDic[obj];
        // Clicking the tab that is already open does nothing; any other tab rebuilds the icon row.
        if (index == curStuffType) return;
        CreateStuffIcon(index);
    }

    /// <summary>
    /// 根据关卡获得可以解锁的标题列表 - 根据类型
    /// </summary>
    /// <returns></returns>
    private List<int> CalculateTitleCount()
    {
        List<UDataStuff> allStuffList = DataManagerFood.GetStuffDataListBySection(stuffSection);
        List<int> indexList = new List<int>();
        for (int i = 0; i < allStuffList.Count; i++)
        {
            // Ids at or below MIN_ID are skipped. The type is the text before the first '_', e.g.
            // "3_2" gives 3; a prefix that is not an integer makes int.Parse throw.
            if (allStuffList[i].id <= UDataStuff.MIN_ID) continue;

            string[] splits = allStuffList[i].StuffType.Split('_');
            int type = int.Parse(splits[0]);
            if (!indexList.Contains(type))
                indexList.Add(type);
        }
        // Duplicates are already dropped, so tabs show each type once, in ascending order.
        indexList.Sort((a, b) => a.CompareTo(b));
        return indexList;
    }

    /// <summary>
    /// 具体的选择状态
    /// index 0 保证一定不少于两个页签
    /// </summary>
    /// <param name="indexList"></param>
    /// <returns></returns>
    private int CalculateStuffType(List<int> indexList)
    {
        if (indexList == null || indexList.Count <= 0) Debug.LogError("请确认传入的区间是否正确");
        // With no recommendation the first tab, the smallest type, is opened; otherwise the
        // recommended ingredient's type prefix is used.
        if (stuffData == null) return indexList[0];
        string[] splits = stuffData.StuffType.Split('_');
        int type = int.Parse(splits[0]);

        return type;
    }
    #endregion

    #region BasePanle
    /// <summary>
    /// Paired with the addListener call in InitUI and with the back-function assignment there.
    /// </summary>
    public override void _OnDisable()
    {
        specialBackFunction = null;
        DataManager.removeListener(OnGameCurrentChange);
    }

    /// <summary>
    /// The argument is ignored; both texts are read fresh from their managers.
    /// </summary>
    private void OnGameCurrentChange(int num)
    {
        goldNumTxt.text = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney().ToString();
        diamondTxt.text = DataManager.getCount(CurrentType.Diamond).ToString();
    }
    #endregion

    public void InitUI()
    {
        DortanorInstanceEasy<LevelInfoManager>.Instance.UIName = C_NAME;
        transform.localPosition = new Vector3(0, 0, -500);
        // Fills the currency texts once before the listener is attached.
        OnGameCurrentChange(0);

        if (stateType == GameStateType.Enter)
            stuffData = DortanorInstanceEasy<StuffDataManager>.Instance.FindRecommondStuffData(stuffSection);
        else
            stuffData = DortanorInstanceEasy<StuffDataManager>.Instance.FindGameRecommondStuffData();

        // The red-dot flag always comes from the section-based check, even when stuffData came
        // from the in-game recommendation.
        isShowRedDot = DortanorInstanceEasy<StuffDataManager>.Instance.CheckIsShowRedDot(stuffSection);

        levelUpName.text = "";

        List<int> indexList = CalculateTitleCount();

        CreateTitleBtnIcon(indexList);

        int stuffType = CalculateStuffType(indexList);

        CreateStuffIcon(stuffType);

        DataManager.addListener(OnGameCurrentChange);

        specialBackFunction = CloseUI;

        DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapterMoneyImage(goldImg);
    }

    void Start()
    {
        DortanorInstanceEasy<GuideDataManager>.Instance.CheckCurUIGuide(C_NAME, UIConditionType.NONE);
    }

    #region 原料相关
    private void CreateStuffIcon(int stuffType)
    {
        // curStuffType is set before the empty-data check, so a failed lookup still leaves this type
        // marked as current.
        curStuffType = stuffType;
        List<UDataStuff> stuffUdataList = DataManagerFood.GetStuffDataListByType(stuffType, stuffSection);
        if (stuffUdataList.Count <= 0)
        {
            Debug.LogError("查找不到当前类型的原料数据：" + stuffType);
            return;
        }

        // Sorted by openLevel so the earliest-unlocking ingredient comes first.
        stuffUdataList.Sort((a, b) => a.openLevel.CompareTo(b.openLevel));

        int chapterLv = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapter;
        int curLevel = PlayerDataManager.GetChapterLevel(chapterLv);
        // Computed once from the chapter level and shared by every icon in the row.
        bool isShowBtn = IsShowWatchVideoBtn(curLevel);

        for (int i = 0; i < stuffUdataList.Count; i++)
        {
            StuffIcon stuffIcon = null;
            if (stuffIconList.Count > i)
                stuffIcon = stuffIconList[i];
            else
            {
                // The prefab is loaded from Resources only when the pool needs a new entry.
                var prefab = Resources.Load("UIPrefabs/LevelUpIcon/StuffIcon") as GameObject;
                GameObject obj = Instantiate<GameObject>(prefab);
                DortanorMonoUtil.ResetLocal(obj.transform, itemParentTran);

                stuffIcon = obj.transform.Find("StuffIcon").GetComponent<StuffIcon>();
                stuffIconList.Add(stuffIcon);
            }

            stuffIcon.transform.parent.gameObject.SetActive(true);
            stuffIcon.transform.parent.name = stuffUdataList[i].id.ToString();
            // At most the one icon matching the recommended id gets the dot, and only when the
            // flag is set.
            bool isRedDot = stuffData != null && stuffData.id == stuffUdataList[i].id && isShowRedDot;
            stuffIcon.InitStuffIcon(stuffUdataList[i], OnLvUpBackFunc, isRedDot, curLevel, isShowBtn, OnWatchVideoFailFunc);
        }

        for (int i = stuffUdataList.Count; i < stuffIconList.Count; i++) stuffIconList[i].transform.parent.gameObject.SetActive(false);
        // The scroll resets to the start. With more than 4 items the right arrow shows (0 < 0.8)
        // and the left arrow hides; with 4 or fewer both stay hidden and no listener is attached.
        scrollTran.horizontalNormalizedPosition = 0;
        rightArrowObj.SetActive(stuffUdataList.Count > 4 && scrollTran.horizontalNormalizedPosition < 0.8f);
        leftArrowObj.SetActive(stuffUdataList.Count > 4 && scrollTran.horizontalNormalizedPosition > 0.2f);
        // Removing first keeps the listener attached at most once across rebuilds.
        scrollTran.onValueChanged.RemoveListener(OnScrollValChanged);
        if (stuffUdataList.Count > 4) scrollTran.onValueChanged.AddListener(OnScrollValChanged);
        ShowTitleSelect(stuffType);

        if (OptionalGuideUI.guideData != null)
        {
            int guideStuffType = OptionalGuideUI.guideData.stuffType;
            // The guide finger shows only while the open tab matches the guide's ingredient type.
            OptionalGuideUI.Instance.SetFingerTranActive(stuffType == guideStuffType);
        }
    }

    #endregion

    #region 按钮事件
    void OnScrollValChanged(Vector2 pos)
    {
        // With x = 0.5 both arrows show; near either end, the arrow pointing that way hides.
        rightArrowObj.SetActive(pos.x < 0.8f);
        leftArrowObj.SetActive(pos.x > 0.2f);
    }

    bool IsShowWatchVideoBtn(int curLevel)
    {
        // 检测今天是否有是否有视频任务
        bool isHaveVideoTask = GMGSDK.hasAdType(PushType.UNLOCK_INGREDIENT);
        // With no video task today the button stays hidden; a task that appears later shows it.
        if (!isHaveVideoTask) return false;

        int todayLevelWatchCnt = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal(
            "LevelUpWatchTimes", 0);

        // Checks run in order: the ad type is available, the daily watch count is below its cap,
        // failures are below their limit, and the chapter level has reached levelOpen. All stored
        // counters default to 0.
        if (todayLevelWatchCnt >= dailyWatchCnt) return false;

        int todayLevelWatchFailCnt = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal(
            "LevelUpWatchFailTime", 0);

        if (todayLevelWatchFailCnt >= watchFailTime) return false;
        if (curLevel < levelOpen) return false;
        return true;
    }

    /// <summary>
    /// 升级回调：统一使用的方法调用
    /// </summary>
    /// <param name="stuffData"></param>
    private void OnLvUpBackFunc(UDataStuff stuffData, bool isSuccess)
    {
        // A failed result skips the reward steps and only refreshes.
        if (isSuccess)
        {
            if (OptionalGuideUI.guideData != null) OptionalGuideUI.Instance.HideUI();
            DortanorInstanceEasy<GameLvUpManager>.Instance.AddStuffData(stuffData);
            // 只有成功的数据才进行删除操作，如果没有成功看视频点击返回按钮则还需要继续保持
            DortanorInstanceEasy<PlayerPrefManager>.Instance.RemoveStringPlayerPrefVal(
                "StuffWatchVideoTimes", stuffData.id);
            // On success the ingredient is added to the level-up manager, its per-id video counter
            // is cleared, and the daily task advances by one.
            DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.LevelUpTimes, 1);
        }
        
        FlushData(true);
    }

    private void OnWatchVideoFailFunc()
    {
        int todayLevelWatchFailCnt = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal(
            "LevelUpWatchFailTime", 0);
        // Refreshes only once the failure limit is reached, so the video button disappears for
        // every icon; earlier failures leave the row as it is.
        if (todayLevelWatchFailCnt >= watchFailTime) FlushData(true);
    }

    private void FlushData(bool isOk)
    {
        goldNumTxt.text = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney().ToString();
        diamondTxt.text = DataManager.getCount(CurrentType.Diamond).ToString();
        // Always uses the section-based recommendation, whatever stateType was at open; the open
        // tab is kept.
        stuffData = DortanorInstanceEasy<StuffDataManager>.Instance.FindRecommondStuffData(stuffSection);
        isShowRedDot = DortanorInstanceEasy<StuffDataManager>.Instance.CheckIsShowRedDot(stuffSection);

        CreateStuffIcon(curStuffType);
    }

    public void CloseUI()
    {
        // The panel hides before either the callback or the menu path runs.
        HidePanelSelf(true);
        if (OnLevelUpBack != null)
        {
            OnLevelUpBack();
        }
        else
        {
            if (OptionalGuideUI.guideData != null) OptionalGuideUI.Instance.HideUI();
            USDKUtils.ULogSender.SendPageLog(false, "升级界面", "关卡界面", "");
            MenuUI.Show();
        }
    }

    /// <summary>
    /// 打开商店钻石商店
    /// </summary>
    public void OnShopClick()
    {
        USDKUtils.ULogSender.SendPageLog(false, "商城界面", "升级界面", "");
        // FlushData is passed to the shop as its callback, so currencies and icons refresh after a
        // purchase.
        ShopUI.ShowUI(FlushData, ShopUI.shopType.eDiamond);
    }

    public void OnLeftChangeClick()
    {
        // Jumps to an end; the arrows update only if the scroll listener is attached.
        scrollTran.horizontalNormalizedPosition = 0;
    }

    public void OnRightChangeClick()
    {
        scrollTran.horizontalNormalizedPosition = 1;
    }

    #endregion

}
