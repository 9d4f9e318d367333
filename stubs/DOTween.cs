// Small working replacement for DOTween (namespaces DG.Tweening and DG.Tweening.Core): tweens and
// sequences that interpolate on each engine frame, driven by a hidden component as DOTween is in Unity.
// The settings and sequence calls are instance methods, so they chain without `using DG.Tweening;`.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, OutCubic, OutBack }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast }

    public abstract class Tween
    {
        internal float delay, duration, elapsed;
        internal int loops = 1;
        internal bool active = true, nested;
        /// <summary>
        /// Tweens default to Linear here, whereas DOTween's default ease is OutQuad.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal AnimationCurve curve;
        internal LoopType loopType;
        bool started, complete;
        TweenCallback onPlay, onUpdate, onComplete;

        internal float fullDuration { get { return delay + duration * loops; } }

        public Tween SetDelay(float delay) { this.delay = delay; return this; }
        public Tween SetEase(Ease ease) { this.ease = ease; curve = null; return this; }
        public Tween SetEase(AnimationCurve curve) { this.curve = curve; return this; }
        public Tween SetLoops(int loops, LoopType loopType = LoopType.Restart)
        {
            this.loops = loops;
            this.loopType = loopType;
            return this;
        }
        public Tween OnPlay(TweenCallback action) { onPlay = action; return this; }
        public Tween OnUpdate(TweenCallback action) { onUpdate = action; return this; }
        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

        public void Kill(bool complete = false)
        {
            if (!active) return;
            if (complete) Goto(fullDuration);
            active = false;
        }

        /// <summary>Moves the tween to t seconds after it was started, delay included.</summary>
        internal void Goto(float t)
        {
            if (!active || complete) return;
            elapsed = Math.Min(t, fullDuration);
            if (elapsed < delay) return;
            if (!started)
            {
                started = true;
                Startup();
                onPlay?.Invoke();
            }
            Apply(elapsed - delay);
            onUpdate?.Invoke();
            if (elapsed < fullDuration) return;
            complete = true;
            if (!nested) active = false;
            onComplete?.Invoke();
        }

        internal virtual void Startup() { }
        internal abstract void Apply(float time);
    }

    public class Tweener : Tween
    {
        readonly Action startup;
        readonly Action<float> setter;

        internal Tweener(float duration, Action startup, Action<float> setter)
        {
            this.duration = duration;
            this.startup = startup;
            this.setter = setter;
        }

        internal override void Startup() { startup(); }

        internal override void Apply(float time)
        {
            float p = 1f;
            int loop = loops - 1;
            if (duration > 0)
            {
                loop = Math.Min((int)(time / duration), loops - 1);
                p = Math.Min(1f, (time - loop * duration) / duration);
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) p = 1f - p;
            setter(curve != null ? curve.Evaluate(p) : Evaluate(ease, p));
        }

        static float Evaluate(Ease ease, float p)
        {
            float q = p - 1f;
            switch (ease)
            {
                case Ease.OutCubic: return q * q * q + 1f;
                case Ease.OutBack: return 1f + 2.70158f * q * q * q + 1.70158f * q * q;
                default: return p;
            }
        }
    }

    public sealed class Sequence : Tween
    {
        // Nested tweens and callbacks in the order they were added, each with its start time.
        readonly List<KeyValuePair<float, object>> steps = new List<KeyValuePair<float, object>>();
        readonly HashSet<int> called = new HashSet<int>();
        float lastAppend;

        public Sequence Append(Tween t)
        {
            lastAppend = duration;
            return Insert(duration, t);
        }

        public Sequence Join(Tween t) { return Insert(lastAppend, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            t.nested = true;
            DOTween.tweens.Remove(t);
            steps.Add(new KeyValuePair<float, object>(atPosition, t));
            duration = Math.Max(duration, atPosition + t.fullDuration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            steps.Add(new KeyValuePair<float, object>(duration, callback));
            return this;
        }

        internal override void Apply(float time)
        {
            // At its end the sequence brings every nested tween to its end, whatever the rounding.
            if (time >= duration) time = float.MaxValue;
            for (int i = 0; i < steps.Count && active; i++)
            {
                KeyValuePair<float, object> step = steps[i];
                if (time < step.Key) continue;
                if (step.Value is Tween t) t.Goto(time - step.Key);
                else if (called.Add(i)) ((TweenCallback)step.Value)();
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent runner;

        public static Sequence Sequence() { return Add(new Sequence()); }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            float start = 0;
            return Add(new Tweener(duration, () => start = getter(), p => setter(start + (endValue - start) * p)));
        }

        public static Tweener To(DOGetter<Vector4> getter, DOSetter<Vector4> setter, Vector4 endValue, float duration)
        {
            Vector4 start = default(Vector4);
            return Add(new Tweener(duration, () => start = getter(), p => setter(Vector4.LerpUnclamped(start, endValue, p))));
        }

        public static int KillAll(bool complete = false)
        {
            Tween[] all = tweens.ToArray();
            foreach (Tween t in all) t.Kill(complete);
            tweens.Clear();
            return all.Length;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            if (runner == null) runner = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
            tweens.Add(tween);
            return tween;
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray()) t.Goto(t.elapsed + deltaTime);
            tweens.RemoveAll(t => !t.active);
        }
    }

    internal class DOTweenComponent : MonoBehaviour
    {
        void Update() { DOTween.Update(Time.deltaTime); }
    }

    public static class ShortcutExtensions
    {
        /// <summary>
        /// snapping is ignored here; in DOTween, true rounds the moved values to integers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(duration, () => start = target.localPosition, p => target.localPosition = Vector3.LerpUnclamped(start, endValue, p)));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            float start = 0;
            return DOTween.Add(new Tweener(duration, () => start = target.localPosition.y, p =>
            {
                Vector3 v = target.localPosition;
                target.localPosition = new Vector3(v.x, start + (endValue - start) * p, v.z);
            }));
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 start = Vector3.one;
            return DOTween.Add(new Tweener(duration, () => start = target.localScale, p => target.localScale = Vector3.LerpUnclamped(start, endValue, p)));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// mode is ignored here and the Euler angles are interpolated component by component. Going
        /// from 350 to 10 degrees therefore turns back through 180, where DOTween's Fast mode takes
        /// the short 20-degree way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(duration, () => start = target.localEulerAngles, p => target.localEulerAngles = Vector3.LerpUnclamped(start, endValue, p)));
        }

        /// <summary>Random offsets within strength around the start position, back at the start when done.</summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true)
        {
            Vector3 start = Vector3.zero;
            return DOTween.Add(new Tweener(duration, () => start = target.position, p =>
            {
                float f = p >= 1f ? 0f : fadeOut ? 1f - p : 1f;
                target.position = start + new Vector3(UnityEngine.Random.Range(-strength.x, strength.x) * f, UnityEngine.Random.Range(-strength.y, strength.y) * f, UnityEngine.Random.Range(-strength.z, strength.z) * f);
            }));
        }
    }
}
