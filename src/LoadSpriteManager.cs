/*
 * Extension methods fill a UI Image or a SpriteRenderer with a sprite chosen by name, loading a
 * prefab from Resources and taking the sprite of its SpriteRenderer. Each loader checks the
 * target, then the name, then the loaded prefab, then its renderer, and stops at the first
 * failure. LoadSpriteSetWidth can also size the Image's RectTransform so that its longer side
 * equals a given width while keeping the sprite's aspect ratio. ChangeSpriteGray switches an Image
 * between a grey-shader material, built on first use and then shared, and the default material.
 */
using UnityEngine;
using UnityEngine.UI;

public static class LoadSpriteManager
{
    /// <summary>
    /// The sprite prefabs live under Resources/LoadSprite and must carry a SpriteRenderer, whose
    /// sprite is copied.
    /// </summary>
    private static string spritePath = "LoadSprite/";

    //加载图片
    public static void LoadSpriteByName(this Image img, string spName, bool isSnap = false)
    {
        // Each failure case logs an error and leaves the target unchanged.
        if (img == null)
        {
            Debug.LogError("需要赋值的Image为空");
        }
        else if (string.IsNullOrEmpty(spName))
        {
            Debug.LogError("需要加载的Sprite名称错误：" + spName);
        }
        else
        {
            // The as cast turns an asset that exists but is not a GameObject into null, so it is
            // reported the same way as a missing path.
            GameObject prefab = Resources.Load(spritePath + spName) as GameObject;           
            if (prefab == null)
            {
                Debug.LogError("该路径下加载不到图片：" + spritePath + spName);
            }
            else
            {
                SpriteRenderer spriteRenderer = prefab.GetComponent<SpriteRenderer>();
                if (spriteRenderer == null)
                {
                    Debug.LogError("当前对象没有绑定  SpriteRenderer:" + prefab);
                }
                else
                {
                    // Only the sprite reference is taken from the prefab asset; the prefab itself
                    // is never instantiated.
                    img.sprite = spriteRenderer.sprite;
                    if (isSnap)
                        img.SetNativeSize();
                }
            }
        }
    }
    //加载图片不设置大小
    public static void LoadSpriteByName(this SpriteRenderer img, string spName)
    {
        if (img == null)
        {
            Debug.LogError("需要赋值的Image为空");
        }
        else if (string.IsNullOrEmpty(spName))
        {
            Debug.LogError("需要加载的Sprite名称错误：" + spName);
        }
        else
        {
            // The lookup is the same as in the Image overload, but there is no sizing option; only
            // the sprite is replaced.
            GameObject prefab = Resources.Load(spritePath + spName) as GameObject;           
            if (prefab == null)
            {
                Debug.LogError("该路径下加载不到图片：" + spritePath + spName);
            }
            else
            {
                SpriteRenderer spriteRenderer = prefab.GetComponent<SpriteRenderer>();
                if (spriteRenderer == null)
                {
                    Debug.LogError("当前对象没有绑定  SpriteRenderer:" + prefab);
                }
                else
                {
                    img.sprite = spriteRenderer.sprite;
                }
            }
        }
    }

	//加载图片并设置指定大小
	public static void LoadSpriteSetWidth(this Image img, string spName, bool isSnap = false, bool isHightNative = false, float width = 130)
	{
        if (img == null)
        {
            Debug.LogError("需要赋值的Image为空");
        }
        else if (string.IsNullOrEmpty(spName))
        {
            Debug.LogError("需要加载的Sprite名称错误：" + spName);
        }
        else
        {
            GameObject prefab = Resources.Load(spritePath + spName) as GameObject;           
            if (prefab == null)
            {
                Debug.LogError("该路径下加载不到图片：" + spritePath + spName);
            }
            else
            {
                SpriteRenderer spriteRenderer = prefab.GetComponent<SpriteRenderer>();
                if (spriteRenderer == null)
                {
                    Debug.LogError("当前对象没有绑定  SpriteRenderer:" + prefab);
                }
                else
                {
                    img.sprite = spriteRenderer.sprite;
                    // isSnap takes precedence, so isHightNative is ignored when both are set.
                    if (isSnap)
                        img.SetNativeSize();
					else if (isHightNative) {
						// The sprite's rect gives its size in texture pixels, which is used here
						// only for its aspect ratio.
						float swidth = spriteRenderer.sprite.rect.width;
						float sheight = spriteRenderer.sprite.rect.height;
						RectTransform rectTransform = img.GetComponent<RectTransform>();
						// A square sprite gets width on both sides.
						if(swidth == sheight) 
							rectTransform.sizeDelta = new Vector2(width, width);
						else if(swidth > sheight) {
							// For example, a 260 by 130 sprite with width 130 gives a scale of 0.5
							// and a size of 130 by 65.
							float scale0 = width / swidth;
							float height =  sheight * scale0;
							rectTransform.sizeDelta = new Vector2(width, height);
						}
						else {
							// For example, a 100 by 200 sprite with width 130 gives a scale of
							// 0.65 and a size of 65 by 130, so width always bounds the longer
							// side.
							float scale0 = width / sheight;
							float swidth0 = swidth * scale0;
							rectTransform.sizeDelta = new Vector2(swidth0, width);
						}
					}
                }
            }
        }
	}

    /// <summary>
    /// The field is static, so one instance lives on for as long as the class is loaded and serves
    /// every Image that is turned grey.
    /// </summary>
    private static Material s_grayMat = null;

    //chang img gray
    public static void ChangeSpriteGray(this Image img, bool isGray)
    {
        if (img == null)
        {
            Debug.LogError("图片为空");
        }
        else
        {
            Shader shader;
            if (isGray)
            {
                shader = Shader.Find("Unlit/Transparent Grey");
                if (shader != null)
                {
                    // All gray images share one material; if the shader is not found, the
                    // current material is kept.
                    if (s_grayMat == null)
                        s_grayMat = new Material(shader);
                    // Every grey Image points to this same material instance, so changing its
                    // properties would affect all of them at once.
                    img.material = s_grayMat;
                }
            }
            else
            {
                // A null material makes the Image fall back to its default material.
                img.material = null;
            }
        }
    }
}
