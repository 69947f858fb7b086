/*
 * Confirmation panel that shows the level name and an icon, endlessicon for special levels and
 * Img_energy otherwise. Exit hides it and calls GameUI's pause handler, while close or back
 * resumes the game after 0.3 seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class PowerTipsUI : UPanelBase<PowerTipsUI>
{
    public const string C_NAME = "PowerTipsUI";

    public static void Show(string levelName, UDataLevel levelData, System.Action actionFunc = null)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        Instance.OnBackFunc = actionFunc;
        Instance.InitUI(levelName, levelData);
    }


    public Text levelNameTxt = null;
    public Popup popAnim = null;
    public Image iconImg = null;
    System.Action OnBackFunc = null;

    public override void _Awake()
    {
        specialBackFunction = OnCloseClick;
    }

    public void InitUI(string levelName, UDataLevel levelData)
    {
        levelNameTxt.text = levelName;
        string iconName = levelData.specialLevel ? "endlessicon" : "Img_energy";
        LoadSpriteManager.LoadSpriteByName(iconImg, iconName);
    }


    public void OnExitClick()
    {
        HidePanelSelf();
        UPanelBase<GameUI>.Instance.OnClickPause();
    }

    public void OnCloseClick()
    {
        if (popAnim != null)
            popAnim.Close(false, null);

        DOVirtual.DelayedCall(0.3f, () =>
        {
            UPanelBase<GameUI>.Instance.SetGameSate(GameStateType.Running, false);

            HidePanelSelf();
        });


        // The callback runs immediately, before the delayed resume sets the game back to Running.
        if (OnBackFunc != null)
            OnBackFunc();
    }
}
