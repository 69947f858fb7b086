/*
 * Asks for confirmation, then passes its stored level data to the callback given to Show and
 * closes.
 */
using UnityEngine;
using DG.Tweening;
using System;

public class FindLevelUI : UPanelBase<FindLevelUI>
{
    public const string C_NAME = "FindLevelUI";

    public Popup popAnim = null;

    System.Action<UDataLevel> OnBackFunc = null;

    UDataLevel levelData = null;

    public static void Show(System.Action<UDataLevel> OnFIndClick, UDataLevel levelData)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        Instance.OnBackFunc = OnFIndClick;
        Instance.levelData = levelData;
    }

    public override void _Awake()
    {
        base._Awake();
        transform.localPosition = new Vector3(0,0,-300);
        this.specialBackFunction = OnCloseUIClick;
    }

    public void FindLevelClick()
    {
        // A null callback is skipped, and the panel still closes.
        if (OnBackFunc != null) OnBackFunc(levelData);
        OnCloseUIClick();
    }

    public void OnCloseUIClick()
    {
        // Hiding follows a fixed 0.5 second delay rather than a popup callback, so it happens even
        // when popAnim is null.
        if (popAnim != null) popAnim.Close(false, null);
        DOVirtual.DelayedCall(0.5f, () =>
        {
            HidePanelSelf(true);
        });
    }
}
