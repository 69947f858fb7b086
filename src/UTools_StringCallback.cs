using System;
using UnityEngine;

/// <summary>
/// The receiver that InterfaceCallbackCreator names: a native reply, sent to its object by
/// SendMessage("OnResult", text), goes to callback once, and the object is removed.
/// </summary>
public class UTools_StringCallback : MonoBehaviour
{
    public Action<string> callback;

    public void OnResult(string result)
    {
        callback(result);
        Destroy(gameObject);
    }
}
