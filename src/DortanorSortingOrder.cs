/*
 * Sets or logs the sorting order of each renderer on this GameObject, excluding children. With
 * autoPlay set, Start applies sortingOrder once and disables the component. The inspector buttons
 * call GetOrder and SetOrder by name; with no renderer, nothing is set or logged.
 */
using UnityEngine;

public class DortanorSortingOrder : MonoBehaviour
{
    [DortanorInspectorLabel("绘制顺序")]
    public int sortingOrder = 200;

    [DortanorInspectorButton("查看", "GetOrder")]
    [DortanorInspectorButton("设置", "SetOrder")]
    [DortanorInspectorLabel("自动设置")]
    public bool autoPlay = true;

    void Start()
    {
        if (autoPlay) { SetSortingOrder(); }
    }

    public void SetSortingOrder()
    {
        SetOrder();
        enabled = false;
    }

    void SetOrder()
    {
        Renderer[] rs = GetComponents<Renderer>();
        for (int i = 0; i < rs.Length; i++)
        {
            if (rs[i] == null) { continue; }
            rs[i].sortingOrder = sortingOrder;
        }
    }

    void GetOrder()
    {
        Renderer[] rs = GetComponents<Renderer>();
        for (int i = 0; i < rs.Length; i++)
        {
            if (rs[i] == null) { continue; }

            DortanorLog.Log("当前序列", rs[i].sortingOrder);
        }
    }
}
