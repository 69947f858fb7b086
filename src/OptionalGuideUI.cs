/*
 * Points a finger at a UI element for an optional guide step. Show opens the panel and looks up
 * the step. The panel hides when the step has no data, its stuff is already at max level, or the
 * target under the normal canvas root is not found. The finger is placed after a short delay. The
 * static guideData is cleared on hide and disable, which tells the delayed call whether the guide
 * is still showing.
 */
using DG.Tweening;
using UnityEngine;

public class OptionalGuideUI : UPanelBase<OptionalGuideUI>
{
    private const string C_NAME = "OptionalGuideUI";
    public static UDataOptionalGuide guideData = null; //查找的数据
    public Transform fingerTran = null;

    /// <summary> 展示界面中的特指软引导 </summary>
    public static void Show(int step)
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
        UPanelBase<OptionalGuideUI>.Instance.InitOptionalGuide(step);
    }

    private void InitOptionalGuide(int step)
    {
        guideData = DataManagerGuide.FindOptionalGuideDataById(step);
        if (guideData == null)
        {
            DortanorLog.Error("查找不到界面软引导的数据" + step);
            base.HidePanelSelf();
            return;
        }
        int stuffId = guideData.stuffId;
        if (CheckStuffIsMaxLevel(stuffId))
        {
            guideData = null;
            base.HidePanelSelf();
            return;
        }

        string path = "UIScene/Canvas/_NormalRoot/" + guideData.path;
        GameObject posObj = GameObject.Find(path);
        if (posObj == null)
        {
            DortanorLog.Error("当前路径下查找不到组件：" + path);
            // HideUI hides the panel and clears guideData together.
            HideUI();
            return;
        }
        // The 0.3 s delay lets the opened UI lay out before the target position is read. z is then
        // zeroed so the finger stays on the canvas plane. A guide hidden meanwhile is left alone.
        DOVirtual.DelayedCall(0.3f, () =>
        {
            if (guideData == null) return;
            fingerTran.position = posObj.transform.position;
            fingerTran.localPosition = new Vector3(fingerTran.localPosition.x, fingerTran.localPosition.y, 0);
            fingerTran.localPosition += GetStringArrPos(guideData.fingerPos);
        });
    }

    /// <summary>
    /// Parses "x;y;z" integers into an offset, so "10;-20;0" gives (10, -20, 0). A decimal or
    /// missing part throws.
    /// </summary>
    private Vector3 GetStringArrPos(string pos)
    {
        string[] arrStr = pos.Split(';');
        return new Vector3(int.Parse(arrStr[0]), int.Parse(arrStr[1]), int.Parse(arrStr[2]));
    }

    /// <summary>
    /// True when the player's level of the stuff has reached levelMax, so no guide is shown for it.
    /// </summary>
    private bool CheckStuffIsMaxLevel(int stuffId)
    {
        int lv = PlayerDataManager.GetStuffLv(stuffId);
        UDataStuff stuff = DataManagerFood.GetStuff(stuffId);
        int maxLv = stuff.levelMax;
        return (maxLv <= lv);
    }

    public void HideUI()
    {
        HidePanelSelf();
        guideData = null;
    }

    public void SetFingerTranActive(bool active)
    {
        fingerTran.gameObject.SetActive(active);
    }

    /// <summary>
    /// Clearing guideData here makes a pending delayed call do nothing once the panel is disabled.
    /// </summary>
    public override void _OnDisable()
    {
        base._OnDisable();
        guideData = null;
    }
}
