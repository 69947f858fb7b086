/*
 * Shows an item's localized name, icon and description in a popup panel. Show opens the panel
 * through UPanelManager and then fills it, and the back action and the close button share one path
 * that plays the popup's close animation before hiding.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 道具描述界面
/// </summary>
public class ItemDescribeUI : UPanelBase<ItemDescribeUI>
{
    public const string C_NAME = "ItemDescribeUI";

    public static void Show(UDataItem itemData)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        // Instance must refer to the opened panel once OpenPanel returns, since the fields are
        // filled on it right after opening.
        Instance.InitUI(itemData);
    }

    public Text itemNameTxt = null;
    public Image itemIconImg = null;
    public Text itemDesTxt = null;
    public Popup popAnim = null;

    public override void _Awake()
    {
        base._Awake();
        transform.localPosition = new Vector3(0, 0, -200);
        specialBackFunction = OnCloseClick;
    }

    void InitUI(UDataItem itemData)
    {
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(itemNameTxt, itemData.name);
        LoadSpriteManager.LoadSpriteByName(itemIconImg, itemData.icon, true);
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(itemDesTxt, itemData.describe);
    }

    public void OnCloseClick()
    {
        if (popAnim != null)
            popAnim.Close(false, CloseUI);
        else
            CloseUI();
    }

    void CloseUI()
    {
        HidePanelSelf();
    }
}
