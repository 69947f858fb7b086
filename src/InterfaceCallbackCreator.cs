using UnityEngine;
using System;


public class InterfaceCallbackCreator
{
    /// <summary>
    /// Creates a new GameObject that carries the callback and returns its name for the receiver to
    /// address. A null callback gives "" and no object is made.
    /// </summary>
    public static string createCallback(string tag, Action<string> callback)
    {
        if (callback == null)
                return "";
        // A new GUID keeps names from repeating across calls, even within one clock tick.
        string random = Guid.NewGuid().ToString("N");
        UTools_StringCallback resultCallback = new GameObject(tag + "_Result_Callback_" + random).AddComponent<UTools_StringCallback>();
        resultCallback.callback = (result) => {
            callback(result);
        };
        return resultCallback.name;
    }
}
