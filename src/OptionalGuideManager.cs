/*
 * Finds where a hint should point during play. InitFoodPath must run for the level first: it maps
 * each stuff id under the level's Stuff node to child paths such as LV_n or Num_n. FindFoodPath
 * then picks a food. That is a finished food some active NPC wants, or else the first usable food
 * of the active NPC with the lowest slider time. It returns the path of that food's finished item
 * if there is one, otherwise the path of a stuff slot that can still be worked, and foodId records
 * a food found ready.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 教程-提示管理类
/// </summary>
public class OptionalGuideManager : DortanorInstanceEasy<OptionalGuideManager>
{
    /// <summary>
    /// Parses a ';'-separated id list, so "3;5" gives [3, 5]. An empty segment, such as one from a
    /// trailing ';', makes int.Parse throw.
    /// </summary>
    public List<int> FindFoodLib(string data)
    {
        List<int> tempList = new List<int>();
        string[] dataArr = data.Split(';');
        for (int i = 0; i < dataArr.Length; i++)
            tempList.Add(int.Parse(dataArr[i]));

        return tempList;
    }

    #region 查找食物素材的路径
    /// <summary>
    /// Maps a stuff id to child paths relative to the level's Stuff node; the list index is the
    /// slot index used by the path lookups.
    /// </summary>
    private Dictionary<int, List<string>> foodPathDic = new Dictionary<int, List<string>>();

    /// <summary> 初始化-指定素材路径 </summary>
    public void InitFoodPath(Transform levelParent, UDataLevel udata)
    {
        // Clearing first keeps ids from a previous level out of the map.
        foodId = 0;
        foodPathDic.Clear();
        //Stuff处理逻辑
        Transform curLevelTransform = levelParent.Find(udata.levelPrefab);
        Transform stuffTran = curLevelTransform.Find("Stuff");
        if (stuffTran == null)
        {
            DortanorLog.Error("路径查找失败:");
            return;
        }

        // Union of the stuff ids of every food in the level's food library, with repeats dropped.
        List<int> stuffList = new List<int>(); //当前关卡可能会用来的素材数组池
        List<int> foodLib = FindFoodLib(udata.foodLib);
        for (int i = 0; i < foodLib.Count; i++)
        {
            int[] tempLib = DataManagerFood.GetFood(foodLib[i]).stuff;
            for (int j = 0; j < tempLib.Length; j++)
            {
                if (!stuffList.Contains(tempLib[j]))
                    stuffList.Add(tempLib[j]);
            }
        }
        //查找当前允许素材数值
        for (int i = stuffTran.childCount - 1; i >= 0; i--)
        {
            // Child names must parse as stuff ids. A child is kept only if the end of its
            // nextStuff chain is in the union, so earlier stages of a listed stuff also get paths.
            Transform tempStuffTrans = stuffTran.GetChild(i);
            int stuffId = int.Parse(tempStuffTrans.name);
            int finalId = GetNextStuffId(stuffId);
            if (stuffList.IndexOf(finalId) == -1)
                continue;

            UDataStuff stuffData = DataManagerFood.GetStuff(stuffId);
            StuffModelType modType = (StuffModelType)stuffData.modelType;
            List<string> pathArr = null;

            // Only 单品, 单品多个 and 多个单品 produce paths; every other type leaves pathArr null and the
            // id is not stored.
            switch (modType)
            {
                case StuffModelType.空:
                    break;
                case StuffModelType.单品:
                    pathArr = GetStuffLvPath(stuffData, tempStuffTrans); //设置路径
                    break;
                case StuffModelType.单品多个:
                    pathArr = GetStuffNumPath(stuffData, tempStuffTrans);
                    break;
                case StuffModelType.多个单品:
                    pathArr = GetStuffNumPath(stuffData, tempStuffTrans);
                    break;
                case StuffModelType.单品自动分发:
                    break;
                case StuffModelType.特殊单品多个:
                    break;
            }

            // Add throws if two Stuff children share a name.
            if (pathArr != null && pathArr.Count > 0)
                foodPathDic.Add(stuffId, pathArr);
        }
    }

    /// <summary>
    /// Follows nextStuff until the next id is at or below MIN_ID and returns the last id reached.
    /// If 101 points to 102 and 102 has no next, both give 102. A cycle in nextStuff would recurse
    /// without end.
    /// </summary>
    private int GetNextStuffId(int stuffId)
    {
        UDataStuff stuffData = DataManagerFood.GetStuff(stuffId);
        if (stuffData.nextStuff <= UDataStuff.MIN_ID)
            return stuffId;
        return GetNextStuffId(stuffData.nextStuff);
    }

    #region 计算素材路径
    /// <summary>
    /// 计算单一素材的路径
    /// </summary>
    private List<string> GetStuffLvPath(UDataStuff stuffData, Transform trans)
    {
        List<string> pathArr = new List<string>();
        // The player's level is raised to at least 1, so level 0 looks up LV_1 and a node named
        // 1203 gives "1203/LV_1". A missing child returns null, and the stuff is then left out.
        int lv = PlayerDataManager.GetStuffInitLv(stuffData);
        if (lv <= 0)
            lv = 1;

        Transform child = trans.Find("LV_" + lv);
        if (child == null)
        {
            DortanorLog.Error("查找不到对应的等级组件：" + lv);
            return null;
        }
        string path = trans.name + "/" + child.name;
        pathArr.Add(path);
        return pathArr;
    }

    /// <summary>
    /// 计算多数量素材的路径
    /// </summary>
    private List<string> GetStuffNumPath(UDataStuff stuffData, Transform trans)
    {
        List<string> pathArr = new List<string>();
        // Builds paths for Num_1 up to Num_count, with count at least 1. Missing children are
        // logged and skipped, so after a gap list index i no longer matches Num_(i+1).
        int count = PlayerDataManager.GetStuffNum(stuffData);
        if (count <= 0)
            count = 1;
        for (int i = 1; i <= count; i++)
        {
            Transform child = trans.Find("Num_" + i);
            if (child == null)
                DortanorLog.Error("查找不到对应的等级组件：" + i);
            else
            {
                string path = trans.name + "/" + child.name;
                pathArr.Add(path);
            }
        }
        return pathArr;
    }
    #endregion
    #endregion

    #region 食物处理逻辑
    /// <summary>
    /// 查询最即将完成的NPC对应的食物的路径
    /// </summary>
    public string FindFoodPath(ref int times)
    {
        // Only the ready-food branch sets foodId and times; otherwise times keeps the value passed
        // in.
        int foodId = FindNearestTimeNPCFoodId();
        if (foodId <= 0)
            return string.Empty;

        Dictionary<int, StuffBindVO> voDic = GameUI.Instance.stuffMgr.GetFoodStuffbindVODic();

        UDataFood foodDt = DataManagerFood.GetFood(foodId);

        //当前食物已经制作完毕了的处理
        string path = GetCompleteFoodPath(foodDt, voDic);
        if (!string.IsNullOrEmpty(path))
        {
            this.foodId = foodId;
            times = 1;
            return path;
        }

        // With no ready item, it falls back to a stuff that can still be worked for this food.
        path = GetFoodMackPath(foodDt, voDic);
        return path;
    }

    #region 获取和当前食物关联的素材
    private string GetFoodMackPath(UDataFood foodDt, Dictionary<int, StuffBindVO> stuffVoDic)
    {
        int[] foodIds = foodDt.stuff;

        if (foodIds.Length <= 0)
            return string.Empty;

        // Each of the food's stuff ids is expanded to every stuff whose chain ends at it, so
        // earlier stages become candidates too.
        List<int> stuffIdList = new List<int>(); //所有将会用的得到的素材
        for (int i = 0; i < foodIds.Length; i++)
        {
            UDataStuff stuff = DataManagerFood.GetStuff(foodIds[i]);
            List<int> stuffArr = FindStuffNextStuffId(stuff);
            if (stuffArr == null || stuffArr.Count <= 0)
            {
                continue;
            }
            stuffIdList.AddRange(stuffArr);
        }

        int chosenStuffId = 0;
        bool hasVal = false;
        StuffBindVO chosenVo = null;
        // Candidates are tried in list order and the first that passes wins.
        for (int i = 0; i < stuffIdList.Count; i++)
        {
            int stuffId = stuffIdList[i];
            StuffBindVO vo;
            if (!stuffVoDic.TryGetValue(stuffId, out vo))
            {
                DortanorLog.Error("查找不到素材的数值：" + stuffId);
                continue;
            }
            chosenVo = vo;
            UDataStuff stuffData = vo.stuffData;
            int stateStuffId = stuffId;
            int childInd = 0;

            // State is read from the later stage when the stuff has one. A final non-food stuff is
            // read from its parent food stuff instead, with childInd set to its position in the
            // parent's endStuffList.
            if (stuffData.nextStuff > UDataStuff.MIN_ID)
                stateStuffId = stuffData.nextStuff;
            else if (!vo.isFood)
            {
                StuffBindVO parent = stuffVoDic[vo.stuffVO.foodStuffId];
                childInd = parent.stuffVO.endStuffList.IndexOf(vo.stuffId);
                stateStuffId = parent.stuffId;
            }
            StuffBindVO stateVo;
            if (!stuffVoDic.TryGetValue(stateStuffId, out stateVo))
            {
                DortanorLog.Error("查找不到素材的数值：" + stateStuffId);
                continue;
            }

            stuffData = DataManagerFood.GetStuff(stateStuffId);
            StuffModelType modType = (StuffModelType)stuffData.modelType;

            // 单品多个 candidates are never suggested here.
            if (modType == StuffModelType.单品多个)
                continue;

            switch (modType)
            {
                case StuffModelType.单品:
                    hasVal = JudgeSingleFoodState(stateVo);
                    break;
                case StuffModelType.多个单品:
                    // 多个单品 is only checked once some slot has reached COMPLETE or FAIL_TIME.
                    if (JudgeMuchSingleFoodClick(vo))
                        hasVal = JudgeMuchSingleFoodState(stateVo, childInd); //当前素材已经经历了点击制作操作，就需要判定是否还需要辅助，不需要就不推荐
                    break;
            }
            if (hasVal)
            {
                chosenStuffId = stuffId;
                break;
            }
        }

        string filterPath = string.Empty;
        // chosenVo is the candidate that passed, because the loop breaks right after it is set. A
        // 单品 stuff uses path 0. Otherwise the first COMPLETE or FAIL_TIME slot picks the path, and
        // if there is none an empty string is returned.
        if (hasVal)
        {
            //获取对应的素材
            UDataStuff stuffData = DataManagerFood.GetStuff(chosenStuffId);
            StuffModelType modType = (StuffModelType)stuffData.modelType;
            int itemInd;
            if (modType == StuffModelType.单品)
                itemInd = 0;
            else
                itemInd = GetMuchSingleFoodCompleteIndex(chosenVo);

            if (itemInd < 0)
                return filterPath;

            // The indexer throws if chosenStuffId was not stored by InitFoodPath.
            List<string> pathArr = foodPathDic[chosenStuffId];
            filterPath = pathArr[itemInd];
        }
        return filterPath;
    }

    //判定食物-多数量-单品素材状况
    private bool JudgeMuchSingleFoodState(StuffBindVO bindVO, int childInd)
    {
        // Walks countMax slots rather than GetItemCount and skips empty slots.
        int itemCount = bindVO.stuffData.countMax;

        for (int i = 0; i < itemCount; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO == null)
                continue;

            StuffItemState state = itemVO.GetItemState();
            // For childInd 0, a free (NONE) slot is enough. Otherwise a COMPLETE slot only counts when
            // the wanted foodList key is its own key plus six more characters, e.g. "ab" then "ab"
            // followed by six more.
            if (childInd == 0)
            {
                if (state != StuffItemState.NONE)
                    continue;
            }
            else
            {
                if (state != StuffItemState.COMPLETE)
                    continue;

                List<KeyValuePair<string, int>> list = bindVO.stuffVO.foodList;
                string itemKey = list[itemVO.GetItemInd()].Key;
                string wantedKey = list[childInd].Key;
                if (itemKey.Length + 6 != wantedKey.Length || !wantedKey.StartsWith(itemKey))
                    continue;
            }

            return true;
        }
        return false;
    }

    //多数量-单品食物-获取已经完成的食物的Index
    private int GetMuchSingleFoodCompleteIndex(StuffBindVO bindVO)
    {
        // Returns the first slot in COMPLETE or FAIL_TIME, or -1.
        int itemCount = bindVO.GetItemCount();

        for (int i = 0; i < itemCount; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO == null)
                continue;

            StuffItemState state = itemVO.GetItemState();
            if (state != StuffItemState.COMPLETE && state != StuffItemState.FAIL_TIME)
                continue;
            return i;
        }

        return -1;
    }

    //多数量-单品素材-是否已经点击了素材进行了制作
    private bool JudgeMuchSingleFoodClick(StuffBindVO bindVO)
    {
        // True once any slot has reached COMPLETE or FAIL_TIME.
        int itemCount = bindVO.GetItemCount();

        for (int i = 0; i < itemCount; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO == null)
                continue;

            StuffItemState state = itemVO.GetItemState();
            if (state == StuffItemState.COMPLETE || state == StuffItemState.FAIL_TIME)
                return true;
        }
        return false;
    }

    //判定食物-单数量-素材状况
    private bool JudgeSingleFoodState(StuffBindVO bindVO)
    {
        // True when any slot is still in NONE.
        int itemCount = bindVO.GetItemCount();

        for (int i = 0; i < itemCount; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO == null)
                continue;

            StuffItemState state = itemVO.GetItemState();
            if (state != StuffItemState.NONE)
                continue;

            return true;
        }

        return false;
    }

    /// <summary>
    /// 通过当前素材找到后置素材-单品
    /// </summary>
    private List<int> FindStuffNextStuffId(UDataStuff stuffData)
    {
        // Scans every stuff above MIN_ID. The given stuff counts itself when it has no next stage,
        // so with 101 leading to a final 102, asking for 102 returns 101 and 102 in table order.
        List<int> idArr = new List<int>();
        List<UDataStuff> list = DataManagerFood.GetUDataStuffList();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].id <= UDataStuff.MIN_ID)
                continue;

            int tempId = list[i].id;
            int nextId = GetNextStuffId(tempId);
            if (nextId == stuffData.id)
                idArr.Add(tempId);
        }
        return idArr;
    }
    #endregion

    private string GetCompleteFoodPath(UDataFood foodDt, Dictionary<int, StuffBindVO> stuffVoDic)
    {
        if (foodDt == null)
            DortanorLog.Error("食物数据查找失败：" + foodDt.id);

        // Only the food's first stuff is checked for a finished item.
        int stuffId = foodDt.stuff[0]; //食物对应的素材组的第一个素材。其他的不可能解锁
        if (stuffVoDic == null || stuffVoDic.Count <= 0)
            DortanorLog.Error("食物字典为空");

        StuffBindVO vo;
        if (!stuffVoDic.TryGetValue(stuffId, out vo))
            DortanorLog.Error("查找不到素材的数值：" + stuffId);

        StuffModelType modType = (StuffModelType)vo.stuffData.modelType;
        bool hasVal = false;
        int itemInd = 0;
        // 单品 counts as ready outright. 单品多个 needs any COMPLETE slot. 多个单品 needs a COMPLETE slot
        // whose food is this food, and that slot's index picks the path. Other types give an empty
        // path.
        switch (modType)
        {
            case StuffModelType.空:
                break;
            case StuffModelType.单品:
                hasVal = true;
                break;
            case StuffModelType.单品多个:
                hasVal = FindIndexLevelItemVo(vo);
                break;
            case StuffModelType.多个单品:
                hasVal = FindIndexNumItemVo(vo, foodDt.id, ref itemInd);
                break;
        }

        string path = string.Empty;
        if (hasVal)
        {
            // A stuff id absent from foodPathDic is logged and yields an empty path.
            if (foodPathDic.ContainsKey(stuffId))
            {
                List<string> stuffPathArr = foodPathDic[stuffId];
                path = stuffPathArr[itemInd];
            }
            else
                Debug.LogError("路径查找不到：" + stuffId);
        }
        return path;
    }

    #region NPC数据查找
    private int FindNearestTimeNPCFoodId()
    {
        List<NPCVO> NPCList = GameUI.Instance.npcMgr.GetAllNpcVO();

        if (NPCList == null || NPCList.Count <= 0)
        {
            DortanorLog.Error("NPC个数为空");
        }

        //优先判定NPC的食物里是否能制作出来
        int val = FindFoodByComplete(NPCList);
        if (val > 0)
            return val;

        NPCVO minNPCVO = null;
        float minTime = float.MaxValue;
        // Among NPCs in an orderable state the lowest slider time wins; on a tie the earlier NPC
        // is kept.
        for (int i = 0; i < NPCList.Count; i++)
        {
            NPCVO vo = NPCList[i];
            if (!CheckNPCState(vo))
                continue;

            float tempTime = vo.GetSliderTime(); //当前爱心时间
            if (tempTime < minTime)
            {
                minTime = tempTime;
                minNPCVO = vo;
            }
        }
        if (minNPCVO == null)
            return 0;

        NPCFoodGroupVO foodGroup = minNPCVO.foodGroup; //得到此NPC对应的食物组vo
        if (foodGroup == null)
        {
            DortanorLog.Error("NPC食物数组获取失败");
        }
        List<NPCFoodVO> foodIdArr = foodGroup.GetNPCFoodList();
        if (foodIdArr == null || foodIdArr.Count <= 0)
        {
            DortanorLog.Error("此NPC没有食物:" + minNPCVO.ind);
        }

        // Takes the first food id that is neither 9008 nor 0. If none qualifies, the last entry's
        // id is left and the first entry is used only when that id is 0. So [9008, 2001] gives
        // 2001 and [9008] gives 9008.
        int chosenFoodId = 0;
        for (int i = 0; i < foodIdArr.Count; i++) //只能取非水=不是第一个，得到第二个的serviceId
        {
            chosenFoodId = foodIdArr[i].GetFoodId();
            if (chosenFoodId != 9008 && chosenFoodId != 0)
            {
                break;
            }
        }

        if (chosenFoodId == 0) //如果所有NPC只配置了水的食物
            chosenFoodId = foodIdArr[0].GetFoodId();
        return chosenFoodId;
    }

    /// <summary>
    /// 通过素材的完成状况来推断出NPC的食物组
    /// </summary>
    private int FindFoodByComplete(List<NPCVO> NPCList)
    {
        // Only food stuffs are checked, and for each only its first COMPLETE slot; that slot's
        // item index picks the food id from foodList.
        List<StuffBindVO> list = GameUI.Instance.stuffMgr.GetStuffBindVOList();
        for (int i = 0; i < list.Count; i++)
        {
            StuffBindVO tempvo = list[i];
            if (!tempvo.isFood)
                continue;

            int index = 0;
            bool hasVal = JudgeFoodIsSuccess(tempvo, ref index);
            if (!hasVal)
                continue;

            StuffItemVO itemVO = tempvo.GetItemVO(index);
            int foodId = tempvo.stuffVO.foodList[itemVO.GetItemInd()].Value;
            bool isOwn = JudgeNPCFoodIsOwn(foodId, NPCList);
            if (!isOwn)
                continue;

            return foodId;
        }
        return 0;
    }

    /// <summary>
    /// 判定食物是否是NPC索要的
    /// </summary>
    private bool JudgeNPCFoodIsOwn(int foodId, List<NPCVO> NPCList)
    {
        // NPCs that are not orderable or have no foods are skipped. Returns true as soon as any
        // food entry accepts the id.
        for (int i = 0; i < NPCList.Count; i++)
        {
            NPCVO vo = NPCList[i];
            if (!CheckNPCState(vo))
                continue;

            NPCFoodGroupVO foodGroup = vo.foodGroup;
            if (foodGroup == null)
                continue;
            List<NPCFoodVO> foodIdArr = foodGroup.GetNPCFoodList();
            if (foodIdArr == null || foodIdArr.Count <= 0)
                continue;

            for (int j = 0; j < foodIdArr.Count; j++)
            {
                bool hasVal = foodIdArr[j].CheckFood(foodId);
                if (hasVal)
                    return true;
            }
        }


        return false;
    }
    #endregion

    /// <summary> 素材是否已经可以制作 </summary>
    private bool JudgeFoodIsSuccess(StuffBindVO bindVO, ref int index)
    {
        // Writes the first COMPLETE slot's index to index; index is left unchanged when false is
        // returned.
        int itemCount = bindVO.stuffData.countMax;
        for (int i = 0; i < itemCount; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO == null)
                continue;

            StuffItemState state = itemVO.GetItemState();
            if (state != StuffItemState.COMPLETE)
                continue;

            index = i;
            return true;
        }

        return false;
    }

    /// <summary> NPC是否处于可点餐的状态 </summary>
    public bool CheckNPCState(NPCVO itemVO)
    {
        // Default state, happyLeave, ENTER and AngerLeave mean the NPC cannot order; every other
        // state can.
        if (itemVO.state == default(NPCState) || itemVO.state == NPCState.happyLeave || itemVO.state == NPCState.ENTER || itemVO.state == NPCState.AngerLeave)
            return false;
        return true;
    }

    #region 查找目标素材
    /// <summary>
    /// 查找素材中的Index
    /// </summary>
    private bool FindIndexNumItemVo(StuffBindVO bindVO, int foodId, ref int index)
    {
        // Finds the first COMPLETE slot whose foodList value equals foodId and writes that slot
        // index.
        int itemCount = bindVO.stuffData.countMax;
        StuffItemVO itemV = null;
        for (int i = 0; i < itemCount; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO == null)
                continue;

            StuffItemState state = itemVO.GetItemState();
            if (state != StuffItemState.COMPLETE)
                continue;

            int tempFoodId = bindVO.stuffVO.foodList[itemVO.GetItemInd()].Value;
            if (foodId != tempFoodId)
                continue;
            itemV = itemVO;
            index = i;
            break;
        }

        return itemV != null;
    }

    private bool FindIndexLevelItemVo(StuffBindVO bindVO)
    {
        // True when any slot is COMPLETE; no index is reported.
        int itemCount = bindVO.GetItemCount();
        StuffItemVO itemV = null;
        for (int i = 0; i < itemCount; i++)
        {
            StuffItemVO itemVO = bindVO.GetItemVO(i);
            if (itemVO == null)
                continue;

            StuffItemState state = itemVO.GetItemState();
            if (state != StuffItemState.COMPLETE)
                continue;
            itemV = itemVO;
            break;
        }
        return itemV != null;
    }
    #endregion

    /// <summary>
    /// 当前已经查找的目标食物ID数值
    /// </summary>
    public int foodId = 0;
    #endregion
}
