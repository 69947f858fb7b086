using System;

/// <summary>
/// 开始Box，到 DortanorInspectorBoxEnd 为止
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class DortanorInspectorBoxStart : DortanorInspector
{
    public readonly bool flag;

    public DortanorInspectorBoxStart(bool flagVal)
        : base(DortanorInspectorType.BOX_START)
    {
        flag = flagVal;
    }
}
