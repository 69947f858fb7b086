/*
 * A per-stuff lookup record built by DataManagerFood.Init that links a stuff row to the recipes it
 * starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class DataStuffVO
{
    public UDataStuff stuff;
    public DataStuffType stuffType;
    public int foodStuffId = -1;
    public List<KeyValuePair<string, int>> foodList = new List<KeyValuePair<string, int>>();
    public List<int> endStuffList = new List<int>();
}
