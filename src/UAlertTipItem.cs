using UnityEngine;

/// <summary>
/// A tip shown by UPanelManager.ShowTips; the subclass puts the text where it shows.
/// </summary>
public abstract class UAlertTipItem : MonoBehaviour
{
    public abstract void SetText(string tip);
}
