/*
 * Collects stuff records that levelled up during play. When GameLevelUpLogic runs, it applies each
 * record to the matching bound stuff in the game UI: it notifies that stuff, walks its nextStuff
 * chain, refreshes food sprites and updates make times for the new level. Records are added
 * through AddStuffData, which keeps one per id. GameLevelUpLogic sets the game state back to
 * Running on every exit, but clears the pending list only after a full pass. A separate effect
 * list hides transforms as they are added and shows them all at once in SetEffectTanActive.
 */
using UnityEngine;
using UnityEngine.UI;
using Dortanor;
using System.Collections.Generic;

/// <summary>
/// 游戏升级数据管理
/// </summary>
public class GameLvUpManager : DortanorInstanceEasy<GameLvUpManager>
{
    /// <summary>
    /// Pending level-up records, unique by id; GetGameLvUpData returns this same list, not a copy.
    /// </summary>
    private List<UDataStuff> stuffDataList = new List<UDataStuff>();
    private List<Transform> effectTranList = new List<Transform>();


    public void ClearDataList() {
        stuffDataList.Clear();
    }

    public List<UDataStuff> GetGameLvUpData() {
        return stuffDataList;
    }


    public void AddStuffData(UDataStuff data) {
        bool needAdd = true;
        // A record whose id is already pending is ignored, so the first one added is kept.
        for (int i = 0; i < stuffDataList.Count; i++) {
            if (stuffDataList[i].id == data.id) {
                needAdd = false;
                break;
            }
        }

        if (needAdd) {
            stuffDataList.Add(data);
        }
    }


    /// <summary>
    /// 游戏升级逻辑
    /// </summary>
    public void GameLevelUpLogic() {
        if (stuffDataList.Count <= 0) {
            UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Running, false, false);
            return;
        }
        List<StuffBindVO> bindList = UPanelBase<GameUI>.Instance.stuffMgr.GetStuffBindVOList();
        // Without a bind list the game resumes, but the pending records stay for a later call.
        if (bindList == null) {
            Debug.LogError("原料素材数据为空");
            UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Running, false, false);
            return;
        }
        for (int i= 0;i< stuffDataList.Count;i++) {
            StuffBindVO bindVO = null;
            bool isMatch = CheckStuffIsMatchStuffBindVO(bindList, stuffDataList [i],ref bindVO);
            
            // Records with no bound stuff of the same id are skipped.
            if (!isMatch) {
                
                continue;
            }
            bindVO.item.OnLevelUpBackFun();

  
            StuffBindVO nextbindVO = FindNextStuffBindData(bindVO);
            // Every stuff further down the nextStuff chain is told about the original stuff's
            // data, so for A -> B -> C both B and C receive A's data. The walk stops when an id is
            // at or below MIN_ID or is not found.
            while (nextbindVO != null) {
                nextbindVO.item.OnStuffLvUpEffectNext(bindVO.stuffData);

                nextbindVO = FindNextStuffBindData(nextbindVO);
                
            }

            //考虑到某个单品有食物的培养的单品，（nextbindVO==null 并且关联kid的类型是单品）
            if (nextbindVO == null && bindVO.modelType == StuffModelType.单品) {
                Dictionary<int, StuffBindVO> foodVODic = UPanelBase<GameUI>.Instance.stuffMgr.GetFoodStuffbindVODic();
                if (foodVODic.ContainsKey(bindVO.stuffVO.foodStuffId)) {
                    nextbindVO = foodVODic[bindVO.stuffVO.foodStuffId];
                    nextbindVO.item.OnStuffLvUpEffectNext(bindVO.stuffData);
                }

            }

            //食物替换找好逻辑
            CalculateStuffLevelUpFoodEffect(bindVO);


            //检查下是否需要更改培养时间
            CheckStuffLvUpEffectMackTime(bindVO);
        }

        UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Running, false, false);
        ClearDataList();

    }

    /// <summary>
    /// 检查素材等级提升时候的时间效果
    /// </summary>
    private void CheckStuffLvUpEffectMackTime(StuffBindVO bindVO) {
        string[] mackTimeStr =bindVO.stuffData.makeTime.Split(';');
        // makeTime holds one ';'-separated time per level, and a single 0 means no make time. With
        // "30;25;20" at level 2 the time is 25, and levels above levelMax use the levelMax entry.
        if (mackTimeStr.Length <= 0) return;
        if (mackTimeStr.Length == 1 && int.Parse(mackTimeStr[0]) == 0) return;
        int curLv = PlayerDataManager .GetStuffLv(bindVO.stuffData);
        if (curLv > bindVO.stuffData.levelMax) curLv = bindVO.stuffData.levelMax;
        // Level 0 has no entry and leaves the times unchanged.
        if (curLv <= 0) return;
        int mackTime = int.Parse(mackTimeStr[curLv - 1]);
        int stuffItemCnt = bindVO.GetItemCount();
        if (stuffItemCnt <= 0) return;
        // The time is written to every MAKE time model of every item of this stuff.
        for (int i = 0; i < stuffItemCnt; i++) {
            StuffItemVO vo = bindVO.GetItemVO(i);
            if (vo == null) continue;

            List<StuffTimeModel> timeModel = vo.GetStuffTimeModel();
            if (timeModel == null || timeModel.Count <= 0) continue;
            for (int j = 0; j < timeModel.Count; j++) {
                StuffTimeModel model =timeModel[j];
                if (model == null) continue;
                StuffTimeModelType curModelType = model.modelType;
                if (curModelType == StuffTimeModelType.MAKE) {
                    //更改培养时间
                    model.InitMackTime(mackTime);
                }

            }
        }

    }

    private void CalculateStuffLevelUpFoodEffect(StuffBindVO bindVO) {
        if (bindVO == null) return;
        int stfId = bindVO.stuffData.id;
        // Ids at or below MIN_ID are skipped. Otherwise every NPC food image and stick food image
        // is refreshed, not only the ones for this stuff.
        if (stfId <= UDataStuff.MIN_ID) return;

        Dictionary<int, List<RectTransform>> foodRectDic = UPanelBase<GameUI>.Instance.stuffMgr.FindFoodModelLib();
        ChangeNPCFood(foodRectDic);
        Dictionary<int, List<GameObject>> stickDic = UPanelBase<GameUI>.Instance.stuffMgr.FindStickFoodDic();
        ChangeStickFood(stickDic);

    }


    private void ChangeStickFood(Dictionary<int, List<GameObject>> stickDic) {
        if (stickDic == null || stickDic.Count <= 0) return;
        foreach (int stuffId in stickDic.Keys) {
            List<GameObject > objList = stickDic[stuffId];
            if (objList == null || objList.Count <= 0) continue;
            for (int i = 0;i< objList.Count;i++)
            ChangeFoodImage(objList [i].transform);

        }
    }


    private void ChangeNPCFood(Dictionary<int, List<RectTransform>> foodRectDic) {
        if (foodRectDic == null || foodRectDic.Count <= 0) return;
        foreach (int stuffId in foodRectDic.Keys) {
            List<RectTransform> rectTranList = foodRectDic[stuffId];
            if (rectTranList == null || rectTranList.Count <= 0) continue;
            for (int i = 0; i < rectTranList.Count; i++)
                ChangeFoodImage(rectTranList[i]);
        }
    }

    public void ChangeFoodImage( Transform itemTrans) {
        //查找下食物图片相关的GameObj
        int childCount = itemTrans.childCount;
        for (int j = 0; j < childCount; j++) {
            Transform trans = itemTrans.GetChild(j);
            // Only children whose names start with "Stuff_" are food images. "Stuff_12" takes id
            // 12 and its last-level sprite, while a name with three or more parts takes the third
            // part as the id and uses its ripe sprite. A non-numeric id makes int.Parse throw.
            if (!trans.name.StartsWith("Stuff_")) continue;
            string[] strArr = trans.name.Split('_');
            if (strArr.Length < 2) continue;
            int stuffId = 0;
            string foodSp = string.Empty;
            if (strArr.Length == 2) {
                //--------nextFood
                stuffId = int.Parse(strArr[1]);
                foodSp = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffLvLastSprite(stuffId);
            }
            else {
                //--------nextStuff
                stuffId = int.Parse(strArr[2]);
                foodSp = DortanorInstanceEasy<StuffDataManager>.Instance.GetStuffGameRipeSprite(stuffId);

            }




            Image img = trans.GetComponent<Image>();
            if (img != null) LoadSpriteManager.LoadSpriteByName(img, foodSp, false);
            // A missing sprite name is logged with the stuff id.
            if (string.IsNullOrEmpty(foodSp)) Debug.LogError("食物图片查找不到：" + stuffId);

        }
    }

    /// <summary>
    /// 查询下当前原料素材下一步骤原料素材
    /// </summary>
    private StuffBindVO FindNextStuffBindData(StuffBindVO bindVo) {
        int nextStuffId = bindVo.stuffData.nextStuff;
        if (nextStuffId <= UDataStuff.MIN_ID) return null;
        Dictionary<int, StuffBindVO> bindDic = UPanelBase<GameUI>.Instance.stuffMgr.GetFoodStuffbindVODic();
        StuffBindVO nextStuffVo;
        // A missing id is logged and null is returned, which ends a chain walk.
        if (!bindDic.TryGetValue(nextStuffId, out nextStuffVo)) Debug.LogError("数值错误，查找不到：" + nextStuffId);
        return nextStuffVo;
    }


    private bool CheckStuffIsMatchStuffBindVO(List<StuffBindVO> bindList, UDataStuff stuffData,ref StuffBindVO vo) {
        for (int i = 0; i < bindList.Count; i++) {
            UDataStuff curStuffData = bindList[i].stuffData;
            // The first bind entry with the same id is handed back through vo.
            if (curStuffData.id == stuffData.id) {
                vo = bindList[i];
                return true;
            }
        }

        return false;
    }


    public void AddEffectTranList(Transform trans) {
        if (trans == null) return;
        // Effects are hidden as they are registered and shown later by SetEffectTanActive; null is
        // ignored.
        trans.gameObject.SetActive(false);
        effectTranList.Add(trans);
    }


    public void ClearEffectList() {
        effectTranList.Clear();
    }


    public void SetEffectTanActive() {
        for (int i = 0; i < effectTranList.Count; i++) {
            effectTranList[i].gameObject.SetActive(true);
        }
        // The list is emptied after showing, so each registered transform is activated once.
        ClearEffectList();
    }


}
