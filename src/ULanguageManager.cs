using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's texts: one key-to-text table, Resources/Data/Language, read on first use.
/// </summary>
public static class ULanguageManager
{
    private static Dictionary<string, object> texts;

    /// <summary>
    /// The text of a key, or null for an unknown key.
    /// </summary>
    public static string GetString(string key)
    {
        if (texts == null)
            texts = (Dictionary<string, object>)MiniJSON.Json.Deserialize(Resources.Load<TextAsset>("Data/Language").text);
        object text;
        if (key == null || !texts.TryGetValue(key, out text))
            return null;
        return (string)text;
    }
}
