using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Base of the table parsers: holds the record type and its TextAsset, reads the rows (a JSON array
/// of column key to cell objects) and converts a cell's text to the type of the member it fills.
/// </summary>
public abstract class IUDataParser
{
    protected Type type;
    protected TextAsset data;

    /// <summary>
    /// Stores the record type and the table; loading is left to the subclass (LoadConfig).
    /// </summary>
    public virtual IUDataParser Init(Type t, TextAsset data)
    {
        type = t;
        this.data = data;
        return this;
    }

    public abstract List<object> Data { get; }

    protected abstract object Parse(Dictionary<string, object> row);

    protected abstract void Add(object item);

    protected void LoadConfig()
    {
        List<object> rows = (List<object>)MiniJSON.Json.Deserialize(data.text);
        for (int i = 0; i < rows.Count; i++)
        {
            Add(Parse((Dictionary<string, object>)rows[i]));
        }
    }

    protected void SetFieldValue(FieldInfo fi, object item, object value)
    {
        fi.SetValue(item, ConvertValue(fi.FieldType, value.ToString()));
    }

    protected void SetPropertyValue(PropertyInfo pi, object item, object value)
    {
        pi.SetValue(item, ConvertValue(pi.PropertyType, value.ToString()), null);
    }

    /// <summary>
    /// A cell's text as int, float (invariant culture), bool ("True"/"False" or "1"/"0") or string.
    /// </summary>
    private static object ConvertValue(Type t, string text)
    {
        if (t == typeof(int))
            return int.Parse(text, CultureInfo.InvariantCulture);
        if (t == typeof(float))
            return float.Parse(text, CultureInfo.InvariantCulture);
        if (t == typeof(bool))
            return text == "1" || (text != "0" && bool.Parse(text));
        return text;
    }
}
