/*
 * Drives the level-map menu panel: it builds the chapter's level buttons from level data and saved
 * progress, sends level clicks to unlock, hint or detail dialogs, and keeps currency, power,
 * red-dot and star-reward displays current. _Awake picks the chapter and runs InitLevelInfo, which
 * fills lvObjDic, nextSectionList, curLevelTran and specialLevelList. Start then places the open
 * effect and scrolls to the last passed level, and _OnEnable refreshes counters and the
 * star-reward bar. The click handlers read those shared lists, and section unlocks or reward
 * claims rebuild the view by calling InitLevelInfo or InitChapterStarData again. Scroll targets
 * map a level's x position between two marker transforms onto the ScrollRect's 0..1 range.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using USDKUtils;

/// <summary>
/// Panel built on UPanelBase&lt;MenuUI&gt;; its lifecycle runs through the overridden _Awake,
/// _OnEnable and _OnDisable plus Unity's Start.
/// </summary>
public class MenuUI : UPanelBase<MenuUI>
{
    /// <summary>
    /// Panel key passed to UPanelManager.OpenPanel by Show and to the guide check in
    /// OnChapterStoryEnd.
    /// </summary>
    public const string C_NAME = "MenuUI";
    public GameObject chapterRedObj = null;
    public GameObject endlessDotObj = null;
    public Text endLessNameTxt = null;
    public Text goldTxt, diamondTxt;
    public ScrollRect s_rect = null;
    public Text powerTxt = null;
    public Text downTimeTxt = null;
    public GameObject bookRedDotObj = null;
    public GameObject taskRedDotObj = null;
    public Transform starPosTran = null;
    public GameObject maskObj = null;
    public Transform effectParentTran = null;
    [DortanorInspectorLabel("关卡开启特效")]
    public GameObject levelOpenEffObj = null;
    [DortanorInspectorLabel("解锁关卡之间的等待时间")]
    public float waitTime = 5;
    [DortanorInspectorLabel("关卡移动的时间")]
    public float moveTime = 0.15f;
    [DortanorInspectorLabel("解锁关卡飞的个数")]
    public int flyCount = 10;
    [DortanorInspectorLabel("出现特殊关卡的最低关卡数")]
    public int openSpecialLevel = 10;
    public GameObject watchVideoObj = null;
    public GameObject endlessPowerObj = null;
    public Image goldImg = null;

    /// <summary>
    /// Kept out of serialization so a scene value cannot set it; _Awake replaces the default 1 with
    /// the chapter from ChapterDataManager before InitLevelInfo reads it.
    /// </summary>
    [System.NonSerialized]
    public int curChapterId = 1;                                        //当前章节的id
    public Transform mapParent = null;                                  //场景父节点
    /// <summary>
    /// Levels of curChapterId in the order of the Level node's children; entry i describes child i.
    /// </summary>
    List<UDataLevel> levelDataList = null;                              //关卡创建数据
    /// <summary>
    /// Rebuilt by each InitLevelInfo; it is cleared first because Dictionary.Add throws on a key
    /// already present.
    /// </summary>
    Dictionary<GameObject, int> lvObjDic = new Dictionary<GameObject, int>();       //关卡点击对象字典
    List<Transform> levelTranList = new List<Transform>();              //关卡关卡对象
    List<Vector3> levelPosList = new List<Vector3>();                   //关卡对象的位置信息
    /// <summary>
    /// Level right after the last passed one, set by InitLevelInfo when it is not special and any
    /// key gate is met; InitEffect puts the open effect on it.
    /// </summary>
    Transform curLevelTran = null;                                      //当前关卡对象
    /// <summary>
    /// Levels of the section just past the highest open one; a non-empty list lets a key-complete
    /// click offer the unlock, and ShowDelockLevel reveals these entries.
    /// </summary>
    List<Transform> nextSectionList = new List<Transform>();            //下一区间关卡对象
    Transform levelTran = null;                                         //关卡节点
    /// <summary>
    /// Level ids picked as special, loaded from and saved to the SpecialLevelList pref; a 3-star
    /// level in this list opens its detail UI instead of FindLevelUI.
    /// </summary>
    List<int> specialLevelList = new List<int>();                       //已开启的特殊关卡
    /// <summary>
    /// mapStartView and mapEndView bound the scroll mapping: a level at startView's x maps to 0 and
    /// one at endView's x maps to 1.
    /// </summary>
    Transform mapStartView = null;                                      //移动轴开始节点
    Transform mapEndView = null;                                        //移动轴结束节点

    #region 静态方法
    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME, null, true);
    }
    #endregion
    #region 构造方法和生命周期方法

    /// <summary>
    /// Builds the map for the chosen chapter; EnterNextChapter also calls it directly, followed by
    /// Start and _OnEnable, to rebuild for a new chapter.
    /// </summary>
    public override void _Awake()
    {
        DortanorInstanceEasy<SoundManager>.Instance.PlayBgSound("菜单背景音乐");
        maskObj.SetActive(false);
        effectParentTran.gameObject.SetActive(false);
        // The chapter id must be set before InitLevelInfo picks the map child and loads its level
        // data.
        curChapterId = DortanorInstanceEasy<ChapterDataManager>.Instance.CalculateCurChapterId();
        InitLevelInfo();
        // Back action for this panel, cleared again in _OnDisable; it hides the panel and shows
        // LoginUI.
        specialBackFunction = OnBackLodingUI;
        //判断是否显示看视频文本
        watchVideoObj.SetActive(GMGSDK.hasAdType(PushType.NativeVideo));
        DortanorLog.Log("当前引导步数", PlayerDataManager.GetGuideStep());
        // The video call happens only once the guide has passed step 24.
        if (PlayerDataManager.GetGuideStep() > 24)
        {
            DortanorInstanceEasy<SDKManager>.Instance.WatchADVideo(VideoType.关卡界面);
        }
    }

    #region 初始化关卡信息

    /// <summary>
    /// 初始化关卡信息
    /// </summary>
    void InitLevelInfo()
    {
        // Every collection is cleared because this runs again after a section unlock and after a
        // chapter change.
        lvObjDic.Clear();
        levelTranList.Clear();
        levelPosList.Clear();
        nextSectionList.Clear();
        levelDataList = DataManagerLevel.FindAllChapterLevel(curChapterId);
        Transform trans = null;
        // Child i of mapParent is the map for chapter i + 1, so chapter 2 uses child index 1; only
        // that child stays active.
        for (int i = 0; i < mapParent.childCount; i++)
        {
            if (i + 1 == curChapterId)
            {
                trans = mapParent.GetChild(i);
            }
            mapParent.GetChild(i).gameObject.SetActive(i + 1 == curChapterId);
        }
        // A missing map is logged, but the method carries on.
        if (trans == null)
        {
            DortanorLog.Error("查找不到章节数值：" + curChapterId);
        }
        InitLevelBgData(trans);
        int passLvId = PlayerDataManager.GetChapterLevel(curChapterId);
        int openChapterId = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("HaveNewChapterOpen", 0);
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(curChapterId);
        // isHaveOpen is false only when the saved HaveNewChapterOpen value is positive and equals
        // this chapter.
        bool isHaveOpen = !(openChapterId > 0 && curChapterId == openChapterId);
        // Highest visible section: the section of the level saved in IsOpenSection when that is
        // positive, otherwise the section of the last passed level, otherwise 1.
        int curMaxSection = 1;
        int curSectionOpenLevel = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("IsOpenSection", 0);
        if (curSectionOpenLevel > 0)
        {
            UDataLevel levelData = DataManagerLevel.GetLevelDataByLevelId(curSectionOpenLevel);
            curMaxSection = levelData.section;
        }
        else
        {
            UDataLevel preLevelData = DataManagerLevel.GetLevelDataByLevelId(passLvId);
            if (preLevelData != null)
                curMaxSection = preLevelData.section;
        }
        // Children of the Level node pair by index with levelDataList; children beyond the data
        // are logged and skipped.
        levelTran = trans.Find("Level");
        for (int i = 0; i < levelTran.childCount; i++)
        {
            Transform lvTran = levelTran.GetChild(i);
            if (levelDataList.Count <= i)
            {
                DortanorLog.Error("章节的关卡数值与Prefab不一致");
                continue;
            }
            //初始化每级关卡的数据信息
            int levelSection = levelDataList[i].section;
            int levelId = levelDataList[i].level;
            // isLocked is true when the level lies more than one past the last passed level, so it
            // drives greying: a level is grey when locked, not when open. With passLvId 5, level 7
            // is grey and level 6 is playable.
            bool isLocked = passLvId + 1 < levelId;
            Transform keyTran = lvTran.Find("Key");
            int curStar = PlayerDataManager.GetPassLevelStar(levelDataList[i]);
            if (keyTran != null)
            {
                // Key icon shows while a reachable level (at most passLvId + 1) has a keyStar
                // target its stars have not met; with keyStar 3, curStar 1 and passLvId 5, level 4
                // shows its key.
                keyTran.gameObject.SetActive(curStar >= 0 && levelDataList[i].keyStar > 0 && curStar < levelDataList[i].keyStar && levelId <= passLvId + 1);
            }
            lvObjDic.Add(lvTran.gameObject, levelId);
            Transform starTran = lvTran.Find("Level/stars");
            // Visible when within the open sections, or in the very next section and gated by
            // keys; a next-section level without keyDelockCnt stays hidden.
            lvTran.gameObject.SetActive(levelSection <= curMaxSection || (levelSection == curMaxSection + 1 && levelDataList[i].keyDelockCnt > 0));
            Transform tranLock = lvTran.Find("SectionOpen");
            if (tranLock != null)
                tranLock.gameObject.SetActive(false);
            //处理区间关卡解锁信息
            if (levelSection == curMaxSection + 1 && levelDataList[i].keyDelockCnt > 0)
            {
                if (curSectionOpenLevel < levelDataList[i].level && tranLock != null)
                {
                    tranLock.gameObject.SetActive(true);
                    int keyNum = DortanorInstanceEasy<LevelInfoManager>.Instance.CalculateSectionLevelKey(levelDataList[i]);
                    Text keyNumTxt = DortanorMonoUtil.Find<Text>(tranLock, "KeyNum");
                    keyNumTxt.text = keyNum + "/" + levelDataList[i].keyDelockCnt;
                    Image sldImg = DortanorMonoUtil.Find<Image>(tranLock, "slider");
                    sldImg.fillAmount = keyNum / (float)levelDataList[i].keyDelockCnt;
                    keyTran.gameObject.SetActive(false);
                    starTran.gameObject.SetActive(false);
                }
                else
                    starTran.gameObject.SetActive(true);
            }
            else
                starTran.gameObject.SetActive(true);
            //判断是否为下一区间第一关
            if (curMaxSection == levelSection - 1)
                nextSectionList.Add(lvTran);
            Transform tuoweiTran = lvTran.Find("tuowei");
            if (tuoweiTran != null)
                tuoweiTran.gameObject.SetActive(false);
            Text numTxt = DortanorMonoUtil.Find<Text>(lvTran, "Level/numBG/Text");
            numTxt.text = levelId.ToString();
            Button LevelBtn = DortanorMonoUtil.Find<Button>(lvTran, "Level");
            // Listeners are removed first, since each rebuild would otherwise stack another click
            // handler on the same button.
            LevelBtn.onClick.RemoveAllListeners();
            LevelBtn.onClick.AddListener(() => { OnMapLevelClick(lvTran.gameObject); });
            string iconName = "Img_map_01";
            // Star count picks the icon: 1 to 3 stars use the matching button sprite, and any
            // other value keeps the default sprite.
            switch (curStar)
            {
                case 1:
                    {
                        iconName = "Btn_map_01";
                    }
                    break;
                case 2:
                    {
                        iconName = "Btn_map_02";
                    }
                    break;
                case 3:
                    {
                        iconName = "Btn_map_03";
                    }
                    break;

            }
            Image iconImg = lvTran.Find("Level/LevelIcon").GetComponent<Image>();
            LoadSpriteManager.LoadSpriteByName(iconImg, iconName, false);
            // Grey comes from isLocked; the special-level block below may clear it again.
            LoadSpriteManager.ChangeSpriteGray(iconImg, isLocked);
            // Marks the level directly after the last passed one as current, unless it is special
            // or its key gate still lacks keys.
            if (passLvId == levelId - 1)
            {
                if (!levelDataList[i].specialLevel)
                {
                    if (levelDataList[i].keyDelockCnt > 0)
                    {
                        int keyNum = DortanorInstanceEasy<LevelInfoManager>.Instance.CalculateSectionLevelKey(levelDataList[i]);
                        if (keyNum >= levelDataList[i].keyDelockCnt)
                            curLevelTran = lvTran;
                    }
                    else
                        curLevelTran = lvTran;
                }
            }
            if (starTran != null)
            {
                // Stars are found by name star1..starN; star j is grey when curStar < j, so 2
                // stars greys only star3 of three.
                for (int j = 1; j <= starTran.childCount; j++)
                {
                    Transform starItemTran = starTran.Find("star" + j);
                    if (starItemTran == null)
                        continue;
                    Image starItemImg = starItemTran.GetComponent<Image>();
                    LoadSpriteManager.ChangeSpriteGray(starItemImg, curStar < j);
                }
            }
            //处理特殊关卡的星级
            if (levelDataList[i].specialLevel)
            {
                UDataEndLessLevel endLessData = DataManagerLevel.GetEndLessData(levelDataList[i].level);
                if (endLessData == null)
                    DortanorLog.Error("无尽关卡数值配置失败：" + levelDataList[i].level);
                int openLevel = endLessData.openCondition;
                if (passLvId >= openLevel)
                {
                    LoadSpriteManager.ChangeSpriteGray(iconImg, false);
                    lvTran.gameObject.SetActive(true);
                }
                else
                {
                    lvTran.gameObject.SetActive(false);
                }
                DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(numTxt, endLessData.name);
                // The shared endLessNameTxt ends up with the name of the last special level in the
                // loop.
                DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(endLessNameTxt, endLessData.name);
            }
        }
        levelOpenEffObj.SetActive(false);
        // Runs after the loop because it reskins icons the loop has just set.
        CalculateSpecialLevel(passLvId);
    }
    #endregion

    /// <summary>
    /// Chooses and saves at most one special level, or two once the last passed level is 40 or
    /// more, from this chapter's passed 3-star levels, then swaps their icons.
    /// </summary>
    void CalculateSpecialLevel(int curPassLv)
    {
        specialLevelList.Clear();
        if (curPassLv < openSpecialLevel)
            return;
        //计算特殊关卡
        string levelData = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("SpecialLevelList", "");
        if (!string.IsNullOrEmpty(levelData))
        {
            string[] levelIndexArr = levelData.Split('|');
            for (int i = 0; i < levelIndexArr.Length; i++)
            {
                string[] valArr = levelIndexArr[i].Split(';');
                specialLevelList.Add(int.Parse(valArr[0]));
            }
        }
        //当前开放的区间的所有特殊关卡
        List<UDataLevel> normalLv = levelDataList.FindAll(o => o.level <= curPassLv && PlayerDataManager.GetPassLevelStar(o) >= 3);
        if (normalLv == null || normalLv.Count <= 0)
            return;
        int maxCount = curPassLv >= 40 ? 2 : 1;
        // Random picks repeat until the cap is reached; TrueForAll stops the loop once every
        // candidate is already special. With saved "12;0", level 45 passed, and candidate 17 drawn
        // with condition index 2, the string becomes "12;0|17;2".
        while (specialLevelList.Count < maxCount)
        {
            if (normalLv.TrueForAll(o => specialLevelList.Contains(o.level)))
                break;
            int index = Random.Range(0, normalLv.Count);
            int levelId = normalLv[index].level;
            if (!specialLevelList.Contains(levelId))
            {
                specialLevelList.Add(normalLv[index].level);
                // The server condition string is split on ';' only to bound the random choice
                // index stored next to the level id.
                string levelStr = ServerDataManager.instance.GetServerLevelData(normalLv[index], eServerDataType.levelCondition);
                string[] valArr = levelStr.Split(';');
                int selectIndex = Random.Range(0, valArr.Length);
                if (string.IsNullOrEmpty(levelData))
                    levelData = levelData + levelId + ";" + selectIndex;
                else
                    levelData = levelData + "|" + levelId + ";" + selectIndex;
            }
        }
        // Written back every time this point is reached, changed or not.
        DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefStringVal("SpecialLevelList", levelData);
        //修改UI
        for (int i = 0; i < specialLevelList.Count; i++)
        {
            int index = FindLevelIndex(specialLevelList[i]);
            Transform tran = levelTran.GetChild(index);
            if (tran == null)
            {
                Debug.LogError("关卡位置查找失败：" + i);
                continue;
            }
            Image iconImg = tran.Find("Level/LevelIcon").GetComponent<Image>();
            LoadSpriteManager.LoadSpriteByName(iconImg, "ui_specialLevel", true);
        }
    }

    /// <summary>
    /// Linear search by level id; returns 0 when nothing matches, the same value as a match on the
    /// first entry.
    /// </summary>
    int FindLevelIndex(int level)
    {
        for (int i = 0; i < levelDataList.Count; i++)
        {
            if (levelDataList[i].level == level)
                return i;
        }
        return 0;
    }
    #region 初始化方法

    /// <summary>
    /// 初始化特效相关
    /// </summary>
    void InitEffect()
    {
        // Called from Start; with no current level, the open effect stays hidden.
        if (curLevelTran != null)
        {
            levelOpenEffObj.transform.SetParent(curLevelTran);
            levelOpenEffObj.transform.localPosition = Vector3.zero;
            levelOpenEffObj.SetActive(true);
            Transform keyTran = curLevelTran.Find("Key");
            if (keyTran == null)
                return;
            // The key gets its own Canvas with overrideSorting and order 4, created if absent, so
            // its draw order no longer follows the parent canvas.
            Canvas canvas = keyTran.GetComponent<Canvas>();
            if (canvas == null)
                canvas = keyTran.gameObject.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = 4;
        }
        else
        {
            levelOpenEffObj.SetActive(false);
        }
    }


    /// <summary>
    /// 初始化章节背景数据
    /// </summary>
    /// <param name="mapTrans">地图节点</param>
    void InitLevelBgData(Transform mapTrans)
    {
        SceneRate sceneRate = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.GetSceneRate();
        // Only for the 4:3 scene rate, each NewBg child moves to local y -118 and is resized to
        // height 980, keeping its x and width.
        if (sceneRate == SceneRate.Scene43)
        {
            Transform newBgTran = mapTrans.Find("NewBg");
            for (int i = 0; i < newBgTran.childCount; i++)
            {
                Transform tempTrans = newBgTran.GetChild(i);
                tempTrans.localPosition = new Vector3(tempTrans.localPosition.x, -118, tempTrans.localPosition.z);
                RectTransform rt = tempTrans.GetComponent<RectTransform>();
                rt.sizeDelta = new Vector2(rt.sizeDelta.x, 980);
            }
        }
        // SetSViewMove and Start divide by the x distance between these two markers.
        mapStartView = mapTrans.Find("Bg/startView");
        mapEndView = mapTrans.Find("Bg/endView");
    }

    #endregion

    #region 按钮事件回调

    /// <summary>
    /// 关卡等级点击
    /// </summary>
    private void OnMapLevelClick(GameObject obj)
    {
        int level;
        // obj must be a level root registered by InitLevelInfo; SetSViewMove passes children of
        // levelTran, which are those roots.
        if (!lvObjDic.TryGetValue(obj, out level))
        {
            DortanorLog.Error("查找不到此对象的数据:" + obj.name);
            return;
        }
        UDataLevel levelData = DataManagerLevel.GetLevelDataByLevelId(level);
        if (levelData == null)
        {
            DortanorLog.Error("关卡数据查找不到：" + level);
            return;
        }
        int curStar = PlayerDataManager.GetPassLevelStar(levelData);
        // A level already at 3 stars opens its details only if it is special; otherwise
        // FindLevelUI opens, and its callback scrolls to the first level below 3 stars.
        if (curStar >= 3)
        {
            if (specialLevelList.Count >= 0 && specialLevelList.Contains(levelData.level))       //判断当前关卡是否为特殊关卡
            {
                OpenLevelInfoUI(levelData, level);
            }
            else
                FindLevelUI.Show(OnFindLevel, levelData);
            return;
        }
        // Key-gated level whose section is not yet recorded in IsOpenSection: too few keys opens
        // DeLockUI with OnFindKeyClick. Enough keys, with the level past chapter progress and
        // next-section levels present, opens DeLockUI that unlocks through OnLockClick.
        if (levelData.keyDelockCnt > 0)
        {
            //区间解锁
            int curSectionOpenLevel = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("IsOpenSection", 0);
            if (curSectionOpenLevel < level)
            {
                int keyNum = DortanorInstanceEasy<LevelInfoManager>.Instance.CalculateSectionLevelKey(levelData);
                if (levelData.keyDelockCnt > keyNum)
                {
                    string tips = ULanguageManager.GetString("delockui_keynum");
                    tips = string.Format(tips, keyNum, levelData.keyDelockCnt);
                    DeLockUI.Show(tips, OnFindKeyClick, levelData, false);
                    ULogSender.SendPageLog(false, "关卡界面", "区间解锁界面", "未解锁");
                    return;
                }
                int curChapterOpenLevel = PlayerDataManager.GetChapterLevel(curChapterId);
                if (curChapterOpenLevel < levelData.level)
                {
                    if (nextSectionList.Count > 0)
                    {
                        string tips = ULanguageManager.GetString("delockui_keynum");
                        tips = string.Format(tips, keyNum, levelData.keyDelockCnt);
                        DeLockUI.Show(tips, OnLockClick, levelData, true);
                        ULogSender.SendPageLog(false, "关卡界面", "区间解锁界面", "解锁");
                        return;
                    }
                }
            }
        }
        // All remaining cases, including levels in opened sections, go through the checks in
        // OpenLevelInfoUI.
        OpenLevelInfoUI(levelData, level);
    }

    /// <summary>
    /// 打开关卡详情界面
    /// </summary>
    /// <param name="levelData">当前关卡数据</param>
    /// <param name="levelId">当前关卡的id</param>
    void OpenLevelInfoUI(UDataLevel levelData, int levelId)
    {
        // The current level id is stored before the checks, so it stays set even when a tip
        // rejects the open.
        DortanorInstanceEasy<ChapterDataManager>.Instance.SetCurLevelID(levelId);
        int curChapterOpenLevel = PlayerDataManager.GetChapterLevel(curChapterId);
        if (levelData.specialLevel)
        {
            UDataEndLessLevel endLessData = DataManagerLevel.GetEndLessData(levelId);
            int openLevel = endLessData.openCondition;
            // Special levels need chapter progress of at least openCondition.
            if (curChapterOpenLevel < openLevel)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("LevelNoOpen");
                return;
            }
            LevelInfoUI.Show(levelId, false);
        }
        else
        {
            // Normal levels may be at most one past progress: with progress 5, level 6 opens and
            // level 7 shows LevelNoOpen.
            if (curChapterOpenLevel + 1 < levelId)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("LevelNoOpen");
                return;
            }
            LevelInfoUI.Show(levelId, false);
        }
        ULogSender.SendPageLog(false, "关卡界面", "关卡详情", levelId.ToString());
    }

    /// <summary>
    /// 下个区间的锁的按钮点击
    /// </summary>
    private void OnLockClick(UDataLevel levelData)
    {
        // The pref write still lands before the coroutine's InitLevelInfo: this path runs only
        // when nextSectionList had entries, and the coroutine yields 0.2 s per entry first, so the
        // rebuild reads the new section.
        StartCoroutine(ShowDelockLevel());
        DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("IsOpenSection", levelData.level);
    }

    private void OnFindLevel(UDataLevel levelData)
    {
        // Index of the first chapter level below 3 stars, or 0 when every level has 3; the scroll
        // tween then clicks that level.
        int index = 0;
        List<UDataLevel> levelDataList = DataManagerLevel.FindAllChapterLevel(curChapterId);
        for (int i = 0; i < levelDataList.Count; i++)
        {
            int curStar = PlayerDataManager.GetPassLevelStar(levelDataList[i]);
            if (curStar < 3)
            {
                index = i;
                break;
            }
        }
        SetSViewMove(index);
    }

    /// <summary>
    /// 寻找钥匙的界面
    /// </summary>
    private void OnFindKeyClick(UDataLevel levelData)
    {
        // Searches the previous section for the first level whose keyStar exceeds its current
        // stars, that is, a level where a key can still be earned.
        int curSection = levelData.section;
        List<UDataLevel> dataList = DataManagerLevel.FindAllLevelDtaBySection(curSection - 1);
        if (dataList == null || dataList.Count <= 0)
        {
            DortanorLog.Error("当前区间关卡数值查找失败：" + (curSection - 1));
            return;
        }
        UDataLevel temp = null;
        for (int i = 0; i < dataList.Count; i++)
        {
            int starNum = dataList[i].keyStar;
            if (starNum <= 0)
                continue;
            int star = PlayerDataManager.GetPassLevelStar(dataList[i]);
            if (starNum > star)
            {
                temp = dataList[i];
                break;
            }
        }
        if (temp == null)
        {
            DortanorLog.Error("关卡数值查找错误");
            return;
        }
        int index = 0;
        // The found level's position in this chapter's list is the child index to scroll to; it
        // stays 0 if absent.
        List<UDataLevel> curList = DataManagerLevel.FindAllChapterLevel(levelData.chapter);
        for (int i = 0; i < curList.Count; i++)
        {
            if (curList[i].level == temp.level)
            {
                index = i;
                break;
            }
        }
        SetSViewMove(index, true);
    }

    void SetSViewMove(int index, bool setRotate = false)
    {
        Transform levelTran = this.levelTran.GetChild(index);
        if (levelTran == null)
        {
            Debug.LogError("关卡位置查找失败：" + index);
            return;
        }
        // Maps the level's x between the markers to a normalized position: start x 0, end x 1000,
        // level x 400 gives 0.4. Indices 0 to 6 always use 0.
        float all = mapEndView.position.x - mapStartView.position.x;
        float move = levelTran.position.x - mapStartView.position.x;
        float posNum = index <= 6 ? 0 : move / all;
        if (!setRotate)
        {
            // After a 0.5 s tween, the level is clicked as if tapped.
            DOTween.To(() => { return s_rect.horizontalNormalizedPosition; }, o => s_rect.horizontalNormalizedPosition = o, posNum, 0.5f).OnComplete(() => { OnMapLevelClick(levelTran.gameObject); });
        }
        else
        {
            DOTween.To(() => { return s_rect.horizontalNormalizedPosition; }, o => s_rect.horizontalNormalizedPosition = o, posNum, 0.3f).OnComplete(() =>
            {
                Transform keyTran = levelTran.Find("Key");
                if (keyTran != null)
                {
                    // Key shake: 0.05 s turns to 45 degrees, 10 yoyo loops, then the rotation is
                    // reset before the click.
                    keyTran.DOLocalRotate(new Vector3(0, 0, 45), 0.05f)
                    .SetLoops(10, LoopType.Yoyo)
                    .OnComplete(() =>
                    {
                        keyTran.localRotation = Quaternion.Euler(Vector3.zero);
                        OnMapLevelClick(levelTran.gameObject);
                    });
                }
                else
                    OnMapLevelClick(levelTran.gameObject);
            });
        }
    }

    /// <summary>
    /// 解锁表演
    /// </summary>
    IEnumerator ShowDelockLevel()
    {
        //显示下一区间的小关卡
        for (int i = 0; i < nextSectionList.Count; i++)
        {
            // Each next-section level is shown and scaled up, then down, 0.2 s apart.
            nextSectionList[i].gameObject.SetActive(true);
            nextSectionList[i].DOScale(1.3f, 0.15f).OnComplete(() =>
            {
                nextSectionList[i].DOScale(0.8f, 0.05f);
            });
            yield return new WaitForSeconds(0.2f);
        }
        // The list is cleared and rebuilt by InitLevelInfo, which now reads the updated
        // IsOpenSection section.
        nextSectionList.Clear();
        InitLevelInfo();
        yield break;
    }

    /// <summary>
    /// 打开章节UI的回调
    /// </summary>
    public void OnBackLodingUI()
    {
        HidePanelSelf(true);
        LoginUI.Show();
    }

    /// <summary>
    /// 章节按钮
    /// </summary>
    public void OnChapterUIClick()
    {
        DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("ComingSoon");
    }

    /// <summary>
    /// 无尽关卡进入
    /// </summary>
    public void OnCookGameClick()
    {
        // The page event is logged only when the endless game entry succeeds.
        bool isSuccessEnter = DortanorInstanceEasy<ChapterDataManager>.Instance.EnterCookGame(curChapterId, false);
        if (isSuccessEnter)
            ULogSender.SendPageLog(false, "关卡界面", "关卡详情", "");
    }
    #endregion

    #region 章节信息相关
    //奖励列表
    public Text totleStarNumTxt = null;
    public Image sldVal = null;
    public Transform starTran = null;
    public Transform endTran = null;
    public Transform boxParent = null;
    public Text chapterNameTxt = null;
    public Transform lightParent = null;
    /// <summary>
    /// Maps each reward box to its index into starAward and awardItem; refilled by
    /// InitChapterStarData.
    /// </summary>
    Dictionary<GameObject, int> boxDic = new Dictionary<GameObject, int>();

    /// <summary>
    /// 章节开放按钮
    /// </summary>
    void OnChapterDeLockClick()
    {
        UDataChapter nextChapterData = DataManagerLevel.GetChapterDataById(curChapterId + 1);
        if (nextChapterData == null || !nextChapterData.chapterOpen)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("ComingSoon");
            return;
        }
        int needChapterStar = nextChapterData.starOpen;
        int chapterStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(curChapterId);
        // With too few stars, no tip appears at all.
        if (chapterStarNum >= needChapterStar)
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("lvOpen", nextChapterData.levelOpen);
    }

    /// <summary>
    /// 初始化星星奖励信息
    /// </summary>
    void InitChapterStarData(int chapterNum)
    {
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(chapterNum);
        if (chapterData == null)
        {
            DortanorLog.Error("章节数据为空:" + chapterNum);
            return;
        }
        chapterNameTxt.text = chapterData.name;
        int totalStar = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(chapterNum);
        int totalChapterStar = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterAllStarNum(chapterNum);
        totleStarNumTxt.text = totalStar.ToString();
        // E.g. 18 of 60 stars gives fill 0.3.
        sldVal.fillAmount = (float)totalStar / totalChapterStar;
        boxDic.Clear();
        string[] starArr = chapterData.starAward.Split(';');//数量
        // Fewer than three entries are logged, but the loop still indexes starArr by box index, so
        // starAward needs one entry per box.
        if (starArr.Length < 3)
        {
            DortanorLog.Error("星星数量填写错误：" + starArr.Length);
        }
        //位置计算
        float distance = (endTran.position.x - starTran.position.x) / totalChapterStar;
        for (int i = 0; i < boxParent.childCount; i++)
        {
            Transform boxTran = boxParent.GetChild(i);
            bool isOpen = PlayerDataManager.JudgeBoxIsOpen(chapterNum, i);
            int needStarNum = int.Parse(starArr[i]);
            string spriteName = isOpen ? "Img_map_open" : "Img_map_close";
            Image boxImg = boxTran.GetComponent<Image>();
            LoadSpriteManager.LoadSpriteByName(boxImg, spriteName, false);
            Text starNumTxt = DortanorMonoUtil.Find<Text>(boxTran, "starNum");
            starNumTxt.text = needStarNum.ToString();
            boxTran.position = new Vector3(starTran.position.x + distance * needStarNum, boxTran.position.y);
            // Local z is reset to 0 after the world placement.
            boxTran.localPosition = new Vector3(boxTran.localPosition.x, boxTran.localPosition.y, 0);
            Transform lightTran = lightParent.GetChild(i);
            if (lightTran != null)
            {
                // The glow marks a box that is reachable but not yet opened.
                lightTran.gameObject.SetActive(!isOpen && needStarNum <= totalStar);
                lightTran.position = new Vector3(starTran.position.x + distance * needStarNum, lightTran.position.y);
                lightTran.localPosition = new Vector3(lightTran.localPosition.x, lightTran.localPosition.y, 0);
            }
            UButton btn = boxTran.GetComponent<UButton>();
            if (btn == null)
            {
                DortanorLog.Error("查找不到Button组件");
            }
            // Listeners are replaced and the box registered so repeated calls do not stack
            // handlers.
            btn.onClick.RemoveAllListeners();
            boxDic.Add(boxTran.gameObject, i);
            btn.onClick.AddListener(() => { OnStarAwardClick(boxTran.gameObject); });
        }
    }

    private void OnStarAwardClick(GameObject obj)
    {
        // Three outcomes: enough stars and already opened shows AwardGetAlready; enough stars and
        // unopened shows the award with the claim callback; too few stars shows a preview only.
        int index = boxDic[obj];
        UDataChapter chapterData = DataManagerLevel.GetChapterDataById(curChapterId);
        if (chapterData == null)
        {
            DortanorLog.Error("章节数据为空:" + curChapterId);
            return;
        }
        string[] starArr = chapterData.starAward.Split(';');
        int starNum = int.Parse(starArr[index]);
        int chapterStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(curChapterId);
        bool isShowGetTips = false;
        if (chapterStarNum >= starNum)
        {
            bool isOpen = PlayerDataManager.JudgeBoxIsOpen(curChapterId, index);
            if (isOpen)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("AwardGetAlready");
                return;
            }
            isShowGetTips = true;
        }
        // awardItem entries are split on '|' and indexed by box, unlike starAward, which uses ';'.
        string[] starItemArr = chapterData.awardItem.Split('|');            //奖励
        if (index >= starItemArr.Length)
        {
            DortanorLog.Error("数值奖励填写错误:" + starItemArr.Length);
            return;
        }
        string item = starItemArr[index];
        if (string.IsNullOrEmpty(item))
        {
            DortanorLog.Error("奖励数值为空");
        }
        if (!isShowGetTips)
            AwardDisPlayUI.Show(item, index);
        else
            AwardDisPlayUI.Show(item, index, OnGetAwardBackFun);
        ULogSender.SendPageLog(false, "关卡界面", "奖励展示界面", "");
    }

    private void OnGetAwardBackFun(int index)
    {
        ULogSender.SendPageLog(false, "奖励展示界面", "关卡界面", "领取奖励");
        // Records the claimed box, then redraws the bar so its light and icon switch to opened.
        PlayerDataManager.AddChapterBoxData(curChapterId, index);
        InitChapterStarData(curChapterId);
    }

    /// <summary>
    /// 进入下一章
    /// </summary>
    public void EnterNextChapter()
    {
        UDataChapter curChapterData = DataManagerLevel.GetChapterDataById(curChapterId);
        //当前章节通关数值
        int passChapterLv = PlayerDataManager.GetChapterLevel(curChapterId);
        int chapterStarNum = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.CalculateChapterStarNum(curChapterId);
        // The current chapter must meet its own starOpen and levelOpen values before the next
        // chapter is considered.
        if (chapterStarNum < curChapterData.starOpen || passChapterLv < curChapterData.levelOpen)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("ChapterNoOpen");
        }
        else
        {
            UDataChapter nextChapterData = DataManagerLevel.GetChapterDataById(curChapterId + 1);
            if (nextChapterData == null || !nextChapterData.chapterOpen)
            {
                DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("ComingSoon");
                return;
            }
            // After the chapter is selected, the lifecycle methods are rerun directly to rebuild
            // this panel in place.
            DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapter = curChapterId + 1;
            _Awake();
            Start();
            _OnEnable();
        }
    }
    #endregion

    #region 新添加修改信息
    #region 按钮及体力相关

    /// <summary>
    /// 打开图鉴界面
    /// </summary>
    public void EnterAtlasUI()
    {
        BookUI.Show(OnBookUIBack);
    }

    private void OnBookUIBack()
    {
        // Also run from _OnEnable to set the book red dot.
        bool hasUnlock = DortanorInstanceEasy<RedDotManager>.Instance.CheckBookUIRedDot();
        bookRedDotObj.SetActive(hasUnlock);
    }

    /// <summary>
    /// 观看视频挑战
    /// </summary>
    public void WatchVideoGetAward()
    {
        DortanorInstanceEasy<SDKManager>.Instance.WatchVideoAD(VideoType.观看视频获取免费钻石时间道具, () =>
        {
            // On video completion, adds 20 to count 1 and 1 to count 108, then shows the reward
            // string 1_20.
            DataManager.addCount(1, 20);
            DataManager.addCount(108, 1);
            string reward = 1 + "_" + 20;
            AwardDisPlayUI.Show(reward, 1, null, () =>
            {
            });
        });
    }

    /// <summary>
    /// 每日任务点击
    /// </summary>
    public void OnDailyTaskClick()
    {
        DailyTask.Show(CheckDailyTaskRedDot);
    }

    /// <summary>
    /// 检查每日任务红点
    /// </summary>
    void CheckDailyTaskRedDot()
    {
        bool isHasTask = DortanorInstanceEasy<RedDotManager>.Instance.CheckDailyTaskRedDot();
        taskRedDotObj.SetActive(isHasTask);
    }

    /// <summary>
    /// 购买体力的按钮点击
    /// </summary>
    public void OnBuyPowerClick()
    {
        bool isInfinitPower = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsInInfinitePowerStarTime");
        int power = PlayerDataManager.GetGamePower();
        // Buying is refused while the infinite-power flag is set or power is already at maxPower.
        if (isInfinitPower || power >= PlayerDataManager.maxPower)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("menuui_powertips");
            return;
        }
        BuyPowerUI.Show();
    }

    /// <summary>
    /// 显示体力信息
    /// </summary>
    void ShowPowerData()
    {
        // Three states: infinite-power flag set; no start time, showing current/max; or a timed
        // infinite period read from InfinitePowerStarTime.
        bool isInfinitPower = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsInInfinitePowerStarTime");
        if (isInfinitPower)
        {
            PowerTimeManager.instance.ClosePowerTime();
            endlessPowerObj.SetActive(true);
            powerTxt.text = "";
            return;
        }
        endlessPowerObj.SetActive(false);
        string starTime = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("InfinitePowerStarTime", "");
        if (string.IsNullOrEmpty(starTime))
        {
            int power = PlayerDataManager.GetGamePower();
            powerTxt.text = power + "/" + PlayerDataManager.maxPower;
            downTimeTxt.gameObject.SetActive(power < PlayerDataManager.maxPower);
            
        }
        else
        {
            // Remaining seconds are the minutes in count 8 times 60, minus the seconds since the
            // saved tick value; 30 minutes with 600 s elapsed leaves 1200.
            int totalMin = DataManager.getCount(8);
            System.TimeSpan ts = new System.TimeSpan(System.DateTime.Now.Ticks);
            double nowTime = ts.TotalSeconds;
            long startTicks = long.Parse(starTime);
            System.TimeSpan curTs = new System.TimeSpan(startTicks);
            double starData = curTs.TotalSeconds;
            int time = totalMin * 60 - (int)(nowTime - starData);
            // Once expired, the start time and count 8 are cleared and the normal power display
            // returns.
            if (time <= 0)
            {
                DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefStringVal("InfinitePowerStarTime", string.Empty);
                DataManager.setCount(8, 0);
                int power = PlayerDataManager.GetGamePower();
                powerTxt.text = power + "/" + PlayerDataManager.maxPower;
                downTimeTxt.gameObject.SetActive(power < PlayerDataManager.maxPower);
            }
            else
            {
                powerTxt.text = "";
                endlessPowerObj.SetActive(true);
                PowerTimeManager.instance.SetInfinitePower(downTimeTxt, time);
            }
        }

        // Reached by both non-flag branches; the flag branch returns before this.
        PowerTimeManager.instance.SetShowText(downTimeTxt, OnPowerAdd);
    }

    /// <summary>
    /// 购买回调
    /// </summary>
    private void OnBuyItemBack(int num)
    {
        // Registered with DataManager in _OnEnable and removed in _OnDisable; redraws gold,
        // diamonds and power, with empty power text while a timed infinite period is saved.
        goldTxt.text = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney().ToString();
        diamondTxt.text = DataManager.getCount(CurrentType.Diamond).ToString();
        string starTime = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("InfinitePowerStarTime", "");
        if (string.IsNullOrEmpty(starTime))
            powerTxt.text = PlayerDataManager.GetGamePower() + "/" + PlayerDataManager.maxPower;
        else
            powerTxt.text = string.Empty;
    }

    /// <summary>
    /// 体力增加的回调
    /// </summary>
    private void OnPowerAdd()
    {
        int power = PlayerDataManager.GetGamePower();
        powerTxt.text = power + "/" + PlayerDataManager.maxPower;
        downTimeTxt.gameObject.SetActive(power < PlayerDataManager.maxPower);
    }
    #endregion

    private void OnScrollRectChanged(Vector2 pos)
    {
        float x = pos.x;
        // Holds the horizontal position within -0.015..1.015, allowing a small overscroll at
        // either end.
        if (x <= -0.015f)
            x = -0.015f;
        else if (x >= 1.015f)
            x = 1.015f;
        s_rect.horizontalNormalizedPosition = x;
    }
    #endregion
    #endregion

    #region Cs文件生命周期重写方法
    /// <summary>
    /// 当界面关闭时调用
    /// </summary>
    public override void _OnDisable()
    {
        // Undoes the back action and the DataManager listener set up by _Awake and _OnEnable.
        specialBackFunction = null;
        DataManager.removeListener(new System.Action<int>(OnBuyItemBack));
    }

    private void Start()
    {
        InitEffect();
        int passChapterLv = PlayerDataManager.GetChapterLevel(curChapterId);
        int index = CalculateLevelIndex(passChapterLv);
        // Levels at index 7 or later are scrolled to at once, with the same mapping as
        // SetSViewMove; the index is that of the last passed level, or 0 if not found.
        if (index > 6)
        {
            Transform levelTran = this.levelTran.GetChild(index);
            float all = mapEndView.position.x - mapStartView.position.x;
            float move = levelTran.position.x - mapStartView.position.x;
            float posNum = move / all;
            s_rect.horizontalNormalizedPosition = posNum;
        }
        OnChapterStoryEnd();
        SceneRate sceneRate = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.GetSceneRate();
        // For 4:3, the level root moves down 100 and its local z is set to 0.
        if (sceneRate == SceneRate.Scene43)
            levelTran.localPosition = new Vector3(levelTran.localPosition.x, levelTran.localPosition.y - 100, 0);
    }

    /// <summary>
    /// 计算当前章节关卡所在的位置索引
    /// </summary>
    /// <param name="levelId">关卡id</param>
    /// <returns>索引位置</returns>
    int CalculateLevelIndex(int levelId)
    {
        // Linear search by level id, returning 0 when no level matches.
        for (int i = 0; i < levelDataList.Count; i++)
        {
            if (levelDataList[i].level == levelId)
                return i;
        }
        return 0;
    }

    /// <summary>
    /// 当前区间的关卡升级
    /// </summary>
    /// <param name="section">区间</param>
    public void OnLevelUpClick(int section)
    {
        if (section <= 0)
        {
            Debug.LogError("当前区间填写错误");
            return;
        }
        List<UDataLevel> list = DataManagerLevel.FindAllLevelDtaByUpgradeSection(section);
        if (list == null || list.Count <= 0)
        {
            Debug.LogError("数值错误：" + section);
            return;
        }
        // The first level of the upgrade section is the threshold that chapter progress must
        // reach.
        int startLv = list[0].level;
        int chapterLv = PlayerDataManager.GetChapterLevel(curChapterId);
        if (chapterLv < startLv)
        {
            DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("stuffnoopen", startLv);
            return;
        }
        // The panel hides before LevelUp opens.
        HidePanelSelf(true);
        LevelUp.Show(null, GameStateType.Enter, section);
    }

    /// <summary>
    ///金币商城按钮点击
    /// </summary>
    public void OnGoldBuyClick()
    {
        ShopUI.ShowUI(OnBuySuccess, ShopUI.shopType.eDiamond);
    }

    public void OnBuySuccess(bool isOk)
    {
        ULogSender.SendPageLog(false, "商城界面", "关卡界面", "");
        // Rerunning _OnEnable refreshes gold, diamonds, power and red dots after a purchase.
        _OnEnable();
    }
    #endregion
    public override void _OnEnable()
    {
        base._OnEnable();
        // _OnEnable also runs again after a shop purchase or a chapter switch; both listeners are
        // kept once.
        DataManager.addListener(new System.Action<int>(OnBuyItemBack));
        chapterRedObj.SetActive(false);
        bool passEndLess = DortanorInstanceEasy<RedDotManager>.Instance.CheckEndLessLevelRedPoint();
        endlessDotObj.SetActive(passEndLess);
        CheckDailyTaskRedDot();
        OnBookUIBack();
        goldTxt.text = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney().ToString();
        diamondTxt.text = DataManager.getCount(CurrentType.Diamond).ToString();
        ShowPowerData();
        // Removing before adding keeps a single scroll listener, since UnityEvent matches
        // delegates by target and method.
        s_rect.onValueChanged.RemoveListener(new UnityAction<Vector2>(OnScrollRectChanged));
        s_rect.onValueChanged.AddListener(new UnityAction<Vector2>(OnScrollRectChanged));
        //显示章节信息
        InitChapterStarData(curChapterId);
        DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapterMoneyImage(goldImg);
    }
    /// <summary>
    /// 处理章节的剧情
    /// </summary>
    private void OnChapterStoryEnd()
    {
        DortanorInstanceEasy<GuideDataManager>.Instance.CheckCurUIGuide(C_NAME, UIConditionType.LevelType);
    }
    #region 章节开启动画
    #region 章节的开启

    /// <summary>
    /// 章节开启动画播放
    /// </summary>
    void PlayChapterOpenAnim()
    {
        int haveNewChapterOpen = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("HaveNewChapterOpen", 0);

        // Runs only when a new chapter is flagged and IsPlayOutAnim is unset. The flag is set
        // first so the animation runs once; the scroll then jumps to the end and either waits for
        // a story or calls OnStoryEnd directly.
        if (haveNewChapterOpen <= 0)
            return;
        bool isPlayed = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsPlayOutAnim");
        if (isPlayed)
            return;
        DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("IsPlayOutAnim", 1);
        s_rect.horizontalNormalizedPosition = 1;
        bool result = DortanorInstanceEasy<StoryDataManager>.Instance.CheckGameStory(StoryOpenCondition.chapterLockOpen, OnStoryEnd);
        if (!result)
            OnStoryEnd();
    }

    /// <summary>
    /// 剧情播放完毕开始移动表演
    /// </summary>
    private void OnStoryEnd()
    {
        maskObj.SetActive(true);
        effectParentTran.gameObject.SetActive(true);
        Sequence se = DOTween.Sequence();
        // Moves the first effect child to starPosTran over 1 s inside a sequence.
        Tweener tweener = effectParentTran.GetChild(0).DOMove(starPosTran.position, 1.0f);
        se.Append(tweener);
        se.Append(tweener.SetDelay(3));
        maskObj.SetActive(false);
        se.Play();
    }

    /// <summary>
    /// 章节开启动画播放
    /// </summary>
    void PlayChapterStartAnim()
    {
    }
    #endregion
    #endregion
}
