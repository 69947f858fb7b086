/*
 * Shows a reward popup built from a string of "type_count" pairs joined by ';', with one pooled
 * ItemIcon for each pair. Show stores the string, index and callbacks on the single panel instance
 * and then calls FlushUIData, which reads them, so they must be set first. The buttons shown
 * depend on which callbacks were passed: a claim callback shows the claim button, and a confirm
 * callback swaps the close button for OK. Claiming credits every pair through
 * DataManager.addCount, then runs the confirm path, which plays the coin or diamond effect flagged
 * while the icons were built before it hides the panel.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AwardDisPlayUI : UPanelBase<AwardDisPlayUI>
{
    private const string C_NAME = "AwardDisPlayUI";

    public Transform iconParent = null;
    public GameObject getAwardObj = null;
    public GameObject okBtn = null;
    public GameObject bgObj = null;
    public Text titleTxt = null;
    public GameObject coinEffObj = null;
    public GameObject diamondEffObj = null;
    public Popup popAnim = null;
    public GameObject closeBtn = null;

    private string awardStr = null;
    private Action<int> GetAwardBackFunc = null;
    private int awardIndex = 0;
    private Action ConfirmFunc = null;
    /// <summary>
    /// Icons persist across calls and are reused by position; surplus ones are hidden, not
    /// destroyed.
    /// </summary>
    private List<ItemIcon> itemIconList = new List<ItemIcon>();
    private bool ownCoin = false;
    private bool ownDiamond = false;

    #region 外部接口
    public static void Show(string awardStr, int awardIndex, Action<int> BackFunc = null, Action ConfirmFunc = null)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<AwardDisPlayUI>.Instance.awardStr = awardStr;
        UPanelBase<AwardDisPlayUI>.Instance.GetAwardBackFunc = BackFunc;
        UPanelBase<AwardDisPlayUI>.Instance.awardIndex = awardIndex;
        UPanelBase<AwardDisPlayUI>.Instance.ConfirmFunc = ConfirmFunc;
        UPanelBase<AwardDisPlayUI>.Instance.FlushUIData();
    }

    #endregion
    public void FlushUIData()
    {
        bgObj.SetActive(true);
        // With no reward string the panel stays open with only its background shown, and nothing
        // else is reset.
        if (string.IsNullOrEmpty(awardStr))
        {
            DortanorLog.Error("奖励数值为空");
            return;
        }
        USoundManager.Play("UI弹出音效");
        coinEffObj.SetActive(false);
        diamondEffObj.SetActive(false);
        ownCoin = false;
        ownDiamond = false;
        transform.localPosition = new Vector3(0, 0, -600);
        getAwardObj.SetActive(GetAwardBackFunc != null);
        okBtn.SetActive(ConfirmFunc != null);
        closeBtn.SetActive(ConfirmFunc == null);
        // The title key follows the claim callback, not the confirm callback.
        string key = GetAwardBackFunc != null ? "congratulation" : "beinlinefor";
        DortanorInstanceEasy<LocalizationManager>.Instance.SetTextLocalization(titleTxt,key);
        string[] awardArr = awardStr.Split(';');
        for (int i = 0; i < awardArr.Length; i++)
        {
            ItemIcon item = null;
            if (itemIconList.Count > i)
                item = itemIconList[i];
            else
            {
                UnityEngine.Object prefab = Resources.Load("UIPrefabs/GameIcon/ItemIcon") as GameObject;
                GameObject iconObj = GameObject.Instantiate(prefab) as GameObject;
                DortanorMonoUtil.ResetLocal(iconObj.transform,iconParent);
                item = iconObj.GetComponent<ItemIcon>();
                itemIconList.Add(item);
            }
            item.gameObject.SetActive(true);
            // Each entry needs a numeric type before '_' and a count after it, or int.Parse
            // throws. For "2_100;1_5" the loop fills two icons and sets both ownCoin (type 2) and
            // ownDiamond (type 1).
            string[] arr = awardArr[i].Split('_');
            int itempTypeId = int.Parse(arr[0]);
            int cnt = int.Parse(arr[1]);
            // Once set, a flag stays true for the rest of the loop, so a later entry of another
            // type cannot clear it.
            if (!ownCoin)
                ownCoin = itempTypeId == 2;
            if (!ownDiamond)
                ownDiamond= itempTypeId == 1;
            UDataItem itemData = DataManagerShop.GetItemDataById(itempTypeId);
            item.FlushItemIcon(itemData,cnt);
        }
        for (int i = awardArr.Length; i < itemIconList.Count; i++)
            itemIconList[i].gameObject.SetActive(false);
    }
    #region 按钮回调
    public void OnGetAwardClick()
    {
        string[] awardArr = awardStr.Split(';');
        for (int i = 0; i < awardArr.Length; i++)
        {
            string[] arr = awardArr[i].Split('_');
            int itempTypeId = int.Parse(arr[0]);
            int cnt = int.Parse(arr[1]);
            DataManager.addCount(itempTypeId, cnt);
        }
        // The callback gets awardIndex at once, while the panel is still running the delayed hide
        // that OnConfirmClick started.
        OnConfirmClick();
        if (GetAwardBackFunc != null)
            GetAwardBackFunc(awardIndex);
    }
    public void OnConfirmClick()
    {
        if (popAnim != null) popAnim.Close();
        bgObj.SetActive(false);
        // Timing: 0.3 s after the popup closes, the effects for the flagged types turn on, and 1.8
        // s later the panel hides and ConfirmFunc runs, about 2.1 s in all.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            diamondEffObj.SetActive(ownDiamond);
            coinEffObj.SetActive(ownCoin);
            DOVirtual.DelayedCall(1.8f, () =>
            {
                HidePanelSelf();
                if (ConfirmFunc != null)
                    ConfirmFunc();
            });
        });
    }
    public void OnCloseUI()
    {
        // When a confirm callback is set, FlushUIData hides the close button and this path does
        // nothing, so ConfirmFunc cannot be skipped.
        if (ConfirmFunc != null)
            return;
        if (popAnim != null) popAnim.Close();
        DOVirtual.DelayedCall(0.3f, () =>
        {
            HidePanelSelf();
        });
    }
    #endregion
}
