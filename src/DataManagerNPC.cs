/*
 * Indexes NPC config rows by id at Init and leaves out row 8000. GetNPC throws
 * KeyNotFoundException for any id that was not indexed.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataManagerNPC
{
    /// <summary>
    /// Created once and never cleared here, so Init relies on each id being added only once.
    /// </summary>
    static Dictionary<int, UDataNPC> npcDic = new Dictionary<int, UDataNPC>();

    static UDataNPC[] npcData;
    public static void Init()
    {

        npcData = UDataManager.Find<UDataNPC>("","").ToArray();
        for (int i = 0; i < npcData.Length; i++)
        {
            UDataNPC data = npcData[i];
            if (data.id == 8000)
            {
                continue;
            }
            npcDic.Add(data.id, data);   
        }
    }

    public static UDataNPC GetNPC(int id)
    {
        return npcDic[id];
    }
}
