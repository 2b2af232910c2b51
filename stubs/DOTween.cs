// Stand-in for DOTween (DG.Tweening): colour tweens, sequences and delayed calls, advanced by the engine's frames.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
    public delegate void TweenCallback();

    /// <summary>
    /// This stub has only three eases; DOTween's Ease enum has many more, such as InOutQuad or
    /// OutBounce.
    /// </summary>
    public enum Ease { Linear, InOutSine, OutQuad }
    /// <summary>
    /// This stub lacks DOTween's Incremental loop type.
    /// </summary>
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        public object id;
        internal object target;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType;
        internal float duration, elapsed;
        internal bool killed, unscaled;
        internal TweenCallback onComplete;

        internal abstract void Goto(float position);

        internal float Eased(float p)
        {
            float t = duration > 0 ? Mathf.Clamp01(p / duration) : 1;
            if (ease == Ease.InOutSine) t = -(Mathf.Cos(Mathf.PI * t) - 1) / 2;
            else if (ease == Ease.OutQuad) t = -t * (t - 2);
            return t * duration;
        }

        internal void Update(float dt)
        {
            elapsed += dt;
            bool done = loops >= 0 && elapsed >= duration * loops;
            int loop = done ? loops - 1 : (int)(elapsed / duration);
            float p = done ? duration : elapsed - loop * duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = duration - p;
            Goto(p);
            if (done) Complete();
        }

        internal void Complete()
        {
            killed = true;
            if (onComplete != null) onComplete();
        }
    }

    public class Tweener : Tween
    {
        DOGetter<Color> getter;
        DOSetter<Color> setter;
        Color start, end;
        internal bool started;

        internal Tweener(DOGetter<Color> getter, DOSetter<Color> setter, Color end, float duration)
        {
            this.getter = getter; this.setter = setter; this.end = end; this.duration = duration;
        }

        internal override void Goto(float position)
        {
            if (!started) { start = getter(); started = true; }
            setter(Color.Lerp(start, end, duration > 0 ? Eased(position) / duration : 1));
        }
    }

    public class Sequence : Tween
    {
        readonly List<Tweener> items = new List<Tweener>();
        readonly List<float> starts = new List<float>();

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t)
        {
            DOTween.tweens.Remove(t);
            // Appending a Sequence throws InvalidCastException in this stub, while DOTween accepts
            // any tween, nested sequences included.
            items.Add((Tweener)t);
            starts.Add(duration);
            duration += t.duration;
            return this;
        }

        internal override void Goto(float position)
        {
            float p = Eased(position);
            for (int i = 0; i < items.Count; i++)
                if ((items[i].started || starts[i] <= p) && (p < starts[i] || p > starts[i] + items[i].duration))
                    items[i].Goto(Mathf.Clamp(p - starts[i], 0, items[i].duration));
            for (int i = 0; i < items.Count; i++)
                if (p >= starts[i] && p <= starts[i] + items[i].duration) items[i].Goto(p - starts[i]);
        }
    }

    class DelayedTween : Tween
    {
        internal override void Goto(float position) { }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loops = loops; t.loopType = loopType; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            Tweener t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
            t.target = target;
            return t;
        }

        public static Tweener DOColor(this Light target, Color endValue, float duration)
        {
            Tweener t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
            t.target = target;
            return t;
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            // Here tweens advance on EngineHost.OnFrame and are dropped on OnReset; DOTween runs
            // them from its own hidden component instead.
            EngineHost.OnFrame += Update;
            EngineHost.OnReset += tweens.Clear;
        }

        internal static T Add<T>(T t) where T : Tween { tweens.Add(t); return t; }

        /// <summary>
        /// Only Color tweens can be made here; DOTween's To has overloads for float, int, Vector3
        /// and other types.
        /// </summary>
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return Add(new Tweener(getter, setter, endValue, duration));
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        public static int Kill(object id, bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.killed || !Equals(t.id, id)) continue;
                n++;
                if (complete && t.loops >= 0) Run(t, () => t.Update(float.PositiveInfinity));
                t.killed = true;
                tweens.Remove(t);
            }
            return n;
        }

        static void Update()
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.killed && t.target is Object o && o == null) t.killed = true;
                if (!t.killed) Run(t, () => t.Update(t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
                if (t.killed) tweens.Remove(t);
            }
        }

        static void Run(Tween t, System.Action a)
        {
            try { a(); }
            catch (System.Exception e)
            {
                Debug.LogWarning("DOTween safe mode: tween killed after " + e.GetType().Name + ": " + e.Message);
                t.killed = true;
            }
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            return DOTween.Add(new DelayedTween { duration = delay, onComplete = callback, unscaled = ignoreTimeScale, ease = Ease.Linear });
        }
    }
}
