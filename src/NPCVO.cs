/*
 * Each NPCVO drives one customer at a seat. The customer walks from the Start marker to the End
 * marker, then waits while a patience bar drains. Once the remaining time falls below angerTime
 * the customer turns angry, and it leaves happy after receiving all food or angry when the bar
 * empties. Update(dt) checks the transitions each frame, and SetState runs each state's entry
 * actions. Gold is fixed when the order completes and flies off as the customer leaves. Reaching
 * NONE asks npcMgr to hide the customer. The static moveNum is shared by all customers.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class NPCVO
{
    //------------------静态变量（层级）-------------
    public static int moveNum = 0;//用于登录时新手引导用，新手引导控制顾客停下来之后控制整个引导的显示，也方便其他地方调用

    public int ind;//位置信息
    private RectTransform modelParentTrans;
    private Vector2 startPos;
    private Vector2 endPos;
    private bool isEndlessLevel = false;//是否无尽关卡
    //数据
    public NPCModelVO modelVO;
    public NPCState state { get; private set; }
    private string waitAudioName = string.Empty;
    private Transform sliderparent = null;
    private LevelWinCondition levelTarget = LevelWinCondition.None;
    private float stateTime = 0f;
    private List<Image> slider = null;
    private Image foodBg = null;

    //订单的食物
    public NPCFoodGroupVO foodGroup;
    //分数的食物
    public NPCFoodGoldVO goldVo = null;
    //好感度

    public NPCFoodFavorVO favorVo = null;
    private bool isCanShowFavor = false;


    /// <summary>
    /// curWaitTime is the elapsed wait, so the remaining time is waitTime minus curWaitTime. The
    /// customer turns angry once the remaining time drops below angerTime.
    /// </summary>
    private float angerTime = 0f;
    private bool isIgnoreAnger = false;
    private float waitTime = 0f;
    private float curWaitTime = 0f;
    private bool isGetAllFood = false;
    private GameUIParametData parametData;
    private LevelNPCMgr npcMgr;
    private bool NpcCanLeave = true;
    private List<int> foodList = null;

    //是否可以播放奇怪音频的时间
    private float audioWaitTime = 4f;
    //交易中金币的总数
    private int curGoldNum = 0;

    //关卡管理器
    private GameLevelMgr levelMgr = null;

    //设置状态
    public void State(NPCState st)
    {
        state = st;
    }

    //设置顾客是否可以离开
    public void SetNpcCanLeave(bool canLeave)
    {
        NpcCanLeave = canLeave;
    }

    //是否无尽关卡
    public bool IsEndLessLevel
    {
        get
        {
            return isEndlessLevel;
        }
    }

    public NPCVO(int ind, RectTransform parentTrans)
    {
        NpcCanLeave = true;
        this.ind = ind;
        modelParentTrans = parentTrans;
        // GetPos destroys each marker after reading it, so the markers can only be read once per
        // seat.
        startPos = GetPos("Start");
        endPos = GetPos("End");
        modelParentTrans.anchoredPosition = startPos;
        //食物的组
        parametData = UPanelBase<GameUI>.Instance.parametData;
        npcMgr = UPanelBase<GameUI>.Instance.npcMgr;
        levelMgr = UPanelBase<GameUI>.Instance.levelMgr;
        //npc订单食物的VO对象
        foodGroup = UPanelBase<GameUI>.Instance.stuffMgr.GetFoodGroup(ind);
        //金币对象添加
        goldVo = UPanelBase<GameUI>.Instance.stuffMgr.GetFoodGoldVO(ind);
        //好感度对象添加
        favorVo = UPanelBase<GameUI>.Instance.stuffMgr.GetNpcFoodFavorVO(ind);
        //判断关卡性质
        isEndlessLevel = levelMgr.UData().specialLevel;
        slider = foodGroup.GetFoodSlider();
        sliderparent = foodGroup.GetSliderParent();
        slider[0].fillAmount = 1;
        slider[1].fillAmount = 1;
        foodBg = foodGroup.GetFoodBg();
        curGoldNum = 0;
        levelTarget = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelWinTarget(levelMgr.UData());
    }

    //显示模型
    public void ShowModel()
    {
        modelVO.ShowModel(modelParentTrans, this);
        isCanShowFavor = false;//是否可以显示表情，npc出现一段时间后
        isGetAllFood = false;//顾客是否获取所有食物
        audioWaitTime = 4;
        waitAudioName = modelVO.data.waitAudio;
        // The level-adjusted wait is computed first and then scaled by the skill, so the skill
        // also applies to endless reductions.
        waitTime = CalculateNPCWaitTime();
        waitTime = CalculateSkillAddWaitTime(waitTime);
        // angerTime is scaled by the same ratio as the wait. With table anger 6, table wait 20 and
        // a computed wait of 30, angerTime becomes 9.
        angerTime = modelVO.data.angerTime / modelVO.data.waitTime * waitTime;//顾客生气时间
        isIgnoreAnger = modelVO.data.ignoreAnger;//是否无视生气状态
    }

    //获取加速技能添加时间顾客可等待时间
    float CalculateSkillAddWaitTime(float initTime)
    {
        UDataSkill addWaitTimeSkillData = DortanorInstanceEasy<LevelInfoManager>.Instance.GetGameSkillData(SkillType.Add_WaitTime);
        if (addWaitTimeSkillData == null)
            return initTime;
        // An effectVal of 0.2 lengthens the wait to 1.2 times the base.
        return initTime * (1 + addWaitTimeSkillData.effectVal);
    }

    //计算顾客可等待的时间
    float CalculateNPCWaitTime()
    {
        UDataLevel levelData = levelMgr.UData();
        // The base wait is the NPC's table wait plus the level's waveTime. Non-endless levels
        // return it unchanged.
        float waitTime = modelVO.data.waitTime + levelData.waveTime;
        if (isEndlessLevel == false)
            return waitTime;
        UDataEndLessLevel endlessData = DataManagerLevel.GetEndLessData(levelData.level);
        if (endlessData == null)
        {
            DortanorLog.Error("查找不到无尽关数据");
            return 0;
        }
        int settingNum = endlessData.startReduce;
        if (settingNum > npcMgr.TotleNpcNum)
        {
            return waitTime;
        }

        int reduceNpcCnt = endlessData.invertCnt;
        float reduceSeconds = endlessData.reduceTime;
        // The wait shrinks by reduceTime for each full group of invertCnt customers past
        // startReduce, then by one more second, and never goes below minTime. For example, with a
        // base of 25, startReduce 10, 16 customers, invertCnt 3 and reduceTime 2, there are 2
        // groups, and 25-4-1 gives 20.
        int reduceGroup = ((npcMgr.TotleNpcNum - settingNum) / reduceNpcCnt);
        float totleReduceTime = reduceGroup * reduceSeconds;


        totleReduceTime = waitTime - totleReduceTime - 1;

        float minTime = endlessData.minTime;
        if (totleReduceTime < minTime)
            totleReduceTime = minTime;

        return totleReduceTime;
    }
    //获取进度条的时间
    public float GetSliderTime()
    {
        // A value of 1 is full patience and 0 means it is used up.
        return slider[1].fillAmount;
    }
    //获取模块坐标信息
    Vector2 GetPos(string markerName)
    {
        RectTransform markerTrans = DortanorMonoUtil.Find<RectTransform>(modelParentTrans, markerName);
        Vector2 pos = modelParentTrans.anchoredPosition + markerTrans.anchoredPosition;
        //Npc结束位置，特殊适配2:1的屏幕,其他屏幕也需要往左移一段距离让Npc出现在正确的位置
        if (markerName == "End")
        {
            // Screens within 0.01 of a 2:1 ratio, such as 2160x1080, move the end point 50 units
            // to the left.
            float width_height_rate = (float)UnityEngine.Screen.width / UnityEngine.Screen.height;
            if (Mathf.Abs(width_height_rate - 2) <= 0.01f)
                pos = modelParentTrans.anchoredPosition + markerTrans.anchoredPosition + new Vector2(-50, 0);

        }
        GameObject.Destroy(markerTrans.gameObject);
        return pos;
    }
    //设置顾客获的食物
    public void SetNPCGetFood()
    {
        UPanelBase<GameUI>.Instance.npcMgr.setOrderNum = 1;
        // This gives back patience by reducing elapsed time by NPCBackHpPercent of the whole wait,
        // never below 0. With a wait of 30, a percent of 0.2 and 10 seconds elapsed, the elapsed
        // time drops to 4.
        curWaitTime -= waitTime * UPanelBase<GameUI>.Instance.NPCBackHpPercent;
        if (curWaitTime < 0)
            curWaitTime = 0;
        foodGroup.SetFoodGroupAnim();
        //食物完成后，播放音频
        USoundManager.Play("单个订单完成");
        modelVO.PlaySpineFaceEmoji(SpineFaceEmoji.EatFood);
        //1秒后变为正常的面部表情
        DOVirtual.DelayedCall(1f, () =>
            {
                SetNPCFaceEmoji();
            });

    }

    //订单完成设置表情
    void SetNPCFaceEmoji()
    {
        if (modelVO == null)
            return;
        switch (state)
        {
            case NPCState.ENTER:
                modelVO.PlaySpineFaceEmoji(SpineFaceEmoji.Normal);
                break;
            case NPCState.WAIT:
                modelVO.PlaySpineFaceEmoji(SpineFaceEmoji.Normal);
                break;
            case NPCState.AngerLeave:
                modelVO.PlaySpineFaceEmoji(SpineFaceEmoji.Anger);
                break;
            case NPCState.AngerWait:
                modelVO.PlaySpineFaceEmoji(SpineFaceEmoji.UnHappy);
                break;
            case NPCState.happyLeave:
                modelVO.PlaySpineFaceEmoji(SpineFaceEmoji.HeapLeave);
                break;
            case NPCState.GetFood:
                modelVO.PlaySpineFaceEmoji(SpineFaceEmoji.EatFood);
                break;
        }
    }

    //npc获得所有食物
    public void SetNPCGetAllFood()
    {

        UPanelBase<GameUI>.Instance.npcMgr.setOrderNum = 1;
        // Gold is fixed at the moment of completion. isGetAllFood then sends WAIT or AngerWait to
        // happyLeave on the next Update.
        curGoldNum = CalculateNpcGetGoldCnt();
        //音频:订单完成
        USoundManager.Play("订单完成");

        isGetAllFood = true;
    }

    //设置点击的时间使进度条进度变满
    public void SetWaitTimeFull(float fillCnt = 0)
    {
        // With the default of 0 the elapsed time resets and the bar refills completely.
        curWaitTime = fillCnt;
        foodGroup.SetFoodGroupAnim();
    }

    public void SaveCurNpcFoodList(List<int> foodList)
    {
        this.foodList = foodList;
        if (foodList == null || foodList.Count <= 0)
        {
            DortanorLog.Error("食物数组为空:");
        }
    }
    //设置NPC当前状态以及做状态对应的操作
    public void SetState(NPCState state)
    {
        // The state is assigned before the branches, so even an early return leaves it set.
        this.state = state;
        if (this.state == NPCState.NONE)
        {
            npcMgr.HideNPC(this);
        }
        else if (this.state == NPCState.ENTER)
        {
            // ENTER clears the gold and timers of the customer who used this seat before and
            // restores the full bar.
            curGoldNum = 0;
            curWaitTime = 0;
            stateTime = 0;
            NpcCanLeave = true;
            //设置初始信息
            slider[1].gameObject.SetActive(true);
            foodBg.gameObject.SetActive(false);
            sliderparent.gameObject.SetActive(true);
            slider[1].fillAmount = 1f;
            slider[0].fillAmount = 1f;
            modelVO.SpineAnimChange(SpineAnimName.walk.ToString());
        }
        else if (this.state == NPCState.WAIT)
        {
            USoundManager.Play("叮_新顾客进入看菜单动作结束后播放");
            string audio = modelVO.data.waitAudio;
            PlayAudio(audio);
        }
        else if (this.state == NPCState.AngerWait)
        {
            npcMgr.setNpcAngerNum = 1;
            npcMgr.angerModelObj = modelVO.modelObj;
        }
        else if (this.state == NPCState.AngerLeave)
        {
            // When leaving is blocked, the leave actions and the face update below are skipped.
            if (!NpcCanLeave)
                return;

            modelVO.SetSpineOrderInLayer(NPCLayer.Back);
            modelVO.SpineAnimChange(SpineAnimName.walk.ToString());
            stateTime = 0;
            foodGroup.Hide();
            levelMgr.DelectNpcLeaveFoodList(foodList);

            if (favorVo != null)
                favorVo.SetFavorInit(false);
            DisPlayGold();

        }
        else if (this.state == NPCState.happyLeave)
        {
            modelVO.SetSpineOrderInLayer(NPCLayer.Back);
            modelVO.SpineAnimChange(SpineAnimName.walk.ToString());
            string audio = modelVO.data.eatAudio;
            PlayAudio(audio);
            npcMgr.IsCheckWin(false);
            stateTime = 0;
            foodGroup.Hide();
            levelMgr.DelectNpcLeaveFoodList(foodList);
            // Favor counts only if at least half of the patience bar is left. ShowFavorFly uses
            // the same threshold.
            if (slider[1].fillAmount >= 0.5f)
                UPanelBase<GameUI>.Instance.npcMgr.setFavorNum = 1;
            DisPlayGold();
            if (favorVo != null)
                ShowFavorFly();
        }
        SetNPCFaceEmoji();
    }

    void PlayAudio(string audioName)
    {
        if (string.IsNullOrEmpty(audioName))
            return;
        DortanorInstanceEasy<SoundManager>.Instance.PlayGuideSound(audioName);
    }

    //设置好感度的飞行
    public void ShowFavorFly()
    {
        bool isMore = slider[1].fillAmount >= 0.5f;
        if (levelTarget == LevelWinCondition.FavorNum && isMore)
            favorVo.SetFavorFlyAnim(UPanelBase<GameUI>.Instance.targetImg.transform);
    }


    //设置金币飞行效果
    void DisPlayGold()
    {
        // With no gold the animation is skipped, but OnGoldFlyEnd still runs so the leave counters
        // update.
        if (curGoldNum <= 0)
        {
            OnGoldFlyEnd();
            return;
        }
        if (goldVo == null)
            DortanorLog.Error("查找不到金币的数据");
        goldVo.SetFoodGoldAnim(curGoldNum);
        OnGoldFlyEnd();
    }

    //金币飞行结束,执行的逻辑
    void OnGoldFlyEnd()
    {
        // A happy leave reports its gold. An angry leave reports the model and a leave count. Both
        // count toward npcLeaveAllNum.
        if (state == NPCState.happyLeave)
        {
            UPanelBase<GameUI>.Instance.npcMgr.setGoldNum = curGoldNum;
        }
        else
        {
            npcMgr.SetLeaveModelObj = modelVO.modelObj;
            npcMgr.setNpcLeaveNum = 1;
        }
        npcMgr.npcLeaveAllNum = 1;
        // The gold starts flying 0.9 seconds later, and OnFlyEnd runs when it arrives. With no
        // gold, OnFlyEnd runs at once.
        if (curGoldNum > 0)
            DOVirtual.DelayedCall(0.9f, () =>
                {
                    goldVo.SetGoldFlyAnim(UPanelBase<GameUI>.Instance.targetImg.transform, OnFlyEnd);
                });
        else
            OnFlyEnd();
    }


    private void OnFlyEnd()
    {
        elevelType type = npcMgr.LevelType;
        // Levels won by customer count check that target first, and then the general win check
        // runs.
        if (type == elevelType.NpcCnt)
            UPanelBase<GameUI>.Instance.npcMgr.CheckGameWin(eItemType.Target_NotEnought);
        npcMgr.IsCheckWin(true);
    }
    //更新进度条等信息
    public void Update(float dt)
    {
        stateTime += dt;
        // isCalm stays true while the remaining time is at least
        // angerTime, and in that state the bar shows, not foodBg.
        bool isCalm = waitTime - curWaitTime >= angerTime;
        switch (state)
        {
            case NPCState.NONE:
                {

                    break;
                }
            case NPCState.ENTER:
                // For the guide, the first eligible customer appears at the end position at once.
                // That path skips the walk and the gold flight and goes straight to
                // OnStateChangeEnd.
                if (DortanorInstanceEasy<GuideDataManager>.Instance.CheckNPCIsEnterGame() && NPCVO.moveNum == 0)
                {
                    NPCVO.moveNum += 1;
                    this.modelParentTrans.anchoredPosition = endPos;
                    //音频:叮
                    UPanelBase<GameUI>.Instance.FlushNPCNum();
                    SetState(NPCState.WAIT);
                    modelVO.SpineAnimChange(SpineAnimName.stand.ToString());
                    modelVO.SetSpineOrderInLayer(NPCLayer.Wait);
                    OnStateChangeEnd();
                    return;
                }
                // Endless levels walk in half of npcMoveTime. Vector2.Lerp clamps its factor, so
                // overshooting time stays at endPos.
                float time = isEndlessLevel ? parametData.npcMoveTime / 2 : parametData.npcMoveTime;
                this.modelParentTrans.anchoredPosition = Vector2.Lerp(startPos, endPos, stateTime / time);
                //状态时间计时超过时间，则切状态
                if (stateTime >= time)
                {
                    //音频:叮
                    UPanelBase<GameUI>.Instance.FlushNPCNum();
                    SetState(NPCState.WAIT);
                    modelVO.SpineAnimChange(SpineAnimName.stand.ToString());
                    modelVO.SetSpineOrderInLayer(NPCLayer.Wait);
                    // Endless levels show the order as soon as the customer arrives. Other levels
                    // wait for OnStateChangeEnd, which may run only after the gold flight.
                    if (isEndlessLevel)
                        foodGroup.Show();

                    // While goldVo reports false, its flight plays first, and OnStateChangeEnd
                    // runs as its completion callback.
                    if (!goldVo.GetGoldState())
                        goldVo.SetGoldFlyAnim(UPanelBase<GameUI>.Instance.targetImg.transform, OnStateChangeEnd);
                    else
                        OnStateChangeEnd();

                }
                break;
            case NPCState.AngerWait:
                // The bar advances before the checks, so they see this frame's values.
                OnSliderProcess(dt, isCalm);
                if (isGetAllFood)
                {
                    SetState(NPCState.happyLeave);
                    return;
                }
                // A patience refund can return the customer to WAIT. Otherwise the customer leaves
                // angry once the bar is at or below 0.01, if leaving is allowed.
                if (isCalm)
                    SetState(NPCState.WAIT);
                else if (slider[1].fillAmount <= 0.01f && NpcCanLeave)
                    SetState(NPCState.AngerLeave);
                break;
            case NPCState.WAIT:
                OnSliderProcess(dt, isCalm);
                //检查npc是否已拿走所有食物                
                if (isGetAllFood)
                {
                    SetState(NPCState.happyLeave);
                    return;
                }

                // This keeps a calm customer calm, and switches to AngerWait once the remaining
                // time is below angerTime while some bar is left.
                if (slider[1].fillAmount > 0.01f && !isCalm)
                    SetState(NPCState.AngerWait);
                break;
            case NPCState.AngerLeave:
            case NPCState.happyLeave:
                {
                    float endTime = isEndlessLevel ? parametData.npcMoveTime / 2 : parametData.npcMoveTime;
                    // The customer walks back from the end to the start, mirrored, and NONE hides
                    // them once the walk time has passed.
                    this.modelParentTrans.anchoredPosition = Vector2.Lerp(endPos, startPos, stateTime / endTime);
                    modelVO.SetModelRoate();
                    if (stateTime >= endTime)
                    {
                        SetState(NPCState.NONE);
                    }
                    break;
                }
            default:
                break;
        }

        //随机播放Npc的音频
        if (!string.IsNullOrEmpty(waitAudioName) && state != NPCState.NONE)
        {
            audioWaitTime -= Time.deltaTime;
            if (slider[1].fillAmount <= 0.5f && audioWaitTime < 0)
            {

                // For integers, Random.Range(-1, 1) returns -1 or 0, so the next mutter comes 3 or
                // 4 seconds later. It plays only while the bar is at half or less.
                int randomVal = UnityEngine.Random.Range(-1, 1);
                audioWaitTime = 4 + randomVal;
                DortanorInstanceEasy<SoundManager>.Instance.PlayRoleAudio(waitAudioName);
            }
        }
    }

    void OnSliderProcess(float dt, bool isCalm)
    {
        // The bar freezes during the guide and once all food has arrived.
        if (PlayerDataManager.isInGuide || isGetAllFood)
            return;
        curWaitTime += dt;
        // Both bars show the same fraction: with a wait of 30 and 12 seconds elapsed, both read
        // 0.6. isCalm only picks which one is visible.
        slider[1].fillAmount = 1 - curWaitTime / waitTime;
        slider[0].fillAmount = 1 - curWaitTime / waitTime;
        slider[1].gameObject.SetActive(isCalm);
        foodBg.gameObject.SetActive(!isCalm);
        //传入位置信息，因为是Vo，其中的job和ind是变量，显示可能出现错误
        if (levelTarget == LevelWinCondition.FavorNum && isCanShowFavor)
            favorVo.SetFavorInit(slider[1].fillAmount >= 0.5f);
    }

    //状态改变后执行的方法
    void OnStateChangeEnd()
    {
        // This runs once the customer is in place. Setting isCanShowFavor here starts the
        // per-frame favor updates in OnSliderProcess.
        if (levelTarget == LevelWinCondition.FavorNum)
            favorVo.SetFavorInit(true);
        if (!isEndlessLevel)
            foodGroup.Show();
        isCanShowFavor = true;
        //出顾客音频
        USoundManager.Play("出顾客");
    }
    //计算连击金币的数值
    int CalculateNpcGetGoldCnt()
    {
        int hitNum = npcMgr.GetDoubleHitNum;
        float goldNum = 0;
        // Gold scales with the share of patience left, which never goes below goldTargetPercent.
        // For example, an order worth 100 with 40% left and a target percent of 0.3 gives 40. A
        // streak of 3 with percentAdd 1.5 raises it to 60 and records 20 as the bonus. A
        // DoubleGold effectVal of 2 then gives 120, and SpecialRate multiplies last before
        // truncation.
        float percent = (waitTime - curWaitTime) / waitTime;
        if (percent <= UPanelBase<GameUI>.Instance.goldTargetPercent)
            percent = UPanelBase<GameUI>.Instance.goldTargetPercent;
        goldNum = foodGroup.GetOrderGoldNum() * percent;
        if (hitNum >= 2)
        {
            DoubleData[] doubleDataArr = UPanelBase<GameUI>.Instance.doubleDataArr;
            if (doubleDataArr != null)
            {
                // The streak is capped at maxDoubleHit and used as a one-based index into
                // doubleDataArr.
                if (hitNum > GameConstData.maxDoubleHit)
                    hitNum = GameConstData.maxDoubleHit;
                DoubleData data = doubleDataArr[hitNum - 1];
                float rate = data.percentAdd;
                npcMgr.DoubleGoldNum = goldNum * (rate - 1);
                goldNum = goldNum * rate;
            }
        }
        UDataSkill skillDoublePower = DortanorInstanceEasy<LevelInfoManager>.Instance.GetGameSkillData(SkillType.DoubleGold);
        if (skillDoublePower != null)
            goldNum *= skillDoublePower.effectVal;

        goldNum *= DortanorInstanceEasy<LevelInfoManager>.Instance.SpecialRate;
        return (int)goldNum;
    }
}
