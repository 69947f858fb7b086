/*
 * Builds and serves a level's ingredient and food data for the game UI. Init reads the level's
 * Stuff children, keeps only those whose ingredient chain ends in a stuff that some food in the
 * level's food library uses, and wraps each in a StuffBindVO with a display item. StuffClick then
 * sends a tap to the next stage's item, to the owning food's item, or to the NPC manager as a
 * finished food. Food and box models are pooled as inactive clones under one shared parent. The
 * NPC food group, gold and favor areas are gathered from the UI for lookup by index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Serializable so Unity can show and save it when it is used as a field of an inspected object.
/// </summary>
[System.Serializable]
public class Lock
{
    public List<GameObject> objList = new List<GameObject>();
}

[System.Serializable]
public class DoubleData
{
    /// <summary>
    /// 双倍的个数
    /// </summary>
    public int doubleNum = 0;

    /// <summary>
    /// 每个单品增加的双倍概率
    /// </summary>
    public float percentAdd = 0;
}
[System.Serializable]
public class GameUIParametData
{
    [DortanorInspectorLabel("npc移动速度")]
    public float npcMoveTime = 3;
    [DortanorInspectorLabel("删除双击间隔")]
    public float delStuffTime = .2f;
}

[System.Serializable]
public class StuffColorGradual
{
    [DortanorInspectorLabel("第一阶段的渐变值")]
    public Vector4 fv4 = new Vector4(255, 184, 184, 255);
    [DortanorInspectorLabel("第二阶段的渐变值")]
    public Vector4 sv4 = new Vector4(229, 229, 229, 255);
}
/// <summary>
/// Not a MonoBehaviour: it reaches the scene only through the Transform passed to Init and the
/// GameUI singleton.
/// </summary>
public class LevelStuffMgr
{
    /// <summary>
    /// 关卡根节点
    /// </summary>
    private Transform levelTrans = null;

    /// <summary>
    /// 原料根节点
    /// </summary>
    private Transform stuffParentTrans = null;

    /// <summary>
    /// 原料的 Id 对应 细节数据
    /// </summary>
    private Dictionary<int, StuffBindVO> stuffdic = null;

    /// <summary>
    /// 原料辅助项
    /// </summary>
    private List<StuffBindVO> bindVOList = new List<StuffBindVO>();

    /// <summary>
    /// 食物的基础 3D 模型 库
    /// </summary>
    private Dictionary<int, List<RectTransform>> foodModelLib = new Dictionary<int, List<RectTransform>>();

    /// <summary>
    /// 摆放在爆米花盒子里面的食物列表
    /// </summary>
    private Dictionary<int, List<GameObject>> stickTranDic = new Dictionary<int, List<GameObject>>();

    /// <summary>
    /// Taken from GameUI in InitLevelTrans; StuffClick hands finished food to it.
    /// </summary>
    private LevelNPCMgr npcMgr = null;

    /// <summary>
    /// Also taken from GameUI in InitLevelTrans, which has to run before InitFoodGroup and
    /// SetFoodGroup call it.
    /// </summary>
    private GameLevelMgr levelMgr = null;

    /// <summary>
    /// Replaced by levelMgr.RandomFood at the end of each InitFoodGroup.
    /// </summary>
    private List<List<int>> foodList = new List<List<int>>();

    /// <summary>
    /// The order matters because InitLevelTrans sets levelMgr, which InitFoodGroup calls.
    /// foodModelLib is not cleared here, so food prototypes added for an earlier level stay pooled
    /// across Init calls.
    /// </summary>
    public void Init(Transform levelTrans)
    {
        this.stickTranDic.Clear();
        this.bindVOList.Clear();
        this.InitLevelTrans(levelTrans);
        this.InitFoodGroup();
    }

    /// <summary>
    /// 初始化原料数据
    /// </summary>
    /// <param name="levelTrans"></param>
    private void InitLevelTrans(Transform levelTrans)
    {
        this.levelTrans = levelTrans;
        // The level root needs a child named Stuff whose children are named by integer stuff ids.
        this.stuffParentTrans = DortanorMonoUtil.Find<Transform>(levelTrans,"Stuff");

        npcMgr = GameUI.Instance.npcMgr;
        levelMgr = GameUI.Instance.levelMgr;

        this.InitStuffData();
    }

    /// <summary>
    /// 初始化原料数据
    /// </summary>
    private void InitStuffData()
    {
        //读取所有的食物
        List<int> tmpFoodStuffAllList = new List<int>();
        // Collects the stuff ids of every food in the level's food library, each id once.
        List<int> foodlist = OptionalGuideManager.Instance.FindFoodLib(GameUI.Instance.levelMgr.UData().foodLib);
        for (int i = 0; i < foodlist.Count; i++)
        {
            int[] subStuff = DataManagerFood.GetFood(foodlist[i]).stuff;
            for (int j = 0; j < subStuff.Length; j++)
            {
                if(tmpFoodStuffAllList.IndexOf(subStuff[j]) == -1)
                    tmpFoodStuffAllList.Add(subStuff[j]);
            }
        }


        this.stuffdic = new Dictionary<int, StuffBindVO>();
        // Children are visited from last to first, so bindVOList ends up in reverse hierarchy
        // order. Unity defers Destroy to the end of the frame, so childCount and the indexes do
        // not shift during the loop.
        int ind = this.stuffParentTrans.childCount - 1;
        while(ind >= 0)
        {
            Transform tran = this.stuffParentTrans.GetChild(ind);
            int id = int.Parse(tran.name);
            //屏蔽掉除终点节点的影响
            int nextStuffId = GetNextStuffId(id);
            // A child is kept only if its chain ends in a used stuff; e.g. if 12 leads to 15 and
            // 15 has no next stuff, child 12 is kept exactly when 15 is in the collected list.
            if (tmpFoodStuffAllList.IndexOf(nextStuffId) == -1)
            {
                GameObject.Destroy(tran.gameObject);
            }
            else
            {
                StuffBindVO bindVO = new StuffBindVO(id, tran);
                bindVO.item = this.CreatStuffItem(bindVO.modelType);
                if (bindVO.item != null)
                    bindVO.item.Init(bindVO, bindVO.modelType);
                // Dictionary.Add throws if two children carry the same id.
                this.stuffdic.Add(id, bindVO);
                this.bindVOList.Add(bindVO);
            }
            --ind;
        }
    }

    /// <summary>
    /// 获取终点节点的 原料Id;
    /// </summary>
    /// <param name="stuffId"></param>
    /// <returns></returns>
    private int GetNextStuffId(int stuffId)
    {
        // Follows nextStuff links recursively until it reaches a stuff whose nextStuff is at or
        // below UDataStuff.MIN_ID. That stuff's id is returned, so an end stuff returns its own
        // id.
        UDataStuff data = DataManagerFood.GetStuff(stuffId);
        if (data.nextStuff <= UDataStuff.MIN_ID)
            return stuffId;
        else
            return GetNextStuffId(data.nextStuff);
    }
    private StuffItemBase CreatStuffItem(StuffModelType modelType)
    {
        switch (modelType)
        {
            // The empty type and any unknown type return null, and the caller then skips Init.
            case StuffModelType.空:
                break;
            case StuffModelType.单品:
                return new StuffSingle();
            case StuffModelType.多个单品:
                return new StuffMuchSingle();
            case StuffModelType.单品多个:
                return new StuffSingleMuch();
            case StuffModelType.特殊单品多个:
                return new StuffSpecialSingleMuch();
            case StuffModelType.单品自动分发:
                return new StuffSingleAutoHand();
            case StuffModelType.纯展示:
                return new StuffSingleDisplay();
            default:
                DortanorLog.Error("原料类型错误:" + modelType);
                break;
        }
        return null;
    }

    /// <summary>
    /// 找到字典，一定要注意暂时不可以修改其内的值
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, StuffBindVO> GetFoodStuffbindVODic()
    {
        // Returns the live dictionary, so any change a caller makes alters the lookup that
        // StuffClick uses.
        return this.stuffdic;
    }

    public List<StuffBindVO> GetStuffBindVOList()
    {
        return this.bindVOList;
    }

    /// <summary>
    /// 原料点击
    /// </summary>
    /// <param name="bindVO"></param>
    /// <param name="ind"></param>
    /// <param name="trans"></param>
    /// <param name="nextBindVO"></param>
    /// <returns></returns>
    public bool StuffClick(StuffBindVO bindVO, int ind, Transform trans, ref StuffBindVO nextBindVO)
    {
        UDataStuff data = bindVO.stuffData;
        // A stuff with a later stage asks that stage's item to show entry 0 and reports the
        // stage's bind through nextBindVO.
        if(data.nextStuff > UDataStuff.MIN_ID)//还没有到终点原料
        {
            nextBindVO = this.stuffdic[data.nextStuff];
            return nextBindVO.item.ShowNextStuff(0);
        }
        else
        {        
            // A finished food is handed to the NPC manager, and nextBindVO keeps the value the
            // caller passed in.
            if(bindVO.isFood)
            {
                //这种情况是食物
                StuffItemVO itemVO = bindVO.GetItemVO(ind);
                // The item VO at ind says which entry of the food's foodList was shown, and that
                // entry's Value is the food id.
                int foodId = bindVO.stuffVO.foodList[itemVO.GetItemInd()].Value;
                if (foodId == OptionalGuideManager.Instance.foodId)
                    PlayerDataManager.closeGuide = GameUI.Instance.guideCnt > 0;
                return this.npcMgr.CheckFood(foodId, trans);
            }
            else
            {              
                //这种情况是食物的半终点原料
                StuffBindVO foodBind = this.stuffdic[bindVO.stuffVO.foodStuffId];
                ind = foodBind.stuffVO.endStuffList.IndexOf(bindVO.stuffId);
                nextBindVO = foodBind;
                return foodBind.item.ShowNextStuff(ind);
            }
        }
    }

    /// <summary>
    /// 找到食物的原型对象
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, List<RectTransform>> FindFoodModelLib()
    {
        return this.foodModelLib;
    }
    /// <summary>
    /// Shared parent for every pooled food and box clone; it stays null until CheckFoodStuffParent
    /// first runs.
    /// </summary>
    private RectTransform foodStuffParent = null;
    public RectTransform FoodStuffParent()
    {
        return this.foodStuffParent;
    }
    /// <summary>
    /// 添加食物到食物库，注意会改变传入来的参数
    /// </summary>
    /// <param name="foodId"></param>
    /// <param name="obj"></param>
    public void AddFoodLib(int foodId, GameObject obj)
    {
        List<RectTransform> foodList = null;
        if (foodModelLib.TryGetValue(foodId, out foodList) == false)
        {
            foodList = new List<RectTransform>();
            foodModelLib.Add(foodId, foodList);
        }
        // Only one prototype is kept per food id, so once the list has an entry, later calls
        // return without cloning, even with a different obj.
        if (foodList.Count > 0)
            return;
        // The stored entry is a clone, so obj itself is not reparented.
        foodList.Add(this.InstantiateTrans(obj));
    }
    private RectTransform InstantiateTrans(GameObject obj)
    {        
        CheckFoodStuffParent();
        RectTransform objTemp = GameObject.Instantiate(obj).GetComponent<RectTransform>();
        ShowRipeFood(objTemp);
        objTemp.SetParent(this.foodStuffParent);
        objTemp.anchoredPosition3D = Vector3.zero;
        objTemp.localRotation = Quaternion.identity;
        objTemp.localScale = Vector3.one;
        // Restores the source name, which Instantiate would otherwise give a (Clone) suffix.
        objTemp.name = obj.name;
        // Inactive clones count as free in GetFoodTrans and GetStickFoodTran, so new ones start
        // inactive.
        objTemp.gameObject.SetActive(false);
        return objTemp;
    }

    /// <summary>
    /// 显示熟了的食物
    /// </summary>
    /// <param name="itemTrans"></param>
    private void ShowRipeFood(Transform itemTrans)
    {
        if (itemTrans.childCount <= 0)
        {
            return;
        }
        for (int i = 0; i < itemTrans.childCount; i++)
        {
            Transform foodTrans = itemTrans.GetChild(i);
            // Only children with the Stuff_ prefix, the prefix StuffBindVO builds its keys with,
            // are switched on; other children keep their state.
            if (!foodTrans.name.StartsWith("Stuff_"))
            {
                continue;
            }
            foodTrans.gameObject.SetActive(true);
        }
    }

    private void CheckFoodStuffParent()
    {
        if (this.foodStuffParent == null)
        {
            // Looked up once and cached, and its transform is reset only on that first lookup.
            this.foodStuffParent = DortanorMonoUtil.Find<RectTransform>(GameUI.Instance.transform, "NPCFoodGroup/FoodStuffParent");
            this.foodStuffParent.anchoredPosition3D = Vector3.zero;
            this.foodStuffParent.localRotation = Quaternion.identity;
            this.foodStuffParent.localScale = Vector3.one;
        }
    }
    /// <summary>
    /// 找寻指定食物的模型
    /// </summary>
    /// <param name="foodId"></param>
    /// <returns></returns>
    public RectTransform GetFoodTrans(int foodId)
    {
        List<RectTransform> tmpFoodList = null;
        // The food must have been registered through AddFoodLib first; otherwise this logs an
        // error and returns null.
        if (this.foodModelLib.TryGetValue(foodId,out tmpFoodList) == false)
        {
            Debug.LogError("食物的原料没有解锁：" + foodId);
            return null;
        }
        else
        {
            for (int i = 0; i < tmpFoodList.Count; i++)
			{
                // Returns the first inactive clone, which stays inactive, so the caller has to
                // activate it or the next call returns the same one.
                if(tmpFoodList[i].gameObject.activeSelf)
                {
                    continue;
                }
                tmpFoodList[i].localScale = Vector3.one;
                return tmpFoodList[i];
			}
            // When every clone is active, the pool grows by cloning the first entry; e.g. with two
            // active clones, a third is added and returned.
            RectTransform rect = this.InstantiateTrans(tmpFoodList[0].gameObject);
            tmpFoodList.Add(rect);
            return rect;
        }
    }

    /// <summary>
    /// 找到食物在爆米花盒子里面的模型库
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, List<GameObject>> FindStickFoodDic()
    {
        return this.stickTranDic;
    }

    /// <summary>
    /// 初始化摆放在爆米花盒子里面的食物
    /// </summary>
    /// <param name="foodId"></param>
    /// <param name="obj"></param>
    public void AddStickFoodTran(int foodId, GameObject obj)
    {
        List<GameObject> objList = null;
        // As in AddFoodLib, only the first object for an id is kept, but box clones skip
        // ShowRipeFood and are placed with localPosition.
        if (this.stickTranDic.TryGetValue(foodId, out objList) == false)
        {
            objList = new List<GameObject>();
            objList.Add(this.InstanceStickTran(obj));
            this.stickTranDic.Add(foodId, objList);
        }
    }

    private GameObject InstanceStickTran(GameObject obj)
    {
        CheckFoodStuffParent();
        GameObject temp = GameObject.Instantiate(obj);
        temp.transform.SetParent(this.foodStuffParent);
        temp.transform.localPosition = Vector3.zero;
        temp.transform.localRotation = Quaternion.identity;
        temp.transform.localScale = Vector3.one;
        temp.SetActive(false);
        temp.name = obj.name;
        return temp;
    }


    public GameObject GetStickFoodTran(int foodId)
    {
        // The indexer throws KeyNotFoundException when AddStickFoodTran was never called for
        // foodId.
        List<GameObject> tmpList = this.stickTranDic[foodId];
        if(tmpList != null && tmpList.Count > 0)
        {
            // Uses the same pooling as GetFoodTrans: the first inactive clone, or else a new clone
            // of the first entry.
            for (int i = 0; i < tmpList.Count; i++)
            {
                if(tmpList[i].activeSelf)
                {
                    continue;
                }
                tmpList[i].transform.localScale = Vector3.one;
                return tmpList[i];
            }
        }
        GameObject obj = this.InstanceStickTran(tmpList[0]);
        tmpList.Add(obj);
        return obj;
    }

    #region 食物的拖拽区域
    //食物要显示的区域
    private Transform foodGroupRoot = null;
    private List<NPCFoodGroupVO> groupList = new List<NPCFoodGroupVO>();
    //食物点击的区域
    private List<NPCFoodGoldVO> goldList = new List<NPCFoodGoldVO>();
    //点赞的区域
    private List<NPCFoodFavorVO> favorList = new List<NPCFoodFavorVO>();
    private void InitFoodGroup()
    {
        this.groupList.Clear();
        this.goldList.Clear();
        this.favorList.Clear();
        this.foodGroupRoot = GameUI.Instance.transform.Find("NPCFoodGroup");

        // Under SceneRate.Scene21 the whole food group root moves to a fixed local position.
        SceneRate rateType = DortanorInstanceEasy<GameCommonLogicMgr>.Instance.GetSceneRate();
        if(rateType == SceneRate.Scene21)
        {
            foodGroupRoot.localPosition = new Vector3(-42, 150, 0);
        }

        RectTransform goldParent = DortanorMonoUtil.Find<RectTransform>(foodGroupRoot, "NpcGoldParent");
        // Looks for FoodGroup1 to FoodGroup4. A missing group skips its gold and favor, and a
        // missing gold skips its favor, so the lists can differ in length; e.g. with Gold2 absent,
        // goldList[1] pairs with FoodGroup3.
        for (int i = 1; i < 5; i++)
        {
            RectTransform tmp = DortanorMonoUtil.Find<RectTransform>(foodGroupRoot, "FoodGroup" + i);
            if (tmp == null)
                continue;
            this.groupList.Add(new NPCFoodGroupVO(tmp));
            RectTransform gold = DortanorMonoUtil.Find<RectTransform>(goldParent, "Gold" + i);
            if (gold == null)
                continue;
            this.goldList.Add(new NPCFoodGoldVO(tmp, gold));
            RectTransform favor = DortanorMonoUtil.Find<RectTransform>(goldParent, "Favor" + i);
            if (favor == null)
                continue;
            this.favorList.Add(new NPCFoodFavorVO(tmp, favor));
        }
        this.foodList = this.levelMgr.RandomFood();        
    }

    /// <summary>
    /// 金币和食物的一起获取
    /// </summary>
    /// <param name="ind"></param>
    /// <returns></returns>
    public NPCFoodGroupVO GetFoodGroup(int ind)
    {
        // Unlike the gold and favor getters, this does not clamp ind.
        return this.groupList[ind];
    }

    /// <summary>
    /// 金币食物集合
    /// </summary>
    /// <param name="ind"></param>
    /// <returns></returns>
    public NPCFoodGoldVO GetFoodGoldVO(int ind)
    {
        if (this.goldList == null || this.goldList.Count <= 0)
        {
            DortanorLog.Error("食物金币对象获取失败");
            return null;
        }
        // An index past the end falls back to the last entry; e.g. ind 5 with three entries
        // returns entry 2. A negative ind is not adjusted.
        if (ind >= this.goldList.Count)
            ind = this.goldList.Count - 1;
        return this.goldList[ind];
    }

    /// <summary>
    /// 取出金币集合
    /// </summary>
    /// <returns></returns>
    public List<NPCFoodGoldVO> GetNPCFoodGoldVO()
    {
        return this.goldList;
    }
    
    /// <summary>
    /// 取出某个NPC的点赞集合
    /// </summary>
    /// <param name="ind"></param>
    /// <returns></returns>
    public NPCFoodFavorVO GetNpcFoodFavorVO(int ind)
    {
        if (this.favorList == null || this.favorList.Count <= 0)
        {
            DortanorLog.Error("食物 点赞的对象获取失败");
            return null;
        }
        if (ind >= this.favorList.Count)
            ind = this.favorList.Count - 1;
        return this.favorList[ind];
    }

    /// <summary>
    /// 设置食物的显示
    /// </summary>
    /// <param name="ind"></param>
    public void SetFoodGroup(int ind,int createNum,ref List<int> foodArr)
    {
        NPCFoodGroupVO groupVO = this.GetFoodGroup(ind);
        List<int> foodlist = null;
        // Special levels take an endless-level list for createNum. Other levels use the guide's
        // foods only when createNum is 1 and the guide list is non-empty.
        if (levelMgr.UData().specialLevel)
            foodlist = levelMgr.GetEndLessLevelFoodList(createNum, levelMgr.UData().level);
        else
        {
            List<int> guideFoodList = GuideDataManager.Instance.GetGuideFood();
            if (guideFoodList != null && guideFoodList.Count > 0 && createNum == 1)
                foodlist = guideFoodList;
            else
                foodlist = levelMgr.GetFoodList();
        }
        if (foodlist == null || foodlist.Count <= 0)
            DortanorLog.Error("没有随机到食物列表:" + createNum);
        // The caller gets the same list instance, not a copy, and null when none was found.
        foodArr = foodlist;
        // Each food is set at its index together with the list length, and a null list leaves the
        // group unchanged.
        for (int i = 0; foodlist != null && i < foodlist.Count; i++)
        {
            groupVO.SetFood(i,DataManagerFood.GetFood(foodlist[i]), foodlist.Count);
        }
    }
    #endregion
}
