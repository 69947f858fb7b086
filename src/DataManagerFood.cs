/*
 * Loads stuff and food config rows and indexes them by id. Init builds one DataStuffVO per stuff
 * before it reads foods, because each food's stuff list is resolved through that dictionary, and
 * each food registers its recipe on its first stuff. The query methods scan the cached lists and
 * filter by id range, section, display flag or the numeric type prefix of StuffType.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DataManagerFood
{
    static List<UDataFood> foodData;
    static Dictionary<int, UDataFood> foodDic;

    static Dictionary<int, DataStuffVO> stuffDic;

    static List<UDataStuff> stuffData;

    public static void Init()
    {
        stuffData = UDataManager.Find<UDataStuff>("","");

        stuffDic = new Dictionary<int, DataStuffVO>();
        for (int i = 0; i < stuffData.Count; i++)
        {
            UDataStuff stuff = stuffData[i];
            // The MIN_ID row is left out of the dictionary, so a food that lists that id makes the
            // lookup below throw KeyNotFoundException.
            if (stuff.id == UDataStuff.MIN_ID)
            {
                continue;
            }
            
            DataStuffVO vo = new DataStuffVO();
            vo.stuff = stuff;
            // Dictionary.Add throws on a duplicate stuff id, and likewise on a duplicate food id
            // further down.
            stuffDic.Add(stuff.id, vo);

          
        }

        foodData = UDataManager.Find<UDataFood>("", "");
        foodDic = new Dictionary<int, UDataFood>();
        for (int i = 0; i < foodData.Count; i++)
        {
            UDataFood food = foodData[i];
            // Row 9000 is skipped here, and the id range filters below also exclude it.
            if (food.id == 9000)
            {
                continue;
            }
            

            int[] stuffArr = food.stuff;
            string key = "";
            // Joins the stuff ids with '_' to build the recipe key: stuff [10001, 10002, 10003]
            // gives "10001_10002_10003", and every listed stuff gets foodStuffId 10001.
            for (int j = 0; j < stuffArr.Length; j++)
            {
                DataStuffVO vo =  stuffDic[stuffArr[j]];
                vo.foodStuffId = stuffArr[0];
                // 食物配置id
                key = key + (j == 0 ? "" : "_") + stuffArr[j];
            }
            // The first stuff owns the recipe: it gets the (key, food id) pair and the last stuff
            // id, which is 10003 in the example. An empty stuff array throws here.
            DataStuffVO mVo = stuffDic[stuffArr[0]];
            mVo.foodList.Add(new KeyValuePair<string, int>(key, food.id));
            mVo.endStuffList.Add(stuffArr[stuffArr.Length - 1]);

            foodDic.Add(food.id, food);
        }
    }

    public static UDataStuff GetStuff(int id)
    {
        return stuffDic[id].stuff;
    }

    public static DataStuffVO GetStuffVO(int id)
    {
        return stuffDic[id];
    }

    public static UDataFood GetFood(int id)
    {
        UDataFood food;

        // A missing id is logged and returns null, whereas GetStuff and GetStuffVO throw instead.
        if (!foodDic.TryGetValue(id, out food))
            Debug.LogError("食物数据查找不到：" + id);

        return food;
    }

    /// <summary>
    /// 获取所有食物数据
    /// </summary>
    /// <returns></returns>
    public static List<UDataFood> GetAllFoodData()
    {
        List<UDataFood> __foodList = new List<UDataFood>();


        for (int i = 0; i < foodData.Count; i++)
        {
            // Keeps ids strictly between 9000 and 9999, in config order.
            if (foodData[i].id <= 9000)
            {
                continue;
            }
            if (foodData[i].id >= 9999)
            {
                continue;
            }

            __foodList.Add(foodData[i]);
        }
        return __foodList;
    }

    /// <summary>
    /// 获取所有图鉴食物数据
    /// </summary>
    /// <returns></returns>
    public static List<UDataFood> GetAllDisPlayFoodData()
    {
        List<UDataFood> __foodList = new List<UDataFood>();


        for (int i = 0; i < foodData.Count; i++)
        {
            if (foodData[i].id <= 9000)
            {
                continue;
            }
            if (foodData[i].id >= 9999)
            {
                continue;
            }
            // Uses the same id range as GetAllFoodData and also keeps only rows with desplay set.
            if (!foodData[i].desplay)
            {
                continue;
            }

            __foodList.Add(foodData[i]);
        }
        return __foodList;
    }

    public static List<UDataStuff> GetUDataStuffList()
    {
        // Returns the cached list itself, including the MIN_ID row, so changes made by a caller
        // affect every later query.
        return stuffData;
    }

    public static List<UDataStuff> GetStuffDataListByType(int type,int chapter)
    {
        List<UDataStuff> __stuffDataList = new List<UDataStuff>();

        for (int i = 0; i < stuffData.Count; i++)
        {
            // Using <= drops the MIN_ID row and any id below it.
            if (stuffData[i].id <= UDataStuff.MIN_ID)
            {
                continue;
            }
            if (stuffData[i].section != chapter)
            {
                continue;
            }
            // Only the part before '_' is the type, so "3_1" yields 3. A non-numeric prefix makes
            // int.Parse throw.
            string[] strArr = stuffData[i].StuffType.Split('_');
            int stuffType = int.Parse(strArr[0]);
            if (type != stuffType)
            {
                continue;
            }
            __stuffDataList.Add(stuffData[i]);
        }
        return __stuffDataList;
    }


    public static List<UDataStuff> GetStuffDataListBySection(int section)
    {
        List<UDataStuff> __stuffDataList = new List<UDataStuff>();

        for (int i = 0; i < stuffData.Count; i++)
        {
            if (stuffData[i].id <= UDataStuff.MIN_ID)
            {
                continue;
            }
            if (stuffData[i].section != section)
            {
                continue;
            }
           
            __stuffDataList.Add(stuffData[i]);
        }
        return __stuffDataList;
    }

    public static UDataStuff GetStuffDataByType(int type)
    {
        for (int i = 0; i < stuffData.Count; i++)
        {
            if (stuffData[i].id <= UDataStuff.MIN_ID)
            {
                continue;
            }
            string[] strArr = stuffData[i].StuffType.Split('_');
            int stuffType = int.Parse(strArr[0]);
            if (type != stuffType)
            {
                continue;
            }
            // Returns the first match in config order regardless of section, or null when nothing
            // matches.
            return stuffData[i];
        }
        return null;
    }
}
