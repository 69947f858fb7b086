/*
 * One food slot: variant GameObjects of which at most one is active, an optional burnt "stick"
 * object, and a chain of StuffTimeModel timers. Add timers with AddTimeModel before calling
 * AddStuffTrans, because AddStuffTrans only wires tint images when timers exist. SetStuffActive
 * picks a variant and starts the first timer. TimeComplete, called back by each timer, moves the
 * state from MAKE_TIME to COMPLETE, then to FAIL_TIME and DISUSE. OnFoodMackEnd fires when a make
 * timer ends and no timer follows it. On failure the food is hidden and the burnt object is handed
 * to the NPC manager.
 */
using DG.Tweening;
using DG.Tweening.Core;
using Dortanor;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class StuffItemVO
{
    private UDataStuff stuffData = null;
    private List<UnityEngine.GameObject> stuffObjList;
    private List<Transform> numTranList = new List<Transform>();
    private Transform stickTran = null;
    private StuffItemState itemState;
    private List<StuffTimeModel> timeModelList;
    private int itemInd;
    private Image ripeJuick = null;
    private Action OnFoodMackEnd = null;
    public List<StuffTimeModel> GettimeModelList()
    {
        return timeModelList;
    }
    /// <summary>
    /// stuffData may be null; TimeComplete then skips the audio swap.
    /// </summary>
    public StuffItemVO(UDataStuff stuffData,Action foodMack=null)
    {
        this.stuffData = stuffData;
        OnFoodMackEnd = foodMack;
        numTranList.Clear();
        stuffObjList = new List<GameObject>();
    }
    public int GetItemInd()
    {
        return itemInd;
    }
    public void AddStuffNumTrans(Transform trans)
    {
        numTranList.Add(trans);
    }
    public void SetNumTransAnim(int index)
    {
        if (numTranList == null || numTranList.Count <= 0)
            return;
        // Only the first number transform is animated; index is not used.
        Transform tran = numTranList[0];
        if (tran == null)
            return;
        var dotween = tran.GetComponent<DOTweenAnimation>();
        if (dotween != null)
            dotween.DORestart();
    }
    public void SetStickTrans(Transform trans)
    {
        if(trans ==null)
        {
            DortanorLog.Error("查找不到糊的组件");
        }
        stickTran = trans;
    }
    /// <summary>
    /// A child whose name starts with the Stuff_ tag and splits into exactly two parts is the base
    /// image, which is shown. One with three or more parts is the ripe overlay, which is hidden. If
    /// several children match, the last one wins. Timer 0 tints the base image, later timers tint
    /// the ripe image, and the ripe image is kept so it can be shown when the food is done.
    /// </summary>
    public void AddStuffTrans(Transform trans)
    {
        stuffObjList.Add(trans.gameObject);
        if (timeModelList == null || timeModelList.Count <= 0) return;
        Image img = null;
        Image ripeImg = null;
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform child = trans.GetChild(i);
            if (!child.name.StartsWith(StuffItemBase.TAG_STUFF)) continue;
            string[] valueArr = child.name.Split('_');
            if (valueArr.Length < 2) continue;
            if(valueArr.Length ==2)
            {
                child.gameObject.SetActive(true);
                img = child.GetComponent<Image>();
            }
            else
            {
                child.gameObject.SetActive(false);
                ripeImg = child.GetComponent<Image>();
            }
        }

        for (int i = 0; i < timeModelList.Count; i++)
        {
            if (i == 0)
                timeModelList[i].SetGradualImage(img);
            else
                timeModelList[i].SetGradualImage(ripeImg);
        }

        ripeJuick = ripeImg;
    }

    public void ChangeFoodImage(Transform itemTrans)
    {
        DortanorInstanceEasy<GameLvUpManager>.Instance.ChangeFoodImage(itemTrans);
    }

    /// <summary>
    /// A negative ind hides every variant and sets the state to NONE. With showTime false the
    /// timers are left alone, but the state is still set.
    /// </summary>
    public void SetStuffActive(int ind,bool isSpecial =false, bool showTime=true)
    {
        itemInd = ind;
        for (int i = 0; i < stuffObjList.Count; i++)
        {
            stuffObjList[i].SetActive(i == ind);
        }
        if(ind<0)
        {
            itemState = StuffItemState.NONE;
        }
        else
        {
            itemState = StuffItemState.MAKE_TIME;
        }

        // The state here can only be NONE or MAKE_TIME, so the stick object ends up hidden.
        if (stickTran !=null)
            stickTran.gameObject.SetActive(itemState == StuffItemState.DISUSE);
        if (showTime)
            SetTimeModelActive(ind>=0, isSpecial);
    }
    public StuffItemState GetItemState()
    {
        return itemState;
    }

    private void SetTimeModelActive(bool isActive,bool isSpecial = false)
    {
        if (timeModelList == null || timeModelList.Count == 0) return;
        if (isActive)
        {
            itemState = StuffItemState.MAKE_TIME;
            if (ripeJuick!=null)
                ripeJuick.gameObject.SetActive(false);
            // Only the first timer starts here; TimeComplete starts the next one when each timer
            // ends.
            timeModelList[0].Restart(isSpecial);
            
        }
        else
        {
            itemState = StuffItemState.NONE;
            for (int i = 0; i < timeModelList.Count; i++)
            {
                timeModelList[i].Hide();
            }
        }
    }

    /// <summary>
    /// Each timer's index equals its position in the list, and TimeComplete uses that to find the
    /// next timer. The order of calls sets the chain, for example MAKE followed by FAIL.
    /// </summary>
    public void AddTimeModel(Transform trans, float timeTotal, StuffTimeModelType modelType)
    {
        if (timeModelList == null)
            timeModelList = new List<StuffTimeModel>();
        StuffTimeModel model = trans.gameObject.AddComponent<StuffTimeModel>();
        model.Init(timeModelList.Count, modelType, timeTotal, TimeComplete);
        timeModelList.Add(model);
    }
    
    public List<StuffTimeModel> GetStuffTimeModel()
    {
        return timeModelList;
    }

    private void TimeComplete(int ind)
    {
        StuffTimeModel tm = timeModelList[ind];
        tm.Hide();

        if (stuffData != null)
        {
            DortanorInstanceEasy<SoundManager>.Instance.RemoveStuffAudio(stuffData.cookAudio);
            DortanorInstanceEasy<SoundManager>.Instance.PlayStuffAudio(stuffData.countDownAudio);
        }
        if(stickTran !=null)
            stickTran.gameObject.SetActive(tm.modelType == StuffTimeModelType.FAIL);
        if (tm.modelType == StuffTimeModelType.MAKE)
        {
            itemState = StuffItemState.COMPLETE;
            ind++;
            if (timeModelList.Count > ind)
            {
                StuffTimeModel next = timeModelList[ind];
                bool activeRedState = false;
                // At level 10, the first follow-on timer of the level uses up ripeTimes. If the
                // guide is running, that timer also gets the short 0.5-second run.
                if(UPanelBase<GameUI>.Instance.levelMgr.UData().level == 10 && StuffItemBase.ripeTimes ==0)
                {
                    StuffItemBase.ripeTimes++;
                    activeRedState = PlayerDataManager.isInGuide;
                }
                next.Restart(activeRedState);
                // The food is ready but will burn when this next timer ends.
                itemState = StuffItemState.FAIL_TIME;
            }
            else
            {
                // The last timer was a make timer with nothing after it, so the ripe overlay is
                // shown and the owner is told the food is done.
                if(ripeJuick !=null)
                    ripeJuick.gameObject.SetActive(true);
                if (OnFoodMackEnd != null)
                    OnFoodMackEnd();
            }

        }
        else if (tm.modelType == StuffTimeModelType.FAIL)
        {
            for (int i=0;i < stuffObjList.Count;i++)
                stuffObjList[i].SetActive(false);
            itemState = StuffItemState.DISUSE;
            // The NPC manager takes the burnt object. It uses the stick object if there is one,
            // otherwise the first variant.
            UPanelBase<GameUI>.Instance.npcMgr.foodStickNum = 1;
            if(stickTran !=null)
                UPanelBase<GameUI>.Instance.npcMgr.foodSticlObj = stickTran.gameObject;
            else
            {
                if(stuffObjList.Count > 0)
                    UPanelBase<GameUI>.Instance.npcMgr.foodSticlObj = stuffObjList[0];//如果第一个是变色效果的话
            }
                
            USoundManager.Play("煮食物_食物糊掉");
        }
    }
}
