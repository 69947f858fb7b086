/*
 * Field attribute that passes the BOX_END kind to its DortanorInspector base; several may be
 * stacked.
 */
using System;

/// <summary>
/// 结尾Box
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class DortanorInspectorBoxEnd : DortanorInspector
{
    public DortanorInspectorBoxEnd()
        : base(DortanorInspectorType.BOX_END)
    {
    }
}
