// Stand-in for the DOTween tweening library (DG.Tweening): the tween itself. A tween moves a value
// from its start to its end over `duration` seconds of game time, through an ease curve, after an
// optional delay, for a number of loops (-1: forever), forward or backwards; it calls OnComplete
// when it reaches its end and is then killed unless SetAutoKill(false). Sequences place tweens on
// one timeline. Written from the game's calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        OutQuad,
        InCubic,
    }

    public enum LoopType
    {
        Restart,
        Yoyo,
    }

    public enum RotateMode
    {
        /// <summary>Turns by the shortest way to the end rotation.</summary>
        Fast,
        /// <summary>Turns through the euler angles as given, beyond 360 degrees.</summary>
        FastBeyond360,
        /// <summary>Adds the given euler angles about the target's own axes.</summary>
        LocalAxisAdd,
    }

    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true;
        internal bool isRelative;
        internal bool isBackwards;
        internal bool isPlaying = true;
        internal bool active = true;
        internal bool startedUp;
        internal bool complete;
        internal bool inSequence;
        internal float delayElapsed;
        /// <summary>Time played over all loops, from 0 to FullDuration.</summary>
        internal float position;
        internal TweenCallback onComplete;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        /// <summary>Reads the start values; runs once, when the tween first plays.</summary>
        internal abstract void Startup();

        /// <summary>Shows the tween at a time within one loop (0..duration), playing forward.</summary>
        internal abstract void Render(float loopTime);

        /// <summary>Advances a tween that runs on its own by the frame's time.</summary>
        internal void Update(float deltaTime)
        {
            if (!isPlaying) return;
            if (isBackwards)
            {
                if (!startedUp) { isPlaying = false; return; }
                MoveTo(position - deltaTime);
                return;
            }
            if (delayElapsed < delay)
            {
                delayElapsed += deltaTime;
                if (delayElapsed < delay) return;
                deltaTime = delayElapsed - delay;
                delayElapsed = delay;
            }
            MoveTo(position + deltaTime);
        }

        /// <summary>Goes to a time over all loops, shows it, and calls OnComplete on reaching the end.</summary>
        internal void MoveTo(float to)
        {
            float full = FullDuration;
            // An endless tween counts its time in pairs of loops, so that the time keeps its precision.
            if (loops < 0 && duration > 0f && to >= 2f * duration) to -= 2f * duration * Mathf.Floor(to / (2f * duration));
            position = Mathf.Clamp(to, 0f, full);
            if (!startedUp)
            {
                startedUp = true;
                Startup();
            }
            int loop = duration > 0f ? (int)(position / duration) : Math.Max(loops - 1, 0);
            float loopTime = position - loop * duration;
            if (loops >= 0 && loop >= loops)
            {
                loop = loops - 1;
                loopTime = duration;
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) loopTime = duration - loopTime;
            Render(loopTime);

            bool wasComplete = complete;
            complete = position >= full;
            if (!inSequence && (complete || (isBackwards && position <= 0f))) isPlaying = false;
            if (complete && !wasComplete)
            {
                if (onComplete != null) onComplete();
                if (autoKill && !inSequence) Kill();
            }
        }

        /// <summary>The eased share (0..1) of one loop at a time within it.</summary>
        internal float Eased(float loopTime)
        {
            float t = duration > 0f ? loopTime / duration : 1f;
            switch (ease)
            {
                case Ease.OutQuad: return -t * (t - 2f);
                case Ease.InCubic: return t * t * t;
                default: return t;
            }
        }

        public bool IsComplete() { return active && complete; }

        public void PlayForward()
        {
            if (!active) return;
            isBackwards = false;
            isPlaying = true;
        }

        public void PlayBackwards()
        {
            if (!active) return;
            isBackwards = true;
            isPlaying = true;
        }

        /// <summary>Goes back to the start and pauses there.</summary>
        public void Rewind(bool includeDelay = true)
        {
            if (!active) return;
            isPlaying = false;
            isBackwards = false;
            if (includeDelay) delayElapsed = 0f;
            complete = true;
            if (startedUp) MoveTo(0f);
            position = 0f;
            complete = false;
        }

        public void Restart(bool includeDelay = true)
        {
            if (!active) return;
            Rewind(includeDelay);
            isPlaying = true;
        }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete && !float.IsInfinity(FullDuration))
            {
                autoKill = false;
                MoveTo(FullDuration);
            }
            active = false;
            isPlaying = false;
            if (this is Sequence sequence) sequence.KillItems();
            DOTween.Remove(this);
        }
    }

    /// <summary>A tween of one value.</summary>
    public abstract class Tweener : Tween
    {
        internal bool isFrom;
    }

    /// <summary>Tweens placed on one timeline, each from its own insert time.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        float lastTime;

        internal Sequence()
        {
            ease = Ease.Linear;
        }

        /// <summary>Places the tween at the given time; the sequence plays it from then on.</summary>
        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            t.inSequence = true;
            t.isPlaying = false;
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            duration = Math.Max(duration, atPosition + t.delay + t.FullDuration);
            return this;
        }

        internal override void Startup() { }

        internal override void Render(float loopTime)
        {
            float time = duration * Eased(loopTime);
            bool back = time < lastTime;
            lastTime = time;
            for (int i = 0; i < items.Count; i++)
            {
                KeyValuePair<float, Tween> item = items[back ? items.Count - 1 - i : i];
                Tween t = item.Value;
                if (!t.active || (!t.startedUp && time < item.Key)) continue;
                float at = Mathf.Clamp(time - item.Key - t.delay, 0f, t.FullDuration);
                if (!t.startedUp || at != t.position) t.MoveTo(at);
            }
        }

        internal void KillItems()
        {
            foreach (KeyValuePair<float, Tween> item in items) item.Value.active = false;
        }
    }
}
