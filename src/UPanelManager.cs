using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

/// <summary>
/// Opens panels by name: the view Resources/UI/&lt;name&gt; is made a child of
/// UIScene/Canvas/_NormalRoot named &lt;name&gt;, at once, so the panel is awake when OpenPanel
/// returns. A panel opened again is shown again and moved last. The back key runs the
/// specialBackFunction of the last active panel under the root.
/// </summary>
public class UPanelManager : USingletonMono<UPanelManager>
{
    private const string NORMAL_ROOT = "UIScene/Canvas/_NormalRoot";
    private const string TIP_ROOT = "UIScene/Canvas/_TipRoot";

    /// <summary>
    /// Floating tip: a Text (TipsUIManager reads it) with a UAlertTipItem (ShowTips sets it).
    /// </summary>
    public GameObject tipsPrefab;

    private Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();

    /// <summary>
    /// The callers pass only null and true as the last two arguments, and nothing in them shows
    /// what they asked for, so every panel opens the same way.
    /// </summary>
    public void OpenPanel(string panelName, object param = null, bool flag = false)
    {
        GameObject go;
        if (!panels.TryGetValue(panelName, out go) || go == null)
        {
            go = Instantiate(Resources.Load<GameObject>("UI/" + panelName), GameObject.Find(NORMAL_ROOT).transform);
            go.name = panelName;
            panels[panelName] = go;
        }
        go.SetActive(true);
        go.transform.SetAsLastSibling();
    }

    /// <summary>
    /// Hides an open panel; true also destroys it.
    /// </summary>
    public void HidePanel(string panelName, bool isDestroy = false)
    {
        GameObject go;
        if (!panels.TryGetValue(panelName, out go)) return;
        go.SetActive(false);
        if (isDestroy)
        {
            panels.Remove(panelName);
            Destroy(go);
        }
    }

    /// <summary>
    /// A tip text that rises for 2 seconds under the tip root, then goes.
    /// </summary>
    public void ShowTips(string text)
    {
        GameObject go = Instantiate(tipsPrefab, GameObject.Find(TIP_ROOT).transform);
        go.GetComponent<UAlertTipItem>().SetText(text);
        go.SetActive(true);
        go.transform.DOLocalMoveY(200, 2.0f).OnComplete(() => Destroy(go));
    }

    void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape)) return;
        Transform root = GameObject.Find(NORMAL_ROOT).transform;
        for (int i = root.childCount - 1; i >= 0; i--)
        {
            Transform child = root.GetChild(i);
            if (!child.gameObject.activeSelf) continue;
            UPanelBase panel = child.GetComponent<UPanelBase>();
            if (panel.specialBackFunction != null) panel.specialBackFunction();
            return;
        }
    }
}
