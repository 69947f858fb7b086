/*
 * Plays the sound named in SoundName through USoundManager each time the Button on the same
 * GameObject is clicked. Awake hooks the click, and an empty name is logged but leaves clicks
 * silent.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : MonoBehaviour
{
    [DortanorInspectorLabel("按钮点击音效")]
    public string SoundName = "按钮点击音效";
    // Use this for initialization
    void Awake()
    {
        Button tButton = GetComponent<Button>();
        if (tButton == null)
        {
            DortanorLog.Error(new object[] { "查找不到UButton,请挂载!" });
            return;
        }
        if (string.IsNullOrEmpty(SoundName))
        {
            DortanorLog.Error(new object[] { "音效名称为空" });
        }
        tButton.onClick.AddListener(OnBtnClick);
    }

    void OnBtnClick()
    {
        if (string.IsNullOrEmpty(SoundName)) return;
        USoundManager.Play(SoundName);
    }
}
