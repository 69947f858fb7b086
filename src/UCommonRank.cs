/*
 * MonoBehaviour front for the common rank service. SetRanks and GetRanks pass their arguments and
 * callbacks straight to CommonRank.Instance and keep no state of their own. Instance reuses a
 * component already in the scene or attaches a new one to the SDKLinkUI object.
 */
using System;
using UnityEngine;
using MiniJSON;
using UnityEngine.UI;
class UCommonRank : MonoBehaviour
{
    static UCommonRank _instance;
    public static UCommonRank Instance
    {
        get
        {
            if (_instance == null)
            {
                // FindObjectOfType picks up a component that was placed in the scene before
                // Instance is first read.
                _instance = FindObjectOfType<UCommonRank>(); 
            }
            
            // Without an "SDKLinkUI" object in the scene, this logs an error and makes one.
            if (_instance == null)
            { 
                GameObject holder = GameObject.Find("SDKLinkUI");
                if (holder == null)
                {
                    Debug.LogError("你的场景中必须要有一个SDKLinkUI对象");
                    _instance = new GameObject("SDKLinkUI").AddComponent<UCommonRank>();
                }
                else
                {
                    _instance = holder.AddComponent<UCommonRank>();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        // DontDestroyOnLoad acts on the whole object, so when this component sits on SDKLinkUI,
        // that holder object also survives scene loads.
        DontDestroyOnLoad(gameObject);
        if (Application.isEditor)
        {
        }
    }

    ///#region 排行榜基本操作

    ///<summary>
    ///set
    ///存储或更新玩家PVP排行存档，并使用存档的相关信息对排行榜进行更新（存储、更新等）
    ///</summary>
    ///<param name="rank_type">关键分数字段名称</param>
    ///<param name="score">玩家最新分数</param>
    ///<param name="callback">回调 </param>
    ///
    public void SetRanks(string rank_type, float score, string blackExtRulesJson, Action<float, float,string> callback)
    {
        // This overload passes -1 as score_ext.
        SetRanks( rank_type, score, -1 , blackExtRulesJson, callback);
    }

    ///<summary>
    ///set
    ///存储或更新玩家PVP排行存档，并使用存档的相关信息对排行榜进行更新（存储、更新等）
    ///</summary>
    ///<param name="rank_type">关键分数字段名称</param>
    ///<param name="score">玩家最新分数</param>
    ///<param name="score_ext">玩家最新分数</param>
    ///<param name="callback">回调 </param>
    ///
    public void SetRanks( string rank_type, float score, float score_ext , string blackExtRulesJson, Action<float, float,string> callback)
    {
        // The callback is handed over unchanged, so its float, float and string arguments come
        // from CommonRank.
        CommonRank.Instance.SetRanks(rank_type, score, score_ext, blackExtRulesJson , callback);
    }


    /// <summary>
    /// limit and blackExtRulesJson go to CommonRank unchanged, and the result arrives through the
    /// callback as a CommonRankData.
    /// </summary>
    public void GetRanks(string rank_type,  int limit , string blackExtRulesJson, Action<CommonRankData> callback)
    {
        CommonRank.Instance.GetRanks(rank_type, limit, blackExtRulesJson, callback);
    }


}
