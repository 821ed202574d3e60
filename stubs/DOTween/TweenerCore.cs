// Stand-in for the DOTween tweening library (DG.Tweening.Core, DG.Tweening.Plugins.Options): the
// tween of one value, read and written through a getter and a setter. The stand-in only makes it
// with T1 == T2 (the value and its end value are of one type) and takes no plug-in options.
// Written from the game's calls.
using System;

namespace DG.Tweening.Plugins.Options
{
    /// <summary>No options: the stand-in's tweens are set through the Set* extensions only.</summary>
    public struct NoOptions
    {
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();

    public delegate void DOSetter<in T>(T pNewValue);

    public sealed class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        readonly DOGetter<T1> getter;
        readonly DOSetter<T1> setter;
        readonly Func<T1, T1, float, T1> lerp;
        readonly Func<T1, T1, T1> add;
        T1 startValue;
        T1 endValue;

        /// <param name="lerp">The value between start and end at an eased share (0..1).</param>
        /// <param name="add">A value plus a change, for SetRelative.</param>
        internal TweenerCore(object target, DOGetter<T1> getter, DOSetter<T1> setter, T1 endValue, float duration,
            Func<T1, T1, float, T1> lerp, Func<T1, T1, T1> add)
        {
            this.target = target;
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
            this.lerp = lerp;
            this.add = add;
        }

        /// <summary>
        /// Reads the start. A relative end is added to it; a From tween swaps the two and shows its
        /// start at once.
        /// </summary>
        internal override void Startup()
        {
            T1 current = getter();
            T1 end = isRelative ? add(current, endValue) : endValue;
            if (isFrom)
            {
                startValue = end;
                endValue = current;
                setter(startValue);
            }
            else
            {
                startValue = current;
                endValue = end;
            }
        }

        internal override void Render(float loopTime)
        {
            setter(lerp(startValue, endValue, Eased(loopTime)));
        }
    }
}
