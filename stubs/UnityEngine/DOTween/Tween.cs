// Stand-in for the DOTween tween library: the tween base (time, delay, loops, completion, kill) and the enums the game names.
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum LoopType { Restart, Yoyo }

    // Every tween here plays linearly, so Linear is the only ease.
    public enum Ease { Linear }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal float delay, duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool unscaled, playing = true, started, killed;
        internal TweenCallback onComplete;
        internal Sequence parent;
        float elapsed;

        protected Tween() { TweenRunner.Add(this); }

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : delay + duration * loops;

        // A tween whose target object was destroyed is gone; a sequence is gone with any of its parts.
        internal virtual bool Gone => !ReferenceEquals(target, null) && target == null;

        public void Play() { playing = true; }

        public void Pause() { playing = false; }

        public void Kill(bool complete = false)
        {
            if (killed) return;
            killed = true;
            if (complete && loops >= 0)
            {
                Goto(FullDuration);
                onComplete?.Invoke();
            }
        }

        // One frame of a top-level tween: advance, and on reaching the end complete once.
        internal void Step(float dt)
        {
            if (Gone) { killed = true; return; }
            if (!playing) return;
            elapsed += dt;
            Goto(elapsed);
            if (elapsed >= FullDuration)
            {
                killed = true;
                onComplete?.Invoke();
            }
        }

        // Puts the target where it is at the given time since the tween began (delay included).
        internal void Goto(float time)
        {
            if (time < delay || Gone) return;
            if (!started) { started = true; Startup(); }
            float t = time - delay;
            int loop;
            float frac;
            if (duration <= 0 || (loops >= 0 && t >= duration * loops))
            {
                loop = loops - 1;
                frac = 1;
            }
            else
            {
                loop = (int)(t / duration);
                frac = t / duration - loop;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) frac = 1 - frac;
            Apply(frac);
        }

        // Reads the start value, once, when the delay is over.
        internal abstract void Startup();

        // Sets the target to the value at frac (0 = start, 1 = end) of one loop.
        internal abstract void Apply(float frac);
    }

    public abstract class Tweener : Tween
    {
    }
}
