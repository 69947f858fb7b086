/*
 * Opens the about panel by name through UPanelManager. On every enable it plays a sound, sends
 * back navigation to OnClose, shows the "about" string with each @ turned into a line break, and
 * shows the user's UID.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;

public class AboutUI : UPanelBase<AboutUI>
{
    public Popup popAnim = null;

    private const string c_name = "AboutUI";

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(c_name);
    }    

    public Text other;
    public Text uidText;

    public override void _OnEnable()
    {
        base._OnEnable();
        USoundManager.Play("UI弹出音效");
        specialBackFunction = OnClose;
        string text = ULanguageManager.GetString("about");
        text = text.Replace("@", "\n");
        other.text = text;
        uidText.text = UUser.UID;
    }

    public void OnClose()
    {
        if (popAnim != null)
        {
            popAnim.Close();
        }
        // Hiding waits 0.3 seconds so the popup's Close can start first; the wait also happens
        // when popAnim is null.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            HidePanelSelf(true);
        });
    }
}
