// Small working replacement for DOTween (DG.Tweening): tweens and sequences that run over game time,
// advanced each frame by one hidden behaviour kept across scene loads. Linear easing.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>
    /// Incremental runs like Restart in this stub, since Goto treats only Yoyo specially. In
    /// DOTween an Incremental loop adds the whole change again on each loop.
    /// </summary>
    public enum LoopType { Restart, Yoyo, Incremental }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool started, completed, hasTarget;
        internal UnityEngine.Object target;
        internal TweenCallback onStart, onComplete;

        internal float FullDuration => loops < 0 ? float.PositiveInfinity : duration * loops;

        internal Tween()
        {
            DOTween.Add(this);
        }

        // Moves this tween to the given time since its start; true once it has finished.
        internal abstract bool Goto(float time);

        internal bool TargetGone => hasTarget && target == null;

        internal void Complete()
        {
            completed = true;
            onComplete?.Invoke();
        }
    }

    public class Tweener : Tween
    {
        internal Action begin;
        internal Action<float> apply;
        internal bool relative;

        internal override bool Goto(float time)
        {
            if (TargetGone) { completed = true; return true; }
            if (!started)
            {
                started = true;
                begin();
                onStart?.Invoke();
            }
            elapsed = time;
            if (duration <= 0 || elapsed >= FullDuration)
            {
                apply(loopType == LoopType.Yoyo && loops % 2 == 0 ? 0f : 1f);
                Complete();
                return true;
            }
            int loop = (int)(elapsed / duration);
            float t = elapsed / duration - loop;
            apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - t : t);
            return false;
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> parts = new List<(float, Tween)>();
        float lastStart;

        internal void Add(Tween tween, bool join)
        {
            DOTween.Remove(tween);
            lastStart = join ? lastStart : parts.Count == 0 ? 0 : parts.Max(p => p.at + p.tween.FullDuration);
            parts.Add((lastStart, tween));
            duration = Math.Max(duration, lastStart + tween.FullDuration);
        }

        internal override bool Goto(float time)
        {
            if (!started)
            {
                started = true;
                onStart?.Invoke();
            }
            elapsed = time;
            foreach (var part in parts)
                if (!part.tween.completed && elapsed >= part.at)
                    part.tween.Goto(elapsed - part.at);
            // A Sequence's own loops and loop type are not played here: it finishes at its
            // duration even after SetLoops, unlike a looping DOTween sequence. Only a parent
            // sequence reads them, through FullDuration.
            if (parts.All(p => p.tween.completed) && elapsed >= duration)
            {
                Complete();
                return true;
            }
            return false;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static GameObject driver;

        internal static void Add(Tween tween)
        {
            running.Add(tween);
            if (driver == null)
            {
                driver = new GameObject("[DOTween]");
                driver.AddComponent<DOTweenComponent>();
                UnityEngine.Object.DontDestroyOnLoad(driver);
            }
        }

        internal static void Remove(Tween tween) => running.Remove(tween);

        internal static void Update(float dt)
        {
            foreach (Tween t in running.ToList())
                if (!t.completed && t.Goto(t.elapsed + dt)) running.Remove(t);
        }

        internal static void Clear() => running.Clear();

        public static Sequence Sequence() => new Sequence();

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            Color from = default;
            return Tweens.Make(null, duration, () => from = getter(), t =>
            {
                Color c = getter();
                c.a = from.a + (endValue - from.a) * t;
                setter(c);
            });
        }
    }

    // The hidden behaviour that advances every tween once a frame.
    public class DOTweenComponent : MonoBehaviour
    {
        void Update() => DOTween.Update(Time.deltaTime);
        void OnDestroy() => DOTween.Clear();
    }

    static class Tweens
    {
        internal static Tweener Make(UnityEngine.Object target, float duration, Action begin, Action<float> apply) =>
            new Tweener { target = target, hasTarget = (object)target != null, duration = duration, begin = begin, apply = apply };

        // A tween between the value when it starts and end (start + end when relative).
        internal static Tweener Value<T>(UnityEngine.Object target, float duration, Func<T> get, Action<T> set, T end,
            Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            T from = default, to = end;
            Tweener tw = null;
            tw = Make(target, duration, () =>
            {
                from = get();
                to = tw.relative ? add(from, end) : end;
            }, t => set(lerp(from, to, t)));
            return tw;
        }

        internal static float Lerp(float a, float b, float t) => a + (b - a) * t;

        internal static Tweener Float(UnityEngine.Object target, float duration, Func<float> get, Action<float> set, float end) =>
            Value(target, duration, get, set, end, Lerp, (a, b) => a + b);

        internal static Tweener Vector(UnityEngine.Object target, float duration, Func<Vector3> get, Action<Vector3> set, Vector3 end) =>
            Value(target, duration, get, set, end, Vector3.Lerp, (a, b) => a + b);

        internal static Tweener Colour(UnityEngine.Object target, float duration, Func<Color> get, Action<Color> set, Color end) =>
            Value(target, duration, get, set, end, Color.Lerp, (a, b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a));

        internal static Color Alpha(Color c, float a) => new Color(c.r, c.g, c.b, a);

        internal static Tweener Jump(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float power, int jumps, float duration) =>
            Value(target, duration, get, set, end, (a, b, t) =>
            {
                Vector3 p = Vector3.Lerp(a, b, t);
                p.y += power * (float)Math.Abs(Math.Sin(Math.PI * jumps * t));
                return p;
            }, (a, b) => a + b);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            Tweens.Float(target, duration, () => target.color.a, a => target.color = Tweens.Alpha(target.color, a), endValue);
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            Tweens.Float(target, duration, () => target.color.a, a => target.color = Tweens.Alpha(target.color, a), endValue);
        public static Tweener DOFade(this AudioSource target, float endValue, float duration) =>
            Tweens.Float(target, duration, () => target.volume, v => target.volume = v, endValue);
        public static Tweener DOPitch(this AudioSource target, float endValue, float duration) =>
            Tweens.Float(target, duration, () => target.pitch, v => target.pitch = v, endValue);
        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration) =>
            Tweens.Colour(target, duration, () => target.color, c => target.color = c, endValue);

        /// <summary>
        /// snapping is ignored by this and the other move and jump shortcuts; DOTween rounds the
        /// tweened values to whole numbers when it is true.
        /// </summary>
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false) =>
            Tweens.Vector(target, duration, () => target.localPosition, v => target.localPosition = v, endValue);
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(target, duration, () => target.localPosition.x, x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z), endValue);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false) =>
            Tweens.Float(target, duration, () => target.localPosition.y, y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue);
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            Tweens.Vector(target, duration, () => target.localScale, v => target.localScale = v, endValue);
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            Tweens.Vector(target, duration, () => target.localEulerAngles, v => target.localRotation = Quaternion.Euler(v), endValue);
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            Tweens.Vector(target, duration, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue);
        public static Tweener DOJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            Tweens.Jump(target, () => target.position, v => target.position = v, endValue, jumpPower, numJumps, duration);
        public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) =>
            Tweens.Jump(target, () => target.localPosition, v => target.localPosition = v, endValue, jumpPower, numJumps, duration);
    }

    public static class TweenSettingsExtensions
    {
        public static T SetLoops<T>(this T t, int loops) where T : Tween => SetLoops(t, loops, LoopType.Restart);
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (t is Tweener tw) tw.relative = true;
            return t;
        }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onStart = action;
            return t;
        }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
        // Tweens start by themselves; Play only returns the tween.
        public static T Play<T>(this T t) where T : Tween => t;
        public static Sequence Append(this Sequence s, Tween t)
        {
            s.Add(t, false);
            return s;
        }
        public static Sequence Join(this Sequence s, Tween t)
        {
            s.Add(t, true);
            return s;
        }
    }
}
