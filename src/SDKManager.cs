/*
 * Wraps GMGSDK.ShowAdAndVideo for video ads. It mutes the UI, FX and Music groups before the ad
 * and, in the SDK callback, sets all three back to the saved "MusicIsMuit" value, which defaults
 * to 1. Result codes are turned into tips keys and caller callbacks. isIOS and isGP report
 * platform flags read from SDK manager state.
 */
using System;
using UnityEngine;

public class SDKManager : DortanorInstanceEasy<SDKManager>
{

    /// <summary>
    /// 调用观看广告视频
    /// </summary>
    /// <param name="vType">5余额宝， 7试玩广告， 8手机充话费， 11超值礼包， 39购物狂欢， 41福利红包， 42圣诞礼盒 </param>
    /// <param name="OnWatchSuccess"></param>
    public void WatchVideoAD(VideoType vType, System.Action OnWatchSuccess)
    {
        // Sound is muted before the SDK call so the ad plays without game audio; the callback
        // brings it back whatever the result.
        USoundManager.SetVolume("UI", 0);
        USoundManager.SetVolume("FX", 0);
        USoundManager.SetVolume("Music", 0);
        GMGSDK.ShowAdAndVideo((int)vType, (b1, pushType, code, f1) =>
        {
            // All three groups get the same saved value, so a saved 0 keeps the game silent after
            // the ad.
            int wVolume = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("MusicIsMuit", 1);
            USoundManager.SetVolume("UI", wVolume);
            USoundManager.SetVolume("FX", wVolume);
            USoundManager.SetVolume("Music", wVolume);
            switch (code)
            {
                // Only the reward code calls the success action. The reach, buffer and all other
                // codes just show a tip.
                case AdPlayResultCode.AD_NOTICE_VIDEOPLAYREWARD:
                    if (OnWatchSuccess != null) OnWatchSuccess();
                    break;
                case AdPlayResultCode.AD_NOTICE_VIDEOPLAYERREACH:
                    DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("VideoPlayReach");
                    break;
                case AdPlayResultCode.AD_NOTICE_VIDEOBUFFER:
                    DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("VideoBuffer");
                    break;
                default:
                    DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("VideoplayFail");
                    break;
            }
        });
    }


    /// <summary>
    /// 调用观看广告视频 看完后回调传入的参数
    /// </summary>
    /// <param name="vType">5余额宝， 7试玩广告， 8手机充话费， 11超值礼包， 39购物狂欢， 41福利红包， 42圣诞礼盒 </param>
    /// <param name="OnWatchSuccess"></param>
    /// <param name="OnWatchFail"></param>
    public void WatchVideo(VideoType vType, System.Action<AdPlayResultCode> OnWatchSuccess, System.Action<AdPlayResultCode> OnWatchFail)
    {
        USoundManager.SetVolume("UI", 0);
        USoundManager.SetVolume("FX", 0);
        USoundManager.SetVolume("Music", 0);
        GMGSDK.ShowAdAndVideo((int)vType, (b1, pushType, code, f1) =>
        {
            int wVolume = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("MusicIsMuit", 1);
            USoundManager.SetVolume("UI", wVolume);
            USoundManager.SetVolume("FX", wVolume);
            USoundManager.SetVolume("Music", wVolume);
            switch (code)
            {
                case AdPlayResultCode.AD_NOTICE_VIDEOPLAYREWARD:
                    // Unlike WatchVideoAD, every code other than the reward code also calls
                    // OnWatchFail with that code after its tip.
                    if (OnWatchSuccess != null) OnWatchSuccess(code);
                    break;
                case AdPlayResultCode.AD_NOTICE_VIDEOPLAYERREACH:
                    DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("VideoPlayReach");
                    if (OnWatchFail != null) OnWatchFail(code);
                    break;
                case AdPlayResultCode.AD_NOTICE_VIDEOBUFFER:
                    DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("VideoBuffer");
                    if (OnWatchFail != null) OnWatchFail(code);
                    break;
                default:
                    DortanorInstanceEasy<TipsUIManager>.Instance.ShowTips("VideoplayFail");
                    if (OnWatchFail != null) OnWatchFail(code);
                    break;
            }
        });
    }

    /// <summary>
    /// 观看广告视频， 无后续任务
    /// </summary>
    /// <param name="vType"></param>
    public void WatchADVideo(VideoType vType)
    {
        // When the SDK reports no ad of this type, the method returns before muting, so the volume
        // stays as it was.
        bool wIsAllowOpen = GMGSDK.hasAdType(PushType.AD);
        if (!wIsAllowOpen) return;
        USoundManager.SetVolume("UI", 0);
        USoundManager.SetVolume("FX", 0);
        USoundManager.SetVolume("Music", 0);
        // The result code is ignored; the callback only restores the volume.
        GMGSDK.ShowAdAndVideo((int)vType, (bool b1, PushType pushType, AdPlayResultCode code, int f1) =>
        {
            int wVolume = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("MusicIsMuit", 1);
            USoundManager.SetVolume("UI", wVolume);
            USoundManager.SetVolume("FX", wVolume);
            USoundManager.SetVolume("Music", wVolume);
        });
    }

    /// <summary>
    /// 判断是否为iOS平台
    /// </summary>
    public static bool isIOS
    {
        get
        {
            // Counts as iOS either when the define symbol is "ios", even if not running on an
            // iPhone, or when the player runs on iPhone.
            return USDKManager.Instance.scriptDefineSymbol == "ios" || Application.platform == RuntimePlatform.IPhonePlayer;
        }
    }
    /// <summary>
    /// 判断是否为GP游戏
    /// </summary>
    public static bool isGP
    {
        get
        {
            // Reads the flag from the USDKLinker singleton on every access.
            return USDKLinker.Instance.isGPGame;
        }
    }


}
