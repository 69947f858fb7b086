// Stand-in for the DOTween tween library: the runner that moves every live tween on the engine host's frame clock.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class TweenRunner
    {
        static readonly List<Tween> live = new List<Tween>();

        static TweenRunner()
        {
            EngineHost.FrameTick += Tick;
            EngineHost.WorldReset += live.Clear;
        }

        internal static void Add(Tween t) { live.Add(t); }

        internal static void Remove(Tween t) { live.Remove(t); }

        // Tweens made during this frame start moving on the next one.
        static void Tick(float deltaTime, float unscaledDeltaTime)
        {
            foreach (var t in live.ToArray())
            {
                if (t.killed) continue;
                try
                {
                    t.Step(t.unscaled ? unscaledDeltaTime : deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
            live.RemoveAll(t => t.killed);
        }

        // Stops the live tweens of one target, jumping them to their end first when asked.
        internal static int Kill(UnityEngine.Object target, bool complete)
        {
            int count = 0;
            foreach (var t in live.ToArray())
            {
                if (t.killed || !ReferenceEquals(t.target, target)) continue;
                t.Kill(complete);
                count++;
            }
            live.RemoveAll(t => t.killed);
            return count;
        }
    }
}
