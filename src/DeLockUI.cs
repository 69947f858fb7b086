/*
 * Shows a dialog with either a find button or an unlock button, chosen by isLock, and hands the
 * stored level data to a callback supplied by the caller. Show opens the panel, then sets the
 * text, level data and callback on the instance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class DeLockUI : UPanelBase<DeLockUI> {
    public const string C_NAME = "DeLockUI";

    public MyRichText keyNumTxt = null;
    public Popup popAnim = null;
    public GameObject findBtn = null;
    public GameObject deLockBtn = null;
    System.Action<UDataLevel> OnFindClick = null;

    UDataLevel levelData = null;

    public static void Show(string des, System.Action<UDataLevel> OnFindClick, UDataLevel levelData,bool isLock)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        Instance.InitUI(des,isLock);      
        Instance.levelData = levelData;
        Instance.OnFindClick = OnFindClick;
    }

    void InitUI(string des,bool isLock)
    {
        keyNumTxt.text = des;
        findBtn.SetActive(!isLock);
        deLockBtn.SetActive(isLock);
    }

    public override void _Awake()
    {
        // The back key closes the dialog without invoking the callback.
        this.specialBackFunction = OnCloseBtnClick;
        transform.localPosition = new Vector3(0, 0, -200);
    }

    public void FindLevel()
    {
        // The callback runs before the close animation starts, so the caller acts while the panel
        // is still visible.
        if (OnFindClick != null) OnFindClick(levelData);
        OnCloseBtnClick();
    }

    public void OnDeLockClick()
    {
        if (popAnim != null) popAnim.Close(false, OnDelockClose);
        else OnDelockClose();
    }

    /// <summary>
    /// Unlike FindLevel, this path fires the callback only after the close animation, once the
    /// panel is hidden.
    /// </summary>
    void OnDelockClose()
    {
        HidePanelSelf(true);
        if (OnFindClick != null) OnFindClick(levelData);
    }
    

    public void OnCloseBtnClick()
    {
        if (popAnim != null) popAnim.Close(false, OnCloseUI);
        else OnCloseUI();
    }

    void OnCloseUI()
    {
        HidePanelSelf(true);
    }
}
