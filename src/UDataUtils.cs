/*
 * Maps a data row, or an id looked up through UDataManager, to its UDataType by parsing the row's
 * dataType string, and caches the result per string.
 */
using System.Collections.Generic;

public class UDataUtils
{
    private static Dictionary<string, UDataType> typeCache = new Dictionary<string, UDataType>();
    public static UDataType GetDataTypeById(int id)
    {
        UDataBase __data = UDataManager.GetValueById(id);
        return GetDataType(__data);
    }

    public static UDataType GetDataType(UDataBase __data)
    {
        // Null data or an empty dataType gives 未定义 instead of an error.
        UDataType dataType = UDataType.未定义;
        if (__data == null)
        {
            return dataType;
        }
        string strType = __data.dataType;
        if (string.IsNullOrEmpty(strType))
        {
            return dataType;
        }
       
        if (typeCache.ContainsKey(strType))
        {
            dataType = typeCache[strType];
        }
        else
        {
            // Enum parsing is by name and throws ArgumentException for an unknown string, which is
            // then not cached.
            dataType = (UDataType)UDataType.Parse(typeof(UDataType), strType);
            typeCache[strType] = dataType;
        }
        
        return dataType;
    }

	
	public static bool IsTypeOf(int __id, UDataType __type)
	{
		UDataType dataType = UDataUtils.GetDataTypeById(__id);
		return dataType == __type;
	}
	
	
	public static bool IsTypeOf(UDataBase __data, UDataType __type)
	{
		// A null row is never of any type here. The id overload has no null check, so a missing
		// row compares as 未定义.
		if (__data == null)
		{
			return false;
		}
        UDataType dataType = UDataUtils.GetDataType(__data);
		return dataType == __type;
	}
	
}
