/*
 * Keeps one MonoBehaviour alive across scene loads and publishes it through the static instance
 * field set in Awake. initSDK stores a confirmation callback on that instance's DataSuport object.
 * SetSprite shows or hides an Image by choosing a sprite from images by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DataSuport;

public class SDKSupport : MonoBehaviour
{
    public static SDKSupport instance;
    /// <summary>
    /// 二次确认的目前显示图片硬编码，起初的语言要求，如果之后有其他要求可做成表格配置
    /// </summary>
    public Sprite[] images;
    public GameObject payLoading;
    /// <summary>
    /// 目前关卡
    /// </summary>
    [NonSerialized]
    public int curLevel = 0;
    /// <summary>
    /// 最大
    /// </summary>
    [NonSerialized]
    public int maxLevel = 0;
    private DataSuport.DataSuport dataSuport = new DataSuport.DataSuport();
    public void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // Each Awake overwrites instance, so the last object to wake becomes the one that is used.
        instance = this;
    }
    public static void initSDK(DataSuport.DataSuport.callback_confirm callback)
    {
        // When no instance has woken yet, the callback is logged as failed and dropped instead of
        // being stored.
        if (instance == null)
        {
            Debug.LogError("二次确认框初始化失败");
            return;
        }
        instance.dataSuport.callback = callback;
    }
    public void SetSprite(Image im, string spriteName)
    {
        if (string.IsNullOrEmpty(spriteName))
        {
            im.enabled = false;
            return;
        }
        // Uses the first sprite whose name gives a culture-sensitive CompareTo result of 0. An
        // empty name or no match disables the Image.
        for (int i = 0; i < images.Length; i++)
        {
            if (spriteName.CompareTo(images[i].name) == 0)
            {
                im.enabled = true;
                im.sprite = images[i];
                return;
            }
        }
        im.enabled = false;
    }
}
