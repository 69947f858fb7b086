// Stand-in for the DOTween tween library: the UI shortcuts (fade and colour of a Graphic, fill of an Image).
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<float> DOFade(this Graphic target, float endValue, float duration)
        {
            // Alpha moves linearly here, where DOTween's default ease is OutQuad.
            return new TweenerCore<float>(target, () => target.color.a, a =>
            {
                Color c = target.color;
                c.a = a;
                target.color = c;
            }, endValue, duration, (a, b, t) => a + (b - a) * t);
        }

        public static TweenerCore<Color> DOColor(this Graphic target, Color endValue, float duration)
        {
            return new TweenerCore<Color>(target, () => target.color, c => target.color = c, endValue, duration,
                (a, b, t) => new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t));
        }

        public static TweenerCore<float> DOFillAmount(this Image target, float endValue, float duration)
        {
            return new TweenerCore<float>(target, () => target.fillAmount, f => target.fillAmount = f, endValue, duration, (a, b, t) => a + (b - a) * t);
        }
    }
}
