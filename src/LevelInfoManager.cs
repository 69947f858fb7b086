/*
 * Keeps per-session level state: the panel to reopen after an endless result, two lists of skill
 * ids (pause-screen picks and in-game skills) whose items are charged from stored counts, the
 * current level id and a tuning rate. It also reads per-level goal and failure settings from
 * server strings, picking an entry by the player's star count for the level. CombineSkillList
 * moves pause picks into the game list. Each Init method takes one stored item per listed skill
 * and logs a daily-task count for it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelInfoManager : DortanorInstanceEasy<LevelInfoManager>
{
    /// <summary>
    /// 记录的数值uiname
    /// </summary>
    private bool isRecorved = false;
    public bool IsRecored
    {
        get { return isRecorved; }
        set { isRecorved = value; }
    }

    private string uiName = string.Empty;
    public string UIName  //这里是拿来记录关闭的时候应该返回的界面
    {
        get { return uiName; }
        set { uiName = value; }
    }
    #region 无尽模式结算跳转界面

    /// <summary>
    /// With no record it shows the menu. With a record it reopens the named panel once and clears
    /// the flag. When the flag is set but the name is empty, the menu is shown and the flag stays
    /// set.
    /// </summary>
    public void EndlessAccountUIJump()
    {
        if (isRecorved == false)
        {
            MenuUI.Show();
            return;
        }
        if (string.IsNullOrEmpty(uiName))
        {
            Debug.LogError("界面没有记录");
            MenuUI.Show();
            return;
        }
        isRecorved = false;
        USingletonMono<UPanelManager>.Instance.OpenPanel(uiName);
    }
    #endregion

    #region //道具处理逻辑
    /// <summary>
    /// Pause-screen skill ids; AddPauseSkill keeps them free of duplicates.
    /// </summary>
    private List<int> pauseSkillList = new List<int>(); //暂停界面使用的道具
    //初始化--暂停界面使用的技能
    public void InitPauseSkillCnt()
    {
        if (pauseSkillList == null || pauseSkillList.Count <= 0)
            return;

        // Each skill whose item count is above zero is charged one item and logged as a daily
        // task, so a count of 2 becomes 1. A count of 0 is passed over silently. The list itself
        // is not cleared here.
        for (int i = 0; i < pauseSkillList.Count; i++)
        {
            UDataSkill skillData = DataManagerRole.FindSkillDataById(pauseSkillList[i]);
            int cnt = DataManager.getCount(skillData.itemId);
            if (cnt > 0)
            {
                DataManager.setCount(skillData.itemId, cnt - 1);
                StatisticsSkillDailyTask(skillData);
            }
        }
    }

    /// <summary>
    /// Four item ids map to daily-task types; any other item id records nothing.
    /// </summary>
    private void StatisticsSkillDailyTask(UDataSkill skillData)
    {
        if (skillData.itemId == 150)
            DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Skill_Time);
        else if (skillData.itemId == 151)
            DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Skill_Second);
        else if (skillData.itemId == 152)
            DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Skill_Pot);
        else if (skillData.itemId == 153)
            DortanorInstanceEasy<TaskDataManager>.Instance.AddDailyTaskData(TaskType.Skill_DoubleGold);
    }

    /// <summary>
    /// Only ids not yet listed are added.
    /// </summary>
    public void AddPauseSkill(int skillId)
    {
        bool hasVal = CheckPauseSkill(skillId);
        if (!hasVal)
        {
            pauseSkillList.Add(skillId);
        }
    }
    /// <summary>
    /// 检查暂停技能
    /// </summary>
    public bool CheckPauseSkill(int id)
    {
        for (int j = 0; j < pauseSkillList.Count; j++)
        {
            if (pauseSkillList[j]==id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Remove drops the first match, which is the only one because AddPauseSkill never adds a
    /// duplicate.
    /// </summary>
    public void RemovePauseSkill(int skillId)
    {
        bool hasVal = CheckPauseSkill(skillId);
        if (hasVal)
        {
            pauseSkillList.Remove(skillId);
        }
    }

    //道具
    List<int> skillDataList = new List<int>();

    /// <summary>
    /// Returns the live list, so a caller that changes it changes the game skill list.
    /// </summary>
    public List<int> AllSkillData()
    {
        return skillDataList;
    }

    //初始化--游戏使用的道具
    public void InitItemNum()
    {
        if (skillDataList == null || skillDataList.Count <= 0)
            return;

        // Same charging as InitPauseSkillCnt, applied to the game list; an id listed twice is
        // charged twice.
        for (int i = 0; i < skillDataList.Count; i++)
        {
            UDataSkill skillData = DataManagerRole.FindSkillDataById(skillDataList[i]);
            int cnt = DataManager.getCount(skillData.itemId);
            if (cnt > 0)
            {
                StatisticsSkillDailyTask(skillData);
                DataManager.setCount(skillData.itemId, cnt - 1);
            }
        }
    }

    public void ClearGameSkill()
    {
        skillDataList.Clear();
    }

    /// <summary>
    /// Skips ids already in the game list.
    /// </summary>
    public void AddGameSkill(int skillId)
    {
        bool hasVal = SkillDtaIsOwn(skillId);
        if (!hasVal)
        {
            skillDataList.Add(skillId);
        }
    }

    public bool SkillDtaIsOwn(int id)
    {
        for (int j = 0; j < skillDataList.Count; j++)
        {
            if (skillDataList[j]==id)
            {
                return true;
            }
        }
        return false;
    }

    public void RemoveGameSkill(int skillId)
    {
        bool hasVal = SkillDtaIsOwn(skillId);
        if (hasVal)
        {
            skillDataList.Remove(skillId);
        }
    }

    /// <summary>
    /// Appends the pause picks to the game list and empties the pause list. AddRange does not check
    /// for ids already in the game list, so such an id ends up listed twice.
    /// </summary>
    public void CombineSkillList()
    {
        if (pauseSkillList == null || pauseSkillList.Count <= 0)
            return;

        skillDataList.AddRange(pauseSkillList);
        pauseSkillList.Clear();
    }

    /// <summary>
    /// Returns the first listed skill whose skillType equals the enum's value, or null when none
    /// matches or the list is empty.
    /// </summary>
    public UDataSkill GetGameSkillData(SkillType skillType)
    {
        if (skillDataList == null || skillDataList.Count <= 0)
            return null;
        UDataSkill skill = null;
        for (int i = 0; i < skillDataList.Count; i++)
        {
            UDataSkill tempSkill = DataManagerRole.FindSkillDataById(skillDataList[i]);
            if (tempSkill.skillType == (int)skillType)
            {
                skill = tempSkill;
                break;
            }
        }
        return skill;
    }
    #endregion

    private int curLevelId = 0;
    /// <summary>
    /// Write-only; the value is read back through levelID. Setting a level above the stored
    /// PassLevelCnt raises that record, unless the level is special. With PassLevelCnt at 5,
    /// setting 6 on a normal level saves 6 and reports 6 as maxLevel, while setting 3 saves nothing
    /// and reports 5.
    /// </summary>
    public int levelId
    {
        set
        {
            SDKSupport.instance.curLevel = value;
            UDataLevel levelDt = DataManagerLevel.GetLevelDataByLevelId(value);
            //当前关卡如果通过了，并且当前关卡不是秘密关卡，则提交当前关卡的数据
            int maxLevel = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("PassLevelCnt", 0);
            if (maxLevel < value && levelDt.specialLevel == false)
            {
                DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("PassLevelCnt", value);
                SDKSupport.instance.maxLevel = value;
            }
            else
                SDKSupport.instance.maxLevel = maxLevel;
            curLevelId = value;
        }
    }

    public int levelID
    {
        get { return curLevelId; }
    }


    /// <summary>
    /// 关卡的策划数值
    /// </summary>
    private float specialRate = 1f;
    public float SpecialRate
    {
        get { return specialRate; }
        set { specialRate = value; }
    }

    #region //计算关卡解锁
    /// <summary>
    /// Counts levels in the same chapter and the previous section whose earned stars reach their
    /// keyStar. For a section 3 level in chapter 1, only section 2 levels of chapter 1 are checked.
    /// </summary>
    public int CalculateSectionLevelKey(UDataLevel levelData)
    {
        int cnt = 0;
        List<UDataLevel> list = DataManagerLevel.GetAllLevelData();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].section == levelData.section - 1 && list[i].chapter == levelData.chapter)
            {
                int star = PlayerDataManager.GetPassLevelStar(list[i]);
                if (star >= list[i].keyStar)
                    cnt++;
            }
        }
        return cnt;
    }
    #endregion

    #region 根据数据查找关卡条件
    /// <summary>
    /// 返回当前的关卡目标 
    /// </summary>
    public elevelType FindCurLevelType(UDataLevel levelData)
    {
        if (levelData == null)
            Debug.LogError("当前关卡数据为空");

        //如果大于3的话表示已经被解锁了
        int curLevelStar = PlayerDataManager.GetPassLevelStar(levelData);
        // The star count is the index into the server entries. At 3 or more it is replaced by the
        // value stored under SpecialLevelList for this level.
        if (curLevelStar >= 3)
        {
            curLevelStar = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("SpecialLevelList", levelData.level);
        }

        string str = ServerDataManager.instance.GetServerLevelData(levelData, eServerDataType.levelType);
        // The server string holds ';'-separated "type_value" entries. With "1_30;2_60" and star 1,
        // the entry "2_60" gives type 2. An index past the last entry throws.
        string[] arr = str.Split(';');
        string entry = arr[curLevelStar];
        string typeStr = entry.Split('_')[0];
        return (elevelType)int.Parse(typeStr);
    }

    public void SetCurLevelTypeImage(Image img, UDataLevel levelData)
    {
        elevelType levelType = FindCurLevelType(levelData);
        // Any type other than NpcCnt gets the time sprite.
        string name = levelType == elevelType.NpcCnt ? "leveltype_npc" : "leveltype_time";
        LoadSpriteManager.LoadSpriteByName(img, name);
    }

    /// <summary>
    /// 得到当前关卡的数值
    /// </summary>
    public int FindCurLevelTypeData(UDataLevel levelData)
    {
        if (levelData == null)
            Debug.LogError("当前关卡数据为空");

        //如果大于3的话表示已经被解锁了
        int curLevelStar = PlayerDataManager.GetPassLevelStar(levelData);
        if (curLevelStar >= 3)
        {
            curLevelStar = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("SpecialLevelList", levelData.level);
        }

        string str = ServerDataManager.instance.GetServerLevelData(levelData, eServerDataType.levelType);
        string[] arr = str.Split(';');
        // Takes the part after '_' in the same entry FindCurLevelType uses, so "2_60" gives 60.
        string valueStr = arr[curLevelStar].Split('_')[1];
        return int.Parse(valueStr);
    }
    #endregion

    /// <summary>
    /// 得到玩家失败的条件
    /// </summary>
    public LevelLostCondition FindLevelFailCondition(UDataLevel levelData)
    {
        if (levelData == null)
            Debug.LogError("当前关卡数据为空");

        //如果大于3的话表示已经被解锁了
        int curLevelStar = PlayerDataManager.GetPassLevelStar(levelData);
        if (curLevelStar >= 3)
        {
            curLevelStar = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetStringPlayerPrefVal("SpecialLevelList", levelData.level);
        }

        // Failure settings come from a separate server string whose ';' entries are bare integers,
        // picked by the same star index.
        string str = ServerDataManager.instance.GetServerLevelData(levelData, eServerDataType.failCondition);

        string[] arr = str.Split(';');
        string entry = arr[curLevelStar];

        LevelLostCondition resCondition = (LevelLostCondition)int.Parse(entry);

        return resCondition;
    }

}
