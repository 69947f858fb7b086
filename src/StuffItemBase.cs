/*
 * Base controller for one food item bound to a StuffBindVO. Init must run first: it stores the
 * binding, takes the stuff manager and parameters from the GameUI panel, resets the static
 * ripeTimes, and then calls the OnInit hook for subclasses. Level, count and make time come from
 * player data, limited by the item's configured maximums. AddBtnClick wires a button so a tap goes
 * through the virtual CheckBtnClick and then the manager's StuffClick. On success it swaps the
 * audio and calls OnMoveCallback; on failure it replays a shake tween, and may also replay one on
 * a linked earlier item. ShowNextStuff picks a slot and shows a food variant in it.
 */
using Dortanor;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StuffItemBase
{
    /// <summary>
    /// Child-name tags. TAG_CLICK_BTN is used to find the button here, and StuffItemVO matches
    /// TAG_STUFF as a name prefix.
    /// </summary>
    public const string TAG_LV = "LV_";
    public const string TAG_CLICK_BTN = "ClickBtn";
    public const string TAG_NUM = "Num_";
    public const string TAG_STUFF = "Stuff_";
    public const string TAG_STUFF_MAKE = "TimeMake";
    public const string TAG_TIME_FAIL = "TimeFail";
    public const string TAG_STICK = "Stick";
    public const string TAG_BG = "BG";
    public const string TAG_RIPE = "Ripe";
    public const string TAG_LOCK = "lock";
    protected StuffBindVO bindVO;
    protected LevelStuffMgr stuffMgr;
    protected Transform trans;
    protected GameUIParametData parametData;
    protected int BBQTime = 0;

    /// <summary>
    /// Static, so it is shared by every item and reset by every Init. StuffItemVO uses it so the
    /// level-10 guide shortcut fires once.
    /// </summary>
    public static int ripeTimes = 0;
    protected int GetLevel()
    {
        int lv = PlayerDataManager.GetStuffLv(bindVO.stuffData);
        // For example, with levelMax 3 a stored level of 0 gives 1 and a stored level of 5 gives
        // 3.
        return Mathf.Clamp(lv,1, bindVO.stuffData.levelMax);
    }
    protected int GetNum()
    {
        int maxNum = bindVO.stuffData.countMax;
        return Mathf.Clamp(PlayerDataManager.GetStuffNum(bindVO.stuffData), 1, maxNum);
    }
    /// <summary>
    /// makeTime holds one number per level, separated by semicolons, and a single 0 means no wait.
    /// With "5;4;3", level 2 gives 4 and level 0 or below gives 5. Unlike GetLevel, the level is
    /// not clamped here, and int.Parse throws on text that is not a number.
    /// </summary>
    protected int GetMackTime()
    {
        string[] timeArr = bindVO.stuffData.makeTime.Split(';');
        if (!(timeArr.Length > 0)) DortanorLog.Error("制造时间错误");
        if (timeArr.Length == 1 && int.Parse(timeArr[0]) == 0)
            return 0;
        int lv = PlayerDataManager.GetStuffLv(bindVO.stuffData);
        if (lv <=0) return int.Parse(timeArr[0]);
        return int.Parse(timeArr[lv - 1]);
    }
    public void Init(StuffBindVO bindVO,StuffModelType modelType)
    {
        stuffModelType = modelType;
        this.BBQTime = 0;
        ripeTimes = 0;
        this.bindVO = bindVO;
        stuffMgr = UPanelBase<GameUI>.Instance.stuffMgr;
        trans = bindVO.trans;
        parametData = UPanelBase<GameUI>.Instance.parametData;
        OnInit();
    }
    protected virtual void OnInit()
    {

    }
    protected void AddBtnClick(Transform btnParent, int ind)
    {
        Button btn = DortanorMonoUtil.Find<Button>(btnParent, TAG_CLICK_BTN);
        // The lambda captures ind, and CheckBtnClick takes it by ref, so a change an override
        // makes carries into every later click on this button.
        btn.onClick.AddListener(() =>
        {
            bool isClick = false;
            if (CheckBtnClick(ref ind,btn.transform))
            {
                StuffBindVO stuffVO = null;
                // On success StuffClick may fill stuffVO with the target binding, whose cook audio
                // then plays.
                bool result = stuffMgr.StuffClick(bindVO, ind, btn.transform, ref stuffVO);
                if (result)
                {
                    isClick = true;
                    OnMoveCallback(ind);
                    string audioName = bindVO.stuffData.countDownAudio;
                    DortanorInstanceEasy<SoundManager>.Instance.RemoveStuffAudio(audioName);
                    if (stuffVO != null)
                    {
                        string cookName = stuffVO.stuffData.cookAudio;
                        DortanorInstanceEasy<SoundManager>.Instance.PlayStuffAudio(cookName);
                    }
                    if (!PlayerDataManager.closeGuide)
                        UPanelBase<GameUI>.Instance.guideCnt = 0;
                }
                else
                {
                    // A rejected click replays the DOTween animation on the button's parent as
                    // feedback.
                    var dotween = btnParent.GetComponent<DG.Tweening.DOTweenAnimation>();
                    if (dotween != null)
                        dotween.DORestart();
                    SetLinkageLogic();
                }
                // Also set to false below when CheckBtnClick rejects the tap.
                PlayerDataManager.isCanClick = result;
            }
            else  PlayerDataManager.isCanClick = false;

            // isClick becomes true only when StuffClick succeeded, so that case alone picks the
            // first sound.
            string enableName = isClick ? "点击有效" : "点击无效";
            USoundManager.Play(enableName);
        });
    }
    
    /// <summary>
    /// Only for the 单品多个 model type. It finds the stuff that precedes this one and, if that stuff
    /// has a binding, replays its tween as well, so both items shake.
    /// </summary>
    private void SetLinkageLogic()
    {
        StuffModelType modelType = bindVO.modelType;
        if (modelType == StuffModelType.单品多个)
        {
            UDataStuff prevStuff = DortanorInstanceEasy<StuffDataManager>.Instance.FindCurStuffLastStuff(bindVO.stuffData.id);
            if (prevStuff != null)
            {
                Dictionary<int, StuffBindVO> bindVODic = UPanelBase<GameUI>.Instance.stuffMgr.GetFoodStuffbindVODic();
                StuffBindVO prevBindVO;
                if (bindVODic.TryGetValue(prevStuff.id, out prevBindVO))
                {
                    var dotween = prevBindVO.item.trans.GetComponent<DG.Tweening.DOTweenAnimation>();
                    if (dotween != null)
                        dotween.DORestart();
                }
            }
        }
    }
    protected StuffModelType stuffModelType = StuffModelType.空;
    /// <summary>
    /// By default every tap passes. Overrides can refuse it or change ind.
    /// </summary>
    protected virtual bool CheckBtnClick(ref int ind,Transform tran = null)
    {
        return true;
    }
    protected virtual void OnMoveCallback(int ind)
    {

    }
    public virtual void OnLevelUpBackFun()
    {

    }
    public virtual void OnStuffLvUpEffectNext(UDataStuff stuffData)
    {

    }
    /// <summary>
    /// For 特殊单品多个, every slot is reset to variant 0 with no timer started, and the method returns
    /// true. Otherwise an ind of 0 puts the raw variant in the first empty slot. Any other ind
    /// upgrades the first finished slot whose current food key is a prefix of the new key and
    /// exactly six characters shorter. Returns false when no slot qualifies.
    /// </summary>
    public bool ShowNextStuff(int ind)
    {
        int itemCount = bindVO.GetItemCount();
        if (stuffModelType == StuffModelType.特殊单品多个)
        {
            for (int i=0;i < itemCount; ++i)
            {
                StuffItemVO itemVo = bindVO.GetItemVO(i);
                itemVo.SetStuffActive(0, false, false);
            }
            return true;
        }
        else
        {
            for (int i = 0; i < itemCount; i++)
            {
                StuffItemVO itemVo = bindVO.GetItemVO(i);
                if (ind == 0)
                {
                    if (itemVo.GetItemState() != StuffItemState.NONE)
                        continue;
                }
                else
                {
                    if (itemVo.GetItemState() != StuffItemState.COMPLETE)
                        continue;
                    List<KeyValuePair<string, int>> foodList = bindVO.stuffVO.foodList;
                    string key = foodList[itemVo.GetItemInd()].Key;
                    string newKey = foodList[ind].Key;
                    // For example, a current key of length 3 needs a new key of length 9 that
                    // starts with it.
                    if (key.Length + 6 != newKey.Length || !newKey.StartsWith(key)) continue;
                }
                // Pulses the number display, then shows variant ind and starts its first timer.
                itemVo.SetNumTransAnim(ind);
                itemVo.SetStuffActive(ind, showTime: true);
                return true;
            }
            return false;
        }
    }
}
