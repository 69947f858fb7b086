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
        LoginUI.Show();
    }
}
