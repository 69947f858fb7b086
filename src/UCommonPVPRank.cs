using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;
using UnityEngine.UI;
/// <summary>
/// Thin wrapper over CommonPVPRank. It stores the latest callback for each call and forwards it
/// unchanged.
/// </summary>
class UCommonPVPRank : MonoBehaviour
{
    static UCommonPVPRank _instance;
    public static UCommonPVPRank Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<UCommonPVPRank>();
            }
            
            // The component is added to the "SDKLinkUI" object. If that object is missing, it logs
            // an error and makes one.
            if (_instance == null)
            {
                GameObject holder = GameObject.Find("SDKLinkUI");
                if (holder == null)
                {
                    Debug.LogError("你的场景中必须要有一个SDKLinkUI对象");
                    _instance = new GameObject("SDKLinkUI").AddComponent<UCommonPVPRank>();
                }
                else
                {
                    _instance = holder.AddComponent<UCommonPVPRank>();
                }
            }
            return _instance;
        }
    }

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        if (Application.isEditor)
        {
        }
    }

    private Action<string> mSetPvpArchiveCallback;

    ///#region 存档基本操作

    ///<summary>
    ///save or update
    ///存储或更新玩家PVP排行存档
    ///如果存档中已存在“即将存储的存档数据”的关键字rank_type，则执行更新操作
    ///否则执行添加操作
    ///@param jsonData: json格式的字符串 
    ///{
    ///    "rank_type": "string", //关键分数项
    ///    "price_start": int, //起始价格
    ///    "price_step": int, //价格梯度
    ///    "last_score": int, //最近更新存档的数值
    ///    "rank_fiter":"string" //0：传统模式，价格按price_start + price_step * 分段数 购买；
    ///     如果rank_fiter填写为“1”，则为王者荣耀模式，价格按前10段，按价格进行购买，超过10段，则全部按最后一个价格购买；
    ///    "attributefilter":"string" //自定义属性过滤器
    ///}
    ///</summary>
    ///<param name="callback">回掉函数</param>
    ///
    public void SetPvpArchive(string jsonData, Action<string> callback)
    {
        // Only one callback is kept per call type, so a second request before the first reply
        // replaces it in the On...Callback relays.
        mSetPvpArchiveCallback = callback;
        // The same callback is also given straight to CommonPVPRank.
        CommonPVPRank.Instance.SetPvpArchive(jsonData, callback);
    }

    private void OnSetPvpArchiveCallback(string data)
    {
        if (mSetPvpArchiveCallback == null)
            return;
        mSetPvpArchiveCallback(data);
    }

    private Action<string> mGetPvpArchiveCallback;

    ///<summary>
    ///get
    ///通过rank_type读取玩家PVP排行存档文件
    ///@param rank_type: 关键分数字段名
    ///
    ///@param callback:
    ///返回存储的存档数据，json格式的字符串
    ///{
    ///    "rank_type": "string", //关键分数项
    ///    "price_start": int, //起始价格
    ///    "price_step": int, //价格梯度 
    ///    "last_score": int, //最近更新存档的数值
    ///    "rank_fiter":"string" //0：传统模式，价格按price_start + price_step * 分段数 购买；
    ///     如果rank_fiter填写为“1”，则为王者荣耀模式，价格按前10段，按价格进行购买，超过10段，则全部按最后一个价格购买；
    ///    "attributefilter":"string" //自定义属性过滤器
    ///}
    ///</summary>
    public void GetPvpArchive(string rank_type, Action<string> callback)
    {
        mGetPvpArchiveCallback = callback;
        CommonPVPRank.Instance.GetPvpArchive(rank_type, callback);
    }

    private void OnGetPvpArchiveCallback(string data)
    {
        if (mGetPvpArchiveCallback == null)
            return;
        mGetPvpArchiveCallback(data);
    }
    ///#endregion//存档基本操作

    ///#region 排行榜基本操作

    private Action<string> mGetPvpRankCallback;

    ///<summary>
    ///get
    ///获取玩家排行榜
    ///@param rank_type: 关键分数字段名
    ///@param startRank: 请求起始名次
    ///@param endRank: 请求结束名次
    ///@param getOldRank: 是否返回这位玩家上次排名
    ///
    ///@param callback:
    ///    // 如果查询无数据，返回
    ///    //{"rank_type":string, "rank_list":[]}
    ///
    ///    // 如果查询有数据，返回
    ///    {
    ///    "rank_type":string, 
    ///    "rank_list":[
    ///        {
    ///            "rank_type", 
    ///            "uid", //玩家UID
    ///            "fuid", //玩家fuid
    ///            "score", //最新分数
    ///            "oldRank"  //玩家上次排名
    ///            "last_score", //最近更新排名数值
    ///            "name",  //玩家的名称，公共sdk接口对应返回开放平台的名称（官网帐号名、实名认证纸质姓名）
    ///            "img"   //头像链接
    ///        }, 
    ///        ……
    ///        ……
    ///        {
    ///            "rank_type", 
    ///            "uid", //玩家UID
    ///            "fuid", //玩家fuid
    ///            "score", //最新分数
    ///            "oldRank"  //玩家上次排名
    ///            "last_score", //最近更新排名数值
    ///            "name", //玩家的名称，公共sdk接口对应返回开放平台的名称（官网帐号名、实名认证纸质姓名）
    ///            "img"   //头像链接
    ///        }
    ///    ]}
    ///</summary>
    public void GetPvpRank(string rank_type, int startRank, int endRank, bool getOldRank, Action<string> callback)
    {
        mGetPvpRankCallback = callback;
        CommonPVPRank.Instance.GetPvpRank(rank_type, startRank, endRank, getOldRank, callback);
    }

    private void OnGetPvpRankCallback(string data)
    {
        if (mGetPvpRankCallback == null)
            return;
        mGetPvpRankCallback(data);
    }

    private Action<string> mSetPvpRankCallback;

    ///<summary>
    ///set
    ///存储或更新玩家PVP排行存档，并使用存档的相关信息对排行榜进行更新（存储、更新等）
    ///存储前检查是否有可用于购买排行名次的货币，如有，则进行下一步扣费步骤，如无，则阻塞
    ///当“关键分数”为-1时 或 最近缓存存档数据同此次存储数据相同时
    ///不扣费，但是要更新最新排名
    ///计算多梯度公式
    ///if(rank >= 记录的ex参数)
    ///{
    ///    if(金额 >= 默认值)
    ///    {
    ///        金额 = min（金额 * 2.5, 上限值);
    ///    }
    ///    记录的ex参数 = rank;
    ///}
    ///
    ///if(resp["code"] == 0 || resp["code"] == -10)
    ///{
    ///    scoreChange = -1  //commit error just refresh by server
    ///}
    ///
    ///@param rank_type: 关键分数字段名
    ///@param scoreChange: 玩家最新分数
    ///
    ///@param callback:
    ///返回最新排名、上一次排名
    ///{
    ///    "code":0,
    ///    "fail of succ":"succ",              // about "http 200 local fail", code字段 = 0
    ///    "from":"http",
    ///    "index":100,
    ///    "data": "{\"rank_type\": \"" + rankKey + "\", \"rank_num\": 123, \"rankDownList\": []}"  // 参考 getRank 返回的内容
    ///}
    ///
    ///{
    ///    "code":0, 
    ///    "fail of succ":"succ", 
    ///    "from":"web",
    ///    "index":100,
    ///    "data":{
    ///        "rank_type":string,
    ///        "rank_num":int,  //最新排名
    ///        "rankDownList":[]
    ///        {
    ///            "rank_type", 
    ///            "uid", //玩家UID
    ///            "fuid", //玩家fuid
    ///            "score", //最新分数
    ///            "oldRank"  //玩家上次排名
    ///            "last_score": //玩家上次分数
    ///            "name",  //玩家的名称
    ///            "img"   //头像链接
    ///        } 
    ///    }
    ///}
    ///</summary>
    public void SetPvpRank(string rank_type, float scoreChange, Action<string> callback)
    {
        mSetPvpRankCallback = callback;
        CommonPVPRank.Instance.SetPvpRank(rank_type, scoreChange, callback);
    }

    private void OnSetPvpRankCallback(string data)
    {
        if (mSetPvpRankCallback == null)
            return;
        mSetPvpRankCallback(data);
    }

    private Action<string> mGetPvpRivalCallback;

    ///<summary>
    ///get
    ///@param rank_type: 关键分数字段名
    ///@param fuid: 玩家fuid，前提为需要拿到其全部玩家信息的那个玩家fuid
    ///
    ///@param callback:
    ///{
    ///    "fromFuid":"", //发起请求的玩家fuid
    ///    "info":{
    ///        "rank_num":1111,  
    ///        "rank_type":"xxx",  
    ///        "score":222, //最近的分数 
    ///        "last_score":333, //最近存储的分数 
    ///        "oldRank":444,
    ///        "price": 510, //获胜所需的货币数不足的玩家应答时 此字段为“-1”
    ///        "name":"",  //玩家的名称
    ///        "img":"" //玩家的头像
    ///    }
    ///}
    ///</summary>
    public void GetPvpRival(string rank_type, string fuid, Action<string> callback)
    {
        mGetPvpRivalCallback = callback;
        CommonPVPRank.Instance.GetPvpRival(rank_type, fuid, callback);
    }

    private void OnGetPvpRivalCallback(string data)
    {
        if (mGetPvpRivalCallback == null)
            return;
        mGetPvpRivalCallback(data);
    }

    private Action<string> mGetPvpNearUsersCallback;

    #region getNearUsers

    /// <summary>
    ///get
    /// @param rank_type: 关键分数字段名
    ///@param score: 玩家的最近分数
    ///</summary>
    ///<param name="callback"></param>
    ///
    ///返回：
    /// <summary>
    ///{
    ///    user1PreRank:  //用户上次排名
    ///    user2PreRank:  //查询用户上次排名
    ///    user1Rank:  //用户当前排名
    ///    user2Rank:  //查询用户当前排名
    ///    fuid:  //查询用户fuid
    ///    code:  //查询状态
    ///    data:
    ///    {
    ///        "data":[
    ///            {
    ///               "img":"" 头像
    ///               "rank_num":0, 最高排名
    ///               "uid":507, 
    ///               "lastRank":-1, 上次排名
    ///               "high_score":200, 最高分数
    ///               "name":"road", 玩家名称
    ///               "price":10 购买下一名次价格
    ///            },
    ///           ……
    ///        ]
    ///    }
    ///}
    /// </summary>
    /// <param name="rank_type">Rank type.</param>
    /// <param name="score">Score.</param>
    /// <param name="callback">Callback.</param>
    public void getPvpNearUsers(string rank_type, float score, Action<string> callback)
    {
        mGetPvpNearUsersCallback = callback;
        CommonPVPRank.Instance.GetPvpUserList(rank_type, score, callback);
    }

    private void OnGetPvpNearUsersCallback(string data)
    {
        if (mGetPvpNearUsersCallback == null)
            return;
        mGetPvpNearUsersCallback(data);
    }

    #endregion//getNearUsers
    
    #region 通用接口

    /// <summary>
    /// 通用sdk接口
    /// 目前支持proxy/challenge,proxy/fight,proxy/battleOver三种请求
    /// </summary>
    /// <param name="action"></param>
    /// <param name="param"></param>
    /// <param name="callback"></param>
    public void getCommonPVPData(string action,Dictionary<string,string> param, Action<string> callback)
    {
        // Callbacks are kept per action name, so two requests for the same action overlap and only
        // the last one is kept.
        getCommonPVPDataCallbacks[action] = callback;
        // paramJson is built but not passed on; the dictionary itself is forwarded.
        string paramJson = "";
        if (param!=null)
        {
            paramJson = Json.Serialize(param);
        }
        CommonPVPRank.Instance.getCommonPVPData(action, param, callback);
    }

    private Dictionary<string, Action<string>> getCommonPVPDataCallbacks = 
        new Dictionary<string, Action<string>>();

    /// <summary>
    /// Sends a reply to the callback stored for its "actionCode" field. Empty data, data that is
    /// not JSON, or an unknown action is dropped.
    /// </summary>
    private void OnGetCommonPVPDataCallback(string data)
    {
        if (string.IsNullOrEmpty(data))
            return;
        var dic = Json.Deserialize(data) as Dictionary<string, object>;
        if (dic == null)
            return;
        // Throws if the reply has no "actionCode" key or its value is null.
        string actionCode = dic["actionCode"].ToString();
        if(string.IsNullOrEmpty(actionCode))
            return;

        Action<string> callback = getCommonPVPDataCallbacks.ContainsKey(actionCode) ? getCommonPVPDataCallbacks[actionCode] : null;
        if(callback == null)
            return;
        callback(data);
    }

    #endregion
    
    /// <summary>
    /// 检查内容是否合法
    /// </summary>
    /// <param name="type">0=昵称，1=帖子发言,3=对战卡组名称</param>
    /// <param name="paramJson">string</param>
    /// <param name="callback"></param>
    public void checkCommonFilter(string type, string paramJson, Action<string> callback)
    {
    }
}
