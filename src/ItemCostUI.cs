/*
 * Shows a popup with an item's icon and the player's stored count of that item. Show opens the
 * panel through the panel manager, stores the item and callback on the shared instance, then calls
 * FlushUI to draw. Both buttons close the pop animation, if one is set, and hide the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ItemCostUI : UPanelBase<ItemCostUI>
{
    #region Inspector界面属性
    public Image itemIconImg = null;
    public Text itemNumTxt = null;
    #endregion
    public Popup popAnim = null;

    #region 自定义需求
    private const string C_NAME = "ItemCostUI";
    #endregion

    private Action<int> backFunc = null;
    private UDataItem itemData = null;

    public static void Show(UDataItem itemData, Action<int> OkBackFunc = null)
    {
        // The panel is opened first so the instance exists before its fields are set and FlushUI
        // reads them.
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<ItemCostUI>.Instance.backFunc = OkBackFunc;
        UPanelBase<ItemCostUI>.Instance.itemData = itemData;
        UPanelBase<ItemCostUI>.Instance.FlushUI();
    }

    public override void _Awake()
    {
        base._Awake();
        base.specialBackFunction = CLoseUI;
    }

    public void FlushUI()
    {
        base.transform.localPosition = new Vector3(0, 0, -900f);
        USoundManager.Play("UI弹出音效");

        // A null item still moves the panel and plays the sound, but the icon and count keep
        // whatever the last showing drew.
        if (itemData == null)
        {
            DortanorLog.Error("道具数值为空");
            return;
        }

        LoadSpriteManager.LoadSpriteByName(itemIconImg, itemData.icon);
        int count = DataManager.getCount(itemData.id);
        itemNumTxt.text = count.ToString();
    }

    #region UI界面上的回调
    public void OnUseItemClick()
    {
        if(popAnim!=null)
            popAnim.Close();
        base.HidePanelSelf();
    }

    public void CLoseUI()
    {
        if (popAnim != null)
            popAnim.Close();
        base.HidePanelSelf();
    }
    #endregion
}
