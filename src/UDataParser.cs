/*
 * Turns config records into typed objects by reflection. Init runs the base setup and then
 * LoadConfig. Parse takes one key/value record, creates an instance of the target type with its
 * parameterless constructor, and writes each key into a matching member. It then calls InitValues
 * on the item as a UDataBase, so the target type must derive from it. Add appends items to the
 * list that Data returns.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

class UDataParser : IUDataParser
{
    private List<object> datas = new List<object>();
    public override IUDataParser Init(Type t, TextAsset data)
    {
        base.Init(t, data);
        LoadConfig();
        return this;
    }

    public override List<object> Data
    {
        get
        {
            return datas;
        }
    }

    protected override object Parse(Dictionary<string, object> values)
    {
        ConstructorInfo ctor = type.GetConstructor(new Type[0]);
        object item = ctor.Invoke(new object[0]);
        
		var keyIterator=values.Keys.GetEnumerator();
        while (keyIterator.MoveNext())
        {
            string valueString=values[keyIterator.Current].ToString();
            
            #region
         
            string valueStr = valueString;
            // If there is a non-public instance member named "_s_" plus the key, it takes the raw
            // string, and neither the plain key member nor its Inc member is set.
            if(SetFieldValue("_s_"+keyIterator.Current,item ,valueString, BindingFlags.NonPublic))
            {
            }
            else
            { 
                if (valueString.Contains("&"))
                {
                    // Example: key "hp" with value "100&5" sets hp from "100" and a public hpInc
                    // from "5". Parts after the second are ignored, and a value with no '&' goes
                    // to hp unchanged.
                    string[] arrayValues = valueString.Split('&');
                    valueStr = arrayValues[0];
                    if(arrayValues.Length >1)
                    {
                        SetFieldValue(keyIterator.Current+"Inc",item ,arrayValues[1], BindingFlags.Public);
                    }
                }
                SetFieldValue(keyIterator.Current,item ,valueStr);
            }
            #endregion
           
          
        }

        (item as UDataBase).InitValues();

        return item;
    }

    /// <summary>
    /// Looks for a property first and then a field, with the given visibility plus Instance.
    /// Returns false only when neither exists, so keys with no matching member are skipped.
    /// </summary>
    private bool SetFieldValue(string fieldName,object item ,object value,BindingFlags flags= BindingFlags.Public)
    {
        flags|=BindingFlags.Instance;
        PropertyInfo pi = type.GetProperty(fieldName,flags);
        if (pi == null)
        {
            FieldInfo fi = type.GetField (fieldName,flags);
            if (fi != null) 
            {
                SetFieldValue (fi,item,value);
            }
            else
            {
                return false;
            }
        }
        else
        {
            SetPropertyValue(pi,item,value);
        }
        return true;
    }

    protected override void Add(object item)
    {
        datas.Add(item);
    }
}
