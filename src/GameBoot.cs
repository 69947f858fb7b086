using System;
using UnityEngine;

/// <summary>
/// The start: builds what the first scene holds (the persistent UI root with the panel manager,
/// and the managers whose singletons the game reads), loads the tables, starts the SDK, rolls the
/// daily tasks on a new day and opens the title.
/// </summary>
public class GameBoot : MonoBehaviour
{
    // The tables fill static lists once per process, as the first scene loads once.
    private static bool tablesLoaded;

    void Awake()
    {
        GameObject uiScene = new GameObject("UIScene");
        DontDestroyOnLoad(uiScene);
        Transform canvas = new GameObject("Canvas").transform;
        canvas.SetParent(uiScene.transform);
        new GameObject("_NormalRoot").transform.SetParent(canvas);
        new GameObject("_TipRoot").transform.SetParent(canvas);
        uiScene.AddComponent<UPanelManager>().tipsPrefab = Resources.Load<GameObject>("UI/Tips");

        GameObject managers = new GameObject("Managers");
        DontDestroyOnLoad(managers);
        managers.AddComponent<USDKManager>().scriptDefineSymbol = string.Empty;
        managers.AddComponent<DataController>();
        managers.AddComponent<SDKSupport>();
        managers.AddComponent<ServerDataManager>();
        managers.AddComponent<PowerTimeManager>();
        managers.AddComponent<PushControl>();
        managers.AddComponent<UJavaInterface>();
        managers.AddComponent<LogCheck>();
        // The objects that the native layer answers to, laid out by IOSSDKManager's editor menu,
        // and the one that holds the ranks.
        new GameObject("IOSSDKManager").AddComponent<IOSSDKManager>().SendMessage("CheckFramework", null, SendMessageOptions.RequireReceiver);
        DontDestroyOnLoad(GameObject.Find("StoreKitManager"));
        DontDestroyOnLoad(new GameObject("SDKLinkUI"));

        if (!tablesLoaded) DataManager.Init();
        tablesLoaded = true;
        USDKManager.Instance.Initialize();
        string today = DateTime.Now.ToString("yyyy-MM-dd");
        if (PlayerDataManager.GetGameLastLoginTime() != today)
        {
            // A new day: new daily tasks, and the daily video upgrades count from zero.
            DortanorInstanceEasy<TaskDataManager>.Instance.RandomTaskData();
            PlayerPrefManager.Instance.SavePlayerprefIntVal("LevelUpWatchTimes", 0);
            PlayerPrefManager.Instance.SavePlayerprefIntVal("LevelUpWatchFailTime", 0);
            PlayerDataManager.SetGameLastLoginTime(today);
        }
        RestorePower();
        LoginUI.Show();
    }

    /// <summary>
    /// The stamina earned while the game was closed: a point for each whole 900 s since the saved
    /// moment of the last refill or first spend, which moves on by the points given; the countdown
    /// goes on with what is left of the current 900 s.
    /// </summary>
    private static void RestorePower()
    {
        string used = PlayerDataManager.GetUsePowerTime();
        int power = PlayerDataManager.GetGamePower();
        if (power >= PlayerDataManager.maxPower || string.IsNullOrEmpty(used)) return;
        long moment = long.Parse(used);
        long seconds = (DateTime.Now.Ticks - moment) / TimeSpan.TicksPerSecond;
        int earned = (int)(seconds / PlayerDataManager.recoverTime);
        PlayerDataManager.AddGamePower(earned);
        PlayerDataManager.SetUsePowerTime(power + earned < PlayerDataManager.maxPower ? (moment + earned * PlayerDataManager.recoverTime * TimeSpan.TicksPerSecond).ToString() : string.Empty);
        PowerTimeManager.instance.SetStartTime(PlayerDataManager.recoverTime - (int)(seconds % PlayerDataManager.recoverTime));
    }
}
