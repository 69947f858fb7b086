using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game as the Player does: a fresh engine world on an empty save, the boot class,
/// then frames; taps and waits as the Player's commands do.
/// </summary>
public static class TestWorld
{
    public static void Start(bool emptySave = true)
    {
        // Its own save folder, so that test runs of two checkouts on one machine keep apart.
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-save-" + Environment.ProcessId);
        if (emptySave && Directory.Exists(dir)) Directory.Delete(dir, true);
        EngineHost.LogToConsole = false;
        EngineHost.SetSaveDir(dir);
        EngineHost.Reset();
        // A new process would make the game's plain singletons and its chapter anew.
        foreach (Type type in typeof(GameBoot).Assembly.GetTypes())
            if (type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(DortanorInstanceEasy<>))
                type.BaseType.GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        PlayerDataManager.curChapter = 1;
        new GameObject("GameBoot").AddComponent<GameBoot>();
        Wait(1);
    }

    public static void Wait(float seconds) => EngineHost.Advance(seconds);

    public static void Tap(string path)
    {
        GameObject.Find(path).GetComponent<Button>().onClick.Invoke();
        Wait(0.5f);
    }

    public static GameObject Panel(string name) => GameObject.Find("UIScene/Canvas/_NormalRoot/" + name);

    public static bool IsOpen(string name) => Panel(name) != null && Panel(name).activeInHierarchy;
}
