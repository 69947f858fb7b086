/*
 * Runs the NPC customers of one level: spawns them on a randomised timer into a fixed set of scene
 * slots, sends each served food to the waiting NPC it fits, and keeps the win and fail counters
 * that decide how the level ends. Init must run before Update, because it reads the level data,
 * fills the model pool and slot lists, and resets the counters. Each Update that is not already
 * settling checks the fail condition, spawns, then ticks the active NPCs. CheckGameWin and the
 * fail check both lead into CheckIsShowItemUseUI, which opens the win, lose, endless or item-use
 * screen. The isCheck and isAccount flags stop settlement from starting twice until OnUseItemClick
 * clears them again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;
using Dortanor;
using DG.Tweening;

/// <summary>
/// NPC数据管理
/// </summary>
public class LevelNPCMgr
{
    Transform npcGroupTrans;
    /// <summary>
    /// 关卡管理
    /// </summary>
    GameLevelMgr levelMgr;
    /// <summary>
    /// 食物工具管理
    /// </summary>
    LevelStuffMgr stuffMgr;

    #region 动态创建NPC
    /// <summary>
    /// NPC模型数据列表
    /// </summary>
    List<NPCModelVO> npcModelList = new List<NPCModelVO>();
    /// <summary>
    /// NPC数据
    /// </summary>
    List<NPCVO> npcVOData = new List<NPCVO>();
    /// <summary>
    /// NPC显示列表
    /// </summary>
    List<int> npcShowList = new List<int>();
    /// <summary>
    /// NPC可用列表
    /// </summary>
    List<int> npcHideList = new List<int>();
    /// <summary>
    /// 间隔创建时间
    /// </summary>
    float createNPCTime = 0;
    /// <summary>
    /// 设置NPC生成数
    /// </summary>
    int setNpcCreateNum
    {
        set
        {
            // Assigning adds to the count instead of replacing it, so setNpcCreateNum = 1 records
            // one more spawned NPC; TotleNpcNum is the only way to read the total.
            curNpcNum += value;
        }
    }
    /// <summary>
    /// 获得的npc数
    /// </summary>
    public int TotleNpcNum
    {
        get
        {
            return curNpcNum;
        }
    }
    /// <summary>
    /// 当前NPC数量
    /// </summary>
    int curNpcNum = 0;
    /// <summary>
    /// 游戏时间
    /// </summary>
    float levelRunTime = 0;
    public float GetGameRunTime
    {
        get
        {
            return levelRunTime;
        }
    }
    /// <summary>
    /// 离开的npc
    /// </summary>
    int leaveNpcCnt = 0;
    /// <summary>
    /// 离开npc数
    /// </summary>
    public int npcLeaveAllNum
    {
        set{
            // Additive like setNpcCreateNum: npcLeaveAllNum = 1 adds one departed NPC, and in
            // NpcCnt levels CheckGameWin waits until this reaches NPCCnt.
            leaveNpcCnt += value;
        }
    }
    /// <summary>
    /// 胜利条件
    /// </summary>
    LevelWinCondition lvWinTarget = LevelWinCondition.None;
    #endregion

    #region 胜利或者失败触发
    /// <summary>
    /// 关卡类型
    /// </summary>
    elevelType levelType = elevelType.levelTime;

    public elevelType LevelType
    {
        get
        {
            return levelType;
        }
    }
    /// <summary>
    /// Once true, Update returns at its first line, so spawning and NPC ticking freeze until
    /// OnUseItemClick sets it back to false.
    /// </summary>
    bool isAccount = false;

    public bool GetIsAccount
    {
        get
        {
            return isAccount;
        }
    }

    public bool SetAccount
    {
        set {
            isAccount = value;
        }
    }
    #region 双击数
    int doubleHitNum = 0;

    public int GetDoubleHitNum
    {
        get
        {
            return doubleHitNum;
        }
    }

    int SetDoubleHitNum
    {
        set
        {
            doubleHitNum = value;
            // The combo is capped before the UI sees it; with a cap of 5, assigning 7 stores and
            // shows 5.
            if (doubleHitNum > GameConstData.maxDoubleHit)
                doubleHitNum = GameConstData.maxDoubleHit;
            UPanelBase<GameUI>.Instance.FlushPlayerDoubleHit(doubleHitNum);
        }
    }
    #endregion

    #region 失败条件
    int discardFoodNum = 0;
    public GameObject foodDiscardObj = null;
    public int foodDiscardNum
    {
        set
        {
            // Additive: each assignment adds to the discard total that CheckLevelLostCondition
            // compares against the level's limit.
            discardFoodNum += value;
        }
    }
    public GameObject foodDisObj
    {
        set
        {
            foodDiscardObj = value;
        }
    }
    int stickFoodNum = 0;
    public GameObject foodStickObj = null;
    public int foodStickNum
    {
        set
        {
            // Additive: counts stuck items for the StickNum fail condition; OnUseItemClick resets
            // it to zero.
            stickFoodNum += value;
        }
    }
    public GameObject foodSticlObj
    {
        set
        {
            foodStickObj = value;
        }
    }
    #endregion

    #region 胜利条件
    int goldNum = 0;
    public int setGoldNum
    {
        set
        {
            // The top target display is refreshed only when gold is this level's win condition,
            // but the total is kept either way for GetFinishNum and the endless result log.
            goldNum += value;
            if (lvWinTarget == LevelWinCondition.GoldNum)
                UPanelBase<GameUI>.Instance.FlushTopTargetNum(goldNum);
        }
    }
    public int GetGoldNum
    {
        get
        {
            return goldNum;
        }
    }
    float doubleGoldNum = 0;
    public float DoubleGoldNum
    {
        get
        {
            return doubleGoldNum;
        }
        set
        {
            // The setter accumulates, so callers pass the amount to add, not the new total.
            doubleGoldNum += value;
        }
    }
    int favorNum = 0;
    public int setFavorNum
    {
        set
        {
            // Same pattern as setGoldNum: always accumulate, refresh the target display only for a
            // favor target.
            favorNum += value;
            if (lvWinTarget == LevelWinCondition.FavorNum)
                UPanelBase<GameUI>.Instance.FlushTopTargetNum(favorNum);
        }
    }
    int orderNum = 0;
    public int setOrderNum
    {
        set
        {
            orderNum += value;
            if (lvWinTarget == LevelWinCondition.OrderNum)
                UPanelBase<GameUI>.Instance.FlushTopTargetNum(orderNum);
        }
    }
    #endregion

    #region NPC愤怒
    int npcAngerNum = 0;
    public GameObject angerModelObj = null;
    public int setNpcAngerNum
    {
        set
        {
            // Additive counter for the NPCAngerNum fail condition, cleared by OnUseItemClick when
            // an item is used.
            npcAngerNum += value;
        }
    }
    public GameObject SetAngerModel
    {
        set
        {
            angerModelObj = value;
        }
    }

    #endregion

    #region NPC离开
    int npcLeaveNum = 0;
    public GameObject LeaveModelObj = null;
    public int setNpcLeaveNum
    {
        set
        {
            // Additive counter for the NPCAngerLeaveNum fail condition.
            npcLeaveNum += value;
        }
    }
    public GameObject SetLeaveModelObj
    {
        set
        {
            LeaveModelObj = value;
        }
    }
    #endregion
    /// <summary>
    /// 初始化条件
    /// </summary>
    void InitCondition()
    {
        // Clears every counter that a win or fail check reads, so values from a previous level
        // cannot end the new one at once.
        isAccount = false;
        discardFoodNum = 0;
        stickFoodNum = 0;
        goldNum = 0;
        favorNum = 0;
        orderNum = 0;
        npcAngerNum = 0;
        npcLeaveNum = 0;
        doubleHitNum = 0;
    }
    #endregion

    #region 无尽数据
    /// <summary>
    /// 总关卡时间
    /// </summary>
    float levelTime = 0;
    /// <summary>
    /// NPC总数
    /// </summary>
    int NPCCnt = 0;
    #endregion

    #region 道具使用数据
    /// <summary>
    /// Maps an item type, cast to int, to how many times it was used this level; OnUseItemClick
    /// fills it and Init clears it.
    /// </summary>
    Dictionary<int, int> itemUseDic = new Dictionary<int, int>();
    public Dictionary<int, int> ItemUseDic
    {
        get
        {
            return itemUseDic;
        }
    }
    #endregion

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        isCheckWin = true;
        isCheck = true;
        // Static counter shared by all NPCVO instances, so it must be reset here with the rest of
        // the per-level state.
        NPCVO.moveNum = 0;
        hitTime = 0;
        curNpcNum = 0;
        levelRunTime = 0;
        leaveNpcCnt = 0;
        DoubleGoldNum = 0;
        itemUseDic.Clear();
        angerModelObj = null;
        gameWin = false;

        // The level and stuff managers are read from the GameUI singleton, so that panel must
        // already hold them when Init runs.
        levelMgr = UPanelBase<GameUI>.Instance.levelMgr;
        stuffMgr = UPanelBase<GameUI>.Instance.stuffMgr;
        createNPCTime = levelMgr.GetCreateNPCTime();
        // A negative interval from the level data is treated as zero, which lets AddNPC spawn on
        // every tick.
        if (createNPCTime <= 0)
            createNPCTime = 0;
        // The same lookup feeds both the time limit and the NPC count limit;
        // CalculateIsCanCreatNpc reads only the one that matches levelType.
        levelTime = DortanorInstanceEasy<LevelInfoManager>.Instance.FindCurLevelTypeData(levelMgr.UData());
        NPCCnt = DortanorInstanceEasy<LevelInfoManager>.Instance.FindCurLevelTypeData(levelMgr.UData());
        levelType = DortanorInstanceEasy<LevelInfoManager>.Instance.FindCurLevelType(levelMgr.UData());
        gapTime = 0;

        bool isEnter = DortanorInstanceEasy<GuideDataManager>.Instance.CheckNPCIsEnterGame();
        // Starting gapTime at the full interval makes the first NPC appear on the first eligible
        // AddNPC tick instead of after a whole wait.
        if (isEnter)
            gapTime = createNPCTime;
        //获取关卡胜利条件
        lvWinTarget = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelWinTarget(levelMgr.UData());
        // InitNpcLib fills the model pool and InitNpcSite fills the slots, both before any Update
        // can call AddNPC.
        InitNpcLib();
        InitNpcSite();
        InitCondition();
    }
    /// <summary>
    /// 初始化NPC显示数据
    /// </summary>
    void InitNpcSite()
    {
        npcGroupTrans = UPanelBase<GameUI>.Instance.transform.Find("3D/NPCGroup");
        // Slots are looked up as NPC1 to NPC4 and get ind 0 to 3, so ind matches the slot's
        // position in npcVOData, which AddNPC and GetConditionNPCData use for indexing. The loop
        // stops at the first missing slot.
        for (int i = 1; i < 5; i++)
        {
            RectTransform item = DortanorMonoUtil.Find<RectTransform>(npcGroupTrans, "NPC" + i);
            if (item == null)
                return;
            NPCVO vo = new NPCVO(i - 1, item);
            npcVOData.Add(vo);
            npcHideList.Add(vo.ind);
        }
    }
    /// <summary>
    /// 初始化NPC模型
    /// </summary>
    private void InitNpcLib()
    {
        List<int> npcLibList = levelMgr.GetNpcLib();
        for (int i = 0; i < npcLibList.Count; i++)
        {
            // Each configured model id becomes one pool entry; AddNPC takes entries out and
            // HideNPC puts them back, so each model is on at most one NPC at a time.
            npcModelList.Add(new NPCModelVO(npcLibList[i]));
        }
    }
    /// <summary>
    /// 更新NPCVO
    /// </summary>
    /// <param name="dt"></param>
    void UpdateNPCVO(float dt)
    {
        for (int i = 0; i < npcVOData.Count; ++i)
        {
            // Slots in the NONE state are empty and are skipped.
            if (npcVOData[i].state == NPCState.NONE)
                continue;
            npcVOData[i].Update(dt);
        }
    }
    /// <summary>
    /// 更新
    /// </summary>
    /// <param name="dt"></param>
    public void Update(float dt)
    {
        if (isAccount) return;
        LevelLostCondition failCondition = CheckLevelLostCondition();
        // The fail check also needs isCheck, which CheckGameWin clears, so a level that has
        // already begun its win settlement cannot also fail. Setting isAccount stops the following
        // Updates.
        if (failCondition != LevelLostCondition.None && isCheck)
        {
            isAccount = true;
            CheckIsShowItemUseUI(eItemType.ConditionFail, failCondition);
        }
 
        AddNPC(dt);
        //更新NPC处理事务
        UpdateNPCVO(dt);
        // W wins at once, a shortcut for testing in the editor only.
        if (Application.isEditor && Input.GetKeyDown(KeyCode.W))
        {
            UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Over, false, false);
            WinUI.Show(levelMgr, 9999, true, this);
        }
    }
    /// <summary>
    /// 添加NPC
    /// </summary>
    /// <param name="dt"></param>
    void AddNPC(float dt)
    {
        // gapTime grows on every call, including the guide branch below, where nothing spawns.
        gapTime += dt;

        // During the guide, once exactly one NPC has spawned (or in test mode), spawning and the
        // level clock pause. Levels 1 to 3 also hold gapTime at zero; later levels let it build
        // up, so the next NPC comes at once when the pause ends.
        if ((PlayerDataManager.isInGuide && curNpcNum == 1) || UPanelBase<GameUI>.Instance.test)
        {
            if (levelMgr.UData().level <= 3)
                gapTime = 0;
        }
        else
        {
            levelRunTime += dt;
            if (gapTime < createNPCTime)
                return;
            // The timer resets even when no slot or model is free, so the next try waits a full
            // interval again.
            gapTime = 0f;
            if (npcHideList.Count == 0 || npcModelList.Count == 0)
                return;

            bool canCreate = CalculateIsCanCreatNpc();
            if (canCreate == false)
                return;
            // The count goes up before SetFoodGroup, so curNpcNum passed to it is this NPC's
            // 1-based order number.
            setNpcCreateNum = 1;
            //随机出身份位置
            int randomNPCHide = UnityEngine.Random.Range(0, this.npcHideList.Count);
            NPCVO curNpc = npcVOData[npcHideList[randomNPCHide]];
            npcHideList.RemoveAt(randomNPCHide);
            npcShowList.Add(curNpc.ind);
            //随机出场模型
            randomNPCHide = UnityEngine.Random.Range(0, npcModelList.Count);
            curNpc.modelVO = npcModelList[randomNPCHide];
            npcModelList.RemoveAt(randomNPCHide);
            curNpc.ShowModel();
            //设置食物数据
            List<int> foodLib=null;
            // SetFoodGroup fills foodLib through ref, and the NPC stores that list before it
            // starts entering.
            stuffMgr.SetFoodGroup(curNpc.ind, curNpcNum,ref foodLib);
            curNpc.SaveCurNpcFoodList(foodLib);
            curNpc.SetState(NPCState.ENTER);
            //下一个NPC创建时间
            float TotleTime = levelMgr.GetCreateNPCTime();
            if (TotleTime <= 0)
                TotleTime = 0;
            // The next interval is random around the base time. With a base of 6 and interValTime
            // 2 it lies between 4 and 8; with a base of 1 and interValTime 2 the lower end clamps
            // to 0, giving 0 to 3.
            float StartTiem = TotleTime - levelMgr.UData().interValTime;
            if (StartTiem <= 0)
                StartTiem = 0;
            createNPCTime = UnityEngine.Random.Range(StartTiem, TotleTime + levelMgr.UData().interValTime);
        }
    }
    /// <summary>
    /// 隐藏NPC
    /// </summary>
    /// <param name="npcVO"></param>
    public void HideNPC(NPCVO npcVO)
    {
        // Undoes AddNPC's bookkeeping: the slot becomes free, the model goes back to the pool and
        // is re-parented, and the NPC loses its model. The NPC must still hold a model when this
        // is called.
        npcHideList.Add(npcVO.ind);
        npcShowList.Remove(npcVO.ind);
        npcModelList.Add(npcVO.modelVO);
        npcVO.modelVO.SetModelParent();
        npcVO.modelVO = null;
    }
    /// <summary>
    /// 检查食物是否满足条件
    /// </summary>
    /// <param name="foodId"></param>
    /// <returns></returns>
    public bool CheckFood(int foodId, Transform trans)
    {
        // Passes the food to the NPC chosen by GetConditionNPCData; the food group decides whether
        // to accept it and calls OnFoodFlyEnd when the flight finishes.
        NPCVO curConditionNPCVO = GetConditionNPCData(foodId);
        if (curConditionNPCVO == null)
            return false;
        NPCFoodGroupVO curFoodGroup = curConditionNPCVO.foodGroup;
        if (curFoodGroup.CheckFood(foodId, trans, OnFoodFlyEnd, curConditionNPCVO))
        {
            //当前NPC进入等待状态应该停止退出倒计时
            curConditionNPCVO.SetNpcCanLeave(false);
            return true;
        }
        return false;
    }
    /// <summary>
    /// 双击处理
    /// </summary>
    public void CalculateDoubleHit()
    {
        bool isGuide = DortanorInstanceEasy<GuideDataManager>.Instance.CheckGuideTypeDouble();
        if (isGuide)
        {
            // In the double-hit guide every hit adds to the combo whatever the timing.
            SetDoubleHitNum = GetDoubleHitNum + 1;
        }
        else
        {
            // Outside the guide, a hit within boubleHitTime of the previous one adds to the combo,
            // otherwise it restarts at 1. With a 1 s window, hits at 10.0 and 10.6 give 2, and a
            // hit at 12.0 gives 1.
            if (UnityEngine.Time.time - hitTime <= UPanelBase<GameUI>.Instance.boubleHitTime)
                SetDoubleHitNum = GetDoubleHitNum + 1;
            else
                SetDoubleHitNum = 1;
        }
        hitTime = UnityEngine.Time.time;
    }
    private float gapTime = 0f;
    private float hitTime = 0f;
    /// <summary>
    /// 食物飞行之后执行
    /// </summary>
    void OnFoodFlyEnd(NPCVO npcVO)
    {
        NPCFoodGroupVO foodVO = npcVO.foodGroup;
        // Shows the combo count reached when the food lands, then marks the NPC as fully served or
        // as having received one more item.
        foodVO.ShowDoubleHitNum(GetDoubleHitNum);
        npcVO.SetNpcCanLeave(true);
        if (foodVO.IsComplete())
            npcVO.SetNPCGetAllFood();
        else
            npcVO.SetNPCGetFood();
    }
    /// <summary>
    /// 寻找可用NPC
    /// </summary>
    NPCVO GetConditionNPCData(int foodId)
    {
        //找出符合条件的
        NPCVO curConditionNPCVO = null;
        //倒计时时间
        float timeValue = float.MaxValue;
        //寻找正在等待且NPC中的食物ID中最小的NPC
        for (int i = 0; i < npcShowList.Count; ++i)
        {
            // Only shown NPCs that OptionalGuideManager allows are considered.
            NPCVO vo = npcVOData[npcShowList[i]];

            if (DortanorInstanceEasy<OptionalGuideManager>.Instance.CheckNPCState(vo) == false)
                continue;
            NPCFoodGroupVO curFoodGroup = vo.foodGroup;
            if (curFoodGroup == null)
            {
                DortanorLog.Error("NPC食物数组获取失败");
            }
            List<NPCFoodVO> foods = curFoodGroup.GetNPCFoodList();
            if (foods == null || foods.Count <= 0)
            {
                DortanorLog.Error("此NPC没有食物:" + vo.ind);
            }
            // curTime stays 0 when none of this NPC's foods match, and the check below uses 0 to
            // mean no match.
            float curTime = 0;
            for (int foodIndex = 0; foodIndex < foods.Count; foodIndex++)
            {
                bool condition = foods[foodIndex].CheckFood(foodId);

                if (condition)
                {
                    curTime = vo.GetSliderTime();
                    break;
                }
            }
            // Picks the matching NPC with the least remaining wait time. If A wants the food with
            // 5 s left and B with 3 s, B gets it. An NPC whose slider time is exactly 0 is treated
            // as not matching.
            if (curTime < timeValue && curTime != 0)
            {
                timeValue = curTime;
                curConditionNPCVO = vo;
            }
        }
        return curConditionNPCVO;
    }
    /// <summary>
    /// 获得所有NPCVO
    /// </summary>
    /// <returns></returns>
    public List<NPCVO> GetAllNpcVO()
    {
        // Returns the internal list itself, not a copy.
        return npcVOData;
    }
    /// <summary>
    /// 检查是否失败
    /// </summary>
    bool isCheckWin = true;
    /// <summary>
    /// Despite its name, this flag gates only the fail check: when false, CheckLevelLostCondition
    /// always returns None.
    /// </summary>
    public void IsCheckWin(bool isCheck)
    {
        isCheckWin = isCheck;
    }
    /// <summary>
    /// 失败判断条件
    /// </summary>
    LevelLostCondition CheckLevelLostCondition()
    {
        if (isCheckWin == false)
            return LevelLostCondition.None;
        UDataLevel data = levelMgr.UData();
        if (data == null)
        {
            DortanorLog.Error("关卡数据获取失败");
            return LevelLostCondition.None;
        }
        // Every fail type compares its own counter with the same field, data.discardCnt. With
        // discardCnt 3, three stuck items end the level with StickNum.
        LevelLostCondition enum_LevelFailCondition = DortanorInstanceEasy<LevelInfoManager>.Instance.FindLevelFailCondition(data);
        switch (enum_LevelFailCondition)
        {
            case LevelLostCondition.None:
                break;
            case LevelLostCondition.StickNum:
                {
                    int targetNum = data.discardCnt;
                    if (stickFoodNum >= targetNum)
                        return LevelLostCondition.StickNum;
                }
                break;
            case LevelLostCondition.DiscardNum:
                {
                    int targetNum = data.discardCnt;
                    if (discardFoodNum >= targetNum)
                        return LevelLostCondition.DiscardNum;
                }
                break;
            case LevelLostCondition.NPCAngerNum:
                {
                    int targetNum = data.discardCnt;
                    if (npcAngerNum >= targetNum)
                        return LevelLostCondition.NPCAngerNum;
                }
                break;
            case LevelLostCondition.NPCAngerLeaveNum:
                {
                    int targetNum = data.discardCnt;
                    if (npcLeaveNum >= targetNum)
                        return LevelLostCondition.NPCAngerLeaveNum;
                }
                break;
            default:
                {
                    // An unknown fail type is logged and treated as no failure.
                    DortanorLog.Error("表格数据填写错误:" + data.id);
                }
                break;
        }
        return LevelLostCondition.None;
    }
    /// <summary>
    /// 检查游戏胜利条件
    /// </summary>
    /// <returns></returns>
    bool isCheck = true;
    bool gameWin = false;
    eItemType failType = eItemType.Target_NotEnought;
    public bool IsCheck
    {
        get
        {
            return isCheck;
        }
    }
    public void CheckGameWin(eItemType failType)
    {
        // Ignored while the level-up screen is open. In NpcCnt levels it also waits until every
        // scheduled NPC has left.
        if (UPanelBase<GameUI>.Instance.IsInLevelUp)
            return;
        if (levelType == elevelType.NpcCnt)
        {
            if (leaveNpcCnt < NPCCnt)
                return;
        }
        if (!isCheck)
            return;
        isCheck = false;
        gameWin = false; 
        // Special levels skip the normal win test and go straight to their own settlement.
        if (levelMgr.UData().specialLevel)
        {
            CheckIsShowItemUseUI(failType);
            gameWin = true;
        }
        else
        {
            // Normal levels store the fail type for the screens that follow, decide the result
            // now, and collect uncollected gold after 0.5 s; the true argument makes the DOTween
            // delay ignore time scale.
            this.failType = failType;
            gameWin = CheckLevelIsWin();
            DOVirtual.DelayedCall(0.5f, () => {
                CheckGoldVOState();
            }, true);
        }
    }
    void CheckGoldVOState()
    {
        List<NPCFoodGoldVO> goldVoList = stuffMgr.GetNPCFoodGoldVO();
        if (goldVoList == null || goldVoList.Count <= 0)
        {
            OnGoldFlyEnd();
            return;
        }
        int flyGoldNum = 0;
        for (int i = 0; i < goldVoList.Count; i++)
        {
            // Gold that is already flying is only counted; every other piece starts a fly
            // animation that calls OnGoldFlyEnd when it lands, so OnGoldFlyEnd can run once per
            // piece.
            bool isFly = goldVoList[i].GetGoldState();
            if (isFly)
            {
                flyGoldNum++;
                continue;
            }
            goldVoList[i].SetGoldFlyAnim(UPanelBase<GameUI>.Instance.targetImg.transform, OnGoldFlyEnd);
        }
        // With no gold, or all of it already in flight, no callback would come, so settlement is
        // started directly.
        if (flyGoldNum >= goldVoList.Count)
            OnGoldFlyEnd();

    }
    void OnGoldFlyEnd()
    {
        // Several gold callbacks can queue delayed calls before any fires. The second isAccount
        // check inside the delay makes only the first one open a settlement screen.
        if (!isAccount)
            DOVirtual.DelayedCall(2.4f, () => {
                if (!isAccount)
                    CheckIsShowItemUseUI(failType);
                isAccount = true;
            }, true);
    }
    /// <summary>
    /// 获取最终目标完成数值
    /// </summary>
    /// <returns></returns>
    int GetFinishNum()
    {
        int num = 0;
        // Any target other than gold or favor, None included, reports the order count.
        if (lvWinTarget == LevelWinCondition.GoldNum)
            num = goldNum;
        else if (lvWinTarget == LevelWinCondition.FavorNum)
            num = favorNum;
        else num = orderNum;
        return num;
    }
    /// <summary>
    /// 关卡是否胜利
    /// </summary>
    /// <returns></returns>
    bool CheckLevelIsWin()
    {
        UDataLevel data = levelMgr.UData();
        if (data == null)
        {
            DortanorLog.Error("关卡数据获取失败");
            return false;
        }
        //胜利条件
        int passGameStar = PlayerDataManager.GetPassLevelStar(data);
        string target = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelTarget(data);
        // The target string must hold at least a condition id and a count separated by '_'; fewer
        // parts is logged and counted as a loss.
        string[] split = target.Split('_');
        if (split.Length <= 1)
        {
            DortanorLog.Error("关卡赢的数据错误:" + data.id);
            return false;
        }
        LevelWinCondition enum_Target = (LevelWinCondition)int.Parse(split[0]);
        int conditionTarget = int.Parse(split[0]);
        enum_Target = (LevelWinCondition)conditionTarget;
        // A gold target on a level already passed with three stars is scaled by specialRate. With
        // a target of 200 and a rate of 0.8, 160 gold is enough.
        float gameWinRatio = enum_Target == LevelWinCondition.GoldNum && passGameStar >= 3 ? GameConstData.specialRate : 1;//如果已经得三颗星，再次通关则需要达成总目标的80之就能获得胜利
        int targetNum = (int)(int.Parse(split[1]) * gameWinRatio);
        bool result = true;
        switch (enum_Target)
        {
            case LevelWinCondition.GoldNum:
                if (goldNum < targetNum)
                    result = false;
                break;
            case LevelWinCondition.FavorNum:
                if (favorNum < targetNum)
                    result = false;
                break;
            case LevelWinCondition.OrderNum:
                if (orderNum < targetNum)
                    result = false;
                break;
            default:
                DortanorLog.Error("胜利条件填写错误：" + data.id);
                break;
        }
        return result;
    }
    /// <summary>
    /// 计算NPC是否满足生成条件
    /// </summary>
    bool CalculateIsCanCreatNpc()
    {
        // NpcCnt levels stop spawning once NPCCnt NPCs have spawned, and levelTime levels stop
        // once levelRunTime reaches levelTime. With NPCCnt 10, the eleventh spawn is refused.
        // Other level types always spawn.
        if (levelType == elevelType.NpcCnt)
        {
            if (curNpcNum >= NPCCnt)
                return false;
            else
                return true;
        }
        else if (levelType == elevelType.levelTime)
        {
            if (levelRunTime >= levelTime)
                return false;
            else
                return true;
        }
        else
            return true;
    }
    /// <summary>
    /// 判断是否显示道具使用界面
    /// </summary>
    void CheckIsShowItemUseUI(eItemType failType, LevelLostCondition lostCondition = LevelLostCondition.None)
    {
        // Special levels run the fail logic first if a fail condition fired, and then always show
        // the endless result screen.
        if (levelMgr.UData().specialLevel)
        {
            //显示关卡特殊结算界面
            if (lostCondition != LevelLostCondition.None)
                DortanorInstanceEasy<FailConditionLogic>.Instance.ExecuteFailLogic(lostCondition, this,OnCLoseFailUI);
            else
                OnCLoseFailUI();
        }
        else
        {
            // A normal win shows the result screen with the finish count. A loss shows the
            // fail-condition screen, if any, and then the item-use offer.
            if (gameWin)
            {
                //显示胜利结算界面
                int num = GetFinishNum();
                WinUI.Show(levelMgr, num, true,this);
                ULogSender.SendPageLog(false, "游戏界面", "赢的界面", "");
            }
            else
            {
                //判断是否使用道具
                this.failType = failType;
                if (lostCondition != LevelLostCondition.None)
                    DortanorInstanceEasy<FailConditionLogic>.Instance.ExecuteFailLogic(lostCondition,this,OnFailUIClose);
                else
                    OnFailUIClose();
            }
        }
        // Whichever screen opens, the game state is set to Over here, and OnUseItemClick sets it
        // back to Running.
        UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Over, true,false);
    }
    /// <summary>
    /// 关闭特殊结算界面
    /// </summary>
    void OnCLoseFailUI()
    {
        EndlessAccount.Show(levelMgr,this);
        ULogSender.SendPageLog(false, "游戏界面", "无尽关卡结算界面", GetGoldNum.ToString());

    }
    void OnFailUIClose()
    {
        UseItemUI.Show(failType, OnCancleClick, OnUseItemClick, levelMgr);
        ULogSender.SendPageLog(false, "游戏界面", "道具使用界面", "");
    }
    void OnCancleClick()
    {
        int num = GetFinishNum();
        // Declining the item shows the same result screen with the lose flag.
        WinUI.Show(levelMgr, num, false,this);
        ULogSender.SendPageLog(false, "道具使用界面", "输的界面", "");
    }
    void OnUseItemClick(eItemType itemType)
    {
        // Using an item resumes play and records the use in itemUseDic, then applies the effect
        // configured for that item's stage data.
        UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Running, false, false);
        //统计使用的道具
        if (itemUseDic.ContainsKey((int)itemType))
        {
            itemUseDic[(int)itemType] = itemUseDic[(int)itemType] + 1;
        }
        else
            itemUseDic.Add((int)itemType, 1);

        UDataStage curStage = DataManagerShop.GetStageDataByType((int)itemType);
        float itemEffect = curStage.itemEffect;
        // A time item extends both the displayed countdown and levelTime, so spawning can
        // continue; a target item raises NPCCnt so more NPCs can come.
        if (itemType == eItemType.TIME_NotEnough)
        {
            UPanelBase<GameUI>.Instance.SetDownTime((int)itemEffect);
            UPanelBase<GameUI>.Instance.SetShowLostUI();
            levelTime += itemEffect;
        }
        else if (itemType == eItemType.Target_NotEnought)
        {
            NPCCnt += (int)itemEffect;
            UPanelBase<GameUI>.Instance.SetNPCTotleCnt((int)itemEffect);
        }
        else
        {
            // Other items clear the counter of the level's current fail condition, so the next
            // fail check passes. The two anger conditions also call SetNPCSliderFull.
            var levelFailContion = DortanorInstanceEasy<LevelInfoManager>.Instance.FindLevelFailCondition(levelMgr.UData());
            switch (levelFailContion)
            {
                case LevelLostCondition.DiscardNum:
                    discardFoodNum = 0;
                    break;
                case LevelLostCondition.NPCAngerLeaveNum:
                    SetNPCSliderFull();
                    npcLeaveNum = 0;
                    break;
                case LevelLostCondition.NPCAngerNum:
                    SetNPCSliderFull();
                    npcAngerNum = 0;
                    break;
                case LevelLostCondition.StickNum:
                    {
                        //金币没扔出去
                        DiffuseStickFood();
                        stickFoodNum = 0;
                        break;
                    }
            }
        }
        // Re-arms both flags so Update runs again and a later CheckGameWin or fail check can
        // settle the level once more.
        isCheck = true;
        isAccount = false;
    }
    /// <summary>
    /// 扔掉金币
    /// </summary>
    void DiffuseStickFood()
    {
        List<StuffBindVO> bindVOList = stuffMgr.GetStuffBindVOList();
        for (int i = 0; i < bindVOList.Count; i++)
        {
            StuffBindVO curBindVO = bindVOList[i];
            // Food bindings are skipped; among the rest, only items in the DISUSE state are
            // switched off.
            if (curBindVO.isFood)
                continue;
            // Slots run up to the bind's countMax, and empty slots return null and are skipped.
            int maxCount = curBindVO.stuffData.countMax;
            for (int j = 0; j < maxCount; j++)
            {
                StuffItemVO curItemVO = curBindVO.GetItemVO(j);
                if (curItemVO == null)
                    continue;
                StuffItemState curState = curItemVO.GetItemState();
                //只扔掉消极状态下的
                if (curState == StuffItemState.DISUSE)
                    curItemVO.SetStuffActive(-1, false, true);
            }

        }
    }
    /// <summary>
    /// 设置NPC气泡为满的
    /// </summary>
    private void SetNPCSliderFull()
    {
        for (int i = 0; i < npcVOData.Count; ++i)
        {
            // Calls SetWaitTimeFull(0f) on every slot that is not empty.
            if (npcVOData[i].state == NPCState.NONE)
                continue;
            npcVOData[i].SetWaitTimeFull(0f);
        }
    }
}
