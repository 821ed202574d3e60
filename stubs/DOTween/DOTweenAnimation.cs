// Stand-in for the DOTween Pro component DOTweenAnimation (DG.Tweening): a tween set up on a game
// object in the editor. It makes its tween when the object wakes, from its own settings and on the
// object's transform or graphic; plays it at once unless autoPlay is off; and raises onComplete at
// its end. Written from the game's calls.
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public enum AnimationType
        {
            None,
            Move,
            LocalMove,
            Rotate,
            LocalRotate,
            Scale,
            Color,
            Fade,
        }

        public AnimationType animationType;
        public float delay;
        public float duration = 1f;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        public LoopType loopType;
        public bool isRelative;
        public bool isFrom;
        public bool autoPlay = true;
        public bool autoKill = true;
        public Vector3 endValueV3;
        public float endValueFloat;
        public Color endValueColor = Color.white;
        public UnityEvent onComplete = new UnityEvent();

        [NonSerialized] public Tween tween;

        void Awake()
        {
            Tweener made = Create();
            if (made == null) return;
            made.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetAutoKill(autoKill)
                .OnComplete(() => { if (onComplete != null) onComplete.Invoke(); });
            if (isRelative) made.SetRelative();
            if (isFrom) made.From();
            if (!autoPlay) made.Pause();
            tween = made;
        }

        Tweener Create()
        {
            Graphic graphic = GetComponent<Graphic>();
            switch (animationType)
            {
                case AnimationType.Move: return transform.DOMove(endValueV3, duration);
                case AnimationType.LocalMove: return transform.DOLocalMove(endValueV3, duration);
                case AnimationType.Rotate: return transform.DORotate(endValueV3, duration);
                case AnimationType.LocalRotate: return transform.DOLocalRotate(endValueV3, duration);
                case AnimationType.Scale: return transform.DOScale(endValueV3, duration);
                case AnimationType.Color: return graphic != null ? graphic.DOColor(endValueColor, duration) : null;
                case AnimationType.Fade: return graphic != null ? graphic.DOFade(endValueFloat, duration) : null;
                default: return null;
            }
        }

        public void DOPlayForward()
        {
            if (tween != null) tween.PlayForward();
        }

        public void DOPlayBackwards()
        {
            if (tween != null) tween.PlayBackwards();
        }
    }
}
