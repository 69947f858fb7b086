/*
 * Cycles the sibling Image through the sprites named in spriteArr, loading each by name. It steps
 * once each time frameSpeed seconds of unscaled time pass, so it keeps running while the time
 * scale is zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteFrameAnim : MonoBehaviour
{
    Image img = null;
    public string[] spriteArr;
    public float frameSpeed = 0.2f;

    float time = 0.0f;
    int spIndex = 0;

    void Start()
    {
        img = this.GetComponent<Image>();
        time = 0.0f;
        spIndex = 0;

        if(spriteArr==null || spriteArr.Length<=0)
            DortanorLog.Error("没有填写图片名称");
    }

    void Update()
    {
        time += Time.unscaledDeltaTime;
        if (time < frameSpeed)
            return;

        // Resetting to zero rather than subtracting drops any overshoot, so steps can run slightly
        // slower than frameSpeed.
        time = 0;
        if (spriteArr == null || spriteArr.Length <= 0)
            return;
        if (spIndex >= spriteArr.Length)
            spIndex = 0;

        LoadSpriteManager.LoadSpriteByName(img, spriteArr[spIndex]);
        
        spIndex++;
    }
}
