using System.Text;
using UnityEngine;
using Dortanor.Tool;

/// <summary>
/// Game log: every message goes to the engine log; while open, it is also fed to the in-game
/// log view (DortanorToolView), which the view switches with Open and Close.
/// </summary>
public static class DortanorLog
{
    public static bool IsOpen { get; private set; }

    public static void Open()
    {
        IsOpen = true;
    }

    public static void Close()
    {
        IsOpen = false;
    }

    /// <summary>The parts are joined with a space, e.g. ("label", 3) gives "label 3".</summary>
    public static void Log(params object[] msg)
    {
        StringBuilder sb = Join(msg);
        Debug.Log(sb.ToString());
        if (IsOpen) DortanorToolView.Log(sb);
    }

    public static void Error(params object[] msg)
    {
        StringBuilder sb = Join(msg);
        Debug.LogError(sb.ToString());
        if (IsOpen) DortanorToolView.Log(sb);
    }

    private static StringBuilder Join(object[] msg)
    {
        StringBuilder sb = new StringBuilder();
        for (int i = 0; i < msg.Length; i++)
        {
            if (i > 0) sb.Append(' ');
            sb.Append(msg[i]);
        }
        return sb;
    }
}
