using System;

/// <summary>
/// 显示名称（字段或类）；keySet 如 "angle,True;rot,False"，keyGet 如 "rot"
/// </summary>
[AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)]
public class DortanorInspectorLabel : DortanorInspector
{
    public readonly string label;
    public string toolTip;
    public string keySet;
    public string keyGet;

    public DortanorInspectorLabel(string labelVal)
        : base(DortanorInspectorType.LABEL)
    {
        label = labelVal;
    }
}
