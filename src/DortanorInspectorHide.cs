/*
 * Field attribute that passes the HIDE kind to its DortanorInspector base; several may be stacked.
 */
using System;

/// <summary>
/// 隐藏类
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class DortanorInspectorHide : DortanorInspector
{
    public DortanorInspectorHide()
        : base(DortanorInspectorType.HIDE)
    {
    }
}
