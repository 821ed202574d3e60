// Stand-in for the DOTween tweening library (DG.Tweening): the tween manager. It keeps the running
// tweens and advances them by Time.deltaTime each frame from a hidden behaviour on a
// DontDestroyOnLoad object, made again when it was destroyed (as by EngineLoop.Reset, which also
// ends the tweens of the run before). A tween whose target was destroyed is killed, as in the
// library's safe mode; one that throws is killed and the exception logged. Written from the game's
// calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent driver;
        static bool driverMade;

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        public static TweenerCore<Vector2, Vector2, NoOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Add(new TweenerCore<Vector2, Vector2, NoOptions>(null, getter, setter, endValue, duration, Vector2.Lerp, (a, b) => a + b));
        }

        /// <summary>Pauses the tweens of the target; returns how many.</summary>
        public static int Pause(object target)
        {
            int count = 0;
            foreach (Tween t in Of(target))
            {
                if (t.isPlaying) count++;
                t.isPlaying = false;
            }
            return count;
        }

        internal static int Kill(object target, bool complete)
        {
            List<Tween> found = Of(target);
            foreach (Tween t in found) t.Kill(complete);
            return found.Count;
        }

        static List<Tween> Of(object target)
        {
            return tweens.FindAll(t => t.target != null && t.target.Equals(target));
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (driver == null)
            {
                if (driverMade) tweens.Clear();
                driverMade = true;
                GameObject go = new GameObject("[DOTween]");
                go.hideFlags = HideFlags.HideAndDontSave;
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(tween);
            return tween;
        }

        internal static void Remove(Tween tween)
        {
            tweens.Remove(tween);
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active) continue;
                if (t.target is UnityEngine.Object o && o == null)
                {
                    t.Kill();
                    continue;
                }
                try
                {
                    t.Update(deltaTime);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    t.Kill();
                }
            }
        }
    }

    /// <summary>The hidden behaviour that runs the tweens each frame.</summary>
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }
}
