/*
 * Holds one int, one float and one string value, plus a list of child items. The int and float are
 * stored shifted by FLAG, a per-instance offset drawn in the constructor from 124 to 878. The
 * private Ival and Fval properties add FLAG on write and subtract it on read, so callers see the
 * unshifted value.
 */
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 游戏数据
/// </summary>
class UGameDataItem
{
    private int FLAG = 0;
    public UGameDataItem()
    {
        // Example: with FLAG 300, setVal(5) stores iVal 305 and getVali returns 5. addVal reads
        // and writes through Ival, so the offset is not added twice.
        FLAG = Random.Range(124, 879);
        Reset();
    }
    
    /// <summary>
    /// Zeroes the values and resets every child recursively, but keeps the children in the list.
    /// Called from the constructor, it also creates the list.
    /// </summary>
    public void Reset()
    {
        Ival = 0;
        Fval = 0;
        sVal = "";
        if (list==null)
        {
            list = new List<UGameDataItem>();
        }
        for (int i = 0; i < list.Count; i++)
        {
            list[i].Reset();
        }
    }

    
   
    private int iVal;
    private float fVal;
    private string sVal;

    public List<UGameDataItem> list;

    
    #region set val

    public void setVal(int val)
    {
        Ival = val;
    }

    private int Ival
    {
        get { return iVal - FLAG; }
        set
        {
            iVal = value + FLAG;
        }
    }

    private float Fval
    {
        get { return fVal - FLAG; }
        set
        {
            fVal = value + FLAG;
        }
    }

    public void addVal(int val)
    {
        Ival += val;
    }


    public void setVal(float val)
    {
        Fval = val;
    }

    public void addVal(float val)
    {
        Fval += val;
    }

    public void setVal(string val)
    {
        sVal = val;
    }

    #endregion


    

    #region get val
    public float getValf()
    {
        return Fval;
    }

    public int getVali()
    {
        return Ival;
    }

    public string getValstr()
    {
        return sVal;
    }
    #endregion







}
