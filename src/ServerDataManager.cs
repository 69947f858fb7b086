/*
 * Gives a level its type, fail condition and target, either from a server string under
 * "CookStarTarget" or from the level's own data. Server values are used only while openServerData
 * holds, which needs the server's "GeneralControl" parameter to equal 1. GetServerLevelData finds
 * the server entry whose first field is the level number. It falls back to FindLevelInitData when
 * the string is empty, has no match or fails to parse.
 */
using System;
using USDKUtils;
using UnityEngine;

public class ServerDataManager : MonoBehaviour
{
    public static ServerDataManager instance = null;

    private void Awake()
    {
        // Only the first is kept across scene loads; a copy in a reloaded scene goes with it.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
        }
    }

    /// <summary>
    /// 是否打开服务器数据
    /// </summary>
    public bool openServerData
    {
        // Any value other than 1 also turns off IsOpenCode and ServerLevelData.
        get { return UServerData.GetServerParamI("GeneralControl", generalControl) == 1; }
    }

    /// <summary>
    /// 开启兑换码系统
    /// </summary>
    public bool IsOpenCode
    {
        get
        {
            if (!openServerData) return false;
            return UServerData.GetServerParamI("iscode", 0) == 1;
        }
    }

    /// <summary>
    /// 获取服务器数据
    /// </summary>
    public string ServerLevelData
    {
        get
        {
            if (!openServerData) return string.Empty;
            return UServerData.GetServerParamS("CookStarTarget", "");
        }
    }

    [DortanorInspectorLabel("是否关闭坑人计费：0关闭，1开启")]
    public int generalControl = 1;

    public string GetServerLevelData(UDataLevel levelData, eServerDataType serverType)
    {
        string serverData = ServerLevelData;
        if (string.IsNullOrEmpty(serverData))
        {
            return FindLevelInitData(levelData, serverType);
        }
        try
        {
            // levelData is read inside the try, so a null level is caught and logged, and then
            // gets an empty string from FindLevelInitData.
            int curLevel = levelData.level;
            // 02|4$L1500$C8$
            string[] serverArray = serverData.Split('|');
            foreach (string serverStr in serverArray)
            {
                string[] levelConditionArray = serverStr.Split('$');
                // The first matching entry wins. A bad number in any earlier entry throws and
                // sends the whole lookup to the fallback.
                int serLevel = Int32.Parse(levelConditionArray[0]);
                if (serLevel == curLevel)
                {
                    switch (serverType)
                    {
                        case eServerDataType.failCondition:
                            return levelConditionArray[2];
                        case eServerDataType.levelCondition:
                            return levelConditionArray[3];
                        case eServerDataType.levelType:
                            return levelConditionArray[1];
                        default:
                            // Unlisted types read the same field as levelType.
                            return levelConditionArray[1];
                    }
                }
            }
        }
        catch
        {
            DortanorLog.Error("服务器数据错误：" + serverData);
            return FindLevelInitData(levelData, serverType);
        }

        return FindLevelInitData(levelData, serverType);
    }

    private string FindLevelInitData(UDataLevel levelData, eServerDataType serverType)
    {
        if (levelData == null) return string.Empty;
        switch (serverType)
        {
            case eServerDataType.failCondition:
                return levelData.lostCondition;
            case eServerDataType.levelCondition:
                return levelData.levelTarget;
            case eServerDataType.levelType:
                return levelData.levelType;
        }
        // Here unlisted types get an empty string instead.
        return "";
    }
}
