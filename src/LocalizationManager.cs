/*
 * Looks up localized strings by id and fills their {0}-style slots with string.Format when
 * arguments are given. SetTextLocalization writes the result into a Text and only logs when the
 * Text is null or the string is missing. GetLocalizationText returns the looked-up value, even a
 * null or empty one, after logging.
 */
using UnityEngine.UI;
using USDKUtils;

public class LocalizationManager : DortanorInstanceEasy<LocalizationManager>
{
    /// <param name="paramVal">需要用符号 {0} 来占位</param>
    public void SetTextLocalization(Text txt, string localId, params object[] paramVal)
    {
        if (txt == null)
        {
            DortanorLog.Error("Text为空，无法赋值！");
            return;
        }
        string txtStr = ULanguageManager.GetString(localId);
        if (string.IsNullOrEmpty(txtStr))
        {
            DortanorLog.Error("本地化查找不到数据:" + localId);
            return;
        }
        // Format is skipped when there are no arguments, so braces in a plain string cannot make
        // it throw.
        if (paramVal.Length > 0) txtStr = string.Format(txtStr, paramVal);
        txt.text = txtStr;
    }

    public string GetLocalizationText(string localId, params object[] paramVal)
    {
        string txtStr = ULanguageManager.GetString(localId);
        if (string.IsNullOrEmpty(txtStr))
        {
            DortanorLog.Error("本地化查找不到数据:" + localId);
            return txtStr;
        }
        if (paramVal.Length > 0) txtStr = string.Format(txtStr, paramVal);
        return txtStr;
    }
}
