/*
 * Loads role and skill records from UDataManager.Find into static lists and id-keyed dictionaries,
 * then serves them by id, by list index or as whole lists. Init has to run before any lookup,
 * because until then both lists are null and both dictionaries are empty.
 */
using System.Collections.Generic;

public class DataManagerRole
{
    private static List<UDataRole> roleList = null;
    /// <summary>
    /// Built from roleList by Init so that lookups by id do not scan the list.
    /// </summary>
    private static Dictionary<int, UDataRole> roleDic = new Dictionary<int, UDataRole>();

    private static List<UDataSkill> skillList = null;
    private static Dictionary<int, UDataSkill> skillDic = new Dictionary<int, UDataSkill>();

    public static void Init()
    {
        roleList = UDataManager.Find<UDataRole>();
        for(int i = 0; i < roleList.Count; ++i)
        {
            UDataRole data = roleList[i];
            // Dictionary.Add throws on a repeated key, so two role records with the same id make
            // Init fail. Because the dictionaries are never cleared, a second Init call fails the
            // same way.
            roleDic.Add(data.id, data);
        }

        skillList = UDataManager.Find<UDataSkill>();
        for(int i = 0; i < skillList.Count; ++i)
        {
            UDataSkill data = skillList[i];
            skillDic.Add(data.id, data);
        }
    }

    public static UDataSkill FindSkillDataById(int id)
    {
        UDataSkill data;
        // An unknown id is logged and returns null, so callers must check the result.
        if (!skillDic.TryGetValue(id, out data))
        {
            DortanorLog.Error("角色数值查找不到:" + id);
            return null;
        }

        return data;
    }

    public static List<UDataSkill> GetAllSkillData()
    {
        return skillList;
    }

    public static UDataRole FindRoleData(int roleId)
    {
        UDataRole data;
        if (!roleDic.TryGetValue(roleId, out data))
        {
            DortanorLog.Error("角色数值查找不到:" + roleId);
            return null;
        }

        return data;
    }

    public static int GetAllRoleCnt()
    {
        // Returns 0 before Init instead of throwing on the null list.
        if (roleList == null) return 0;
        return roleList.Count;
    }

    public static List<UDataRole> GetAllRoleList()
    {
        return roleList;
    }

    public static UDataRole FindRoleDataByIndex(int index)
    {
        // No bounds or null check: an index outside 0..Count-1 throws, and so does any call before
        // Init.
        return roleList[index];
    }
}
