// Stand-in for the DOTween tween library: a sequence that plays its parts one after another on one timeline.
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween part)> parts = new List<(float, Tween)>();

        internal Sequence() { }

        internal override bool Gone
        {
            get
            {
                foreach (var p in parts)
                    if (p.part.Gone) return true;
                return false;
            }
        }

        // A tween already placed in a sequence keeps its place.
        internal void Append(Tween t)
        {
            if (t.parent != null) return;
            t.parent = this;
            TweenRunner.Remove(t);
            parts.Add((Length, t));
            duration = Length;
        }

        internal void AppendInterval(float interval) { duration = Length + interval; }

        // The timeline ends where the last part ends or where the last interval ends; a part's
        // delay set after it was placed lengthens it.
        float Length
        {
            get
            {
                float len = duration;
                foreach (var p in parts)
                    if (p.at + p.part.FullDuration > len) len = p.at + p.part.FullDuration;
                return len;
            }
        }

        internal override void Startup() { duration = Length; }

        internal override void Apply(float frac)
        {
            float time = frac * duration;
            foreach (var p in parts)
                if (time >= p.at) p.part.Goto(time - p.at);
        }
    }
}
