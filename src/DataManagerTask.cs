/*
 * Holds task records loaded by Init and returns the first one whose taskType matches, or null. A
 * lookup before Init throws because the list is still null.
 */
using System.Collections.Generic;

public class DataManagerTask
{
    private static List<UDataTask> taskList;
    public static void Init()
    {
        taskList = UDataManager.Find<UDataTask>();
    }

    public static UDataTask FindTaskDataByType(int taskType)
    {
        for(int i = 0; i < taskList.Count; ++i)
        {
            if(taskList[i].taskType == taskType)
            {
                return taskList[i];
            }
        }
        return null;
    }

    public static List<UDataTask> FindAllTaskData()
    {
        return taskList;
    }
}
