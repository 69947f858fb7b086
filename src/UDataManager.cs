using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's tables: one per record class, loaded once from Resources/Data/&lt;record class&gt;
/// through UDataParser.
/// </summary>
public static class UDataManager
{
    private static Dictionary<Type, List<object>> tables = new Dictionary<Type, List<object>>();

    public static List<T> Find<T>() where T : UDataBase
    {
        return Find<T>("", "");
    }

    /// <summary>
    /// An empty property gives every row; otherwise the rows whose CheckProperty matches.
    /// </summary>
    public static List<T> Find<T>(string property, string value) where T : UDataBase
    {
        List<T> result = new List<T>();
        List<object> rows = Load(typeof(T));
        for (int i = 0; i < rows.Count; i++)
        {
            T row = (T)rows[i];
            if (string.IsNullOrEmpty(property) || row.CheckProperty(property, value))
                result.Add(row);
        }
        return result;
    }

    /// <summary>
    /// A row of any table: the table is the record class (named in UDataType) whose MIN_ID..MAX_ID
    /// holds the id. Null when no row has it.
    /// </summary>
    public static UDataBase GetValueById(int id)
    {
        foreach (string name in Enum.GetNames(typeof(UDataType)))
        {
            Type t = typeof(UDataBase).Assembly.GetType(name);
            if (t == null || t.GetField("MIN_ID") == null)
                continue;
            if (id < (int)t.GetField("MIN_ID").GetValue(null) || id > (int)t.GetField("MAX_ID").GetValue(null))
                continue;
            List<object> rows = Load(t);
            for (int i = 0; i < rows.Count; i++)
            {
                if (((UDataBase)rows[i]).id == id)
                    return (UDataBase)rows[i];
            }
        }
        return null;
    }

    private static List<object> Load(Type t)
    {
        List<object> rows;
        if (tables.TryGetValue(t, out rows))
            return rows;
        TextAsset asset = Resources.Load<TextAsset>("Data/" + t.Name);
        rows = asset == null ? new List<object>() : new UDataParser().Init(t, asset).Data;
        for (int i = 0; i < rows.Count; i++)
        {
            UDataBase row = (UDataBase)rows[i];
            if (string.IsNullOrEmpty(row.dataType))
                row.dataType = t.Name;
        }
        tables[t] = rows;
        return rows;
    }
}
