/*
 * Shop panel with three tabs whose enum values match the tag field of shop rows. ShowUI opens the
 * panel and stores a close callback and starting tab, then InitUI loads the shop list and builds
 * that tab. Tab buttons rebuild the icon list only when the tab changes, reusing pooled ShopIcon
 * objects. While the panel is enabled, RefeshCoin is a DataManager listener that redraws the
 * diamond, chapter money and power header. Closing plays the popup animation, hides the panel and
 * reports true to OnShopClose.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 游戏购买界面
/// </summary>
public class ShopUI : UPanelBase<ShopUI>
{

    const string C_NAME = "ShopUI";

    public enum shopType
    {
        /// <summary>
        /// These numbers are compared with UDataShop.tag, so they must stay in step with the shop
        /// data.
        /// </summary>
        eItem = 2,
        eDiamond = 1,
        Power = 3
    }

    public CallBack_Void_B OnShopClose;

    public Text goldNumTxt = null;
    public Transform iconParentTran = null;
    public Text dimonCountText = null;//钻石的数量

    public Image goldImg = null;//金币的图片

    public GameObject itemImgObj = null;
    public GameObject diamondImgObj = null;
    public GameObject powerImgObj = null;

    public Popup popAnim = null;

    public Text powerNumTxt = null;//显示体力数量
    public GameObject powerObj = null;


    /// <summary>
    /// Gate for MoveGrid: false while a slide is running and for a short time after.
    /// </summary>
    public bool isCanSldier = true;

    public static void ShowUI(CallBack_Void_B OnShopClose = null, shopType eShopType = shopType.eDiamond)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);


        Instance.OnShopClose = OnShopClose;
        // curShopType is set before InitUI, because CreateShopIcon filters rows by it.
        Instance.curShopType = eShopType;
        Instance.InitUI();
    }

    shopType curShopType = shopType.eDiamond;
    List<ShopIcon> iconList = new List<ShopIcon>();
    List<UDataShop> totleShopList = null;//当前数据

    void InitUI()
    {
        transform.localPosition = new Vector3(0, 0, -800);



        totleShopList = DataManagerShop.GetShopList();
        DortanorInstanceEasy<ChapterDataManager>.Instance.SetChapterMoneyImage(goldImg);
        CreateShopIcon();
    }

    public override void _OnEnable()
    {
        specialBackFunction = CloseUI;

        RefeshCoin(0);
        DataManager.addListener(RefeshCoin);
    }


    void CreateShopIcon()
    {
        // When a tab has no entries, the last loop hides every icon of the previous tab.
        List<UDataShop> shopList = totleShopList.FindAll(o => o.tag == (int)curShopType);

        itemImgObj.SetActive(curShopType == shopType.eItem);
        diamondImgObj.SetActive(curShopType == shopType.eDiamond);
        powerImgObj.SetActive(curShopType == shopType.Power);

        if (shopList == null || shopList.Count <= 0)
            DortanorLog.Log("数值查找失败");

        for (int i = 0; i < shopList.Count; i++)
        {
            ShopIcon icon = null;
            // Icons are pooled by index: existing ones are reused, and new ones are loaded from
            // the ShopIcon prefab only when the tab has more rows than the pool. For example, a
            // tab of 4 rows followed by a tab of 6 rows creates 2 more icons.
            if (iconList.Count > i)
            {
                icon = iconList[i];
            }
            else
            {
                GameObject iconTem = Resources.Load("UIPrefabs/ShopIcon/ShopIcon") as GameObject;
                GameObject iconObj = GameObject.Instantiate(iconTem);
                iconObj.transform.SetParent(iconParentTran);
                iconObj.transform.localScale = Vector3.one;
                iconObj.transform.localPosition = Vector3.zero;
                iconObj.transform.localRotation = Quaternion.identity;

                icon = iconObj.GetComponent<ShopIcon>();
                iconList.Add(icon);
            }

            icon.gameObject.SetActive(true);
            // OnEndlessPowerBuy is passed in so infinite-power purchases refresh this panel's
            // header.
            icon.FlushShopIcon(shopList[i], curShopType, OnEndlessPowerBuy);
        }

        for (int i = shopList.Count; i < iconList.Count; i++)
            iconList[i].gameObject.SetActive(false);
    }

    void OnEndlessPowerBuy()
    {
        RefeshCoin(0);
    }
    public void OnItemClick()
    {
        if (curShopType == shopType.eItem)
            return;
        curShopType = shopType.eItem;
        CreateShopIcon();
    }

    public void OnDiamondClick()
    {
        if (curShopType == shopType.eDiamond)
            return;
        curShopType = shopType.eDiamond;
        CreateShopIcon();
    }

    public void OnPowerClick()
    {
        if (curShopType == shopType.Power)
            return;
        curShopType = shopType.Power;
        CreateShopIcon();
    }

    public void CloseUI()
    {
        if (popAnim != null)
            popAnim.Close(false, OnCloseClick);
        else
            OnCloseClick();
    }

    void OnCloseClick()
    {
        HidePanelSelf(false);
        if (OnShopClose != null)
            OnShopClose(true);
    }

    public override void _OnDisable()
    {
        // Pairs with the listener added in _OnEnable.
        DataManager.removeListener(RefeshCoin);
    }

    void RefeshCoin(int id)
    {
        dimonCountText.text = DataManager.getCount(CurrentType.Diamond).ToString(); //钻石的数量更新
        goldNumTxt.text = DortanorInstanceEasy<ChapterDataManager>.Instance.GetChapterMoney().ToString(); //金币的数量更新

        string playTimeStr = DortanorInstanceEasy<PlayerPrefManager>.Instance.GetPlayerprefStringVal("InfinitePowerStarTime");
        // Both indicators are hidden first, then exactly one of them is shown.
        powerNumTxt.gameObject.SetActive(false);
        powerObj.SetActive(false);

        bool isIninfinitePower = DortanorInstanceEasy<PlayerPrefManager>.Instance.CheckPlayerprefVal("IsInInfinitePowerStarTime");
        // The numeric power count shows only when neither the IsInInfinitePowerStarTime flag nor
        // an InfinitePowerStarTime value is stored; either one shows powerObj instead.
        if (isIninfinitePower)
        {
            powerObj.SetActive(true);
        }
        else if (string.IsNullOrEmpty(playTimeStr))
        {
            int powerNum = PlayerDataManager.GetGamePower();
            powerNumTxt.text = powerNum + "/" + PlayerDataManager.maxPower;
            powerNumTxt.gameObject.SetActive(true);
        }
        else
            powerObj.SetActive(true);
    }


    #region shopItem切换位置（滑动）

    public void MoveGrid(bool isLeft = true)
    {
        if (!isCanSldier)
            return;
        isCanSldier = false;
        ScrollRect scroll = iconParentTran.parent.GetComponent<ScrollRect>();
        // Tweens the scroll rect on iconParentTran's parent to normalized position 1 when isLeft
        // is true and 0 otherwise, over 0.3 seconds.
        DOTween.To(() => scroll.horizontalNormalizedPosition, o => scroll.horizontalNormalizedPosition = o, isLeft ? 1 : 0, 0.3f);
        StartCoroutine(CheckSlider());
    }


    IEnumerator CheckSlider()
    {
        // Re-opens the gate 0.5 seconds later, after the 0.3 second tween has ended.
        yield return new WaitForSeconds(0.5f);
        isCanSldier = true;
        StopCoroutine(CheckSlider());
    }


    public void OnLeftClick()
    {
        // The left button scrolls to position 0 and the right button to position 1.
        MoveGrid(false);
    }

    public void OnRightClick()
    {
        MoveGrid(true);
    }

    #endregion


}
