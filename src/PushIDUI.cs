/*
 * Plain panel that opens through UPanelManager, moves to z -1000 each time it is enabled and hides
 * itself on OnClose.
 */
using UnityEngine;
using UnityEngine.UI;
public class PushIDUI : UPanelBase<PushIDUI>
{
    public const string C_NAME = "PushIDUI";

    public static void Show()
    {
        USingletonMono<UPanelManager>.Instance.OpenPanel(C_NAME);
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        transform.localPosition = new Vector3(0, 0, -1000);
    }
    public void OnClose()
    {
        HidePanelSelf();
        
    }
}
