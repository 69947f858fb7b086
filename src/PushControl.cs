/*
 * Holds integer feature switches set in the inspector and exposes them through a static instance
 * kept across scene loads.
 */
using UnityEngine;


public class PushControl : MonoBehaviour
{
    public int openAllSwitch;
    public int buttonPayConfig;
    public int buttonBuyQuickUpgrade;
    public int buttonBuyWing;
    public int buttonRMBSmall;
    public int ShowBtUI;
    public int PackageBigButton;
    public int isShowEndBuy;

    /// <summary>
    /// Read directly from the field; no getter applies the master-switch override.
    /// </summary>
    [DortanorInspectorLabel("按钮字号减少值")]
    public int btnFontSize;

    private static PushControl instance;
    public static PushControl Instance
    {
        get { return instance; }
    }
    void Awake()
    {
        // The last PushControl to wake replaces the instance; it is null before any has woken.
        instance = this;
        DontDestroyOnLoad(this);
    }

    public  int GetAllSwitchValue()
    {
        return openAllSwitch;
    }
    /// <summary>
    /// When openAllSwitch is 1 each getter below returns a fixed value instead of its field: 1 for
    /// pay config, small RMB button, big package button and end buy, 0 for quick upgrade and wing,
    /// 2 for ShowBtUI.
    /// </summary>
    public int GetButtonPayConfigValue()
    {
        if (openAllSwitch == 1)
        {
            return 1;
        }
        return buttonPayConfig;

    }
    public int GetButtonBuyQuickUpGradeValue()
    {
        if (openAllSwitch == 1)
        {
            return 0;
        }
        return buttonBuyQuickUpgrade;
    }
    public int GetButtonBuyWingValue()
    {
        if (openAllSwitch == 1)
        {
            return 0;
        }
        return buttonBuyWing;
    }
    public int GetbuttonRMBSmallValue()
    {
        if (openAllSwitch == 1)
        {
            return 1;
        }
        return buttonRMBSmall;
    }
    public int GetShowBtUIValue()
    {
        if (openAllSwitch == 1)
        {
            return 2;
        }
        return ShowBtUI;
    }
    public int GetPackageBigButtonValue()
    {
        if (openAllSwitch == 1)
        {
            return 1;
        }
        return PackageBigButton;
    }
    public int GetIsShowEndBuy()
    {
        if (openAllSwitch == 1)
        {
            return 1;
        }
        return isShowEndBuy;
    }


}
