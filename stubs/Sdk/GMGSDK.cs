// Stands in for the publisher's ad service (GMGSDK): an ad is always ready, and a video plays no picture but is reported watched to the end at once.
using System;
using UnityEngine;

public static class GMGSDK
{
    /// <summary>
    /// The VIP (no ads) flag the game last told the service.
    /// </summary>
    public static bool isVIP;

    public static bool hasAdType(PushType type)
    {
        return true;
    }

    /// <summary>
    /// Calls back at once: a rewarded video of this position watched to the end.
    /// </summary>
    public static void ShowAdAndVideo(int position, Action<bool, PushType, AdPlayResultCode, int> callback)
    {
        Debug.Log("GMGSDK.ShowAdAndVideo " + position + ": rewarded video watched to the end");
        callback(true, PushType.VIDEO, AdPlayResultCode.AD_NOTICE_VIDEOPLAYREWARD, position);
    }

    public static void SetIsVIP(bool vip)
    {
        isVIP = vip;
        Debug.Log("GMGSDK.SetIsVIP " + vip);
    }

    public static void jumpToGP()
    {
        Debug.Log("GMGSDK.jumpToGP: open the game's Google Play page");
    }

    public static void showComplaintDialog()
    {
        Debug.Log("GMGSDK.showComplaintDialog: open the complaint dialog");
    }
}

/// <summary>
/// The kind of ad asked for. VIDEO and Video are two kinds.
/// </summary>
public enum PushType
{
    AD,
    NativeVideo,
    UNLOCK_INGREDIENT,
    VERTICAL_VIDEO_ASSIST,
    VIDEO,
    Video,
}

/// <summary>
/// How an ad ended: watched to the end (reward), the daily limit reached, or still buffering.
/// </summary>
public enum AdPlayResultCode
{
    AD_NOTICE_VIDEOPLAYREWARD,
    AD_NOTICE_VIDEOPLAYERREACH,
    AD_NOTICE_VIDEOBUFFER,
}
