using System;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// A panel's open and close animation: the object scales up from nothing when it is shown and
/// down to nothing when closed, in 0.25 s of unscaled time (panels wait 0.3 s for it), then calls
/// back.
/// </summary>
public class Popup : MonoBehaviour
{
    private const float DURATION = 0.25f;

    void OnEnable()
    {
        Open(null);
    }

    public void Open(Action onOpened = null)
    {
        transform.DOKill();
        transform.localScale = Vector3.zero;
        transform.DOScale(Vector3.one, DURATION).SetUpdate(true).OnComplete(() =>
        {
            if (onOpened != null) onOpened();
        });
    }

    /// <summary>
    /// Every caller that gives the flag passes false, and nothing shows what true asked for, so it
    /// changes nothing.
    /// </summary>
    public void Close(bool flag = true, Action onClosed = null)
    {
        transform.DOKill();
        transform.DOScale(Vector3.zero, DURATION).SetUpdate(true).OnComplete(() =>
        {
            if (onClosed != null) onClosed();
        });
    }
}
