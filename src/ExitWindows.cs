/*
 * Opens a confirm-exit panel by name through the panel manager; confirming ends the game through
 * the SDK, while closing only hides the panel.
 */
using USDKUtils;
using UnityEngine;
using UnityEngine.UI;

public class ExitWindows : UPanelBase<ExitWindows>
{
    public const string C_NANE = "ExitWindows";

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NANE);
    }

    /// <summary>
    /// Confirming exits through the SDK.
    /// </summary>
    public void ClickSure()
    {
        USDKManager.Instance.sdkInstance.ExitGame();
    }
    public void ClickClose()
    {
        HidePanelSelf();
    }
}
