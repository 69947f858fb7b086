/*
 * Covers a screen rect with a texture whose opacity follows the fade's progress. OnFade resets the
 * range to 0..1, OnUpdate turns progress into alpha, and OnGUI draws the texture tinted with that
 * alpha, so a texture must be set before drawing.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Dortanor.Aid
{
    /// <summary>
	/// 相机淡入淡出演出(透明度)
	/// </summary>
	public class DortanorCameraFadeAlpha : DortanorCameraFadeAction
    {
        private float alpha = 0f;   // 透明度(用于屏幕的插值)
        private float to = 1f;      // 渐变结束时的透明度(白色)
        private float from = 0f;    // 渐变开始时的透明度(透明)
        private Color guiColor = Color.white;// GUI纹理颜色
        private Texture2D texture;  // 纹理

        /// <summary>
        /// 设置纹理(颜色)
        /// </summary>
        public void SetTexture(Color textureColorVal)
        {
            // A single pixel stretched by DrawTexture fills the whole rect with one colour; Apply
            // uploads the pixel, without it the change is not shown.
            var textureVal = new Texture2D(1, 1);
            textureVal.SetPixel(0, 0, textureColorVal);
            textureVal.Apply();
            this.SetTexture(textureVal);
        }

        /// <summary>
        /// 设置纹理
        /// </summary>
        public void SetTexture(Texture2D textureVal)
        {
            this.texture = textureVal;
        }

        /// <summary>
        /// 执行开启事件
        /// </summary>
        protected override void OnFade()
        {
            // Each new fade restarts from fully transparent to fully opaque.
            this.from = 0f;
            this.to = 1f;
        }


        /// <summary>
        /// 执行更新事件
        /// </summary>
        protected override void OnUpdate(float progressVal)
        {
            // Mathf.Lerp clamps progress to 0..1, so progress 0.25 gives alpha 0.25.
            this.alpha = Mathf.Lerp(this.from, this.to, progressVal);
        }

        /// <summary>
        /// 绘制GUI
        /// </summary>
        public override void OnGUI(Rect guiRect)
        {
            this.guiColor.a = this.alpha;
            // GUI.color tints the drawn texture, so its alpha multiplies the texture's own.
            GUI.color = this.guiColor;
            GUI.DrawTexture(guiRect, this.texture);
        }

        /// <summary>
        /// 执行结束事件
        /// </summary>
        protected override void OnEnd()
        {
        }
    }
}
