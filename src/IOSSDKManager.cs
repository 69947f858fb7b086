/*
 * Wraps a static IOSSDK bridge in a Unity MonoBehaviour singleton so game code can reach native
 * iOS features through one scene object, with most results returned through callbacks. Awake
 * registers the instance, keeps its GameObject alive across scene loads, and starts SDK
 * initialisation at most once per run, passing initSDK as the callback. initSDK copies uid,
 * nickname and channel id from the SDK's JSON reply into fields that later getters read. The class
 * also caches Game Center friends parsed from a JSON array, mutes and restores scene audio around
 * ads, and offers an editor context-menu helper that builds the GameObjects the bridge and
 * StoreKit payment code expect.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class IOSSDKManager : MonoBehaviour
{
    /// <summary>
    /// Returns the cached instance, or searches the loaded scenes for one; if no manager exists it
    /// returns null, and the search runs again on every access until one is found.
    /// </summary>
    public static IOSSDKManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<IOSSDKManager>();
            }
            return _instance;
        }
    }

    #region Variables

    /// <summary>
    /// Backing field for instance; Awake overwrites it, so the most recent manager to wake is the
    /// one callers reach.
    /// </summary>
    private static IOSSDKManager _instance = null;

    /// <summary>
    /// Static, so it outlives scene loads and duplicate managers; it keeps IOSSDK.InitGameCenter to
    /// a single call per run even when several managers wake.
    /// </summary>
    private static bool isAlreadyInit = false;

    /// <summary>
    /// Null until initSDK finds a "uid" key in the init reply; GetUid returns this field as is.
    /// </summary>
    [HideInInspector]
    public string uid;
    [HideInInspector]
    public string nickName;

    /// <summary>
    /// Filled only by initSDK; GetChannelID does not read this field but asks the SDK directly, so
    /// the two can disagree before initialisation finishes.
    /// </summary>
    [HideInInspector]
    public string channelId;

    #endregion

    #region SDK Base Methods

    public void ExitApp()
    {
        IOSSDK.ExitApp();
    }

    /// <summary>
    /// Like most methods in this class, a pass-through to IOSSDK with no checks; results arrive
    /// through the callback, not a return value.
    /// </summary>
    public void SetCommonPVPArchive(string data, OnServerCallback callback)
    {
        IOSSDK.SetCommonPVPArchive(data, callback);
    }

    public void GetCommonPVPArchive(string type, OnServerCallback callback)
    {
        IOSSDK.GetCommonPVPArchive(type, callback);
    }

    /// <summary>
    /// startR, endR and old go to the SDK unchanged; no range or order check is made here.
    /// </summary>
    public void GetCommonPVPRank(int startR, int endR, string type, int old, OnServerCallback callback)
    {
        IOSSDK.GetCommonPVPRank(startR, endR, type, old, callback);
    }

    public void SetCommonPVPRank(float value, string type, OnServerCallback callback)
    {
        IOSSDK.SetCommonPVPRank(value, type, callback);
    }

    public void GetCommonPVPRival(string fuid, string type, OnServerCallback callback)
    {
        IOSSDK.GetCommonPVPRival(fuid, type, callback);
    }

    public void GetCommonPVPNearUsers(float value, string type, OnServerCallback callback)
    {
        IOSSDK.GetCommonPVPNearUsers(value, type, callback);
    }

    public void CommonInterface4CommonPVP(string action, string param, OnServerCallback callback)
    {
        IOSSDK.CommonInterface4CommonPVP(action, param, callback);
    }

    public void SetRanks(string rank_type, float score, float score_ext, string black_ext_rules, OnServerCallback callback)
    {
        IOSSDK.SetRanks(rank_type, score, score_ext, black_ext_rules, callback);
    }

    public void GetRanks(string rank_type, int limit, string black_ext_rules, OnServerCallback callback)
    {
        IOSSDK.GetRanks(rank_type, limit, black_ext_rules, callback);
    }

    /// <summary>
    /// The path getters are synchronous and return whatever string the bridge gives back.
    /// </summary>
    public string GetAppArchiveTempPath()
    {
        return IOSSDK.GetAppArchiveTempPath();
    }

    public string GetAppArchivePath()
    {
        return IOSSDK.GetAppArchivePath();
    }

    public void UploadArchive(string archivePath, int vip, OnServerCallback callback)
    {
        IOSSDK.UploadArchive(archivePath, vip, callback);
    }

    public void DownloadArchive(string unique_key, OnServerCallback callback)
    {
        IOSSDK.DownloadArchive(unique_key, callback);
    }

    public void DownloadSuccessNotify(string unique_key, OnServerCallback callback)
    {
        IOSSDK.DownloadSuccessNotify(unique_key, callback);
    }

    public void CheckUserCloudArchiveInfo(int type, OnServerCallback callback)
    {
        IOSSDK.CheckUserCloudArchiveInfo(type, callback);
    }

    public string GetBasicWebParams()
    {
        return IOSSDK.GetBasicWebParams();
    }

    /// <summary>
    /// Unlike the server methods, the heartbeat result is delivered as a plain
    /// Action&lt;string&gt;.
    /// </summary>
    public void HeartBeat(Action<string> callback)
    {
        IOSSDK.HeartBeat(callback);
    }

    public void ShareToFacebook(string url_str, OnSendWeChatResult successBlock, OnSendWeChatResult failBlock)
    {
        IOSSDK.ShareToFacebook(url_str, successBlock, failBlock);
    }

    public void LoginToFacebook(OnServerCallback loginCallback)
    {
        IOSSDK.LoginToFacebook(loginCallback);
    }

    public void SubmitScoreToFacebook(int score, OnServerCallback submitCallback)
    {
        IOSSDK.SubmitScoreToFacebook(score, submitCallback);
    }

    public void GetFacebookScoreRank(OnServerCallback rankCallback)
    {
        IOSSDK.GetFacebookScoreRank(rankCallback);
    }

    public void ShowShareView(int type, string url_str, string param, OnSendWeChatResult successBlock, OnSendWeChatResult failBlock)
    {
        IOSSDK.ShowShareView(type, url_str, param, successBlock, failBlock);
    }

    public void GetGameParam(string data)
    {
        IOSSDK.GetGameParam(data);
    }

    public string DesEncrypt(string data)
    {
        return IOSSDK.DesEncrypt(data);
    }

    public void GetZhengBaiSai(string type, OnServerCallback callback)
    {
        IOSSDK.GetZhengBaiSai(type, callback);
    }

    public void AddScore(string data, string type, OnServerCallback callback)
    {
        IOSSDK.AddScore(data, type, callback);
    }

    public void GetOtherPayData(string date_start, string date_end, OnServerCallback callback)
    {
        IOSSDK.GetOtherPayData(date_start, date_end, callback);
    }

    /// <summary>
    /// Forwards to IOSSDK.SetIsVip, whose name differs only in letter case.
    /// </summary>
    public void SetIsVIP(bool isVip)
    {
        IOSSDK.SetIsVip(isVip);
    }

    /// <summary>
    /// The Obsolete attributes on ShowDomobVideo and ShowThirdAdInActive direct callers to this
    /// method, which serves both video and interstitial ads; the callback receives four values,
    /// including an AdResultCode.
    /// </summary>
    public void ShowAdAndVideo(int position, Action<bool, int, AdResultCode, float> callback)
    {
        IOSSDK.ShowAdAndVideo(position, callback);
    }

    public bool HasAdType(int type)
    {
        return IOSSDK.HasAdType(type);
    }

    public string GameCenterGetUserDefaultData()
    {
        return IOSSDK.GameCenterGetUserDefaultData();
    }

    public void CheckNotificationStatus()
    {
        IOSSDK.CheckNotificationStatus();
    }

    public void GetGamePromotionData(int type, OnServerCallback callback)
    {
        IOSSDK.GetGamePromotionData(type, callback);
    }

    public void GamePromotionToAppStore(string appStoreUrl, int position, int ID)
    {
        IOSSDK.GamePromotionToAppStore(appStoreUrl, position, ID);
    }

    /// <summary>
    /// Forwards to IOSSDK.GamePromotionLog, a differently named bridge method.
    /// </summary>
    public void SendGamePromotionLog(int position, int ID)
    {
        IOSSDK.GamePromotionLog(position, ID);
    }

    /// <summary>
    /// callback is optional; when it is omitted, null is passed through to the bridge.
    /// </summary>
    public void CheckVersion(int type, OnServerCallback callback = null)
    {
        IOSSDK.CheckVersion(type, callback);
    }

    public string GetNickname()
    {
        return IOSSDK.GetNickname();
    }

    #endregion

    #region Main Methods

    /// <summary>
    /// A second manager only logs an error and still takes over _instance; it is not destroyed, so
    /// both objects survive scene loads.
    /// </summary>
    void Awake()
    {

        if (_instance != null && _instance != this)
        {
            Debug.LogError("IOSManager已经存在了，重复添加");
        }
        _instance = this;

        // Keeps the manager and the data filled by initSDK alive when scenes change.
        DontDestroyOnLoad(gameObject);

        // Stops a later manager, or the same one after a reload, from starting initialisation
        // again.
        if (isAlreadyInit)
            return;

        // Progress messages use LogError, so they show up even in builds that filter lower log
        // levels.
        Debug.LogError("Prepare Init IOSSDK");
        // The flag is set before the call, so initialisation is not attempted again even if
        // InitGameCenter throws.
        isAlreadyInit = true;
        // initSDK is handed over as the completion callback; uid, nickName and channelId stay
        // unset until the SDK calls it.
        IOSSDK.InitGameCenter(initSDK);
        Debug.LogError("End Init IOSSDK");
    }

    /// <summary>
    /// Parses the init reply as a JSON object and copies three keys into fields. A null or empty
    /// reply, or JSON that is not an object, changes nothing, and each missing key leaves its field
    /// as it was. For example, {"uid":123,"nickname":"abc"} sets uid to "123" and nickName to "abc"
    /// and leaves channelId untouched.
    /// </summary>
    public void initSDK(string data)
    {
        Debug.Log("IOSSDK_Init_Success." + data);

        if (!string.IsNullOrEmpty(data))
        {

            // The as cast yields null when the JSON is an array or a scalar, and the null check
            // below then skips all assignments.
            Dictionary<string, object> dict = JsonParser.Deserialize(data) as Dictionary<string, object>;
            if (dict != null)
            {
                Debug.Log("parse end");
                if (dict.ContainsKey("channel_id"))
                {
                    // string.Concat with a single object turns numbers into their text form and a
                    // JSON null into an empty string.
                    this.channelId = string.Concat(dict["channel_id"]);
                    Debug.Log("channelId" + " = " + this.channelId);
                }


                if (dict.ContainsKey("uid"))
                {
                    uid = string.Concat(dict["uid"]);
                    Debug.Log("uid" + " = " + this.uid);
                }

                if (dict.ContainsKey("nickname"))
                {
                    nickName = string.Concat(dict["nickname"]);
                    Debug.Log("nickName" + " = " + this.nickName);
                }

            }
        }


    }

    #endregion

    #region Activity Methods

    /// <summary>
    /// Network availability comes from the SDK on every call; nothing is cached.
    /// </summary>
    public bool isHaveNetWork()
    {
        return IOSSDK.IsNetWork();
    }

    public string GetChannelID()
    {
        return IOSSDK.GetChannelID();
    }

    /// <summary>
    /// Returns the value initSDK stored, so it is null if called before the init callback or if the
    /// reply had no uid.
    /// </summary>
    public string GetUid()
    {
        return uid;
    }

    #endregion

    #region 拼图 Methods

    /// <summary>
    /// The methods in this region forward to IOSSDK members whose names mostly end in T; the
    /// manager's names omit that suffix.
    /// </summary>
    public void GetPuzzlePieces(OnServerCallback callback)
    {
        IOSSDK.GetPuzzlePiecesT(callback);
    }

    public void GetLogInit(OnServerCallback callback)
    {
        IOSSDK.GetLogInitT(callback);
    }

    public void AddRechargeLog(OnServerCallback callback, string score)
    {
        IOSSDK.AddRechargeLogT(callback, score);
    }

    public void AddRankData(string Score, OnServerCallback callback)
    {
        IOSSDK.AddRankDataT(Score, callback);
    }

    /// <summary>
    /// Forwards to IOSSDK.GetAddRankT despite this method's Get name.
    /// </summary>
    public void GetRankData(string type, OnServerCallback callback)
    {
        IOSSDK.GetAddRankT(type, callback);
    }

    public void GetRate(string score, OnServerCallback callback)
    {
        IOSSDK.GetRateT(score, callback);
    }

    public void GetPacksList(OnServerCallback callback)
    {
        Debug.LogError("IOS GetPacksList");
        IOSSDK.GetPacksListT(callback);
    }

    public void GetPacks(string cdkey, OnServerCallback callback)
    {
        IOSSDK.GetPacks(cdkey, callback);
    }

    public void GetCDKey(string cdkey, OnServerCallback callback)
    {
        IOSSDK.GetCDKey(cdkey, callback);
    }

    public void GetActionData(OnServerCallback callback)
    {
        IOSSDK.GetActionDataT(callback);
    }

    public void MyGoods(string data, OnServerCallback callback)
    {
        IOSSDK.MyGoods(data, callback);
    }

    public void ShowOldRank(string list, string score)
    {
        IOSSDK.OldRank(list, score);
    }

    public void ShowKefu()
    {
        IOSSDK.ShowKefu();
    }

    public void ShowDaijingjuan(string list)
    {
        IOSSDK.ShowDaijingjuan(list);
    }

    public void ShowThirdBannerView()
    {
        IOSSDK.ShowThirdBannerView();
    }

    public void CloseThirdBanner()
    {
        IOSSDK.CloseThirdBanner();
    }

    public void ShareWeChat(string score)
    {
        Debug.Log("ShareWeChat__IOSSDKMANAGER");
        // Only a success handler is passed; failure is reported to no one here, and isFirstShare
        // changes only on success.
        IOSSDK.ShareWeChat(score, onShareSuccess, null);
    }

    /// <summary>
    /// Stored inverted as a string: "0", which is also the default when the key is missing, reads
    /// as true, so a fresh install counts as never having shared. Setting false writes "1".
    /// </summary>
    public bool isFirstShare
    {
        get
        {
            return PlayerPrefs.GetString("isFirstShare", "0") == "0";
        }
        set
        {
            PlayerPrefs.SetString("isFirstShare", value ? "0" : "1");
        }
    }


    /// <summary>
    /// Called by the bridge after a successful WeChat share, so isFirstShare reads false from then
    /// on.
    /// </summary>
    void onShareSuccess()
    {
        isFirstShare = false;
    }

    public void ShowBigAd()
    {
        IOSSDK.ShowBigAd();
    }

    public void ShowBannerAd(bool open)
    {
        IOSSDK.ShowBannerAd(open);
    }

    #endregion

    #region GameCenter

    /// <summary>
    /// Scores submitted while Game Center is not authenticated are silently dropped, not queued.
    /// </summary>
    public void SubmitScoreToGameCenter(string score)
    {

        if (!this.IsGameCenterAuth())
            return;
        IOSSDK.SubmitScoreToGameCenter(score);
    }

    /// <summary>
    /// Unlike score submission, opening the leaderboard does not check authentication first.
    /// </summary>
    public void ShowIOSGameCenterLeaderboard()
    {
        Debug.Log("ShowIOSGameCenterLeaderboard");
        IOSSDK.ShowIOSGameCenterLeaderboard();
    }

    #endregion

    #region 排位赛

    public void GetPkUserCount(OnServerCallback callback)
    {
        IOSSDK.GetpkUserCount(callback);
    }

    public void AddPkScore(string data, OnServerCallback callback)
    {
        IOSSDK.AddPkScore(data, callback);
    }

    public void PkBaomin(string type, OnServerCallback callback)
    {
        IOSSDK.PkBaomin(type, callback);
    }

    public void GetScoreList(string type, OnServerCallback callback)
    {
        IOSSDK.GetScoreList(type, callback);
    }

    public void AddScoreByMc(string data, OnServerCallback callback)
    {
        IOSSDK.AddScoreByMc(data, callback);
    }


    public void GetUserMsg(OnServerCallback callback)
    {
        IOSSDK.GetUserMsg(callback);
    }

    public void UpdateNickname(string nickname, OnServerCallback callback)
    {
        IOSSDK.UpdateNickname(nickname, callback);
    }

    #endregion

    #region game center

    public void ShowGameCenterAuthenticateView()
    {
        IOSSDK.ShowGameCenterAuthenticateView();
    }

    /// <summary>
    /// Replaced with a new list on each friends reply, so code holding the old reference keeps an
    /// emptied list.
    /// </summary>
    public List<GameCenterUserInfoVO> friends = new List<GameCenterUserInfoVO>();
    /// <summary>
    /// Only one pending callback is kept; a second request before the reply replaces the first
    /// caller's callback.
    /// </summary>
    private Action<string> onGotFriendsCallback;
    public void GetIOSGameCenterFriends(Action<string> callback)
    {
        // The callback is stored before the request so it is in place however soon
        // onGotFriendsData runs.
        this.onGotFriendsCallback = callback;

        Debug.Log("GetIOSGameCenterFriends");
        IOSSDK.GetIOSGameCenterFriends(onGotFriendsData);
    }

    /// <summary>
    /// Rebuilds friends from a JSON array of objects with name, alias, value and rank keys, then
    /// passes the raw JSON string, not the list, to the stored callback. For example,
    /// [{"name":"a","alias":"b","value":"10","rank":2}] yields one entry with rank 2.
    /// </summary>
    void onGotFriendsData(string data)
    {
        Debug.Log("onGotFriendsData:" + data);
        // Clearing first also empties the old list object for anyone still holding it.
        friends.Clear();
        friends = null;
        friends = new List<GameCenterUserInfoVO>();
        // An empty reply leaves friends empty and the callback is not invoked.
        if (data.Length > 0)
        {
            Debug.Log(data);
            List<object> list = JsonParser.Deserialize(data) as List<object>;
            GameCenterUserInfoVO vo = null;

            // Each array element is cast to a dictionary; an element of another type throws
            // InvalidCastException and ends the loop.
            foreach (Dictionary<string, object> item in list)
            {
                vo = new GameCenterUserInfoVO();

                vo.name = string.Concat(item["name"]);
                vo.alias = string.Concat(item["alias"]);
                vo.value = string.Concat(item["value"]);
                // rank goes through text before int.Parse, so a JSON 2 becomes "2" and then 2; a
                // non-integer value throws, leaving a partial list and skipping the callback.
                vo.rank = int.Parse(string.Concat(item["rank"]));

                friends.Add(vo);
            }
            if (onGotFriendsCallback != null)
                onGotFriendsCallback(data);

        }



    }

    public void SubmitAchievementToGameCenter(string identify, double percent)
    {
        Debug.Log("SubmitAchievementToGameCenter");
        IOSSDK.SubmitAchievementToGameCenter(identify, percent);
    }

    public bool IsGameCenterAuth()
    {
        return IOSSDK.IsGameCenterAuth();
    }
    #endregion

    /// <summary>
    /// 广告期间是否静音其它声音
    /// </summary>
    public bool stopMusicOnAd = false;

    /// <summary>
    /// Records only the sources this manager muted, so a resume unmutes those and leaves sources
    /// the game had muted itself.
    /// </summary>
    private List<AudioSource> audios;

    /// <summary>
    /// 内部辅助方法,静音其它声音
    /// </summary>
    internal void SetAudioState(bool pause)
    {
        // Both pause and resume are skipped while stopMusicOnAd is false, so turning the flag off
        // between the two leaves sources muted.
        if (!stopMusicOnAd)
            return;
        Debug.Log("SetAudioState : " + pause);
        if (pause)
        {
            // A second pause before the resume adds to the sources already muted.
            if (this.audios == null)
                this.audios = new List<AudioSource>();
            // Finds only the sources active at this moment; sources created later during the ad
            // are not muted.
            AudioSource[] allAudios = FindObjectsOfType<AudioSource>();
            if (allAudios == null)
                return;

            for (int i = 0; i < allAudios.Length; i++)
            {
                AudioSource item = allAudios[i];
                if (item == null)
                    continue;
                // Sources that are already muted are skipped so resume will not unmute them. With
                // three sources, one already muted, two are muted and recorded.
                if (item.mute)
                    continue;

                item.mute = true;
                audios.Add(item);
            }
        }
        else
        {
            if (audios == null)
                return;

            for (int i = 0; i < audios.Count; i++)
            {
                AudioSource item = audios[i];
                // Sources destroyed since the pause compare equal to null through Unity's
                // overloaded equality and are skipped.
                if (item == null)
                    continue;
                item.mute = false;
            }

            // Emptied after resuming so the next pause records a fresh set.
            audios.Clear();

        }
    }

    #region Old iOS Methods

    public void ShowThirdAdView(int site)
    {
        IOSSDK.ShowThirdAdView(site);
    }

    public void Show1006View()
    {
        IOSSDK.Show1006View();
    }

    public void IsSendShiWuT(string gid, string data, string payLimit, int type, OnServerCallback callback)
    {
        // The int type is turned into text by concatenation before forwarding, so 3 becomes "3".
        IOSSDK.isSendShiWuT(gid, data, payLimit, "" + type, callback);
    }

    public void ShowCDKeyView(OnServerCallback callback)
    {
        IOSSDK.ShowCDKeyView(callback);
    }

    [Obsolete("该视频接口为旧版本使用，新版本视频和插屏广告统一调用ShowAdAndVideo", false)]
    public void ShowDomobVideo(int position, OnServerCallback callback)
    {
        IOSSDK.ShowDomobVideo(position, callback);
    }

    /// <summary>
    /// GetAbout and GetHelp return text from the bridge synchronously.
    /// </summary>
    public string GetAbout()
    {
        return IOSSDK.GetAbout();
    }

    public string GetHelp()
    {
        return IOSSDK.GetHelp();
    }

    //////////////////////////////////////ACTIVITY//////////////////////////////////////

    /// <summary>
    /// 初始化活动数据
    /// </summary>
    public void InitActivityData()
    {
        IOSSDK.InitActivityData();
    }

    public void SetPlayerScore(int score)
    {
        IOSSDK.SetPlayerScore(score);
    }

    public void SetPlayerDropCount(string dropCount)
    {
        IOSSDK.SetPlayerDropCount(dropCount);
    }

    public void SetPlayerDayCharge(int dayCharge)
    {
        IOSSDK.SetPlayerDayCharge(dayCharge);
    }

    public void SetPlayerLevel(int level)
    {
        IOSSDK.SetPlayerLevel(level);
    }

    public void SetPlayerTotalPrice(int totalPrice)
    {
        IOSSDK.SetPlayerTotalPrice(totalPrice);
    }

    public void SetPlayerData(string data)
    {
        IOSSDK.SetPlayerData(data);
    }

    /// <summary>
    /// 初始化抢广告页面
    /// </summary>
    public void GetAdPage()
    {
        IOSSDK.GetAdPage();
    }

    /// <summary>
    /// 初始化活动页面
    /// </summary>
    public void GetActivityPage()
    {
        IOSSDK.GetActivityPage();
    }

    /// <summary>
    /// 判断是否有活动可弹出
    /// </summary>
    public bool GetActivityPageT()
    {
        return IOSSDK.GetActivityPageT();
    }

    /// <summary>
    /// 强制推送评论界面
    /// </summary>
    public void ShowCommentView(string commentCount)
    {
        IOSSDK.ShowCommentView(commentCount);
    }

    //////////////////////////////////////MAIL//////////////////////////////////////
    public void GetMailPage()
    {
        IOSSDK.GetMailPage();
    }

    public int GetNeverReadMailNum()
    {
        return IOSSDK.GetNeverReadMailNum();
    }

    public void GetMailList(OnServerCallback callback)
    {
        IOSSDK.GetMailList(callback);
    }

    ////////////////////////////////存档上传//////////////////////////////////////
    public void GameArchive(string gameData, OnServerCallback callback)
    {
        IOSSDK.GameArchive(gameData, callback);
    }

    public void CommonMethod(string methodKey, string mothodValue, OnServerCallback callback)
    {
        IOSSDK.CommonMethod(methodKey, mothodValue, callback);
    }

    //////////////////弹框////////////////////
    public void ShowIOSAlertView(string title, string content, string leftLabel, string rightLabel, OnServerCallback callback)
    {
        IOSSDK.ShowIOSAlertView(title, content, leftLabel, rightLabel, callback);
    }

    public void ShowJoinGroupView()
    {
        IOSSDK.ShowJoinGroupView();
    }

    //////////3V3_pvp///////////////////////
    public void GetPvpUserList(string score, OnServerCallback callback)
    {
        IOSSDK.GetPvpUserList(score, callback);
    }

    public void GetPvpUserData(string fuid, OnServerCallback callback)
    {
        IOSSDK.GetPvpUserData(fuid, callback);
    }

    public void GetPvpRank(string offset, OnServerCallback callback)
    {
        IOSSDK.GetPvpRank(offset, callback);
    }

    public void AddPvpScore(string type, string score, string result, OnServerCallback callback)
    {
        IOSSDK.AddPvpScore(type, score, result, callback);
    }

    /////////////////获取闯关信息/////////////////////////
    public void GamePveInit(OnServerCallback callback)
    {
        IOSSDK.GamePveInit(callback);
    }

    //////////////////更新闯关信息///////////////////////
    public void AddGamePve(OnServerCallback callback)
    {
        IOSSDK.AddGamePve(callback);
    }

    //////////////////添加闯关分数///////////////////////
    public void AddPveScore(string count, string time, string score, string maxScore, string force, OnServerCallback callback)
    {
        IOSSDK.AddPveScore(count, time, score, maxScore, force, callback);
    }

    //////////////////获取闯关信息///////////////////////
    public void GetPveRank(string offset, string limit, OnServerCallback callback)
    {
        IOSSDK.GetPveRank(offset, limit, callback);
    }

    ////////////////游戏存档////////////////////////
    public void GameArchive_3V3(string gameData, OnServerCallback callback)
    {
        IOSSDK.GameArchive_3V3(gameData, callback);
    }

    /////////随机匹配////////
    public void GetRandomByRange_3V3(string group, string floor, string ceil, OnServerCallback callback)
    {
        IOSSDK.GetRandomByRange_3V3(group, floor, ceil, callback);
    }

    ////////通用数据交互 提交数据，获取排名/////////
    public void CommonSaveScore_3V3(string rank_type, string increment, OnServerCallback callback)
    {
        IOSSDK.CommonSaveScore_3V3(rank_type, increment, callback);
    }

    ////////获取前10排行榜/////////
    public void Game3v3GetTop10_3V3(string rank_type, OnServerCallback callback)
    {
        IOSSDK.Game3v3GetTop10_3V3(rank_type, callback);
    }

    //////////只取相同获取分段一定数量和前10////////
    public void CommonGetRanking_3V3(string rank_type, string count, OnServerCallback callback)
    {
        IOSSDK.CommonGetRanking_3V3(rank_type, count, callback);
    }

    //////////////////////设置全服排行榜数据////////////////////////
    public void SetAllRanks(string type, string value, OnServerCallback callback)
    {
        IOSSDK.SetAllRanks(type, value, callback);
    }
    //////////////////////获取全服排行榜数据////////////////////////
    public void GetAllRanks(string type, OnServerCallback callback)
    {
        IOSSDK.GetAllRanks(type, callback);
    }
    public void GetActData(OnServerCallback callback)
    {
        IOSSDK.GetActData(callback);
    }

    public void ActItemClick(string paramJson)
    {
        IOSSDK.ActItemClick(paramJson);
    }

    /// <summary>
    /// 展示更多游戏
    /// </summary>
    public void ShowMoreGame()
    {
        IOSSDK.ShowMoreGame();
    }
    public bool CanShowAd(int type)
    {
        return IOSSDK.CanShowAd(type);
    }

    /// <summary>
    /// 打开H5
    /// </summary>
    /// <param name="url"></param>
    public void OpenWebPageFullScreen(string url)
    {
        IOSSDK.OpenWebPageFullScreen(url);
    }

    /// <summary>
    /// 分享到微信
    /// </summary>
    public void ShareToWechat(bool isShareFriend, string title, string desc, string iconUrl,string shareUrl, OnSendWeChatResult successBack, OnSendWeChatResult failBack)
    {
        IOSSDK.ShareToWechat(isShareFriend, title, desc, iconUrl, shareUrl, successBack, failBack);
    }

    /// <summary>
    /// 分享图片到微信
    /// </summary>
    public void ShareToWechatImage(bool isShareFriend, string title, string desc, string iconUrl,string imageData, OnSendWeChatResult successBack, OnSendWeChatResult failBack)
    {
        IOSSDK.ShareToWechatImage(isShareFriend, title, desc, iconUrl, imageData, successBack, failBack);
    }

    /// <summary>
    /// 展示插屏广告
    /// </summary>
    [Obsolete("该插屏接口为旧版本使用，新版本视频和插屏广告统一调用ShowAdAndVideo", false)]
    public void ShowThirdAdInActive(string value)
    {
        // Ignores value and always shows the third-party ad for site 0 through the singleton,
        // which may be a different manager from this one.
        IOSSDKManager.instance.ShowThirdAdView(0); 
    }

    /// <summary>
    /// 本地推送
    /// </summary>
    public void UnityPushNotification(string message, int second)
    {
        IOSSDK.UnityPushNotification(message, second);
    }

    #endregion

    #region 辅助方法

    /// <summary>
    /// 自动创建一个带有挂载好的iOSManager的GameObject并放在场景中
    /// </summary>
    [ContextMenu("检测IOS框架")]
    void CheckFramework()
    {
        // True when this component sits on an object not named IOSSDKManager; once the named
        // object has been set up, this stray component removes itself.
        bool needDestroy = name != "IOSSDKManager";

        // GameObject.Find matches active objects only, so an inactive IOSSDKManager object is not
        // reused and a new one is created.
        GameObject go = GameObject.Find("IOSSDKManager");
        if (go == null)
        {
            go = new GameObject("IOSSDKManager");
        }
        // Components are added only when missing, so running the command again on a complete setup
        // changes nothing.
        if (go.GetComponent<IOSSDKManager>() == null)
        {
            go.AddComponent<IOSSDKManager>();
        }
        if (go.GetComponent<IOSSDK>() == null)
        {
            go.AddComponent<IOSSDK>();
        }

        // Payment support is placed on a separate StoreKitManager object holding three components,
        // each created only if absent.
        GameObject storeKitObject = GameObject.Find("StoreKitManager");

        if (storeKitObject == null)
        {
            storeKitObject = new GameObject("StoreKitManager");
        }
        if (storeKitObject.GetComponent<StoreKitManager>() == null)
        {
            storeKitObject.AddComponent<StoreKitManager>();
        }
        if (storeKitObject.GetComponent<StoreKitBinding>() == null)
        {
            storeKitObject.AddComponent<StoreKitBinding>();
        }
        if (storeKitObject.GetComponent<IOSPaymentManager>() == null)
        {
            storeKitObject.AddComponent<IOSPaymentManager>();
        }
        if (needDestroy)
        {
            // Destroy cannot be used outside play mode, so edit-time runs remove the component at
            // once with DestroyImmediate.
            if (Application.isPlaying)
            {
                Destroy(this);
            }
            else
            {
                DestroyImmediate(this);
            }
        }
    }


    #endregion

}

/// <summary>
/// One Game Center friend entry built by onGotFriendsData; fields missing from the reply keep their
/// empty-string or zero defaults only if the parser does not throw first.
/// </summary>
public class GameCenterUserInfoVO
{
    public string alias = "";
    public string name = "";
    public string value = "";
    public int rank = 0;
}
