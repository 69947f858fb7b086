// Stands in for the publisher SDK's common services (USDKUtils.UCommon: channel, charge page, customer service, more games, and the gift-code server, which refuses every code), its build settings (USDKLinker) and its channel enums.
using System;
using UnityEngine;

namespace USDKUtils
{
    public static class UCommon
    {
        public static UGameChannel curChannel;

        /// <summary>
        /// The page a purchase names when its caller names none: the shop.
        /// </summary>
        public static int TopChargePageId
        {
            get { return (int)BuyPageId.shopUI; }
        }

        public static void OpenKefu()
        {
            Debug.Log("UCommon.OpenKefu: open customer service");
        }

        public static void StartMoreGame()
        {
            Debug.Log("UCommon.StartMoreGame: open more games");
        }

        /// <summary>
        /// The gift-code server refuses the code: the callback gets failure and the code back.
        /// </summary>
        public static void GetCDKeyData(string code, Action<bool, string> callback)
        {
            Debug.Log("UCommon.GetCDKeyData " + code + ": refused");
            callback(false, code);
        }
    }
}

public enum UGameChannel
{
    默认,
    百度,
    奇虎360,
    乐视,
    PPS,
    安智包,
    陌陌包,
    TW360超时空逃离,
}

public enum USDKType
{
    None,
    Qihoo,
    Baidu,
    PPS,
    AnZhi,
    Momo,
    LeTV,
}

/// <summary>
/// The build's settings in the publisher SDK: this build is not a Google Play game.
/// </summary>
public class USDKLinker
{
    public static USDKLinker Instance = new USDKLinker();
    public bool isGPGame;
}
