/*
 * Panel for typing and sending a redemption code. Show opens it and clears the field. OnClickGet
 * sends a non-empty code to UCommon.GetCDKeyData and closes straight away, or shows a tip asking
 * for a code. OnClose runs the popup close and hides the panel 0.3 seconds later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using USDKUtils;

public class UIInputCode : UPanelBase<UIInputCode>
{
    public Popup popAnim = null;
    public InputField m_fieldInputCode;
    private const string c_name = "UIInputCode";

    public static UIInputCode instance
    {
        get { return Instance; }
    }

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(c_name);
        // init runs after OpenPanel, so each Show clears the last code and plays the sound.
        instance.init(); 
    }

    public override void _Awake()
    {
        base._Awake();
        specialBackFunction = OnClose;
    }

    private void init()
    {
        m_fieldInputCode.text = "";
        USoundManager.Play("UI弹出音效");
    }

    private static System.Action<bool, string> cl;
    public void OnClickGet()
    {
        if (!string.IsNullOrEmpty(m_fieldInputCode.text))
        {
            string inputCode = m_fieldInputCode.text;
            UCommon.GetCDKeyData(inputCode, (IsSuccess, code) =>
            {
                DortanorLog.Log("兑换码成功", IsSuccess, code);
                if (!IsSuccess)
                {
                    TipsUIManager.Instance.ShowTips("FailCodeStr");
                }
            });
            // The panel closes without waiting for the result. Success is only logged, and a
            // failure tip can appear after the panel is gone.
            OnClose();
        }
        else
        {
            TipsUIManager.Instance.ShowTips("uicode_writecode");
        }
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
