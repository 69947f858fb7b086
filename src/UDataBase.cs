using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of every table record; UDataParser fills the public members by column name and then calls
/// InitValues.
/// </summary>
public abstract class UDataBase
{
	#region constant
	/// <summary>
	/// 物品ID组
	/// </summary>
	public const string id_物品ID = "id";
	/// <summary>
	/// 名称
	/// </summary>
	public const string name_名称 = "name";
	#endregion

	/// <summary>
	/// id
	/// </summary>
	public int id;
	/// <summary>
	/// 名称
	/// </summary>
	public string name;
	/// <summary>
	/// 数据类型
	/// </summary>
	public string dataType;
	private Dictionary<string, string> Values = new Dictionary<string, string>();
	/// <summary>
	/// 初始化值
	/// </summary>
	public abstract void InitValues();

	/// <summary>
	/// 检查属性值
	/// </summary>
	/// <param name="__propertyName">属性名</param>
	/// <param name="__value">属性值</param>
	/// <returns>是否有一致</returns>
	public bool CheckProperty(string __propertyName, string __value) {
		// A property never stored through AddValue counts as not matching, even when __value is
		// null.
		if (!Values.ContainsKey(__propertyName))
			return false;
		if (Values[__propertyName] == __value) {
			return true;
		}
		return false;
	}

    public void AddValue(string key,string value)
    {
        // A repeated key overwrites the earlier value.
        Values[key] = value;
    }

    public void AddValue(string key, int value)
    {
        AddValue(key, value.ToString());
    }

    public void AddValue(string key, float value)
    {
        AddValue(key, value.ToString());
    }

	/// <summary>
	/// 分隔‘，’
	/// </summary>
	/// <returns>The to int array.</returns>
	/// <param name="data">Data.</param>
	protected int[] ParseToIntArray(string data){
		int[] result = null;
		string[] parts = data.Split(',');
		if (parts != null && parts.Length > 0) {
			result = new int[parts.Length];
			for (int i = 0; i < parts.Length; i++) {
				int value = 0;
				int.TryParse(parts[i], out value);
				result[i] = value;
			}
		}
		
		return result;
	}
}
