using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// What every panel has, whatever its type, so UPanelManager can reach the back-key handler of
/// the top panel. The Unity messages hand on to the panels' _OnEnable/_OnDisable hooks.
/// </summary>
public class UPanelBase : MonoBehaviour
{
    /// <summary>
    /// Run by the back key (Escape) while this is the top open panel; null makes the key do nothing.
    /// </summary>
    public UnityAction specialBackFunction;

    public virtual void _Awake()
    {
    }

    public virtual void _OnEnable()
    {
    }

    public virtual void _OnDisable()
    {
    }

    protected virtual void OnEnable()
    {
        _OnEnable();
    }

    protected void OnDisable()
    {
        _OnDisable();
    }

    /// <summary>
    /// Closes this panel for good, so the next OpenPanel makes it anew; false only hides it, to be
    /// shown again as it is.
    /// </summary>
    public void HidePanelSelf(bool isDestroy = true)
    {
        USingletonMono<UPanelManager>.Instance.HidePanel(name, isDestroy);
    }
}

/// <summary>
/// Base of the panels: Instance is the panel of type T, set when it wakes (null until it is
/// opened, and again once it is destroyed).
/// </summary>
public class UPanelBase<T> : UPanelBase where T : UPanelBase<T>
{
    public static T Instance { get; protected set; }

    protected void Awake()
    {
        Instance = (T)this;
        _Awake();
    }
}
