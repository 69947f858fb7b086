/*
 * Runs the title screen: on awake it sets up sound and the buttons that depend on the platform,
 * then it routes clicks to other panels and SDK calls. The "MusicIsMuit" preference stores 0 or 1,
 * defaults to 1, and sets both the sound icon and the volume of the UI, FX and Music channels.
 * Starting the game sends a log, hides this panel and opens MenuUI.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LoginUI : UPanelBase<LoginUI>
{

    public const string C_NAME = "LoginUI";

    public Image soundImg = null;
    public GameObject closeObj = null;
    public GameObject kefuObj = null;

    public GameObject moreGameObj = null;
    public GameObject codeObj = null;

    public GameObject dataRecoredObj = null;

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
    }

    public override void _Awake()
    {
        this.specialBackFunction = OnESCClick;
        int volume = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("MusicIsMuit", 1);
        string iconName = volume == 0 ? "yinyue2":"yinyue";
        LoadSpriteManager.LoadSpriteByName(soundImg, iconName);
        SetVolume(volume);

        // The close button is hidden on iOS. More-games and kefu are hidden on iOS or GP. Code
        // entry is shown when the server flag is on or on GP. The data record button is shown only
        // on iOS.
        closeObj.SetActive(!SDKManager.isIOS);
        moreGameObj.SetActive(!SDKManager.isIOS && !SDKManager.isGP);
        kefuObj.SetActive(!SDKManager.isIOS && !SDKManager.isGP);
        codeObj.SetActive(ServerDataManager.instance.IsOpenCode || SDKManager.isGP);
        dataRecoredObj.SetActive(SDKManager.isIOS);
    }

    public void OnESCClick()
    {
        ExitWindows.Show();
    }

    public void OnStartGameClick()
    {
        USDKUtils.ULogSender.SendStartGameLog();
        HidePanelSelf();
        MenuUI.Show();
    }


    public void OpenHelpUI()
    {
        UIHelp.Show();
    }

    public void OpenAblouUI()
    {
        AboutUI.Show();
    }


    public void OnKeFuClick()
    {
        USDKUtils.UCommon.OpenKefu();
    }

    public void OnSetMusicClick()
    {
        int volume = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefIntVal("MusicIsMuit",1);
        // Flips the stored value and saves it. For example, 1 becomes 0, which switches the icon
        // to "yinyue2" and sets all three channels to volume 0.
        volume = volume == 0 ? 1 : 0;
        DortanorInstanceEasy<PlayerPrefManager>.Instance.SavePlayerprefIntVal("MusicIsMuit", volume);
        string iconName = volume == 0 ? "yinyue2" : "yinyue";
        LoadSpriteManager.LoadSpriteByName(soundImg, iconName);
        SetVolume(volume);
    }


    private void SetVolume(float volume)
    {
        USoundManager.SetVolume("UI", volume);
        USoundManager.SetVolume("FX", volume);
        USoundManager.SetVolume("Music", volume);
    }

    public void OnUIInputCode()
    {
        UIInputCode.Show();
    }

    public void OnActivityClick()
    {
        USDKUtils.UCommon.StartMoreGame();
    }
}
