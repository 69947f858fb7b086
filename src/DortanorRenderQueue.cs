/*
 * Sets or logs the render queue of each material on this GameObject's own renderers, not its
 * children. With autoPlay set, Start applies renderQueueBase once and then disables the component.
 * The inspector buttons on autoPlay call the view and set methods by name.
 */
using System.Collections.Generic;
using UnityEngine;

public class DortanorRenderQueue : MonoBehaviour
{
    [DortanorInspectorLabel("绘制顺序")]
    public int renderQueueBase = 3000;

    [DortanorInspectorButton("查看", "GetQueue")]
    [DortanorInspectorButton("设置", "SetQueue")]
    [DortanorInspectorLabel("自动设置")]
    public bool autoPlay = true;

    void Start()
    {
        if (autoPlay) { SetRenderQueue(); }
    }

    public void SetRenderQueue()
    {
        SetQueue();
        enabled = false;
    }

    /// <summary>
    /// sharedMaterials are edited directly, so every renderer sharing those materials gets the new
    /// queue too.
    /// </summary>
    void SetQueue()
    {
        List<Material> ms = GetMaterial();
        if (ms == null) { return; }
        for (int i = 0; i < ms.Count; i++)
        {
            ms[i].renderQueue = renderQueueBase;
        }
    }

    void GetQueue()
    {
        List<Material> ms = GetMaterial();
        if (ms == null) { return; }
        for (int i = 0; i < ms.Count; i++)
        {
            DortanorLog.Log("当前序列", ms[i].renderQueue);
        }
    }

    private List<Material> GetMaterial()
    {
        Renderer[] rs = GetComponents<Renderer>();
        // Null is returned only when there is no renderer. An object whose renderers have no
        // materials gets an empty list after the error is logged.
        if (rs == null || rs.Length == 0) { DortanorLog.Error("当前对象找不到 渲染对象"); return null; }
        List<Material> list = new List<Material>();
        Material m;
        for (int i = 0; i < rs.Length; i++)
        {
            Material[] ms = rs[i].sharedMaterials;
            if (ms == null || ms.Length == 0) { continue; }

            for (int j = 0; j < ms.Length; j++)
            {
                m = ms[j];
                if (m == null) { continue; }
                list.Add(m);
            }
        }
        if (list.Count == 0) { DortanorLog.Error("当前对象找不到 材质球"); }

        return list;
    }
}
