/*
 * Binds one stuff id and its scene node to that stuff's config from DataManagerFood, and derives
 * its display model type and resource keys from it. A stuff whose config names itself as the food
 * stuff is treated as a food and gets one Stuff_ key for each entry of its food list. Any other
 * stuff gets the single key Stuff_ plus its id. It also holds the item VOs that StuffClick reads
 * by index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class StuffBindVO
{
    /// <summary>
    /// 原料ID
    /// </summary>
    public int stuffId
    {
        get; private set;
    }

    /// <summary>
    /// 原料对应的资源key
    /// </summary>
    public string[] stuffKeys = null;

    /// <summary>
    /// 显示模型的类型
    /// </summary>
    public StuffModelType modelType = StuffModelType.空;

    /// <summary>
    /// 挂载的原料
    /// </summary>
    public StuffItemBase item = null;

    /// <summary>
    /// 是否是食物
    /// </summary>
    public bool isFood = false;

    /// <summary>
    /// 挂载的节点
    /// </summary>
    public Transform trans
    {
        get; private set;
    }

    /// <summary>
    /// 类型对应的配制文件
    /// </summary>
    public DataStuffVO stuffVO
    {
        get; private set;
    }

    private List<StuffItemVO> itemVOList = null;

    public UDataStuff stuffData
    {
        get
        {
            return this.stuffVO.stuff;
        }
    }

    public StuffBindVO(int stuffId, Transform trans)
    {
        this.stuffId = stuffId;
        this.trans = trans;
        // The config is loaded first because both the model type and the keys read from it.
        this.stuffVO = DataManagerFood.GetStuffVO(stuffId);
        this.modelType = (StuffModelType)stuffVO.stuff.modelType;
        this.itemVOList = new List<StuffItemVO>();
        this.InitStuffKeys();
    }

    private void InitStuffKeys()
    {
        if(this.stuffVO.foodStuffId == this.stuffId)
        {
            this.stuffKeys = new string[stuffVO.foodList.Count];
            for (int i = 0; i < stuffVO.foodList.Count; i++)
            {
                this.stuffKeys[i] = "Stuff_" + stuffVO.foodList[i].Key;
            }
            this.isFood = true;
        }
        else
        {
            this.stuffKeys = new string[] { "Stuff_" + stuffId };
        }
    }
    
    #region 展示部分到原料列表
    public int GetItemCount()
    {
        return this.itemVOList.Count;
    }
    public void AddItemVO(StuffItemVO itemVO)
    {
        this.itemVOList.Add(itemVO);
    }
    public void ClearItemVO()
    {
        this.itemVOList.Clear();
    }

    public StuffItemVO GetItemVO(int ind)
    {
        // An index past the end gives null instead of throwing.
        if (ind >= this.itemVOList.Count)
            return null;
        return this.itemVOList[ind];
    }
    #endregion
}
