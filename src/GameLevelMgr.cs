/*
 * Builds and hands out food orders for one level from its UDataLevel record. Init loads the
 * record, derives the count limits from countLib and foodScreenNum, parses special groups and
 * clears every history list, so it must run before the other methods, which all read data.
 * RandomFood then makes an opening batch of groups, with fixed groups from fixFood first, and
 * SortFoodList sorts them into single-, two- and three-food pools. GetFoodList serves special
 * groups first, then queued fixed groups, then fresh groups from GetNewRuleFoodList, which uses
 * alreadyEatList and conDiffrenetList to cap repeats; GetEndLessLevelFoodList draws from the
 * pools.
 */
using System.Collections.Generic;
using UnityEngine;
public class GameLevelMgr
{
    private UDataLevel data;
    /// <summary>
    /// 初始化关卡效果并开始关卡逻辑
    /// </summary>
    public void Init(int levelInd = 0)
    {
        // A level index of zero or less, including the default argument, loads level 1.
        if (levelInd <= 0) levelInd = 1;
        /** 读取关卡数据模板 **/
        data = DataManagerLevel.GetLevelDataByLevelId(levelInd);
        InitFoodCtrlData();
        AddSpecialFoodList();
        // The history and pools are cleared after loading, so RandomFood has to be called after
        // Init, or the fixed queue and pools it builds would be wiped here.
        endLessData = null;
        groupNum = 0;
        alreadyEatList.Clear();
        fixGroupList.Clear();
        conDiffrenetList.Clear();
        muchFoodList.Clear();
        thiredFoodList.Clear();
        singleFoodList = null;
        endlessTwoList.Clear();
        endlessThiredList.Clear();
    }

    private void AddSpecialFoodList()
    {
        // Special groups are parsed only when the level type is NpcCnt and the win condition is
        // GoldNum. A specialFood string "3_4;5" becomes [[3,4],[5]], and GetFoodList serves these
        // groups ahead of all others without recording them in the history.
        specialFoodLList.Clear();
        if (data == null) return;
        elevelType tType = DortanorInstanceEasy<LevelInfoManager>.Instance.FindCurLevelType(data);
        string tLevelTarget = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.FindLevelTarget(data);
        string[] wStrs = tLevelTarget.Split('_');
        // Only the first '_' field of the target string is used; for example, "2_100" gives
        // condition value 2.
        int wTarget = int.Parse(wStrs[0]);
        LevelWinCondition tWinCondition = (LevelWinCondition)(wTarget);
        if (tType == elevelType.NpcCnt && tWinCondition == LevelWinCondition.GoldNum)
        {
            if (!string.IsNullOrEmpty(data.specialFood))
            {
                string[] wFoodGroup = data.specialFood.Split(';');
                for (int i = 0; i < wFoodGroup.Length; i++)
                {
                    string[] wFoodIds = wFoodGroup[i].Split('_');
                    List<int> wGroupLst = new List<int>();
                    for (int j = 0; j < wFoodIds.Length; j++)
                    {
                        int wFoodId = int.Parse(wFoodIds[j]);
                        wGroupLst.Add(wFoodId);
                    }
                    specialFoodLList.Add(wGroupLst);
                }
            }
        }

    }

    /// <summary>
    /// 初始化食物控制数据
    /// </summary>
    private void InitFoodCtrlData()
    {
        // A sameFoodNum of zero or less becomes int.MaxValue, so conDiffrenetList is never trimmed
        // and JudgeFoodContinueSameCnt always allows the food.
        diffrentNum = data.sameFoodNum;
        if (diffrentNum <= 0) diffrentNum = int.MaxValue;
        curFoodNum = 0;
        string foodScreenNum = data.foodScreenNum;
        // curFoodNum is the round size, the sum of the second field of each foodScreenNum entry:
        // "101_3;102_2" gives 5. When the field is empty it is int.MaxValue, so alreadyEatList
        // never resets and DelectNpcLeaveFoodList never removes anything.
        if (string.IsNullOrEmpty(foodScreenNum)) curFoodNum = int.MaxValue;
        else
        {
            string[] showList = foodScreenNum.Split(';');
            for (int i = 0; i < showList.Length; i++)
            {
                string[] cntItems = showList[i].Split('_');
                curFoodNum += int.Parse(cntItems[1]);
            }
        }
        // foodGroupNum is the total of the countLib weights: "1_5;2_3;3_2" gives 10, and
        // RandomCurGroupCount draws its slot from [0, 10).
        foodGroupNum = 0;
        string[] itemCnt = data.countLib.Split(';');
        for (int i = 0; i < itemCnt.Length; i++)
        {
            string[] showList = itemCnt[i].Split('_');
            foodGroupNum += int.Parse(showList[1]);
        }
    }


    public UDataLevel UData()
    {
        return data;
    }
    /// <summary>
    /// 获取随机食物库
    /// </summary>
    /// <returns></returns>
    public List<int> GetFoodLib()
    {
        // GetNpcLib below uses the same OptionalGuideManager lookup, but on npcLib.
        return DortanorInstanceEasy<OptionalGuideManager>.Instance.FindFoodLib(data.foodLib);
    }

    /// <summary>
    /// 获取Npc库
    /// </summary>
    /// <returns></returns>
    public List<int> GetNpcLib()
    {
        return DortanorInstanceEasy<OptionalGuideManager>.Instance.FindFoodLib(data.npcLib);
    }


    /// <summary>
    /// 获取生成npc的时间间隔
    /// </summary>
    /// <returns></returns>
    public float GetCreateNPCTime()
    {
        return data.waveTime;
    }

    /// <summary>
    /// Returns only the second field of each countLib entry, in entry order. RandomFood reads this
    /// as a count of groups and takes each group's size from the entry's position.
    /// </summary>
    private string[] GetLibCount()
    {
        List<string> wStringList = new List<string>();
        string[] itemCnt = data.countLib.Split(';');
        for (int i = 0; i < itemCnt.Length; i++)
        {
            string[] showList = itemCnt[i].Split('_');
            int wInt = int.Parse(showList[1]);
            wStringList.Add(wInt.ToString());
        }
        return wStringList.ToArray();
    }

    /// <summary>
    /// 随机出来一套食物组合
    /// 组合食物在正确的类型组合中，如果组合中有不同食物在上桌需求中
    /// 那么随机的食物就不重复
    /// </summary>
    /// <returns></returns>
    public List<List<int>> RandomFood()
    {
        List<int> wIdList = GetFoodLib();
        string[] countList = GetLibCount();
        List<List<int>> wTargetList = new List<List<int>>();
        bool wFixGroup = false;
        // Fixed groups from fixFood go to the front of the result and are also queued in
        // fixGroupList for GetFoodList. Setting wFixGroup makes SortFoodList skip picking out
        // single-food groups.
        if (!string.IsNullOrEmpty(data.fixFood))
        {
            wFixGroup = true;
            string[] wFoodGroup = data.fixFood.Split(';');
            for (int i = 0; i < wFoodGroup.Length; i++)
            {
                string[] wFoodIds = wFoodGroup[i].Split('_');
                List<int> wGroupLst = new List<int>();
                for (int j = 0; j < wFoodIds.Length; j++)
                {
                    int wFoodId = int.Parse(wFoodIds[j]);
                    wGroupLst.Add(wFoodId);
                }
                wTargetList.Add(wGroupLst);
                fixGroupList.Add(wGroupLst);
            }
        }
        List<List<int>> wTempList = new List<List<int>>();
        for (int i = 0; i < countList.Length; i++)
        {
            // Entry i produces as many groups as its count, each with i + 1 foods. "1_2;2_1" gives
            // two one-food groups and one two-food group.
            int wInitNum = int.Parse(countList[i]) - 1;
            for (int j = wInitNum; j >= 0; j--)
            {
                List<int> wFoodList = new List<int>();
                // p goes down only when a food is accepted, so a rejected draw is simply drawn
                // again until the group holds i + 1 foods.
                for (int p = i; p >= 0;)
                {
                    var targetIndex = UnityEngine.Random.Range(0, wIdList.Count);
                    int foodID = wIdList[targetIndex];
                    // GetFoodIdByType may replace a category food with one of its eligible member
                    // foods.
                    foodID = GetFoodIdByType(foodID);
                    // When this entry's count is 3 or more and the library holds at least two
                    // foods, a food already in the group twice is drawn again, so no food appears
                    // more than twice in a group.
                    if (int.Parse(countList[i]) >= 3 && wIdList.Count >= 2)
                    {
                        int wSameCnt = 0;
                        for (int k = 0; k < wFoodList.Count; k++)
                        {
                            if (wFoodList[k] == foodID) wSameCnt++;
                        }
                        if (wSameCnt < 2)
                        {
                            wFoodList.Add(foodID);
                            p--;
                        }
                    }
                    else
                    {
                        wFoodList.Add(foodID);
                        p--;
                    }
                }
                wTempList.Add(wFoodList);
            }
        }
        // Fixed groups stay ahead of the sorted and shuffled random groups.
        wTempList = SortFoodList(wTempList, wFixGroup);
        wTargetList.AddRange(wTempList);
        return wTargetList;
    }


    /// <summary>
    /// 获取当前食物对应的显示id
    /// 如果食物有组合 则挂载食物出现的id中 
    /// 如果food_id挂载的是食物类别那么将食物类别进行解析
    /// 如果都没有挂载类别 则返回自己本身的food
    /// </summary>
    /// <param name="foodId"></param>
    /// <returns></returns>
    private int GetFoodIdByType(int foodId)
    {
        // Resolves a library food to a concrete food. foodType is a comma list; a single entry
        // returns the food itself. Otherwise the method keeps the members that are in the food
        // library and whose every stuff has an init level above 0, then picks one at random.
        // Missing data, an empty type or no eligible member logs an error and returns the input
        // id. Example: "201,202,203" with 202 missing from the library and 203 holding a locked
        // stuff returns 201.
        UDataFood foodData = DataManagerFood.GetFood(foodId);
        if (foodData == null)
        {
            DortanorLog.Error(new object[] { "食物数据查找失败：" + foodId });
            return foodId;
        }
        if (string.IsNullOrEmpty(foodData.foodType))
        {
            DortanorLog.Error(new object[] { "食物类别填写错误为空：" + foodId });
            return foodId;
        }
        string[] typeIds = foodData.foodType.Split(',');
        if (typeIds.Length == 1) return foodId;
        // foodTypeIdList is shared scratch space and is refilled on every call.
        foodTypeIdList.Clear();
        for (int i = 0; i < typeIds.Length; i++)
        {
            int wMemberId = int.Parse(typeIds[i]);
            bool wIsActiveFood = JudgeFoodIsInLib(wMemberId);
            if (!wIsActiveFood) continue;
            bool wStuffOpen = true;
            int[] stuffId = DataManagerFood.GetFood(wMemberId).stuff;
            for (int j = 0; j < stuffId.Length; j++)
            {
                UDataStuff uData;
                uData = DataManagerFood.GetStuff(stuffId[j]);
                int wLv = PlayerDataManager.GetStuffInitLv(uData);
                if (wLv <= 0)
                {
                    wStuffOpen = false;
                    break;
                }
            }
            if (!wStuffOpen) continue;
            foodTypeIdList.Add(wMemberId);
        }
        if (foodTypeIdList == null || foodTypeIdList.Count <= 0)
        {
            DortanorLog.Error(new object[] { "食物没有开启：" + foodId });
            return foodId;
        }
        int target = UnityEngine.Random.Range(0, foodTypeIdList.Count);
        return foodTypeIdList[target];
    }


    /// <summary>
    /// 判断当前食物Id是否是库中的食物
    /// </summary>
    /// <param name="foodId"></param>
    /// <returns></returns>
    private bool JudgeFoodIsInLib(int foodId)
    {
        // The library is fetched again on each call, so one GetFoodIdByType call looks it up once
        // per member.
        List<int> wIdList = GetFoodLib();
        if (wIdList.Contains(foodId)) return true;
        return false;
    }


    /// <summary>
    /// singleFoodList is set by SortFoodList to the two lowest-complexity single-food groups at
    /// most. It stays null until a RandomFood call runs without fixed groups, and Init sets it back
    /// to null.
    /// </summary>
    private List<List<int>> singleFoodList = null;
    /// <summary>
    /// The two- and three-food pools keep growing with each RandomFood call until Init clears them;
    /// endless mode draws from them.
    /// </summary>
    private List<List<int>> muchFoodList = new List<List<int>>();
    private List<List<int>> thiredFoodList = new List<List<int>>();
    /// <summary>
    /// 获取指定关卡时间段的食物列表
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public List<int> GetFoodListByLevelTime(int num)
    {
        // num is 1-based, so num 2 returns the second-cheapest single group. Zero, negative or
        // out-of-range values, or missing pools, return null.
        if (num <= 0) DortanorLog.Error(new object[] { "数值传入错误:" + num });
        if (num <= 0 || singleFoodList == null || singleFoodList.Count <= 0 || num - 1 >= singleFoodList.Count) return null;
        return singleFoodList[num - 1];
    }

    /// <summary>
    /// Loaded on the first endless call and kept until Init, so later calls ignore a different
    /// levelId.
    /// </summary>
    private UDataEndLessLevel endLessData = null;
    /// <summary>
    /// 获取无尽关卡时间段食物列表
    /// </summary>
    /// <param name="npcCnt"></param>
    /// <param name="levelId"></param>
    /// <returns></returns>
    public List<int> GetEndLessLevelFoodList(int npcCnt, int levelId)
    {
        if (npcCnt <= 0)
        {
            DortanorLog.Error(new object[] { "数值传入错误:" + npcCnt });
        }
        if (endLessData == null) endLessData = DataManagerLevel.GetEndLessData(levelId);
        if (endLessData == null) DortanorLog.Error(new object[] { "无尽关卡查找不到关卡数据:" + levelId });
        string[] startProp = endLessData.startProp.Split(';');
        string[] endProp = endLessData.finialProp.Split(';');
        // The shift grows in whole steps: npcCnt 25 with invertProp 10 gives 2 steps, and with
        // propVal 5 the shift is 10.
        int wChangeMulti = npcCnt / endLessData.invertProp; //变动的倍数
        float wChangeVal = wChangeMulti * endLessData.propVal;
        float wRandomNum = 0;
        float wTargetLv = 0;
        int wGet = UnityEngine.Random.Range(0, 100);
        // Only the second '_' field of each entry is read, and the tier is the entry's position
        // plus 1. Each tier's percent moves from its start value toward its end value by the shift
        // and stops at the end value. With start 60/30/10, end 30/40/30 and shift 10, the tiers
        // get 50/40/20, and a roll of 70 passes the running sums 50 and 90 to pick tier 2.
        for (int i = 0; i < startProp.Length; i++)
        {
            float wStart = float.Parse(startProp[i].Split('_')[1]);
            float wEnd = float.Parse(endProp[i].Split('_')[1]);
            float wTarget = 0;
            if (wStart > wEnd)
            {
                wTarget = wStart - wChangeVal;
                if (wTarget < wEnd) wTarget = wEnd;
            }
            else
            {
                wTarget = wStart + wChangeVal;
                if (wTarget > wEnd) wTarget = wEnd;
            }
            wRandomNum += wTarget;
            if (wGet <= wRandomNum)
            {
                wTargetLv = i + 1;
                break;
            }
        }
        // If the running sum never reaches the roll, tier 1 is used.
        if (wTargetLv <= 0) wTargetLv = 1;
        List<int> targetList = null;
        // Tier 1 picks from singleFoodList without removing anything, so the same group can
        // repeat. When singleFoodList is null, neither later branch matches and null is returned.
        if (wTargetLv == 1 && singleFoodList != null)
        {
            int index = UnityEngine.Random.Range(0, singleFoodList.Count);
            return singleFoodList[index];
        }

        if (wTargetLv == 2)
        {
            // Tiers 2 and 3 draw without replacement from a working copy, which refills from the
            // full pool once it is empty. Each pooled group therefore comes up once per cycle.
            if (endlessTwoList == null || endlessTwoList.Count <= 0) endlessTwoList.AddRange(muchFoodList);
            int index = UnityEngine.Random.Range(0, endlessTwoList.Count);
            targetList = endlessTwoList[index];
            endlessTwoList.RemoveAt(index);
        }
        if (wTargetLv == 3)
        {
            if (endlessThiredList == null || endlessThiredList.Count <= 0) endlessThiredList.AddRange(thiredFoodList);
            int index = UnityEngine.Random.Range(0, endlessThiredList.Count);
            targetList = endlessThiredList[index];
            endlessThiredList.RemoveAt(index);
        }
        return targetList;
    }

    /// <summary>
    /// 排序从而获得以下结果
    /// 要求玩家领取第一种食物
    /// 要求玩家领取最快能拼出的食物
    /// 要求玩家领取最能拼出的食物
    /// </summary>
    /// <param name="foodList"></param>
    /// <param name="hasFixGroup">是否填充模板</param>
    /// <returns></returns>
    private List<List<int>> SortFoodList(List<List<int>> foodList, bool hasFixGroup)
    {
        // Without fixed groups, single-food groups are sorted by ascending summed complexity and
        // the two cheapest are kept. They go to the front, become singleFoodList and are queued in
        // fixGroupList, so GetFoodList serves them first.
        List<List<int>> targetList = new List<List<int>>();
        if (!hasFixGroup)
        {
            //wShortList 中存储的是单个单个表列的食物组合
            List<List<int>> wShortList = new List<List<int>>();
            for (int i = 0; i < foodList.Count; i++)
            {
                if (foodList[i].Count == 1) wShortList.Add(foodList[i]);

            }
            wShortList.Sort((List<int> a, List<int> b) =>
            {
                int cia = CalculateFoodListComplex(a);
                int cib = CalculateFoodListComplex(b);
                if (cia > cib) return 1;
                else if (cia < cib) return -1;
                else return 0;
            });
            while (wShortList.Count > 2) wShortList.Remove(wShortList[wShortList.Count - 1]);
            targetList.AddRange(wShortList);
            singleFoodList = wShortList;
            fixGroupList.AddRange(wShortList);
        }

        // The remaining groups are matched by reference with Contains and kept for shuffling; the
        // two- and three-food ones are also added to the endless pools.
        List<List<int>> wTemp = new List<List<int>>();
        for (int i = 0; i < foodList.Count; i++)
        {
            if (!targetList.Contains(foodList[i]))
            {
                wTemp.Add(foodList[i]);
                if (foodList[i].Count == 2) muchFoodList.Add(foodList[i]);
                else if (foodList[i].Count == 3) thiredFoodList.Add(foodList[i]);
            }

        }

        // Each position is swapped with a random index drawn from the whole list.
        System.Random random = new System.Random();
        int randomIndex = 0;
        for (int i = 0; i < wTemp.Count; i++)
        {
            randomIndex = random.Next(wTemp.Count);
            List<int> wSwap = wTemp[randomIndex];
            wTemp[randomIndex] = wTemp[i];
            wTemp[i] = wSwap;
        }
        targetList.AddRange(wTemp);

        return targetList;
    }

    /// <summary>
    /// Sums the complex value of each food; a food with no data is logged and counts as 0.
    /// </summary>
    private int CalculateFoodListComplex(List<int> foodList)
    {
        int wComplex = 0;
        for (int i = 0; i < foodList.Count; i++)
        {
            int foodId = foodList[i];
            UDataFood foodData = DataManagerFood.GetFood(foodId);
            if (foodData == null)
            {
                DortanorLog.Error(new object[] { "查找不到食物的数据:" + foodId });
            }
            else wComplex += foodData.complex;
        }
        return wComplex;
    }

    /// <summary>
    /// 获取食物列表
    /// </summary>
    /// <returns></returns>
    public List<int> GetFoodList()
    {
        // The order of priority is special groups, then queued fixed groups, then newly rolled
        // groups.
        List<int> wFoodList = null;
        if (specialFoodLList.Count > 0)
        {
            wFoodList = specialFoodLList[0];
            specialFoodLList.RemoveAt(0);
        }
        else if (fixGroupList != null && fixGroupList.Count > 0)
        {
            wFoodList = fixGroupList[0];
            fixGroupList.RemoveAt(0);
            // Fixed groups are added to both histories directly, skipping the trim and the round
            // reset. The lists can go past their limits until the next food is added through
            // GetNewRuleFoodList.
            alreadyEatList.AddRange(wFoodList);
            conDiffrenetList.AddRange(wFoodList);
        }
        else wFoodList = GetNewRuleFoodList();
        return wFoodList;
    }

    /// <summary>
    /// 缓存已连续出现的食物组合
    /// </summary>
    /// <param name="foodId"></param>
    private void AddRangeconDiffrenetList(int foodId)
    {
        // Keeps a sliding window of the last diffrentNum foods: with a limit of 3, [A,B,C] plus D
        // becomes [B,C,D].
        conDiffrenetList.Add(foodId);
        while (conDiffrenetList.Count > diffrentNum) conDiffrenetList.RemoveAt(0);
    }

    /// <summary>
    /// 缓存每轮已产生的食物组合
    /// </summary>
    /// <param name="foodId"></param>
    private void AddRangealreadyEatList(int foodId)
    {
        // When the round goes past curFoodNum, the history restarts with only the new food. With
        // curFoodNum 5, the sixth food leaves [that food].
        alreadyEatList.Add(foodId);
        if (alreadyEatList.Count > curFoodNum)
        {
            alreadyEatList.Clear();
            alreadyEatList.Add(foodId);
        }
    }

    private string FormatGroupList(List<List<int>> groups)
    {
        // Produces debug text; [[1,2],[3]] gives "组1_2_组3_".
        string wStr = string.Empty;
        for (int i = 0; i < groups.Count; i++)
        {
            List<int> list = groups[i];
            string s = FormatFoodList(list);
            wStr = wStr + "组" + s;
        }
        return wStr;
    }

    private string FormatFoodList(List<int> SList)
    {
        string wStr = string.Empty;
        for (int i = 0; i < SList.Count; i++)
        {
            wStr = wStr + SList[i] + "_";
        }
        return wStr;
    }

    /// <summary>
    /// 最新的获取食物组合的方式
    /// 确保一段范围不能出现的食物比如说连续出现了2鸡腿
    /// 5鸡腿 那么在后面的食物组合中就禁止出现这个鸡腿食物组合
    /// 确保一段范围食物的种类是按照比例分配的7虾3鸡腿 那么在上述范围中
    /// </summary>
    /// <returns></returns>
    public List<int> GetNewRuleFoodList()
    {
        // Rolls a group size, then draws random library foods until the group is full. wCurList
        // collects the distinct foods that were rejected. Once it is as large as the library, or
        // the library has only one food, the checks are skipped and any draw is accepted, so the
        // loop cannot stall on limits that every food has reached.
        List<int> wFoodList = new List<int>();
        int wGroupCnt = RandomCurGroupCount();
        List<int> wFoodLib = GetFoodLib();
        List<int> wCurList = new List<int>();
        while (wFoodList.Count < wGroupCnt)
        {
            int wIndex = UnityEngine.Random.Range(0, wFoodLib.Count);
            int wFoodId = wFoodLib[wIndex];
            bool wIsAdd = true;
            if (wFoodLib.Count > 1 && wCurList.Count < wFoodLib.Count)
            {
                bool wIsAllow = CheckFoodNumIsAllow(wFoodId);
                if (!wIsAllow)
                {
                    if (!wCurList.Contains(wFoodId)) wCurList.Add(wFoodId);
                    // A food over its round cap is dropped and a new one is drawn at once.
                    continue;
                }
                wIsAdd = JudgeFoodContinueSameCnt(wFoodId);
                if (!wIsAdd)
                {
                    if (!wCurList.Contains(wFoodId)) wCurList.Add(wFoodId);
                }
            }
            if (wIsAdd)
            {
                wFoodList.Add(wFoodId);
                AddRangealreadyEatList(wFoodId);
                // Only accepted foods update the round history and the recent-food window.
                AddRangeconDiffrenetList(wFoodId);
            }
        }
        return wFoodList;
    }

    /// <summary>
    /// 校验食物是否小于等于最终设置的相同值
    /// </summary>
    /// <param name="foodId"></param>
    /// <returns></returns>
    private bool JudgeFoodContinueSameCnt(int foodId)
    {
        // Until the window is full, any food is allowed. After that, a food is refused only if it
        // fills every slot: with a limit of 2, window [5,5] refuses 5, while [5,7] allows it.
        if (conDiffrenetList == null || conDiffrenetList.Count < diffrentNum) return true;
        int wSameCnt = 0;
        for (int i = 0; i < conDiffrenetList.Count; i++)
        {
            if (conDiffrenetList[i] == foodId) wSameCnt++;
        }
        return wSameCnt < diffrentNum;
    }
    /// <summary>
    /// 每轮食物的组合都应该少于等于规定好的个数
    /// </summary>
    /// <param name="foodId"></param>
    /// <returns></returns>
    private bool CheckFoodNumIsAllow(int foodId)
    {
        // The cap comes from foodScreenNum and is limited to curFoodNum; a cap of zero or less
        // means no limit. With "101_3;102_2", food 101 is allowed while alreadyEatList holds it
        // fewer than 3 times.
        int wCurMaxNum = CalculateFoodScreenMaxCnt(foodId);
        if (wCurMaxNum <= 0) return true;
        if (wCurMaxNum > curFoodNum) wCurMaxNum = curFoodNum;
        int wSameCnt = 0;
        for (int i = 0; i < alreadyEatList.Count; i++)
        {
            if (alreadyEatList[i] == foodId) wSameCnt++;
        }
        return wCurMaxNum > wSameCnt;
    }

    /// <summary>
    /// 获取当前组里面食物的个数
    /// </summary>
    /// <returns></returns>
    private int RandomCurGroupCount()
    {
        // Draws a weighted group size and tries again whenever the chosen entry has zero weight or
        // a size of zero or less.
        int wFoodCnt = 0;
        while (wFoodCnt <= 0)
        {
            int slot = Random.Range(0, foodGroupNum);
            int weight = 0;
            int wGroupCnt = CalculateFoodGroup(slot, ref weight);
            if (weight <= 0) continue;
            wFoodCnt = wGroupCnt;
        }
        return wFoodCnt;
    }

    /// <summary>
    /// 计算一组食物能有多少种组合
    /// </summary>
    /// <param name="slot"></param>
    /// <returns></returns>
    private int CalculateFoodGroup(int slot, ref int weight)
    {
        // Walks the running weight totals. For "1_5;2_3;3_2", slots 0–4 give size 1, 5–7 give size
        // 2 and 8–9 give size 3. A slot past the total logs an error and returns 1 with weight
        // left at 0, so the caller draws again.
        string[] itemCnt = data.countLib.Split(';');
        int wWeightSum = 0;
        for (int i = 0; i < itemCnt.Length; i++)
        {
            string[] showList = itemCnt[i].Split('_');
            wWeightSum += int.Parse(showList[1]);
            if (wWeightSum > slot)
            {
                weight = int.Parse(showList[1]);
                return int.Parse(showList[0]);
            }
        }
        Debug.LogError("查找不到组合数:" + slot);
        return 1;
    }

    /// <summary>
    /// 计算当前食物的最大允许出现次数
    /// </summary>
    /// <param name="foodId"></param>
    /// <returns></returns>
    private int CalculateFoodScreenMaxCnt(int foodId)
    {
        // The first entry whose id matches gives the cap; a food that isn't listed is unlimited.
        if (string.IsNullOrEmpty(data.foodScreenNum)) return int.MaxValue;
        string[] itemCnt = data.foodScreenNum.Split(';');
        for (int i = 0; i < itemCnt.Length; i++)
        {
            string[] showList = itemCnt[i].Split('_');
            int wId = int.Parse(showList[0]);
            if (wId == foodId) return int.Parse(showList[1]);
        }
        return int.MaxValue;
    }

    /// <summary>
    /// 当前组的npc如果离开
    /// 那么就移除掉已经吃过的食物组合与
    /// 已经展示过的食物组合
    /// </summary>
    /// <param name="fodList"></param>
    public void DelectNpcLeaveFoodList(List<int> fodList)
    {
        // groupNum counts every departure, including calls that return early. Foods are freed only
        // after more than curFoodNum groups have left, and always when curFoodNum is 0.
        groupNum++;
        if (alreadyEatList == null || alreadyEatList.Count <= 0) return;
        if (fodList == null || fodList.Count <= 0) return;
        if (curFoodNum != 0 && groupNum <= curFoodNum) return;
        for (int i = 0; i < fodList.Count; i++)
        {
            // List.Remove drops only one occurrence per listed food, so each departing food frees
            // one slot of its cap.
            if (alreadyEatList.Contains(fodList[i]))
                alreadyEatList.Remove(fodList[i]);
        }
    }

    private int curFoodNum = 0;
    private int diffrentNum = 0;
    private int foodGroupNum = 0;
    /// <summary>
    /// Holds the special groups from AddSpecialFoodList in serving order; GetFoodList takes them
    /// from the front.
    /// </summary>
    private List<List<int>> specialFoodLList = new List<List<int>>();
    private List<int> foodTypeIdList = new List<int>();
    private List<List<int>> endlessTwoList = new List<List<int>>();
    private List<List<int>> endlessThiredList = new List<List<int>>();
    private List<int> alreadyEatList = new List<int>();
    private List<int> conDiffrenetList = new List<int>();
    private List<List<int>> fixGroupList = new List<List<int>>();
    /// <summary>
    /// Counts NPC departures since Init.
    /// </summary>
    private int groupNum = 0;
}
