/*
 * Field attribute holding inspector button definitions as a flat array of display text and method
 * name pairs. The overloads build two, four or six entries for one to three buttons, and the array
 * constructor accepts any count. Follow, RenderQueue and SortingOrder name private methods this
 * way.
 */
using System;

/// <summary>
/// 按钮对象 需要继承MonoBehaviour
/// 单个按钮：string[] {显示, 函数名}
/// 多个按钮：string[] {显示1, 函数名1, 显示2, 函数名2, 显示3, 函数名3} 一直往后延伸
/// </summary>
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class DortanorInspectorButton : DortanorInspector
{
    private string[] m_btns;

    public string[] btns { get { return this.m_btns; } }
    
    public bool isRefresh = false;

    /// <summary>
    /// The array is stored as given; each label at an even index is followed by its method name.
    /// </summary>
    public DortanorInspectorButton(string[] btnsVal)
        : base(DortanorInspectorType.BUTTON)
    {
        m_btns = btnsVal;
    }

    public DortanorInspectorButton(string labelValue, string methodValue)
        : base(DortanorInspectorType.BUTTON)
    {
        m_btns = new string[2] { labelValue, methodValue };
    }

    public DortanorInspectorButton(string labelValue, string methodValue, string label2Value, string method2Value)
        : base(DortanorInspectorType.BUTTON)
    {
        m_btns = new string[4] { labelValue, methodValue, label2Value, method2Value };
    }

    public DortanorInspectorButton(string labelValue, string methodValue, string label2Value, string method2Value, string label3Value, string method3Value)
        : base(DortanorInspectorType.BUTTON)
    {
        m_btns = new string[6] { labelValue, methodValue, label2Value, method2Value, label3Value, method3Value };
    }
}
