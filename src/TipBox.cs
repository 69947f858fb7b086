using UnityEngine;
using UnityEngine.UI;

public class TipBox : UAlertTipItem
{
    /// <summary>
    /// Text component that receives the tip string.
    /// </summary>
    public Text tipText;
    //文本框
    public override void SetText(string tip)
    {
        tipText.text = tip;
    }
}
