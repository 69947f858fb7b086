// Stands in for the publisher's log server (USDKUtils.ULogSender, ULogPageManager): each log the server would get is written to the game log.
using UnityEngine;

namespace USDKUtils
{
    public static class ULogSender
    {
        public static void SendPageLog(bool b, string fromPage, string toPage, string extra = "")
        {
            Debug.Log("ULogSender page: " + fromPage + " -> " + toPage + " " + extra);
        }

        public static void SendGameOverLog(bool win, int itemsUsed, int score, int stars, int runTime, int gold)
        {
            Debug.Log("ULogSender game over: win " + win + ", items " + itemsUsed + ", score " + score + ", stars " + stars + ", time " + runTime + ", gold " + gold);
        }

        public static void SendStartGameLog()
        {
            Debug.Log("ULogSender start game");
        }
    }
}

/// <summary>
/// Page logs go out as they are sent, so a flush has nothing left to send.
/// </summary>
public class ULogPageManager
{
    public static ULogPageManager Instance = new ULogPageManager();

    public void Flush()
    {
        Debug.Log("ULogPageManager.Flush");
    }
}
