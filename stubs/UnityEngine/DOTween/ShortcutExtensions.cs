// Stand-in for the DOTween tween library: the Transform shortcuts (move, scale, rotate, shake) and DOKill.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    // Fast turns the short way to the end angles, FastBeyond360 turns the full way to them,
    // WorldAxisAdd turns by the given angles (the game turns about Z only, where world and local agree).
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

        static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }

        static TweenerCore<Vector3> Vector(Transform target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 end, float duration)
        {
            return new TweenerCore<Vector3>(target, getter, setter, end, duration, Lerp);
        }

        static TweenerCore<float> Float(Transform target, DOGetter<float> getter, DOSetter<float> setter, float end, float duration)
        {
            return new TweenerCore<float>(target, getter, setter, end, duration, Lerp);
        }

        // Stops the target's running tweens without their OnComplete, or completes them when asked.
        public static int DOKill(this Component target, bool complete = false)
        {
            return TweenRunner.Kill(target, complete);
        }

        public static TweenerCore<Vector3> DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static TweenerCore<Vector3> DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static TweenerCore<float> DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = y;
                target.localPosition = p;
            }, endValue, duration);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static TweenerCore<Vector3> DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static TweenerCore<float> DOScaleX(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localScale.x, x =>
            {
                Vector3 s = target.localScale;
                s.x = x;
                target.localScale = s;
            }, endValue, duration);
        }

        public static TweenerCore<float> DOScaleY(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localScale.y, y =>
            {
                Vector3 s = target.localScale;
                s.y = y;
                target.localScale = s;
            }, endValue, duration);
        }

        public static TweenerCore<Vector3> DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Func<Vector3, Vector3, float, Vector3> turn;
            if (mode == RotateMode.WorldAxisAdd)
                turn = (a, b, t) => a + b * t;
            else if (mode == RotateMode.Fast)
                turn = (a, b, t) => a + new Vector3(Short(b.x - a.x), Short(b.y - a.y), Short(b.z - a.z)) * t;
            else
                turn = Lerp;
            return new TweenerCore<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, turn);
        }

        // The same turn within -180..180 degrees.
        static float Short(float angle)
        {
            angle %= 360f;
            if (angle > 180f) angle -= 360f;
            else if (angle < -180f) angle += 360f;
            return angle;
        }

        // Swings the local angles by up to strength, vibrato times over the duration, dying down to the start angles.
        public static TweenerCore<Vector3> DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato, float randomness = 90)
        {
            // Randomness is ignored: the swing is a fixed damped sine along strength, whereas
            // DOTween shakes in randomised directions.
            return new TweenerCore<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, strength, duration,
                (a, b, t) => a + b * (MathF.Sin(t * vibrato * 2f * MathF.PI) * (1f - t)));
        }
    }
}
