// Stand-in for the DOTween tweening library (DG.Tweening): the DO* shortcuts that start a tween of
// a component's value (position, rotation, scale, anchored position, size, field of view, colour,
// alpha, text) from its value when the tween first plays to the given end, and the shortcuts that
// kill or pause the tweens of a component. Written from the game's calls.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            return DOTween.Add(new TweenerCore<T, T, NoOptions>(target, getter, setter, endValue, duration, lerp, add));
        }

        internal static Tweener Make(object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Make(target, getter, setter, endValue, duration, Mathf.LerpUnclamped, (a, b) => a + b);
        }

        internal static Tweener Make(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Make(target, getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b);
        }

        static Tweener Make(object target, DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return Make(target, getter, setter, endValue, duration, Vector2.Lerp, (a, b) => a + b);
        }

        /// <summary>
        /// This stub's DOMove and DOLocalMove take no snapping argument, unlike DOTween's versions,
        /// whose optional snapping flag rounds the tweened position to whole units; DOAnchorPos
        /// below is the one move shortcut here that keeps it.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(x, p.y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, y, p.z);
            }, endValue, duration);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration)
        {
            return Make(target, () => target.localPosition.z, z =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, p.y, z);
            }, endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.rotation, q => target.rotation = q, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, () => target.localRotation, q => target.localRotation = q, endValue, duration, mode);
        }

        static Tweener Rotate(Transform target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration, RotateMode mode)
        {
            switch (mode)
            {
                case RotateMode.FastBeyond360:
                    return Make(target, () => getter().eulerAngles, v => setter(Quaternion.Euler(v)), endValue, duration);
                case RotateMode.LocalAxisAdd:
                    Quaternion start = Quaternion.identity;
                    return Make(target, () =>
                    {
                        start = getter();
                        return Vector3.zero;
                    }, v => setter(start * Quaternion.Euler(v)), endValue, duration);
                default:
                    return Make(target, getter, setter, Quaternion.Euler(endValue), duration, Quaternion.Lerp, (a, b) => a * b);
            }
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Make(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Shakes the local rotation by up to strength degrees, back and forth vibrato times a second,
        /// each swing shorter by up to randomness/180 at random and all fading out, ending where it
        /// began.
        /// </summary>
        public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90)
        {
            int count = Math.Max(2, (int)(vibrato * duration));
            Vector3[] points = new Vector3[count + 1];
            for (int i = 1; i < count; i++)
            {
                float swing = (i % 2 == 1 ? 1f : -1f) * (1f - (float)i / count) * (1f - UnityEngine.Random.Range(0f, randomness / 180f));
                points[i] = strength * swing;
            }
            Quaternion start = Quaternion.identity;
            return Make(target, () =>
            {
                start = target.localRotation;
                return 0f;
            }, p =>
            {
                float at = Mathf.Clamp01(p) * count;
                int i = Math.Min((int)at, count - 1);
                target.localRotation = start * Quaternion.Euler(Vector3.LerpUnclamped(points[i], points[i + 1], at - i));
            }, 1f, duration).SetEase(Ease.Linear);
        }

        /// <param name="snapping">Rounds the position to whole units.</param>
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return Make(target, () => target.anchoredPosition,
                v => target.anchoredPosition = snapping ? new Vector2(Mathf.Round(v.x), Mathf.Round(v.y)) : v, endValue, duration);
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            return Make(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration);
        }

        public static Tweener DOFieldOfView(this Camera target, float endValue, float duration)
        {
            return Make(target, () => target.fieldOfView, v => target.fieldOfView = v, endValue, duration);
        }

        /// <summary>Kills the tweens of the target; complete first moves them to their end.</summary>
        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }

        public static int DOPause(this Component target)
        {
            return DOTween.Pause(target);
        }
    }
}
