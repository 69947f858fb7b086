using System;

/// <summary>
/// 检视面板标记的基类：记下标记的类型
/// </summary>
public class DortanorInspector : Attribute
{
    public readonly DortanorInspectorType type;

    public DortanorInspector(DortanorInspectorType typeVal)
    {
        type = typeVal;
    }
}
