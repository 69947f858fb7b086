/*
 * Bridges the Unity game to a native iOS layer linked into the player binary. Each wrapper keeps
 * the caller's delegate in a static slot for that request kind, then calls the matching native
 * function, but only when running as an iPhone player. The native reply later arrives as a string
 * at an instance handler, which looks up its slot and invokes the delegate if one is set. Each
 * request kind has one slot, so overlapping requests of the same kind share the latest delegate,
 * and most wrappers keep an earlier delegate when handed null. Off the device, getters return
 * fixed fallbacks and requests send nothing, so no reply comes back; the one exception is
 * ShowDomobVideo, which answers at once in the editor.
 */
using UnityEngine;
using System;
using System.Runtime.InteropServices;
using Random = UnityEngine.Random;

/// <summary>
/// A MonoBehaviour so a component instance can receive the string replies. The wrappers themselves
/// are static and need no reference to it. The reply handlers are instance methods, but they only
/// read the static slots, so any IOSSDK instance forwards to the same delegates.
/// </summary>
public class IOSSDK : MonoBehaviour
{
    #region export  sdk
    /// <summary>
    /// 手游退出
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterExitApp();
    
    /// <summary>
    /// 竞技对抗 - 上传/修改存档数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSetCommonPVPArchive (string data);
    
    /// <summary>
    /// 竞技对抗 - 获取存档数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetCommonPVPArchive (string type);

    /// <summary>
    /// 竞技对抗 - 获取排行榜
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetCommonPVPRank (int startR, int endR, string type, int old);

    /// <summary>
    /// 竞技对抗 - 上传/修改排行数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSetCommonPVPRank (float value, string type);

    /// <summary>
    /// 竞技对抗 - 获取指定对手数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetCommonPVPRival (string fuid, string type);

    /// <summary>
    /// 竞技对抗 - 获取匹配的玩家
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetCommonPVPNearUsers (float value, string type);

    /// <summary>
    /// 竞技对抗 - 其他需求调用
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCommonInterface4CommonPVP (string action, string param);
    
    /// <summary>
    /// 积分接口 - 上传积分
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSetRanks (string rank_type, float score, float score_ext, string black_ext_rules);

    /// <summary>
    /// 积分接口 - 获取排行榜
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetRanks (string rank_type, int limit, string black_ext_rules);

    /// <summary>
    /// 获取临时文件路径
    /// </summary>
    /// <returns>The app archive temp path.</returns>
    [DllImport("__Internal")]
    private static extern string _GameCenterGetAppArchiveTempPath();
    
    /// <summary>
    /// 获取存档文件路径
    /// </summary>
    /// <returns>The app archive path.</returns>
    [DllImport("__Internal")]
    private static extern string _GameCenterGetAppArchivePath();
    
    /// <summary>
    /// 上传存档
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterUploadArchive (string archivePath, int vip);
    
    /// <summary>
    /// 下载存档
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterDownloadArchive(string unique_key);
    
    /// <summary>
    /// 下载存档成功通知
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterDownloadSuccessNotify(string unique_key);
    
    /// <summary>
    /// 还原存档项目限制
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCheckUserCloudArchiveInfo (int type);
    
    /// <summary>
    /// 获取请求参数
    /// </summary>
    [DllImport ("__Internal")]
    private static extern string _GameCenterGetBasicWebParams();
    
    /// <summary>
    /// 心跳处理
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _GameCenterHeartBeat();
    
    /// <summary>
    /// 分享到facebook
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShareToFacebook (string url);
    
    /// <summary>
    /// 登录facebook
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterLoginToFacebook ();
    
    /// <summary>
    /// 提交分数到facebook
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSubmitScoreToFacebook (int score);
    
    /// <summary>
    /// 获取facebook排行列表
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetFacebookScoreRank ();

    /// <summary>
    /// 显示分享视图
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowShareView (int type, string url_str, string param);

    /// <summary>
    /// Sends data one way. No reply slot in this class belongs to it, and GetGameParam is its only
    /// wrapper here.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetGameParam (string data);
    
    /// <summary>
    /// Synchronous: the native side returns the result string straight away instead of replying
    /// later. The runtime marshals that C string into a managed string. DesEncrypt wraps it and
    /// yields an empty string off the device.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern string _GameCenterDesEncrypt (string data);
    
    /// <summary>
    /// 获取正百赛数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetZhengBaiSai (string type);

    /// <summary>
    /// 微信全名排行接口添加积分
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddScore (string data, string type);

    /// <summary>
    /// 获取第三方支付数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetOtherPayData (string date_start, string date_end);

    /// <summary>
    /// 设置VIP类型
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSetIsVip (bool isVip);

    /// <summary>
    /// 显示SDK聚合广告
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowPolymerizationAd (int position);

    /// <summary>
    /// 检查是否拥有可展示的广告类型
    /// </summary>
    [DllImport ("__Internal")]
    private static extern bool _GameCenterHasAdType (int type);
    
    /// <summary>
    /// 获取个人默认数据 BoardNo:用户uuid CutOutPicture:用户头像 Nickname:用户昵称 Phone:用户手机号
    /// </summary>
    [DllImport ("__Internal")]
    private static extern string _GameCenterGetUserDefaultData ();
    
    /// <summary>
    /// 首页促销数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetGamePromotionData (int type);
    
    /// <summary>
    /// 跳转AppStore
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGamePromotionToAppStore (string appStoreUrl, int position, int ID);
    
    /// <summary>
    /// 促销数据点击统计
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGamePromotionLog (int position, int ID);

    /// <summary>
    /// 检查是否开启通知
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCheckNotificationStatus ();

    /// <summary>
    /// 检查app版本
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCheckVersion (int type);

    /// <summary>
    /// 获取昵称
    /// </summary>
    [DllImport ("__Internal")]
    private static extern string _GameCenterGetNickname ();

    /// <summary>
    /// 接口初始化
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _PlatformInit ();

    /// <summary>
    /// 设备是否联网
    /// </summary>
    [DllImport ("__Internal")]
    private static extern bool _GameCenterIsNetWork ();

    /// <summary>
    /// 拼图量(生命值)  包裹 -->^
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPuzzlePiecesT ();
    
    /// <summary>
    ///检测 app更新接口 分享开启与否 上传数据开关 打点开关 获取图标 客服电话
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetLogInitT ();

    /// <summary>
    ///请求充值接口 期便卡，月卡
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddRechargeLogT (string score);
    
    /// <summary>
    ///记录排行积分
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddRankDataT (string score);
    
    /// <summary>
    ///获取排行数据
    /// score:最佳分数 pkScore：pk分数 win_score：pk胜利分数 lost_score:pk失败分数
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetAddRankT (string type);

    /// <summary>
    ///购买点券
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetRateT (string score);
    
    /// <summary>
    ///大礼包
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPacksListT ();

    /// <summary>
    ///领取大礼包
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPacks (string cdkey);
    
    /// <summary>
    ///兑换cdkey
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetCDKeyT (string cdkey);
    
    /// <summary>
    ///限时活动
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetActionDataT ();
    
    /// <summary>
    ///回归成功上报
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterMyGoods (string data);
    
    /// <summary>
    ///开服活动老服排名的时候 需要上报
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterOldRank (string list, string score);
    
    /// <summary>
    ///联系客服
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowKefu ();
    
    /// <summary>
    ///代金券
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowDaijingjuan (string list);
    
    /// <summary>
    ///渠道id
    /// </summary>
    [DllImport ("__Internal")]
    private static extern string _GameCenterGetChannelID ();
    
    /// <summary>
    ///是否发送实物
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterIsSendShiWuT (string gid, string data, string payLimit, string type);
    
    /// <summary>
    ///输入道具icon 数量 道具名称接收奖励
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowCDKeyView ();

    /// <summary>
    ///嗨广插屏
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowBigAd ();

    /// <summary>
    ///嗨广banner
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowBannerAd (bool open);
    
    /// <summary>
    ///IOS 游戏中心排行榜
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSubmitScoreToGameCenter (string score);
    
    /// <summary>
    ///IOS 游戏中心排行榜
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowIOSGameCenterLeaderboard ();

    /// <summary>
    /// 请求当前对手data:id : uuid, score : 分数
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPkUserCount ();
    
    /// <summary>
    ///上传排行分数接口 type : 0|之锤pk  bomb : 游轮pk
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddPkScore (string data);
    
    /// <summary>
    ///是否要显示报名 type : 0|免费  vip:付费
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterPkBaomin (string type);
    
    /// <summary>
    ///获取排行榜
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetScoreList (string type);

    /// <summary>
    /// 一次性 提交分数数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddScoreByMc (string data);
    
    /// <summary>
    /// 获取用户详细信息
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetUserMsg ();

    /// <summary>
    /// 修改昵称
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterUpdateNickname (string nickname);

    /// <summary>
    /// 显示 游戏中心验证界面
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowGameCenterAuthenticateView ();
    
    /// <summary>
    /// 获取游戏中心好友列表
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetIOSGameCenterFriends ();
    
    /// <summary>
    /// 游戏中心成就
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSubmitAchievementToGameCenter (string identify, double percent);
    
    /// <summary>
    /// 游戏中心是否开启
    /// </summary>
    [DllImport ("__Internal")]
    private static extern bool _GameCenterIsGameCenterAuth();
    
    /// <summary>
    /// 显示第三方banner
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowThirdBannerView ();
    
    /// <summary>
    /// 关闭第三方banner
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCloseThirdBanner ();

    /// <summary>
    ///显示DomobVideo
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowDomobVideo(int position);
    
    /// <summary>
    /// Synchronous string getter wrapped by GetHelp, which returns an empty string off the device.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern string _GameCenterGetHelp ();

    /// <summary>
    /// Synchronous string getter wrapped by GetAbout, which returns an empty string off the device.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern string _GameCenterGetAbout ();
    
    /// <summary>
    /// 初始化游戏活动数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenter_InitActivityData();
    
    /// <summary>
    /// This setter and the ones after it, through _GameCenter_SetPlayerData, push values one way.
    /// None of them has a reply handler in this class.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenter_SetPlayerScore ( int score);
    /// <summary>
    /// Unlike the neighbouring setters, the drop count crosses as a string rather than an int.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenter_SetPlayerDropCount (string dropCount);
    [DllImport ("__Internal")]
    private static extern void _GameCenter_SetPlayerDayCharge ( int dayCharge);
    [DllImport ("__Internal")]
    private static extern void _GameCenter_SetPlayerLevel ( int level);
    [DllImport ("__Internal")]
    private static extern void _GameCenter_SetPlayerTotalPrice ( int totalPrice);
    [DllImport ("__Internal")]
    private static extern void _GameCenter_SetPlayerData (string data);
    
    /// <summary>
    /// 获取游戏活动配置
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenter_GetActivityPage();
    /// <summary>
    /// Returns a bool synchronously, while _GameCenter_GetActivityPage above returns nothing.
    /// GetActivityPageT maps it to false off the device.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern bool _GameCenter_GetActivityPageT();
    
    /// <summary>
    /// 获取游戏广告配置
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenter_GetAdPage();

    /// <summary>
    /// The comment count crosses as a string, and there is no reply slot for it here.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowCommentView (string commentCount);

    /// <summary>
    /// 获取福利中心配置
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenter_GetMailPage();
    
    /// <summary>
    /// 获取未读的福利中心信件数
    /// </summary>
    [DllImport ("__Internal")]
    private static extern int _GameCenter_GetNeverReadMailNum();
    
    /// <summary>
    /// Its reply comes back through requestGetMailListFinished, which uses the slot filled by
    /// GetMailList.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetMailList ();
    
    /// <summary>
    /// Its reply comes back through requestGameArchiveFinished, which uses onGameArchiveCallback.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGameArchive (string gameData);
    
    /// <summary>
    /// A generic key/value entry whose parameter names keep the mothod spelling. Its reply comes
    /// back through requestCommonMethodFinished.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCommonMethod (string mothodKey, string mothodValue);

    /// <summary>
    /// Shows a native alert built from four strings. The button choice comes back as a string
    /// through IOSAlertViewButtonClick.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowIOSAlertView (string title, string content, string leftLabel, string rightLabel);

    /// <summary>
    /// 显示加群界面
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowJoinGroupView();
    
    /// <summary>
    /// 获取竞技玩家对手列表
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPvpUserList(string score);
    
    /// <summary>
    /// 获取单个对手数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPvpUserData(string fuid);
    
    /// <summary>
    /// 报送pvp分数
    /// </summary>
    /// <param name="type">地图</param>
    /// <param name="score">类型</param>
    /// <param name="result">结果</param>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddPvpScore(string type, string score, string result);
    
    /// <summary>
    /// 获取pvp排行榜
    /// </summary>
    /// <param name="offset">偏移值</param>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPvpRank(string offset);
    
    /// <summary>
    /// 进入/继续pve游戏
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGamePveInit();
    
    /// <summary>
    /// 提交游戏第几关
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddGamePve();
    
    /// <summary>
    /// 提交pve分数
    /// </summary>
    /// <param name="count">扑灭火焰数</param>
    /// <param name="time">游戏用时(秒)</param>
    /// <param name="score">累积积分</param>
    /// <param name="maxScore">最大单局积分</param>
    /// <param name="force">C兵战力</param>
    [DllImport ("__Internal")]
    private static extern void _GameCenterAddPveScore(string count, string time, string score, string maxScore, string force);
    
    /// <summary>
    /// 获取pve排行榜
    /// </summary>
    /// <param name="offset">偏移值</param>
    /// <param name="limit">条数</param>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetPveRank(string offset, string limit);
    /// <summary>
    /// 设置所有排行榜
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterSetAllRanks(string type, string value);
    
    /// <summary>
    /// 获取所有排行榜
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetAllRanks(string type);
    
    /// <summary>
    /// 获取活动数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetActData ();
    
    /// <summary>
    /// 首页活动点击
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterActItemClick (string paramJson);
    
    /// <summary>
    /// 更多游戏
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowMoreGame ();
    
    /// <summary>
    /// 判断是否能播放广告
    /// </summary>
    [DllImport ("__Internal")]
    private static extern bool _GameCenterCanShowAd (int type);
    /// <summary>
    /// One-way call with no reply slot, wrapped by ShowThirdAdView.
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShowThirdAdView (int site);
    
    /// <summary>
    /// 显示报名弹窗
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShow1006View();
    
    
    /// <summary>
    /// 显示手机网页
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterOpenWebPageFullScreen(string url);

    /// <summary>
    /// 分享到微信
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShareToWechat(bool isShareFriend, string title, string desc, string iconUrl, string shareUrl);

    /// <summary>
    /// 分享截图到微信
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShareToWechatImage(bool isShareFriend, string title, string desc, string iconUrl, string imageData);

    /// <summary>
    /// 第十关分享
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterShareWeChat (string score);
    
    
    /// <summary>
    /// 3v3 存档数据
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGameArchive_3V3 (string gameData);
    
    /// <summary>
    /// 3V3 高斯随机获取用户列表
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGetRandomByRange_3V3 (string group, string floor, string ceil);
    
    /// <summary>
    /// 3V3 保存3v3积分
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCommonSaveScore_3V3 (string rank_type, string increment);
    
    /// <summary>
    /// 3V3 获取前10名TOP10
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterGame3v3GetTop10_3V3 (string rank_type);
    
    /// <summary>
    /// 3v3 获取当前积分及排名
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterCommonGetRanking_3V3 (string rank_type, string count);

    /// <summary>
    /// 本地推送通知
    /// </summary>
    [DllImport ("__Internal")]
    private static extern void _GameCenterUnityPushNotification (string message, int second);
    #endregion
    
    /// <summary>
    /// One static slot per request kind. The matching wrapper fills it and the matching reply
    /// handler reads it, and nothing here resets a slot after it fires. If a second request of the
    /// same kind is sent before the first reply arrives, both replies go to the newer delegate.
    /// </summary>
    private static OnServerCallback onSetCommonPVPArchiveCallback;
    private static OnServerCallback onGetCommonPVPArchiveCallback;
    private static OnServerCallback onGetCommonPVPRankCallback;
    private static OnServerCallback onSetCommonPVPRankCallback;
    private static OnServerCallback onGetCommonPVPRivalCallback;
    private static OnServerCallback onGetCommonPVPNearUsersCallback;
    private static OnServerCallback onCommonInterface4CommonPVPCallback;
    private static OnServerCallback onSetRanksCallback;
    private static OnServerCallback onGetRanksCallback;
    /// <summary>
    /// The three archive slots are independent. An upload, a download and a download-success notice
    /// can therefore be in flight together without overwriting each other's delegates.
    /// </summary>
    private static OnServerCallback onUploadArchiveCallback;
    private static OnServerCallback onDownloadArchiveCallback;
    private static OnServerCallback onDownloadSuccessNotifyCallback;
    /// <summary>
    /// Filled by CheckUserCloudArchiveInfo and read by requestCheckUserCloudArchiveInfoFinished.
    /// </summary>
    private static OnServerCallback onCheckUserCloudArchiveInfoCallback;
    /// <summary>
    /// Typed Action&lt;String&gt; rather than OnServerCallback, but invoked the same way with the
    /// reply string. HeartBeat sets it and requestHeartBeatFinished reads it.
    /// </summary>
    private static Action<String> onHeartBeatCallback;
    
    /// <summary>
    /// The Facebook share outcome is kept in two slots that are invoked with no arguments. They are
    /// separate from the WeChat slots declared further down and from the share-view slots.
    /// </summary>
    private static OnSendWeChatResult onShareToFacebookSuccessCallback;
    private static OnSendWeChatResult onShareToFacebookFailCallback;
    /// <summary>
    /// The Facebook login, score-submit and rank slots each take the reply string. They are read by
    /// loginFacebookResult, submitScoreToFacebookResult and getFacebookScoreRankResult.
    /// </summary>
    private static OnServerCallback onLoginToFacebookCallback;
    private static OnServerCallback onSubmitScoreToFacebookCallback;
    private static OnServerCallback onGetFacebookScoreRankCallback;
    
    /// <summary>
    /// The success and fail slots for ShowShareView. They are only written when running on the
    /// device.
    /// </summary>
    private static OnSendWeChatResult onShowShareViewSuccessCallback;
    private static OnSendWeChatResult onShowShareViewFailCallback;

    private static OnServerCallback onGetZhengBaiSaiCallback; //获取正百赛礼物
    private static OnServerCallback onAddScoreCallback; //添加积分

    private static OnServerCallback onGetOtherPayDataCallback; //获取第三方支付数据

    /// <summary>
    /// Receives four values: a success flag, the ad position, the result code and a time. All of
    /// them are parsed out of one reply string in showDomobVideoCallback.
    /// </summary>
    private static Action<bool, int, AdResultCode, float> onShowPolymerizationAdCallback; //显示SDK聚合广告
    
    private static OnServerCallback onGetGamePromotionDataCallback; //首页促销数据
    private static OnServerCallback onCheckVersionCallback; //检查app版本
    /// <summary>
    /// Read by both requestLoginFinished and requestLoginFailed, so one delegate hears both
    /// outcomes.
    /// </summary>
    private static OnServerCallback onInitGameCenterCallback; //初始化
    private static OnServerCallback onGetPuzzlePieceCallback;
    private static OnServerCallback onGetLogInitCallback;
    private static OnServerCallback onAddRechargeLogCallback;
    private static OnServerCallback onAddRankCallback;
    private static OnServerCallback onRankDataCallback;
    private static OnServerCallback onGetRateCallback;
    private static OnServerCallback onGetPackListCallback;
    private static OnServerCallback onGetPacksCallback;
    private static OnServerCallback onGetCDKeyCallback;
    private static OnServerCallback onGetActionDataCallback;
    private static OnServerCallback onMyGoodsCallback;
    private static OnServerCallback onIsSendShiWuCallback;
    private static OnServerCallback onShowCDKeyViewCallback;
    private static OnServerCallback onGetPkUserCountCallback;
    private static OnServerCallback onAddPkScoreCallback;
    private static OnServerCallback onPkBaominCallback;
    private static OnServerCallback onGetScoreListCallback;
    private static OnServerCallback onAddScoreByMcCallback;
    private static OnServerCallback onGetUserMsgCallback;
    private static OnServerCallback onUpdateNicknameCallback;
    private static OnServerCallback onGetGameCenterFriendsCallback;
    /// <summary>
    /// Assigned even when null by ShowDomobVideo. It is read first by showDomobVideoCallback, which
    /// also resets audio when this slot is set.
    /// </summary>
    private static OnServerCallback onShowDomobVideoCallback;
    private static OnServerCallback onGetMailListCallback;
    private static OnServerCallback onGameArchiveCallback;
    private static OnServerCallback onCommonMethodCallback;
    private static OnServerCallback onAlertViewCallback;
    private static OnServerCallback onGetPvpUserListCallback;
    private static OnServerCallback onGetPvpUserDataCallback;
    private static OnServerCallback onAddPvpScoreCallback;
    private static OnServerCallback onGetPvpRankCallback;
    private static OnServerCallback onGamePveInitCallback;
    private static OnServerCallback onAddGamePveCallback;
    private static OnServerCallback onAddPveScoreCallback;
    private static OnServerCallback onGetPveRankCallback;
    private static OnServerCallback onGameArchive3V3Callback; 
    private static OnServerCallback onGetRandomByRange3V3Callback;
    private static OnServerCallback onCommonSaveScore3V3Callback;
    private static OnServerCallback onGame3v3GetTop10Callback;
    private static OnServerCallback onCommonGetRanking3V3Callback;
    private static OnServerCallback onSetAllRanksCallback;
    private static OnServerCallback onGetAllRanksCallback;
    private static OnServerCallback onGetActDataCallback;

    /// <summary>
    /// The most recently awakened component. None of the static wrappers reads it.
    /// </summary>
    public static IOSSDK instance;
    
    #region api 接口
    /// <summary>
    /// 手游退出
    /// </summary>
    internal static void ExitApp ()
    {
        // The same guard wraps every native call in this class. The __Internal imports only
        // resolve inside the linked iOS binary, so on other platforms the call is skipped rather
        // than failing to resolve.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterExitApp ();
        }
    }
    
    /// <summary>
    /// 竞技对抗 - 上传/修改存档数据
    /// </summary>
    internal static void SetCommonPVPArchive (string data, OnServerCallback callback)
    {
        // The delegate is stored before the native call so the reply finds it whenever it arrives.
        // A null argument leaves whatever delegate an earlier call stored, and that older delegate
        // then receives this reply.
        if (null != callback)
            onSetCommonPVPArchiveCallback = callback;

        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterSetCommonPVPArchive (data);
        }
    }

    /// <summary>
    /// 竞技对抗 - 获取存档数据
    /// </summary>
    internal static void GetCommonPVPArchive (string type, OnServerCallback callback)
    {
        // Same store-then-call order. The reply lands in requestGetCommonPVPArchiveFinished.
        if (null != callback)
            onGetCommonPVPArchiveCallback = callback;

        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGetCommonPVPArchive (type);
        }
    }

    /// <summary>
    /// 竞技对抗 - 获取排行榜
    /// </summary>
    internal static void GetCommonPVPRank (int startR, int endR, string type, int old, OnServerCallback callback)
    {
        // startR, endR and old pass through unchecked. For example, startR 1 and endR 50 reach the
        // native side exactly as given, and the reply arrives at requestGetCommonPVPRankFinished.
        if (null != callback)
            onGetCommonPVPRankCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGetCommonPVPRank (startR, endR, type, old);
        }
    }

    /// <summary>
    /// 竞技对抗 - 上传/修改排行数据
    /// </summary>
    internal static void SetCommonPVPRank (float value, string type, OnServerCallback callback)
    {
        // The float value and the type string go straight to the native side. The reply reaches
        // onSetCommonPVPRankCallback.
        if (null != callback)
            onSetCommonPVPRankCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterSetCommonPVPRank (value, type);
        }
    }

    /// <summary>
    /// 竞技对抗 - 获取指定对手数据
    /// </summary>
    internal static void GetCommonPVPRival (string fuid, string type, OnServerCallback callback)
    {
        // The rival is looked up by fuid and type. The reply comes back through
        // requestGetCommonPVPRivalFinished.
        if (null != callback)
            onGetCommonPVPRivalCallback = callback;

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGetCommonPVPRival (fuid, type);
        }
    }

    /// <summary>
    /// 竞技对抗 - 获取匹配的玩家
    /// </summary>
    internal static void GetCommonPVPNearUsers (float value, string type, OnServerCallback callback)
    {
        // The matching players are requested around the given value. Off the device the delegate
        // is still stored, but no reply will arrive for it.
        if (null != callback)
            onGetCommonPVPNearUsersCallback = callback;

        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGetCommonPVPNearUsers (value, type);
        }
    }

    /// <summary>
    /// 竞技对抗 - 其他需求调用
    /// </summary>
    internal static void CommonInterface4CommonPVP (string action, string param, OnServerCallback callback)
    {
        // The action and param strings are forwarded as-is for requests without a dedicated
        // wrapper. All such requests share a single reply slot.
        if (null != callback)
            onCommonInterface4CommonPVPCallback = callback;

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterCommonInterface4CommonPVP (action, param);
        }
    }
    
    /// <summary>
    /// Reply handler: it forwards the native string unchanged. If no delegate was ever stored, the
    /// reply is dropped without any log.
    /// </summary>
    void requestCommonInterface4CommonPVPFinished (string returnValue)
    {
        if (null != onCommonInterface4CommonPVPCallback)
            onCommonInterface4CommonPVPCallback (returnValue);
    }

    /// <summary>
    /// Forwards the reply for SetCommonPVPArchive. The slot is left set afterwards, so a later
    /// reply of this kind calls the same delegate again.
    /// </summary>
    void requestSetCommonPVPArchiveFinished (string returnValue)
    {
        if (null != onSetCommonPVPArchiveCallback)
            onSetCommonPVPArchiveCallback (returnValue);
    }

    /// <summary>
    /// Forwards the reply for GetCommonPVPArchive to its slot.
    /// </summary>
    void requestGetCommonPVPArchiveFinished (string returnValue)
    {
        if (null != onGetCommonPVPArchiveCallback)
            onGetCommonPVPArchiveCallback (returnValue);
    }

    /// <summary>
    /// Forwards the reply for GetCommonPVPRank to its slot.
    /// </summary>
    void requestGetCommonPVPRankFinished (string returnValue)
    {
        if (null != onGetCommonPVPRankCallback)
            onGetCommonPVPRankCallback (returnValue);
    }

    /// <summary>
    /// Forwards the reply for SetCommonPVPRank to its slot.
    /// </summary>
    void requestSetCommonPVPRankFinished (string returnValue)
    {
        if (null != onSetCommonPVPRankCallback)
            onSetCommonPVPRankCallback (returnValue);
    }

    /// <summary>
    /// Forwards the reply for GetCommonPVPRival to its slot.
    /// </summary>
    void requestGetCommonPVPRivalFinished (string returnValue)
    {
        if (null != onGetCommonPVPRivalCallback)
            onGetCommonPVPRivalCallback (returnValue);
    }

    /// <summary>
    /// Forwards the reply for GetCommonPVPNearUsers to its slot.
    /// </summary>
    void requestGetCommonPVPNearUsersFinished (string returnValue)
    {
        if (null != onGetCommonPVPNearUsersCallback)
            onGetCommonPVPNearUsersCallback (returnValue);
    }
    
    /**
* [设置排行榜]
* [@param string rank_type 排行榜类型]
* [ score  	int 		排序分数  --- 根据 black_ext_rules扩展规则排序
* score_ext  	int 		扩展信息1 --- 实物奖励
* "black_ext_rules": { --- 黑色规则 扩展分数排除规则
*       "-1":[display_name_1, display_name_2] 卡片数 小于 199 not display. 调用前 根据 black_filter 参数去除玩家。
*}
* [@param OnServerCallback callback 回调函数]
 */
    internal static void SetRanks(string rank_type, float score, float score_ext, string black_ext_rules, OnServerCallback callback)
    {
        // score and score_ext cross as floats, and black_ext_rules is passed as one string. The
        // reply comes back through requestSetRanksFinished.
        if (null != callback)
            onSetRanksCallback = callback;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterSetRanks(rank_type, score, score_ext, black_ext_rules);
        }
    }

    /**
    * [获取排行榜]
* [@param string rank_type 排行榜类型]
* [ limit 	int 	limit结束位置	return 1 返回数据集 int rank		该排行数据的排行名次
* fuid	int	排行玩家设备ID
* avatar_thumbnail	string	头像
* avatar	string	头像
* fuser_name	string	昵称
* score 	int 		玩家最高积分
* score_ext 	int 		扩展信息1
* }]
* [@param OnServerCallback callback 回调函数]
     */
    internal static void GetRanks(string rank_type, int limit, string black_ext_rules, OnServerCallback callback)
    {
        // The limit crosses as an int together with the rule string. The reply comes back through
        // requestGetRanksFinished.
        if (null != callback)
            onGetRanksCallback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterGetRanks(rank_type, limit, black_ext_rules);
        }
    }

    /// <summary>
    /// Forwards the reply for SetRanks unchanged.
    /// </summary>
    void requestSetRanksFinished(string returnValue)
    {
        if (null != onSetRanksCallback)
            onSetRanksCallback(returnValue);
    }

    /// <summary>
    /// Forwards the reply for GetRanks unchanged.
    /// </summary>
    void requestGetRanksFinished(string returnValue)
    {
        if (null != onGetRanksCallback)
            onGetRanksCallback(returnValue);
    }

    /// <summary>
    /// 获取临时文件路径
    /// </summary>
    internal static string GetAppArchiveTempPath ()
    {
        // Synchronous getter. Off the device it returns an empty string, so a caller that joins it
        // with a file name gets a relative path instead of the archive temp directory.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return _GameCenterGetAppArchiveTempPath ();
        } else
            return "";
    }
    
    /// <summary>
    /// 获取存档文件路径
    /// </summary>
    internal static string GetAppArchivePath ()
    {
        // Same pattern as the temp path: the native path on the device, and an empty string
        // elsewhere.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return _GameCenterGetAppArchivePath ();
        } else
            return "";
    }
    
    /// <summary>
    /// 上传存档
    /// </summary>
    internal static void UploadArchive (string archivePath, int vip, OnServerCallback callback)
    {
        // The vip flag crosses as an int together with the archive path. The reply reaches
        // requestUploadArchiveFinished.
        if (null != callback)
            onUploadArchiveCallback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterUploadArchive (archivePath, vip);
    } 
    
    /// <summary>
    /// 下载存档
    /// </summary>
    internal static void DownloadArchive (string unique_key, OnServerCallback callback)
    {
        // The archive is requested by unique_key. The reply reaches
        // requestDownloadArchiveFinished.
        if (null != callback)
            onDownloadArchiveCallback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterDownloadArchive (unique_key);
    } 
    
    /// <summary>
    /// 下载成功通知
    /// </summary>
    internal static void DownloadSuccessNotify (string unique_key, OnServerCallback callback)
    {
        // Has its own slot, separate from DownloadArchive's, so the success notice can follow a
        // download without replacing that request's delegate.
        if (null != callback)
            onDownloadSuccessNotifyCallback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterDownloadSuccessNotify (unique_key);
    } 
    
    /// <summary>
    /// 还原存档项目限制
    /// </summary>
    internal static void CheckUserCloudArchiveInfo (int type, OnServerCallback callback)
    {
        // The type crosses as an int. The reply comes back through
        // requestCheckUserCloudArchiveInfoFinished.
        if (null != callback)
            onCheckUserCloudArchiveInfoCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterCheckUserCloudArchiveInfo (type);
        }
    }
    
    /// <summary>
    /// Forwards the reply for CheckUserCloudArchiveInfo.
    /// </summary>
    void requestCheckUserCloudArchiveInfoFinished (string returnValue)
    {
        if (null != onCheckUserCloudArchiveInfoCallback)
            onCheckUserCloudArchiveInfoCallback (returnValue);
    }
    
    /// <summary>
    /// Forwards the reply for UploadArchive.
    /// </summary>
    void requestUploadArchiveFinished (string returnValue)
    {
        if (null != onUploadArchiveCallback)
            onUploadArchiveCallback (returnValue);
    }
    
    /// <summary>
    /// Forwards the reply for DownloadArchive.
    /// </summary>
    void requestDownloadArchiveFinished (string returnValue)
    {
        if (null != onDownloadArchiveCallback)
            onDownloadArchiveCallback (returnValue);
    }
    
    /// <summary>
    /// Forwards the reply for DownloadSuccessNotify.
    /// </summary>
    void requestDownloadSuccessNotifyFinished (string returnValue)
    {
        if (null != onDownloadSuccessNotifyCallback)
            onDownloadSuccessNotifyCallback (returnValue);
    }
    
    /// <summary>
    /// 获取请求参数
    /// </summary>
    internal static string GetBasicWebParams(){
        // Synchronous getter that returns an empty string off the device.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _GameCenterGetBasicWebParams();
        }else return "";
    }
    
    /// <summary>
    /// 心跳处理
    /// </summary>
    internal static void HeartBeat(Action<String> heartBlock)
    {
        // A null block keeps the previous heartbeat delegate, so repeated heartbeats can pass null
        // after the first call and still be answered.
        if(null!=heartBlock)
            onHeartBeatCallback=heartBlock;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterHeartBeat();
        }
    }

    /// <summary>
    /// Forwards each heartbeat reply to the delegate that HeartBeat stored.
    /// </summary>
    void requestHeartBeatFinished(string returnValue)
    {
        if (null != onHeartBeatCallback)
            onHeartBeatCallback(returnValue);
    }
    
    /// <summary>
    /// 分享到facebook
    /// </summary>
    internal static void ShareToFacebook(string url, OnSendWeChatResult successBlock, OnSendWeChatResult failBlock) {
        // Success and fail are replaced independently, each only when its own argument is
        // non-null. Passing null for one keeps the older delegate for that outcome.
        if (null != successBlock)
            onShareToFacebookSuccessCallback = successBlock;
        if (null != failBlock)
            onShareToFacebookFailCallback = failBlock;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterShareToFacebook(url);
        }
    }
    
    /// <summary>
    /// 登录facebook
    /// </summary>
    internal static void LoginToFacebook(OnServerCallback loginBlock){
        // Login result is delivered as a string to loginFacebookResult.
        if (null != loginBlock)
            onLoginToFacebookCallback = loginBlock;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterLoginToFacebook();
        }
    }

    /// <summary>
    /// 提交分数到facebook
    /// </summary>
    internal static void SubmitScoreToFacebook(int score, OnServerCallback submitBlock)
    {
        // The score crosses as an int. The result comes back through submitScoreToFacebookResult.
        if (null != submitBlock)
            onSubmitScoreToFacebookCallback = submitBlock;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterSubmitScoreToFacebook(score);
        }
    }

    /// <summary>
    /// 获取facebook排行列表
    /// </summary>
    internal static void GetFacebookScoreRank(OnServerCallback rankBlock)
    {
        // The rank list comes back as a string through getFacebookScoreRankResult.
        if (null != rankBlock)
            onGetFacebookScoreRankCallback = rankBlock;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterGetFacebookScoreRank();
        }
    }

    /// <summary>
    /// A no-argument native notification that calls the success delegate stored by ShareToFacebook.
    /// </summary>
    public void shareToFacebookSuccess()
    {
        if (null != onShareToFacebookSuccessCallback)
            onShareToFacebookSuccessCallback();
    }

    /// <summary>
    /// A no-argument native notification that calls the fail delegate stored by ShareToFacebook.
    /// </summary>
    public void shareToFacebookFail()
    {
        if (null != onShareToFacebookFailCallback)
            onShareToFacebookFailCallback();
    }
    /// <summary>
    /// Forwards the Facebook login reply string.
    /// </summary>
    public void loginFacebookResult(String returnValue)
    {
        if (null != onLoginToFacebookCallback)
            onLoginToFacebookCallback(returnValue);
    }

    /// <summary>
    /// Forwards the Facebook score-submit reply string.
    /// </summary>
    public void submitScoreToFacebookResult(String returnValue)
    {
        if (null != onSubmitScoreToFacebookCallback)
            onSubmitScoreToFacebookCallback(returnValue);
    }

    /// <summary>
    /// Forwards the Facebook rank reply string.
    /// </summary>
    public void getFacebookScoreRankResult(String returnValue)
    {
        if (null != onGetFacebookScoreRankCallback)
            onGetFacebookScoreRankCallback(returnValue);
    }
    /// <summary>
    /// 显示分享视图
    /// </summary>
    /// <param name="type">type 0：微信好友, 1：微信朋友圈, 2:新浪微博, 3:腾讯微博, 4：QQ好友, 5：QQ空间, 6：facebook</param>
    internal static void ShowShareView(int type, string url_str, string param, OnSendWeChatResult successBlock, OnSendWeChatResult failBlock) {
        // Unlike ShareToFacebook, the delegates are stored only on the device. Off the device
        // nothing is stored, and earlier delegates stay in place.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if (null != successBlock)
                onShowShareViewSuccessCallback = successBlock;
            if (null != failBlock)
                onShowShareViewFailCallback = failBlock;
            
            _GameCenterShowShareView(type, url_str, param);
        }
    }

    /// <summary>
    /// A private no-argument handler that fires the share-view success delegate.
    /// </summary>
    private void shareViewShareSuccess() {
        if (null != onShowShareViewSuccessCallback)
            onShowShareViewSuccessCallback ();
    }

    /// <summary>
    /// A private no-argument handler that fires the share-view fail delegate.
    /// </summary>
    private void shareViewShareFail() {
        if (null != onShowShareViewFailCallback)
            onShowShareViewFailCallback ();
    }

    /// <summary>
    /// A one-way call. No delegate is involved.
    /// </summary>
    internal static void GetGameParam(string data)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterGetGameParam(data);
        }
    }
    
    /// <summary>
    /// Returns the native result on the device and an empty string elsewhere, so callers off the
    /// device get no transformed data.
    /// </summary>
    internal static string DesEncrypt(string data)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            return _GameCenterDesEncrypt(data);
        else
            return "";
    }
    
    
    /// <summary>
    /// 获取正百赛数据
    /// </summary>
    internal static void GetZhengBaiSai(string type, OnServerCallback callback) {
        // The delegate is stored only on the device. A null argument keeps the earlier one.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if (null != callback)
                onGetZhengBaiSaiCallback = callback;
            
            _GameCenterGetZhengBaiSai(type);
        }
    }

    /// <summary>
    /// 微信全名排行接口添加积分
    /// </summary>
    internal static void AddScore(string data, string type, OnServerCallback callback) {
        // Here the delegate is assigned even when it is null. Passing null therefore clears the
        // slot, and requestAddScoreFinished then drops the reply. The assignment also happens only
        // on the device.
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            onAddScoreCallback = callback;
            _GameCenterAddScore(data, type);
        }
    }

    /// <summary>
    /// Forwards the reply for GetZhengBaiSai.
    /// </summary>
    void requestGetZhengBaiSaiFinished (string returnValue)
    {
        if (null != onGetZhengBaiSaiCallback)
            onGetZhengBaiSaiCallback(returnValue);
    }

    /// <summary>
    /// Forwards the reply for AddScore. A slot cleared by a null argument makes this a no-op.
    /// </summary>
    void requestAddScoreFinished (string returnValue)
    {
        if (null != onAddScoreCallback)
            onAddScoreCallback(returnValue);
    }

    /// <summary>
    /// Sets the audio state to true through IOSSDKManager.instance, the same value ShowDomobVideo
    /// sets before a video. It needs that manager instance to exist.
    /// </summary>
    private void PauseAudioState() {
        IOSSDKManager.instance.SetAudioState(true);
    }
    
    /// <summary>
    /// 获取第三方支付数据
    /// </summary>
    internal static void GetOtherPayData(string date_start, string date_end, OnServerCallback callback) {
        // The date range strings pass through unvalidated. The delegate is stored only on the
        // device.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if (null != callback)
                onGetOtherPayDataCallback = callback;
            
            _GameCenterGetOtherPayData (date_start, date_end);
        }
    }
    /// <summary>
    /// Forwards the third-party pay data reply. Unlike most handlers, it is public.
    /// </summary>
    public void requestGetOtherPayDataFinished (string returnValue)
    {
        if (null != onGetOtherPayDataCallback)
            onGetOtherPayDataCallback(returnValue);
    }
    
    /// <summary>
    /// 设置VIP类型
    /// </summary>
    public static void SetIsVip (bool isVip) {
        // A one-way flag with no reply.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterSetIsVip (isVip);
        }
    }
    
	/// <summary>
	/// 显示SDK聚合广告
	/// </summary>
	internal static void ShowAdAndVideo(int postion, Action<bool, int, AdResultCode, float> callback) {
        // Stores the four-value delegate only on the device. The reply is parsed in
        // showDomobVideoCallback, the same handler that serves ShowDomobVideo.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if (null != callback)
                onShowPolymerizationAdCallback = callback;
            
            _GameCenterShowPolymerizationAd (postion);
        }
	}

    /// <summary>
    /// One native reply feeds two consumers. The ShowDomobVideo slot gets the raw string after
    /// audio is set back to false, and then the ShowAdAndVideo slot gets the parsed fields. If both
    /// slots are set, both run, and neither slot is cleared after firing.
    /// </summary>
    private void showDomobVideoCallback(string returnValue) {
        // Logs at error level on every reply, including successful ones, and includes the current
        // ad delegate in the text.
        Debug.LogError("showDomobVideoCallback:" + returnValue + " , " + onShowPolymerizationAdCallback);

        if(null != onShowDomobVideoCallback) {
            IOSSDKManager.instance.SetAudioState(false);
            onShowDomobVideoCallback(returnValue);
        }

        if(null != onShowPolymerizationAdCallback) {
            // These defaults remain for any field that is not parsed. A field stays 0 until its
            // parse succeeds.
            int position = 0;
            int result = 0;
            float time = 0;
            try {
             // Expects position_result_time. For example, "2_0_15.5" gives position 2, result 0
             // and time 15.5. For "1_2", two fields parse and then fields[2] throws. The exception
             // is swallowed, leaving position 1, result 2 and time 0, and the audio reset is
             // skipped because the throw comes before it.
             string[] fields = returnValue.Split('_');
             position = int.Parse(fields[0]);
             result = int.Parse(fields[1]);
             time = float.Parse (fields[2]);
                   
                    // On this path only position 1 sets audio back to false. Any other position
                    // leaves the audio state as it was, unless the ShowDomobVideo branch above
                    // already reset it.
                    if (position == 1) {
                        IOSSDKManager.instance.SetAudioState(false);
                    }
            } catch (Exception) {
            }

            // Logged after the catch, so it shows whatever was parsed, even for a malformed or
            // null reply.
            Debug.LogError("call callback:" + position + " , " + result + " , "  + time);

            // The int is cast without a range check, so an unexpected number becomes an
            // AdResultCode with no named member. The success flag is true only when the code
            // equals AdResultCode.成功, and the delegate is called even when parsing failed
            // entirely.
            AdResultCode code = (AdResultCode)result;
            onShowPolymerizationAdCallback(code == AdResultCode.成功, position, code, time);
        }
    }

    /// <summary>
    /// 检查是否拥有可展示的广告类型
    /// </summary>
    internal static bool HasAdType(int type) {
        // Returns false off the device, so editor builds treat every ad type as unavailable.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            return _GameCenterHasAdType (type);
        else
            return false;
    }
    
    /// <summary>
    /// 获取个人默认数据 BoardNo:用户uuid CutOutPicture:用户头像 Nickname:用户昵称 Phone:用户手机号
    /// </summary>
    internal static string GameCenterGetUserDefaultData(){
        // Synchronous. Returns the native data string on the device and an empty string elsewhere.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            return _GameCenterGetUserDefaultData();
        else return "";
    }
    
    /// <summary>
    /// 首页促销数据
    /// </summary>
    internal static void GetGamePromotionData(int type, OnServerCallback callback = null) {
        // The callback is optional. Omitting it keeps any delegate set by an earlier call, which
        // then receives this reply.
        if(null != callback)
            onGetGamePromotionDataCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGetGamePromotionData (type);
        }
    }
    
    /// <summary>
    /// 跳转AppStore
    /// </summary>
    internal static void GamePromotionToAppStore(string appStoreUrl, int position, int ID) {
        // A one-way call carrying the URL, position and ID. There is no reply slot.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGamePromotionToAppStore (appStoreUrl, position, ID);
        }
    }

    /// <summary>
    /// Forwards promotion data. Its name follows a different pattern from the request handlers.
    /// </summary>
    void getGamePromotionDataFinished (string returnValue)
    {
        if (null != onGetGamePromotionDataCallback)
            onGetGamePromotionDataCallback(returnValue);
    }

    /// <summary>
    /// 促销数据点击统计
    /// </summary>
    internal static void GamePromotionLog(int position , int ID) {
        // A one-way click log carrying position and ID.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGamePromotionLog (position, ID);
        }
    }

    /// <summary>
    /// 检查是否开启通知
    /// </summary>
    public static void CheckNotificationStatus() {
        // A one-way call with no reply slot in this class.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterCheckNotificationStatus ();
        }
    }

    /// <summary>
    /// 检查app版本
    /// </summary>
    internal static void CheckVersion(int type, OnServerCallback callback = null) {
        // The callback is optional and stored before the platform check. The reply reaches
        // checkAppVersionFinished.
        if(null != callback)
            onCheckVersionCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterCheckVersion (type);
        }
    }
    /// <summary>
    /// Forwards the version check reply to onCheckVersionCallback.
    /// </summary>
    void checkAppVersionFinished (string returnValue)
    {
        if (null != onCheckVersionCallback)
            onCheckVersionCallback(returnValue);
    }

    /// <summary>
    /// 获取昵称
    /// </summary>
    internal static string GetNickname() {
        // Synchronous nickname getter that returns an empty string off the device.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _GameCenterGetNickname();
        }else return "";
    }

    
    /// <summary>
    /// 游戏中心验证
    /// </summary>
    public static void InitGameCenter (OnServerCallback callback = null)
    {
        // Calls _PlatformInit. The stored slot is answered by both requestLoginFinished and
        // requestLoginFailed, and the delegate is stored only on the device.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if(null != callback)
                onInitGameCenterCallback = callback;
            _PlatformInit ();
        }
    }
    
    /// <summary>
    /// 设备是否联网
    /// </summary>
    public static bool IsNetWork()
    {
        // Reports false off the device, so editor runs always see the network as unavailable.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _GameCenterIsNetWork();
        }else return false;
    }
    
        /// <summary>
        /// 拼图量(生命值)  包裹-->^
        /// </summary>
        public static void GetPuzzlePiecesT(OnServerCallback callback = null)
        {
            // The delegate is stored only on the device, and the reply arrives at
            // requestPuzzlePiecesFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetPuzzlePieceCallback = callback;
                _GameCenterGetPuzzlePiecesT();
            }
        }
        /// <summary>
        ///检测 app更新接口 分享开启与否 上传数据开关 打点开关 获取图标 客服电话
        /// </summary>
        public static void GetLogInitT(OnServerCallback callback = null)
        {
            // The reply arrives at requestLogInitFinished, which logs it before forwarding.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetLogInitCallback = callback;
                _GameCenterGetLogInitT();
            }
        }
        /// <summary>
        ///请求充值接口 期便卡，月卡
        /// </summary>
        public static void  AddRechargeLogT(OnServerCallback callback , string score)
        {
            // Takes the callback first and the score second, the reverse of the neighbouring
            // wrappers. The reply arrives at requestRechargeLogFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onAddRechargeLogCallback = callback;
                _GameCenterAddRechargeLogT(score);
            }
        }
        /// <summary>
        ///记录排行积分
        /// </summary>
        public static void AddRankDataT(string Score, OnServerCallback callback = null)
        {
            // The reply arrives at requestAddRankFinished through onAddRankCallback.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if (null != callback)
                    onAddRankCallback = callback;
                _GameCenterAddRankDataT(Score);
            }
        }
        /// <summary>
        ///获取排行数据
        /// score:最佳分数 pkScore：pk分数 win_score：pk胜利分数 lost_score:pk失败分数
        /// </summary>
        public static void GetAddRankT(string type, OnServerCallback callback = null)
        {
            // Uses the onRankDataCallback slot, which is answered by requestGetRankFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onRankDataCallback = callback;
                _GameCenterGetAddRankT(type);
            }
        }
		/// <summary>
		///购买点券
		/// </summary>
		public static void GetRateT(string score, OnServerCallback callback = null)
        {
            // The score string is forwarded, and the reply arrives at requestGetRateFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetRateCallback = callback;
                _GameCenterGetRateT(score);
            }
        }
		/// <summary>
		///大礼包
		/// </summary>
		public static void GetPacksListT(OnServerCallback callback)
        {
            // Logs at error level before the native call. The reply arrives at
            // requestGetPacksListFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetPackListCallback = callback;
                Debug.LogError("IOS _GameCenterGetPacksListT");
                _GameCenterGetPacksListT();
            }
        }
		/// <summary>
		///领取大礼包
		/// </summary>
		public static void GetPacks(string cdkey, OnServerCallback callback = null)
        {
            // Uses a slot separate from the pack list, answered by requestGetPacksFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetPacksCallback = callback;
                _GameCenterGetPacks(cdkey);
            }
        }
        /// <summary>
        ///兑换cdkey
        /// </summary>
        public static void GetCDKey(string cdkey, OnServerCallback callback = null)
        {
            // Calls the T-suffixed native function. The reply arrives at requestGetCDKeyFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetCDKeyCallback = callback;
                _GameCenterGetCDKeyT(cdkey);
            }
        }
		/// <summary>
		///限时活动
		/// </summary>
		public static void GetActionDataT( OnServerCallback callback = null)
        {
            // The reply arrives at requestGetActionDataFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetActionDataCallback = callback;
                _GameCenterGetActionDataT();
            }
        }
		/// <summary>
		///回归成功上报
		/// </summary>
		public static void MyGoods(string data, OnServerCallback callback = null)
        {
            // The reply arrives at requestMyGoodsDataFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onMyGoodsCallback = callback;
                _GameCenterMyGoods(data);
            }
        }
		/// <summary>
		///开服活动老服排名的时候 需要上报
		/// </summary>
		public static void OldRank(string list, string score)
        {
            // A one-way report with no delegate.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterOldRank(list, score);
            }
        }
		/// <summary>
		///联系客服
		/// </summary>
		public static void ShowKefu()
        {
            // A one-way call with no reply.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterShowKefu();
            }
        }
		/// <summary>
		///代金券
		/// </summary>
		public static void ShowDaijingjuan(string list)
        {
            // The list string is forwarded one way.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterShowDaijingjuan(list);
            }
        }
		/// <summary>
		///渠道id
		/// </summary>
		public static string GetChannelID()
        {
            // Off the device it returns the fixed string "8000000" rather than an empty string.
            // Editor runs therefore always get a non-empty channel id.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return _GameCenterGetChannelID();
            }else return "8000000";

        }
		/// <summary>
		///是否发送实物
		/// </summary>
		public static void isSendShiWuT(string gid, string data, string payLimit, string type, OnServerCallback callback)
        {
            // The four strings are forwarded in order. The reply arrives at
            // requestIsSendShiWuFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onIsSendShiWuCallback = callback;
                _GameCenterIsSendShiWuT(gid, data, payLimit, type);
            }
        }
        /// <summary>
        /// Forwards the reply for isSendShiWuT to its slot.
        /// </summary>
        public void requestIsSendShiWuFinished (string returnValue)
        {
            if (null != onIsSendShiWuCallback)
                onIsSendShiWuCallback(returnValue);
        }
		/// <summary>
		///输入道具icon 数量 道具名称接收奖励
		/// </summary>
		public static void ShowCDKeyView(OnServerCallback callback)
        {
            // The delegate is stored before the platform check, so off the device it is kept even
            // though no view is shown.
            if(null != callback)
                onShowCDKeyViewCallback = callback;
            
            if (Application.platform == RuntimePlatform.IPhonePlayer)
                _GameCenterShowCDKeyView();
        }
        /// <summary>
        ///嗨广插屏
        /// </summary>
        public static void ShowBigAd()
        {
            // A one-way ad call.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterShowBigAd();
            }
        }
        /// <summary>
        ///嗨广banner
        /// </summary>
        public static void ShowBannerAd(bool open)
        {
            // The open flag crosses as a bool, and there is no reply.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterShowBannerAd(open);
            }
        }
        /// <summary>
        ///IOS 游戏中心排行榜
        /// </summary>
        public static void SubmitScoreToGameCenter(string score)
        {
            // The score crosses as a string, and there is no reply.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterSubmitScoreToGameCenter(score);
            }
        }
        /// <summary>
        ///IOS 游戏中心排行榜
        /// </summary>
        public static void ShowIOSGameCenterLeaderboard()
        {
            // A one-way call that shows the leaderboard.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterShowIOSGameCenterLeaderboard();
            }
        }
        /// <summary>
        /// 请求当前对手data:id : uuid, score : 分数
        /// </summary>
        public static void GetpkUserCount(OnServerCallback callback = null)
        {
            // The reply arrives at requestGetPkUserCountFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetPkUserCountCallback = callback;
                _GameCenterGetPkUserCount();
            }
        }
        /// <summary>
        ///上传排行分数接口 type : 0|之锤pk  bomb : 游轮pk
        /// </summary>
        public static void AddPkScore(string data, OnServerCallback callback = null)
        {
            // The reply arrives at requestAddPkScoreFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onAddPkScoreCallback = callback;
                _GameCenterAddPkScore(data);
            }
        }
        /// <summary>
        ///是否要显示报名 type : 0|免费  vip:付费
        /// </summary>
        public static void PkBaomin(string type, OnServerCallback callback = null)
        {
            // The reply arrives at requestBaominFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onPkBaominCallback = callback;
                _GameCenterPkBaomin(type);
            }
        }
        /// <summary>
        ///获取排行榜
        /// </summary>
        public static void GetScoreList(string type, OnServerCallback callback = null)
        {
            // The reply arrives at requestGetScoreListFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetScoreListCallback = callback;
                _GameCenterGetScoreList(type);
            }
        }
    	
    	
    	/// <summary>
    	/// 一次性提交分数数据
    	/// </summary>
    	public static void AddScoreByMc(string data, OnServerCallback callback = null) {
    	    // The data string is forwarded whole. The reply arrives at
    	    // requestAddScoreByMcFinished.
    	    if (Application.platform == RuntimePlatform.IPhonePlayer)
    	    {
    	        if(null != callback)
    	            onAddScoreByMcCallback = callback;
    	        _GameCenterAddScoreByMc(data);
    	    }
    	}
        /// <summary>
        /// 获取用户详细信息
        /// </summary>
        public static void GetUserMsg(OnServerCallback callback)
        {
            // The reply arrives at requestGetUserMsgFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetUserMsgCallback = callback;
                _GameCenterGetUserMsg();
            }
        }

        /// <summary>
        /// 修改昵称
        /// </summary>
        public static void UpdateNickname(string nickname, OnServerCallback callback)
        {
            // The nickname passes through unchecked. The reply arrives at
            // requestUpdateNicknameFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onUpdateNicknameCallback = callback;
                _GameCenterUpdateNickname(nickname);
            }
        }

        /// <summary>
        /// 显示 游戏中心验证界面
        /// </summary>
        public static void ShowGameCenterAuthenticateView()
        {
            // A one-way call with no reply.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterShowGameCenterAuthenticateView();
            }
        }

        /// <summary>
        /// 获取游戏中心好友列表
        /// </summary>
        public static void GetIOSGameCenterFriends(OnServerCallback callback)
        {
            // The reply arrives at requestGetGameCenterFriendsFinished.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                if(null != callback)
                    onGetGameCenterFriendsCallback = callback;
                _GameCenterGetIOSGameCenterFriends();
            }
        }
        
        /// <summary>
        ///游戏中心成就
        /// </summary>
        public static void SubmitAchievementToGameCenter(string identify,double percent)
        {
            // The percent crosses as a double without clamping. There is no reply.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterSubmitAchievementToGameCenter(identify, percent);
            }
        }
        /// <summary>
        ///游戏中心是否开启
        /// </summary>
        public static bool IsGameCenterAuth()
        {
            // Returns false off the device.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                return _GameCenterIsGameCenterAuth();
            }else return false;
        }
        
        /// <summary>
        ///显示第三方banner
        /// </summary>
        public static void ShowThirdBannerView()
        {
            // A one-way call that shows the banner, paired with CloseThirdBanner.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                _GameCenterShowThirdBannerView();
            }
        }
        
        /// <summary>
        ///关闭第三方banner
        /// </summary>
        public static void CloseThirdBanner()
        {
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                // A one-way call that closes the banner.
                _GameCenterCloseThirdBanner();
            }
        }
        
        /// <summary>
        ///显示DomobVideo
        /// </summary>
        internal static void ShowDomobVideo(int position, OnServerCallback callback)
        {
            // Checked before the platform test. In the editor the callback receives "1" at once,
            // inside this call, with no native call and no audio change. On other non-iPhone
            // platforms nothing happens.
            if (Application.isEditor) {
				if (null != callback)
					callback ("1");
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                // Audio state is set to true before the video plays. showDomobVideoCallback sets
                // it back to false, but only when this slot is filled.
                IOSSDKManager.instance.SetAudioState(true);
                
				// Assigned even when null, which clears the slot. The reply then reaches only the
				// ShowAdAndVideo delegate, and the first branch of the handler does not reset
				// audio.
				onShowDomobVideoCallback = callback;
				_GameCenterShowDomobVideo (position);
			}
        }

    /// <summary>
    /// 获取支援中心数据
    /// </summary>
    public static string GetHelp() {
        // Synchronous. Returns an empty string off the device.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return _GameCenterGetHelp ();
        } else
            return "";
    }
    
    /// <summary>
    /// 关于游戏数据
    /// </summary>
    public static string GetAbout() {
        // Synchronous. Returns an empty string off the device.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return _GameCenterGetAbout ();
        } else
            return "";
    }
    
    /// <summary>
    /// 初始化活动数据
    /// </summary>
    public static void InitActivityData() {
        // A one-way call with no reply.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_InitActivityData ();
        }
    }
    
    
    /// <summary>
    /// Each player setter forwards its value only on the device and returns nothing.
    /// </summary>
    public static void SetPlayerScore( int score) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_SetPlayerScore (score);
        }
    }

    /// <summary>
    /// The drop count is forwarded as a string.
    /// </summary>
    public static  void SetPlayerDropCount(string dropCount) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_SetPlayerDropCount (dropCount);
        }
    }

    /// <summary>
    /// The day charge is forwarded as an int.
    /// </summary>
    public static void SetPlayerDayCharge(int dayCharge) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_SetPlayerDayCharge (dayCharge);
        }
    }

    /// <summary>
    /// The level is forwarded as an int.
    /// </summary>
    public static void  SetPlayerLevel( int level) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_SetPlayerLevel (level);
        }
    }

    /// <summary>
    /// The total price is forwarded as an int.
    /// </summary>
    public static void  SetPlayerTotalPrice( int totalPrice) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_SetPlayerTotalPrice (totalPrice);
        }
    }


    /// <summary>
    /// The data string is forwarded whole.
    /// </summary>
    public static void SetPlayerData(string data)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_SetPlayerData (data);
        }
    }

    /// <summary>
    /// A one-way request with no delegate.
    /// </summary>
    public static void GetActivityPage() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_GetActivityPage ();
        }
    }

    /// <summary>
    /// Returns the native bool on the device and false elsewhere.
    /// </summary>
    public static bool GetActivityPageT() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return _GameCenter_GetActivityPageT ();
        } else
            return false;
    }

    /// <summary>
    /// A one-way request with no delegate.
    /// </summary>
    public static void GetAdPage() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_GetAdPage ();
        }
    }
    
    /// <summary>
    /// The count string is forwarded, and there is no reply.
    /// </summary>
    public static void ShowCommentView(string commentCount){
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			_GameCenterShowCommentView(commentCount);
		}
    }

    /// <summary>
    /// A one-way request with no delegate.
    /// </summary>
    public static void GetMailPage() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenter_GetMailPage ();
        }
    }

    /// <summary>
    /// Returns 0 off the device, so the editor shows no unread mail.
    /// </summary>
    public static int GetNeverReadMailNum() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return _GameCenter_GetNeverReadMailNum ();
        } else
            return 0;
    }

    /// <summary>
    /// The delegate is stored before the platform check. The reply arrives at
    /// requestGetMailListFinished.
    /// </summary>
    internal static void GetMailList(OnServerCallback callback) {
        if (null != callback)
            onGetMailListCallback = callback;

        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterGetMailList ();
        }
    }

    /// <summary>
    /// Forwards the mail list reply.
    /// </summary>
    void requestGetMailListFinished (string returnValue)
    {
        if (null != onGetMailListCallback)
            onGetMailListCallback(returnValue);
    }

    /// <summary>
    /// The delegate is stored only on the device.
    /// </summary>
    public static void GameArchive(string gameData, OnServerCallback callback) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if (null != callback)
                onGameArchiveCallback = callback;
            
            _GameCenterGameArchive (gameData);
        }

    }

    /// <summary>
    /// Logs the full reply before forwarding it to onGameArchiveCallback.
    /// </summary>
    public void requestGameArchiveFinished(string returnValue) {
        Debug.Log("requestGameArchiveFinished returnValue----->" + returnValue);
        if (null != onGameArchiveCallback)
            onGameArchiveCallback(returnValue);
    }

    /// <summary>
    /// The callback is optional and stored only on the device. A null keeps the previous delegate,
    /// which then hears this reply.
    /// </summary>
    internal static void CommonMethod(string mothodKey, string mothodValue, OnServerCallback callback = null) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if(null != callback)
                onCommonMethodCallback = callback;
            
            _GameCenterCommonMethod (mothodKey, mothodValue);
        }
    }

    /// <summary>
    /// Logs and forwards the reply for CommonMethod.
    /// </summary>
    public void requestCommonMethodFinished(string returnValue) {
        Debug.Log("requestCommonMethodFinished returnValue----->" + returnValue);
        if (null != onCommonMethodCallback)
            onCommonMethodCallback(returnValue);
    }

    /// <summary>
    /// The delegate is stored before the platform check, so off the device it is kept though no
    /// alert appears.
    /// </summary>
    public static void ShowIOSAlertView(string title, string content, string leftLabel, string rightLabel, OnServerCallback callback) {
        if (null != callback)
            onAlertViewCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterShowIOSAlertView (title, content, leftLabel, rightLabel);
        }
    }

    /// <summary>
    /// Forwards the button result string from the alert shown by ShowIOSAlertView.
    /// </summary>
    public void IOSAlertViewButtonClick (string returnValue)
    {
        if (null != onAlertViewCallback)
            onAlertViewCallback(returnValue);
    }

    /// <summary>
    /// 显示加群界面上
    /// </summary>
    internal static void ShowJoinGroupView() {
        // A one-way call that shows the view.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterShowJoinGroupView();
        }
    }

    /// <summary>
    /// 获取竞技玩家对手列表
    /// </summary>
    internal static void GetPvpUserList(string score, OnServerCallback callback) {
        // The score string is forwarded, and the reply arrives at requestGetPvpUserListFinished.
        if (null != callback)
            onGetPvpUserListCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGetPvpUserList(score);
    }

    /// <summary>
    /// 获取单个对手数据
    /// </summary>
    internal static void GetPvpUserData(string fuid, OnServerCallback callback) {
        // The reply arrives at requestGetPvpUserDataFinished.
        if (null != callback)
            onGetPvpUserDataCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGetPvpUserData(fuid);
    }

    /// <summary>
    /// 报送pvp分数
    /// </summary>
    /// <param name="type">地图</param>
    /// <param name="score">类型</param>
    /// <param name="result">结果</param>
    internal static void AddPvpScore(string type, string score, string result, OnServerCallback callback) {
        // The three strings pass in the order type, score, result. The reply arrives at
        // requestAddPvpScoreFinished.
        if (null != callback)
            onAddPvpScoreCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterAddPvpScore(type, score, result);
    }

    /// <summary>
    /// 获取pvp排行榜
    /// </summary>
    /// <param name="offset">偏移值</param>
    internal static void GetPvpRank(string offset, OnServerCallback callback) {
        // The offset is a string. The reply arrives at requestGetPvpRankFinished.
        if (null != callback)
            onGetPvpRankCallback = callback;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGetPvpRank(offset);
    }

    /// <summary>
    /// 进入/继续pve游戏
    /// </summary>
    internal static void GamePveInit(OnServerCallback callback) {
        // The reply arrives at requestGamePveInitFinished.
        if (null != callback)
            onGamePveInitCallback = callback;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGamePveInit();
    }

    /// <summary>
    /// 提交游戏第几关
    /// </summary>
    internal static void AddGamePve(OnServerCallback callback) {
        // Sends no stage number from here. The reply arrives at requestAddGamePveFinished.
        if (null != callback)
            onAddGamePveCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterAddGamePve();
    }

    /// <summary>
    /// 提交pve分数
    /// </summary>
    /// <param name="count">扑灭火焰数</param>
    /// <param name="time">游戏用时(秒)</param>
    /// <param name="score">累积积分</param>
    /// <param name="maxScore">最大单局积分</param>
    /// <param name="force">C兵战力</param>
    internal static void AddPveScore(string count, string time, string score, string maxScore, string force, OnServerCallback callback) {
        // The five strings pass in the order count, time, score, maxScore, force. The reply
        // arrives at requestAddPveScoreFinished.
        if (null != callback)
            onAddPveScoreCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterAddPveScore(count, time, score, maxScore, force);
    }

    /// <summary>
    /// 获取pve排行榜
    /// </summary>
    /// <param name="offset">偏移值</param>
    /// <param name="limit">条数</param>
    internal static void GetPveRank(string offset, string limit, OnServerCallback callback) {
        // Offset and limit are strings passed unchecked.
        if (null != callback)
            onGetPveRankCallback = callback;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGetPveRank(offset, limit);
    }

    /**
    * 竞技玩家对手列表回调
    */
    void requestGetPvpUserListFinished(string returnValue) {
        // Each PvP and PvE handler below logs the full reply before forwarding it to its own slot.
        Debug.Log("requestGetPvpUserListFinished returnValue----->" + returnValue);
        if (null != onGetPvpUserListCallback)
            onGetPvpUserListCallback(returnValue);
    }

    /**
     * 单个对手数据回调
     */
    void requestGetPvpUserDataFinished(string returnValue) {
        // Forwards the reply for GetPvpUserData.
        Debug.Log("requestGetPvpUserDataFinished returnValue----->" + returnValue);
        if (null != onGetPvpUserDataCallback)
            onGetPvpUserDataCallback(returnValue);
    }

    /**
	 * 报送pvp分数回调 
	 */
    void requestAddPvpScoreFinished(string returnValue) {
        // Forwards the reply for AddPvpScore.
        Debug.Log("requestAddPvpScoreFinished returnValue----->" + returnValue);
        if (null != onAddPvpScoreCallback)
            onAddPvpScoreCallback(returnValue);
    }

    /**
	 * 获取 pvp 排行榜
	 */
    void requestGetPvpRankFinished(string returnValue) {
        // Forwards the reply for GetPvpRank.
        Debug.Log("requestGetPvpRankFinished returnValue----->" + returnValue);
        if (null != onGetPvpRankCallback)
            onGetPvpRankCallback(returnValue);
    }

    /**
	 * 进入/继续 pve 游戏
	 */
    void requestGamePveInitFinished(string returnValue) {
        // Forwards the reply for GamePveInit.
        Debug.Log("requestGamePveInitFinished returnValue----->" + returnValue);
        if (null != onGamePveInitCallback)
            onGamePveInitCallback(returnValue);
    }

    /**
	 * 提交游戏第几关（开始闯关时）
	 */
    void requestAddGamePveFinished(string returnValue) {
        // Forwards the reply for AddGamePve.
        Debug.Log("requestAddGamePveFinished returnValue----->" + returnValue);
        if (null != onAddGamePveCallback)
            onAddGamePveCallback(returnValue);
    }

    /**
	 * 报送 pve 分数
	 */
    void requestAddPveScoreFinished(string returnValue) {
        // Forwards the reply for AddPveScore.
        Debug.Log("requestAddPveScoreFinished returnValue----->" + returnValue);
        if (null != onAddPveScoreCallback)
            onAddPveScoreCallback(returnValue);
    }

    /**
	 * 获取 pve 排行榜 
	 */
    void requestGetPveRankFinished(string returnValue) {
        // Forwards the reply for GetPveRank.
        Debug.Log("requestGetPveRankFinished returnValue----->" + returnValue);
        if (null != onGetPveRankCallback)
            onGetPveRankCallback(returnValue);
    }

    /// <summary>
    /// 3v3 存档数据
    /// </summary>
    internal static void GameArchive_3V3 (string gameData, OnServerCallback callback)
    {
        // The delegate is stored before the platform check. The reply arrives at
        // requestGameArchive3V3Finished.
        if (null != callback)
            onGameArchive3V3Callback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGameArchive_3V3 (gameData);
    } 
    
    /// <summary>
    /// Forwards the reply for GameArchive_3V3.
    /// </summary>
    void requestGameArchive3V3Finished (string returnValue)
    {
        if (null != onGameArchive3V3Callback)
            onGameArchive3V3Callback (returnValue);
    }
    
    /// <summary>
    /// 3V3 高斯随机获取用户列表
    /// </summary>
    internal static void GetRandomByRange_3V3 (string group, string floor, string ceil, OnServerCallback callback)
    {
        // floor and ceil are strings forwarded without checking that floor is not above ceil.
        if (null != callback)
            onGetRandomByRange3V3Callback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGetRandomByRange_3V3 (group, floor, ceil);
    } 
    
    /// <summary>
    /// Forwards the reply for GetRandomByRange_3V3.
    /// </summary>
    void requestGetRandomByRange3V3Finished (string returnValue)
    {
        if (null != onGetRandomByRange3V3Callback)
            onGetRandomByRange3V3Callback (returnValue);
    }
    
    /// <summary>
    /// 3V3 保存3v3积分
    /// </summary>
    internal static void CommonSaveScore_3V3 (string rank_type, string increment, OnServerCallback callback)
    {
        // The increment string is forwarded. The reply arrives at
        // requestCommonSaveScore3V3Finished.
        if (null != callback)
            onCommonSaveScore3V3Callback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterCommonSaveScore_3V3 (rank_type, increment);
    } 
    
    /// <summary>
    /// Forwards the reply for CommonSaveScore_3V3.
    /// </summary>
    void requestCommonSaveScore3V3Finished (string returnValue)
    {
        if (null != onCommonSaveScore3V3Callback)
            onCommonSaveScore3V3Callback (returnValue);
    }
    
    /// <summary>
    /// 3V3 获取前10名TOP10
    /// </summary>
    internal static void Game3v3GetTop10_3V3 (string rank_type, OnServerCallback callback)
    {
        // The reply arrives at requestGame3v3GetTop10Finished.
        if (null != callback)
            onGame3v3GetTop10Callback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGame3v3GetTop10_3V3 (rank_type);
    } 
    
    /// <summary>
    /// Forwards the reply for Game3v3GetTop10_3V3.
    /// </summary>
    void requestGame3v3GetTop10Finished (string returnValue)
    {
        if (null != onGame3v3GetTop10Callback)
            onGame3v3GetTop10Callback (returnValue);
    }

    /// <summary>
    /// 3v3 获取当前积分及排名
    /// </summary>
    internal static void CommonGetRanking_3V3 (string rank_type, string count, OnServerCallback callback)
    {
        // The count string is forwarded. The reply arrives at requestCommonGetRanking3V3Finished.
        if (null != callback)
            onCommonGetRanking3V3Callback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterCommonGetRanking_3V3 (rank_type, count);
    } 
    
    /// <summary>
    /// Forwards the reply for CommonGetRanking_3V3.
    /// </summary>
    void requestCommonGetRanking3V3Finished (string returnValue)
    {
        if (null != onCommonGetRanking3V3Callback)
            onCommonGetRanking3V3Callback (returnValue);
    }

    /**
    * [设置所有排行榜]
* [@param string type 排行榜类型]
* [@param string value 排行榜值]
* [@param OnServerCallback callback 回调函数]
     */
    internal static void SetAllRanks(string type, string value, OnServerCallback callback)
    {
        // The delegate is stored before the platform check. The reply arrives at
        // requestSetAllRanksFinished.
        if (null != callback)
            onSetAllRanksCallback = callback;

        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterSetAllRanks(type, value);
    }

    /// <summary>
    /// Forwards the reply for SetAllRanks.
    /// </summary>
    void requestSetAllRanksFinished(string returnValue)
    {
        if (null != onSetAllRanksCallback)
            onSetAllRanksCallback (returnValue);
    }

    /**
	* [获取所有排行榜]
 * [@param string type 类型]
* [blackExtRules 返回数据结果]
	* [
*              "scoreExt": 		伯乐玩家50名
*             "score":            最佳关卡
* "fuid": 排行玩家设备ID
	 * 	"avatar_thumbnail": 头像
	 * 	"avatar": 头像
	 * 	"fuser_name": 昵称
 * "score": 玩家最高积分
 * "score_ext": 扩展信息1
* ]
 * [@param OnServerCallback callback 回调函数]
	 */
    internal static void GetAllRanks(string type, OnServerCallback callback) {
        // The delegate is stored before the platform check. The reply arrives at
        // requestGetAllRanksFinished.
        if (null != callback)
            onGetAllRanksCallback = callback;


        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterGetAllRanks(type);
    }

    /// <summary>
    /// Forwards the reply for GetAllRanks.
    /// </summary>
    void requestGetAllRanksFinished(string returnValue) {
        if (null != onGetAllRanksCallback)
            onGetAllRanksCallback (returnValue);
    }


    /**
* [获取活动数据]
* [@param OnServerCallback callback 回调函数]
     */
    internal static void GetActData(OnServerCallback callback)
    {
        // The reply arrives at requestGetActDataFinished.
        if (null != callback)
            onGetActDataCallback = callback;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _GameCenterGetActData();
        }
    }

    /// <summary>
    /// Forwards the reply for GetActData.
    /// </summary>
    void requestGetActDataFinished(string returnValue) {
        if (null != onGetActDataCallback)
            onGetActDataCallback (returnValue);
    }

    /**
     * [首页活动点击]
[@param Json paramJson
桌面点击：{
	"eventId":"desktopClick", (没有图片也可以点击)
	"answerMap":{
		"doWhat":"0" 1 URL跳转 2 礼包礼包页面
		"url":"", 跳转的服务器链接
		"wupin":"0" 1 打开礼包界面 2 弹出兑换吗
		"cdKey":"" 当wupin==2的时候有返回，不是数字
		"wupinId":"" 当wupin==2的时候有返回，是数字
	}
}
 * {

"eventId": "broughtDeposit", (带金额)

"answerMap": {

    "payMoney": "328"(获取支付金额)
}

}
     */
    internal static void ActItemClick(string paramJson) {
        // Passes the JSON string unchanged and one way. No reply slot exists for the click.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterActItemClick(paramJson);
    }

    /**
	* [更多游戏]
 * [具体使用看demo  showMoreGame]
	 */
    internal static void ShowMoreGame() {
        // A one-way call.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterShowMoreGame();
    }

    /**
    * 如果banner展示在top的话 为顶部banner的id 如果banner展示在bottom的话 顶部banner为底部bannerId  banner展示在top 有顶部广告id配置  此类用于判断某个广告位是否可展示 0_服务器ID 1_对照ID || -1_[domob位 1_dianru 2_open 3_domob 4_adcolony] || 0_上一次展示时间 1_今日已展示次数 2_时间戳
     */
    internal static bool CanShowAd(int type) {
        // Returns false off the device, so the editor never shows ads through this check.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            return _GameCenterCanShowAd(type);
        } else {
            return false;
        }
    }

    /// <summary>
    /// The site int is forwarded one way.
    /// </summary>
    public static void ShowThirdAdView(int site) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterShowThirdAdView(site);
        }
    }

    /// <summary>
    /// Every IOSSDK component that wakes overwrites instance, so with several components the last
    /// one to wake is kept. The field is null until one wakes.
    /// </summary>
    void Awake ()
    {
        instance = this;
    }

    /// <summary>
    /// Shares onInitGameCenterCallback with requestLoginFailed. The delegate can only tell success
    /// from failure by the content of the string.
    /// </summary>
    public void requestLoginFinished(string returnValue)
    {
        Debug.Log ("requestLoginFinished returnValue----->" + returnValue);
        if (null != onInitGameCenterCallback)
            onInitGameCenterCallback(returnValue);
    }

    /// <summary>
    /// Forwards the failure string to the same delegate as the success path.
    /// </summary>
    public void requestLoginFailed(string returnValue)
    {
        Debug.Log ("requestLoginFailed returnValue----->" + returnValue);
        if (null != onInitGameCenterCallback)
            onInitGameCenterCallback(returnValue);
    }

    /// <summary>
    /// Forwards the reply for GetPuzzlePiecesT.
    /// </summary>
    public void requestPuzzlePiecesFinished(string returnValue)
    {
        Debug.Log("requestPuzzlePiecesFinished returnValue----->" + returnValue);
        if (null != onGetPuzzlePieceCallback)
            onGetPuzzlePieceCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetLogInitT.
    /// </summary>
    public void requestLogInitFinished(string returnValue)
    {
        Debug.Log("requestLogInitFinished returnValue----->" + returnValue);
        if (null != onGetLogInitCallback)
            onGetLogInitCallback(returnValue);
    }

    /// <summary>
    /// Forwards the reply for AddRechargeLogT.
    /// </summary>
    public void requestRechargeLogFinished(string returnValue)
    {
        Debug.Log("requestRechargeLogFinished returnValue----->" + returnValue);
        if (null != onAddRechargeLogCallback)
            onAddRechargeLogCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for AddRankDataT.
    /// </summary>
    public void requestAddRankFinished(string returnValue)
    {
        Debug.Log("requestGetRankFinished returnValue----->" + returnValue);
        if (null != onAddRankCallback)
            onAddRankCallback(returnValue);
    }
    /// <summary>
    /// Serves GetAddRankT through onRankDataCallback. It is not tied to AddRankDataT.
    /// </summary>
    public void requestGetRankFinished(string returnValue)
    {
        Debug.Log("requestGetRankFinished returnValue----->" + returnValue);
        if (null != onRankDataCallback)
            onRankDataCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetRateT.
    /// </summary>
    public void requestGetRateFinished(string returnValue)
    {
        Debug.Log("requestGetRateFinished returnValue----->" + returnValue);
        if (null != onGetRateCallback)
            onGetRateCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetPacksListT.
    /// </summary>
    public void requestGetPacksListFinished(string returnValue)
    {
        Debug.Log("requestGetPacksListFinished returnValue----->" + returnValue);
        if (null != onGetPackListCallback)
            onGetPackListCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetPacks through onGetPacksCallback.
    /// </summary>
    public void requestGetPacksFinished(string returnValue)
    {
        Debug.Log("requestGetPacksListFinished returnValue----->" + returnValue);
        if (null != onGetPacksCallback)
            onGetPacksCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetCDKey.
    /// </summary>
    public void requestGetCDKeyFinished(string returnValue)
    {
        Debug.Log("requestGetCDKeyFinished returnValue----->" + returnValue);
        if (null != onGetCDKeyCallback)
            onGetCDKeyCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetActionDataT.
    /// </summary>
    public void requestGetActionDataFinished(string returnValue)
    {
        Debug.Log("requestGetActionDataFinished returnValue----->" + returnValue);
        if (null != onGetActionDataCallback)
            onGetActionDataCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for MyGoods.
    /// </summary>
    public void requestMyGoodsDataFinished(string returnValue)
    {
        Debug.Log("requestMyGoodsDataFinished returnValue----->" + returnValue);
        if (null != onMyGoodsCallback)
            onMyGoodsCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetpkUserCount.
    /// </summary>
    public void requestGetPkUserCountFinished(string returnValue)
    {
        Debug.Log("requestGetPkUserCountFinished returnValue----->" + returnValue);
        if (null != onGetPkUserCountCallback)
            onGetPkUserCountCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for AddPkScore.
    /// </summary>
    public void requestAddPkScoreFinished(string returnValue)
    {
        Debug.Log("requestAddPkScoreFinished returnValue----->" + returnValue);
        if (null != onAddPkScoreCallback)
            onAddPkScoreCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for PkBaomin.
    /// </summary>
    public void requestBaominFinished(string returnValue)
    {
        Debug.Log("requestBaominFinished returnValue----->" + returnValue);
        if (null != onPkBaominCallback)
            onPkBaominCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetScoreList.
    /// </summary>
    public void requestGetScoreListFinished(string returnValue)
    {
        Debug.Log("requestGetScoreListFinished returnValue----->" + returnValue);
        if (null != onGetScoreListCallback)
            onGetScoreListCallback(returnValue);
    }
    /// <summary>
    /// Forwards the reply for AddScoreByMc.
    /// </summary>
    public void requestAddScoreByMcFinished(string returnValue)
    {
        Debug.Log("requestAddScoreByMcFinished returnValue----->" + returnValue);
        if (null != onAddScoreByMcCallback)
            onAddScoreByMcCallback(returnValue);
    }

    /// <summary>
    /// Forwards the reply for GetUserMsg.
    /// </summary>
    public void requestGetUserMsgFinished(string returnValue) {
        Debug.Log ("requestGetUserMsgFinished returnValue----->" + returnValue);
        if (null != onGetUserMsgCallback)
            onGetUserMsgCallback (returnValue);
    }

    /// <summary>
    /// Forwards the reply for UpdateNickname.
    /// </summary>
    public void requestUpdateNicknameFinished(string returnValue) {
        Debug.Log ("requestUpdateNicknameFinished returnValue----->" + returnValue);
        if (null != onUpdateNicknameCallback)
            onUpdateNicknameCallback (returnValue);
    }
    /// <summary>
    /// Forwards the reply for GetIOSGameCenterFriends.
    /// </summary>
    public void requestGetGameCenterFriendsFinished(string returnValue)
    {
        Debug.Log("requestGetGameCenterFriendsFinished returnValue----->" + returnValue);
        if (null != onGetGameCenterFriendsCallback)
            onGetGameCenterFriendsCallback(returnValue);
    }
    /// <summary>
    /// A one-way call that shows a native view.
    /// </summary>
    public static void Show1006View() {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterShow1006View();
        }
    }

    /// <summary>
    /// 显示手机网页
    /// </summary>
    public static void OpenWebPageFullScreen(string url) {
        // The URL is forwarded unchecked, and there is no reply.
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterOpenWebPageFullScreen(url);
        }
    }

    //分享相关
    private static OnSendWeChatResult onSendWeChatSuccess;
    /// <summary>
    /// Shared by ShareToWechat, ShareToWechatImage and ShareWeChat. A reply therefore goes to
    /// whichever of them set the slot last.
    /// </summary>
    private static OnSendWeChatResult onSendWeChatFail;

    /// <summary>
    /// 分享到微信接口调用
    /// </summary>
    internal static void ShareToWechat(bool isShareFriend, string title, string desc, string iconUrl, string shareUrl, OnSendWeChatResult successBack, OnSendWeChatResult failBack) {
        // Success and fail are replaced independently, and only when their arguments are non-null.
        // The delegates are stored before the platform check.
        if (null != successBack)
            onSendWeChatSuccess = successBack;
        if (null != failBack)
            onSendWeChatFail = failBack;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterShareToWechat(isShareFriend, title, desc, iconUrl, shareUrl);
        
    }

    /// <summary>
    /// 分享截图到微信接口调用
    /// </summary>
    internal static void ShareToWechatImage(bool isShareFriend, string title, string desc, string iconUrl, string imageData, OnSendWeChatResult successBack, OnSendWeChatResult failBack) {
        // The image crosses as a string, and this share fills the same success and fail slots as
        // the link share.
        if (null != successBack)
            onSendWeChatSuccess = successBack;
        if (null != failBack)
            onSendWeChatFail = failBack;
        
        if (Application.platform == RuntimePlatform.IPhonePlayer)
            _GameCenterShareToWechatImage(isShareFriend, title, desc, iconUrl, imageData);
    }

    /// <summary>
    /// Logs before the platform check, then stores the delegates only on the device.
    /// </summary>
    public static void ShareWeChat (string score, OnSendWeChatResult successBack, OnSendWeChatResult failBack)
    {
        Debug.Log("ShareWeChat__IOSSDK");
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            if (null != successBack)
                onSendWeChatSuccess = successBack;
            if (null != failBack)
                onSendWeChatFail = failBack;
            
            _GameCenterShareWeChat(score);
        }
    }

    /// <summary>
    /// Logs and fires the shared WeChat success delegate. There is no argument to tell which share
    /// method triggered it.
    /// </summary>
    public void sendWeChatFriendSuccess () {
        Debug.Log("sendWeChatSuccess");
        if (null != onSendWeChatSuccess)
        onSendWeChatSuccess ();
    }

    /// <summary>
    /// Logs and fires the shared WeChat fail delegate.
    /// </summary>
    public void sendWeChatFriendFail () {
        Debug.Log("sendWeChatSFail");
        if (null != onSendWeChatFail)
        onSendWeChatFail ();
    }

    /// <summary>
    /// The message and the delay in seconds are forwarded one way.
    /// </summary>
    public static void UnityPushNotification(string message, int second) {
        if (Application.platform == RuntimePlatform.IPhonePlayer) {
            _GameCenterUnityPushNotification (message, second);
        }
    }

    /// <summary>
    /// Only logs the error text. No slot is invoked, so the delegate for whichever request failed
    /// never hears back through this path.
    /// </summary>
    public void requestFailed(string error)
    {
        Debug.Log ("error----->" + error);
    }

    #endregion
}
