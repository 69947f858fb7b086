/*
 * Keeps the daily tasks in player prefs. "DailyTaskData" holds the chosen types joined by '_'.
 * "DailyTaskCollectData" holds per-type progress and "DailyTaskTypeAward" per-type claim flags,
 * both written as "type;value" pairs. "DailyTaskBoxAward" holds the chest flag. RandomTaskData
 * resets all four and picks DailyTask.maxTaskCnt distinct types. ChangeDailyTask swaps one type
 * for an unused one, and AddDailyTaskData adds progress only to types that are currently chosen.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class TaskDataManager : DortanorInstanceEasy<TaskDataManager>
{
    //每日任务数据存储格式： taskType1_taskType2_taskType3 = "1_2_3"

    // 随机上3个任务id
    public void RandomTaskData()
    {
        // 清理之前的数据
        PlayerPrefManager.Instance.SavePlayerprefStringVal("DailyTaskData", string.Empty);
        PlayerPrefManager.Instance.SavePlayerprefStringVal("DailyTaskCollectData", string.Empty);
        PlayerPrefManager.Instance.SavePlayerprefIntVal("DailyTaskBoxAward", 0);
        PlayerPrefManager.Instance.SavePlayerprefStringVal("DailyTaskTypeAward", string.Empty);

        List<UDataTask> allTask = DataManagerTask.FindAllTaskData();
        // With too few task rows the keys stay cleared, leaving an empty task string.
        if (allTask.Count < DailyTask.maxTaskCnt)
        {
            Debug.LogError("无法随机出全部数据");
            return;
        }
        List<int> taskRandomList = new List<int>();
        // Repeated types are redrawn, so the list holds distinct types in the order they were
        // drawn.
        while (taskRandomList.Count < DailyTask.maxTaskCnt)
        {
            //来随机
            int ranIndex = UnityEngine.Random.Range(0, allTask.Count);
            int taskType = allTask[ranIndex].taskType;
            if (taskRandomList.Contains(taskType)) continue;
            taskRandomList.Add(taskType);
        }
        string taskDataStr = string.Empty;
        // Example: types 4, 7 and 2 are joined as "4_7_2", with no trailing '_'.
        for (int i = 0; i < taskRandomList.Count; i++)
        {
            if (i == taskRandomList.Count - 1)
            {
                taskDataStr = taskDataStr + taskRandomList[i];
            }
            else
            {
                taskDataStr = taskDataStr + taskRandomList[i] + "_";
            }
        }
        PlayerPrefManager.Instance.SavePlayerprefStringVal("DailyTaskData", taskDataStr);
    }

    /// <summary>
    /// 替换任务类型
    /// </summary>
    /// <param name="dailyType">任务类型</param>
    public int ChangeDailyTask(int dailyType)
    {
        // Zero or negative types log and return 0 without touching the save.
        if (dailyType <= 0)
        {
            Debug.LogError("每日奖励数据类型错误:" + dailyType);
            return 0;
        }
        string str = PlayerPrefManager.Instance.GetPlayerprefStringVal("DailyTaskData", "");
        string[] strArray = str.Split('_');
        List<string> taskTypeList = strArray.ToList();

        List<UDataTask> allTask = DataManagerTask.FindAllTaskData();

        int randomNum = 0;
        // Draws again until it finds a type that is not saved and is not the one being replaced.
        while (true)
        {
            int ranIndex = UnityEngine.Random.Range(0, allTask.Count);
            int taskType = allTask[ranIndex].taskType;
            if (!taskTypeList.Contains(taskType.ToString()) && dailyType != taskType)
            {
                randomNum = taskType;
                // Entries equal to dailyType are replaced in place, so the order is kept. For
                // example, "4_7_2" with dailyType 7 and a draw of 5 becomes "4_5_2". If dailyType
                // is not saved, the string is stored unchanged but the drawn type is still
                // returned.
                str = string.Join("_", taskTypeList.Select(t => t == dailyType.ToString() ? taskType.ToString() : t));
                break;
            }
        }
        PlayerPrefManager.Instance.SavePlayerprefStringVal("DailyTaskData", str);
        return randomNum; 
    }

    /// <summary>
    /// 增加每日任务
    /// </summary>
    /// <param name="taskType">任务类型</param>
    /// <param name="cnt">增加的数量</param>
    public void AddDailyTaskData(TaskType taskType, int cnt = 1)
    {
        string typeStr = ((int)taskType).ToString();
        string str = PlayerPrefManager.Instance.GetPlayerprefStringVal("DailyTaskData", "");
        string[] strArray = str.Split('_');
        List<string> taskTypeList = strArray.ToList();
        // Types that are not among today's tasks are ignored.
        if (!taskTypeList.Contains(typeStr))
        {
            return;
        }
        int savedNum = PlayerPrefManager.Instance.GetStringPlayerPrefVal("DailyTaskCollectData", (int)taskType);
        // Example: for type 4, a saved 2 plus cnt 1 writes "4;3".
        string saveData = (int)taskType + ";" + (savedNum + cnt);
        PlayerPrefManager.Instance.SetStringPlayerPrefVal("DailyTaskCollectData", saveData);
    }

    public int GetDailyTaskProgress(int taskType)
    {
        int savedNum = PlayerPrefManager.Instance.GetStringPlayerPrefVal("DailyTaskCollectData", taskType);
        return savedNum;
    }


}
