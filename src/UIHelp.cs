/*
 * Help panel opened by name through UPanelManager, with back navigation sent to OnClose. Start
 * plays a sound and shows the "help" string with @ turned into line breaks. Start runs once per
 * object, so this happens only on first show. OnClose hides the panel 0.3 seconds after the popup
 * closes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;

public class UIHelp : UPanelBase<UIHelp>
{
    public Popup popAnim = null;
    public Text helpTxt = null;
    private const string c_name = "UIHelp";

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(c_name);
    }

    public override void _Awake()
    {
        base._Awake();
        specialBackFunction = OnClose; 
    }

    void Start()
    {
        USoundManager.Play("UI弹出音效");
        string text = ULanguageManager.GetString("help");
        text = text.Replace("@", "\n");
        helpTxt.text = text;
    }

    public void OnClose()
    {
        if (popAnim != null)
        {
            popAnim.Close();
        }
        DOVirtual.DelayedCall(0.3f, () =>
        {
            HidePanelSelf(true);
        });
    }
}
