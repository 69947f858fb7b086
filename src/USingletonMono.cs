using UnityEngine;

/// <summary>
/// A component reachable as USingletonMono&lt;T&gt;.Instance once it has woken.
/// </summary>
public class USingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    protected void Awake()
    {
        Instance = this as T;
    }
}
