/*
 * Static store of game values keyed by integer id. Ids below 1000 live in a persistent dictionary;
 * ids of 1000 and up live in a per-game dictionary that OnStartGame clears. Setters create the
 * item on first use through GetData, write it, and then call CheckEvent. CheckEvent dispatches the
 * shared change event for ids registered by addListener and logs ids registered by
 * PrintMsgWhenDataChanged. The plain getters never create items, but the indexed getters do.
 */
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

public class UGameDataManager
{
    
	//数据分为两类
	//临时数据字典   不小于某个值的key
    private  static  Dictionary<int, UGameDataItem> Items_Gaming = new Dictionary<int, UGameDataItem>();

	//永久数据字典   low的key值
    private static Dictionary<int, UGameDataItem> Items_Full = new Dictionary<int, UGameDataItem>();
    
    /// <summary>
    /// One event object is reused for every notification, and CheckEvent overwrites its dataId
    /// before each dispatch, so handlers should read dataId during the call rather than keep the
    /// object.
    /// </summary>
    private static UGameDataChanedEvent mDataChangedEvt =new UGameDataChanedEvent(-1);

    /// <summary>
    /// Ids whose changes are dispatched. Each id is stored once, however many handlers were added
    /// for it.
    /// </summary>
    private static List<int> listenerDataChanged = new List<int>();
    private static List<int> printWhenChanged =new List<int>();

    
    /// <summary>
    /// 开始游戏。重置游戏时数据
    /// </summary>
    public static void OnStartGame()
    {
        Items_Gaming.Clear();
    }

    /// <summary>
    /// 监听数据改变
    /// </summary>
    /// <param name="dataId"></param>
    /// <param name="evt"></param>
    public static void addListener(int dataId ,OnEvent evt)
    {
        
        // Every handler is registered under the one shared tag, so it is called for a change to
        // any listened id and has to check dataId itself.
        UGameEventDispatcher.addListener(UGameDataChanedEvent.EVENT_TAG, evt);
        if (
            !listenerDataChanged.Contains(dataId))
    {
    listenerDataChanged.Add(dataId);
    }
        
    }

    public static void removeListener(int dataId,OnEvent evt)
    {
        UGameEventDispatcher.removeListener(UGameDataChanedEvent.EVENT_TAG, evt);
        listenerDataChanged.Remove(dataId);

    }

    public static void PrintMsgWhenDataChanged(int dataId)
    {
        if (!printWhenChanged.Contains(dataId))
        {
            printWhenChanged.Add(dataId);
        }
    }


    #region   设置获取数据
    public static void setVal(int key, int val)
    {
        GetData(key,true).setVal(val);
        CheckEvent(key);
        
    }

    public static void addVal(int key, int val)
    {
        GetData(key, true).addVal(val);
        CheckEvent(key);
    }

    public static void setVal(int key, float val)
    {
        GetData(key, true).setVal(val);
        CheckEvent(key);
    }

    public static void addVal(int key, float val)
    {
        GetData(key, true).addVal(val);
        CheckEvent(key);
    }

    public static void setVal(int key, string val)
    {
        GetData(key, true).setVal(val);
        CheckEvent(key);
    }

    public static int getVali(int key)
    {
        // A missing id yields -1 without creating an entry; because -1 can also be a stored value,
        // it does not prove the id is absent.
        UGameDataItem data = GetData(key,false);
        if (data == null)
            return -1;
        return data.getVali();
    }

    public static float getValf(int key)
    {
        UGameDataItem data = GetData(key, false);
        if (data == null)
            return -1;
        return data.getValf();
    }

    public static string getValstr(int key)
    {
        UGameDataItem data = GetData(key, false);
        if (data == null)
            return "";
        return data.getValstr();
    }
    /// <summary>
    /// 检查事件
    /// </summary>
    /// <param name="dataId"></param>
    static void CheckEvent(int dataId)
    {
        if (listenerDataChanged.Contains(dataId))
        {
            mDataChangedEvt.dataId = dataId;
            // Dispatched with a null sender.
            UGameEventDispatcher.dispatcherEvent(null, mDataChangedEvt);
        }
        
        if (printWhenChanged.Contains(dataId))
        {
            Debug.Log(dataId+" 数据发生了变化！");
        }
    }
    private static UGameDataItem  GetData(int dataId, bool autoAdd = false)
    {
        UGameDataItem data = null;
        // Ids below GameDatakeys.FLAG_NOT_CLEAR_GAMEING (0–999) go to Items_Full; 1000 and up go
        // to Items_Gaming.
        if (dataId < GameDatakeys.FLAG_NOT_CLEAR_GAMEING)
        {
            Items_Full.TryGetValue(dataId, out data);
            // With autoAdd false, a missing id stays null, and the public getters turn that into
            // -1 or "".
            if (data == null && autoAdd)
            {
                data = new UGameDataItem();
                Items_Full[dataId] = data;
            }
        }
        else
        {
            Items_Gaming.TryGetValue(dataId, out data);
            if (data == null && autoAdd)
            {
                data = new UGameDataItem();
                Items_Gaming[dataId] = data;
            }
        }
        return data;
    }

    /// <summary>
    /// Example: setVal(1200, 2, 7) on a new key adds children 0 to 2, sets child 2 to 7, then sets
    /// the parent to 7 as well, so the parent holds the last value written at any index. A negative
    /// index skips the children and only sets the parent.
    /// </summary>
    public static void setVal(int type, int index, int num)
    {
        UGameDataItem data = GetData(type,true);
        if (index >= 0)
        {
            if (data.list.Count <= index)
            {
                // Pads the list with fresh items until index is valid; the padding entries keep
                // their reset value of zero.
                for (int i = data.list.Count; i <= index; i++)
                {
                    data.list.Add(new UGameDataItem());
                }
            }
            data.list[index].setVal(num);
        }
        // Goes through the public setter, so the event and log fire for the parent id; the child
        // write raises no event of its own.
        setVal(type, num);
    }

    
    /// <summary>
    /// The parent adds up every indexed addition: on a new key, addVal(1200,0,3) followed by
    /// addVal(1200,1,4) leaves children 3 and 4 and a parent of 7.
    /// </summary>
    public static void addVal(int type,int index,int num)
    {
        UGameDataItem data = GetData(type, true);
        if (index >= 0)
        {
            if (data.list.Count <= index)
            {
                for (int i = data.list.Count; i <= index; i++)
                {
                    data.list.Add(new UGameDataItem());
                }
            }
            data.list[index].addVal(num);
        }
        addVal(type, num);
    }

    /// <summary>
    /// Creates the parent entry if it is missing but never grows the list: an index past the end
    /// reads 0, and a negative index reads the parent's value.
    /// </summary>
    public static int getVali(int type,int index)
    {
        UGameDataItem data = GetData(type,true);
        if (index >= 0)
        {
            if (data.list.Count <= index)
            {
                return 0;
            }
            return data.list[index].getVali();
        }
        return data.getVali();
    }

    public static void setVal(int type,int index,float num)
    {
        UGameDataItem data = GetData(type, true);
        if (index >= 0)
        {
            if (data.list.Count <= index)
            {
                for (int i= data.list.Count; i <= index; i++)
                {
                    data.list.Add(new UGameDataItem());
                }
            }
            data.list[index].setVal(num);
        }
        setVal(type,num);
    }

    public static void addVal(int type, int index,float num)
    {
        UGameDataItem data = GetData(type, true);
        if (index >= 0)
        {
            if (data.list.Count <= index)
            {
                for (int i = data.list.Count; i <= index; i++)
                {
                    data.list.Add(new UGameDataItem());
                }
            }
            data.list[index].addVal(num);
        }
        addVal(type, num);
    }

    public static float getValf(int type, int index)
    {
        UGameDataItem data = GetData(type, true);
        if (index >= 0)
        {
            if (data.list.Count <= index)
            {
                return 0;
            }
            return data.list[index].getValf();
        }
        return data.getValf();
    }
    #endregion




    /// <summary>
    ///  临时数据KEY。凡是数据不小于此值的都会在开始游戏时重置数据。
    /// </summary>
    public static class GameDatakeys
    {
        
        /// <summary>
        /// 是否清除游戏数据
        /// </summary>
       public const int FLAG_NOT_CLEAR_GAMEING = 1000;

    }

    

}
