// Stand-in for the DOTween tweening library (DG.Tweening): DOTween.To, Tween/Tweener with their settings,
// Ease, RotateMode and TweenCallback. Tweens run on the engine's frame clock, through one driver hooked
// into the frame loop. Written from how the project calls it; not DOTween's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG
{
}

namespace DG.Tweening.Core
{
}

namespace DG.Tweening.Plugins.Options
{
}

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate T DOGetter<T>();
    public delegate void DOSetter<T>(T pNewValue);

    /// <summary>
    /// Only six of DOTween's eases exist here; as in DOTween, a tween that is never given an ease
    /// uses OutQuad.
    /// </summary>
    public enum Ease
    {
        Linear,
        InCubic,
        OutQuad,
        InOutQuart,
        InOutBack,
        OutExpo
    }

    public enum RotateMode
    {
        Fast
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static bool hooked;

        /// <summary>Tweens a float from the getter's value at start to endValue.</summary>
        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            FloatTweener t = new FloatTweener();
            t.getter = getter;
            t.setter = setter;
            t.to = endValue;
            t.duration = duration;
            Add(t);
            return t;
        }

        /// <summary>Tweens a float from fromValue to endValue, handing every step to the setter.</summary>
        public static Tweener To(DOSetter<float> setter, float fromValue, float endValue, float duration)
        {
            FloatTweener t = new FloatTweener();
            t.setter = setter;
            t.from = fromValue;
            t.to = endValue;
            t.duration = duration;
            Add(t);
            return t;
        }

        internal static void Add(Tween t)
        {
            if (!hooked)
            {
                hooked = true;
                Engine.EveryFrame(Update);
                Engine.Resetting += Clear;
            }
            active.Add(t);
        }

        static void Clear()
        {
            foreach (Tween t in active) t.killed = true;
            active.Clear();
        }

        internal static int Pause(UnityEngine.Object target)
        {
            int count = 0;
            foreach (Tween t in active)
                if (!t.killed && !t.paused && ReferenceEquals(t.target, target))
                {
                    t.paused = true;
                    count++;
                }
            return count;
        }

        static void Update()
        {
            float dt = Time.deltaTime;
            foreach (Tween t in active.ToArray())
            {
                if (!t.killed) t.Step(dt);
                if (t.killed) active.Remove(t);
            }
        }
    }

    public abstract class Tween
    {
        internal UnityEngine.Object target;
        internal bool hasTarget;
        internal float duration;
        internal float delay;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal bool started;
        internal bool paused;
        internal bool killed;
        internal TweenCallback onComplete;

        public bool IsPlaying() { return !killed && !paused; }

        /// <summary>
        /// Unlike DOTween's Kill(bool complete = false), this takes no argument, so it cannot jump
        /// the tween to its end value. The tween just stops at the next frame step without running
        /// onComplete, which matches DOTween's default.
        /// </summary>
        public void Kill()
        {
            killed = true;
        }

        internal abstract void Begin();
        internal abstract void Apply(float k, bool end);

        internal void Step(float dt)
        {
            if (hasTarget && target == null)
            {
                killed = true;
                return;
            }
            if (paused) return;
            elapsed += dt;
            // The same small tolerance as the engine's timers, so that N frames of deltaTime make N * deltaTime.
            if (elapsed < delay - 1e-4f) return;
            bool done;
            try
            {
                if (!started)
                {
                    started = true;
                    Begin();
                }
                float f = duration <= 0f ? 1f : Math.Max(0f, elapsed - delay) / duration;
                done = elapsed - delay >= duration - 1e-4f;
                Apply(done ? 1f : Eased(ease, f), done);
            }
            catch (Exception)
            {
                // Like DOTween's safe mode: a tween whose target went away is dropped quietly.
                killed = true;
                return;
            }
            if (!done) return;
            killed = true;
            if (onComplete == null) return;
            try { onComplete(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        static float Eased(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InCubic: return t * t * t;
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.InOutQuart:
                    if (t < 0.5f) return 8f * t * t * t * t;
                    float q = 1f - t;
                    return 1f - 8f * q * q * q * q;
                case Ease.InOutBack:
                    const float s = 1.70158f * 1.525f;
                    if (t < 0.5f) return 2f * t * t * ((s + 1f) * 2f * t - s);
                    float b = 2f * t - 2f;
                    return 0.5f * (b * b * ((s + 1f) * b + s) + 2f);
                case Ease.OutExpo: return 1f - (float)Math.Pow(2, -10 * t);
                default: return t;
            }
        }
    }

    public abstract class Tweener : Tween
    {
        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        /// <summary>Independent of Time.timeScale in DOTween; the frame clock here has no scale.</summary>
        public Tweener SetUpdate(bool isIndependentUpdate)
        {
            return this;
        }

        public Tweener SetDelay(float delay)
        {
            this.delay = delay;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            onComplete = action;
            return this;
        }

        internal Tweener SetTarget(UnityEngine.Object target)
        {
            this.target = target;
            hasTarget = true;
            return this;
        }

        internal static float Lerp(float a, float b, float k, bool end)
        {
            return end ? b : a + (b - a) * k;
        }
    }

    sealed class FloatTweener : Tweener
    {
        internal DOGetter<float> getter;
        internal DOSetter<float> setter;
        internal float from, to;
        internal bool snapping;

        internal override void Begin()
        {
            if (getter != null) from = getter();
        }

        internal override void Apply(float k, bool end)
        {
            float v = Lerp(from, to, k, end);
            if (snapping) v = (float)Math.Round(v);
            setter(v);
        }
    }

    sealed class Vector3Tweener : Tweener
    {
        internal DOGetter<Vector3> getter;
        internal DOSetter<Vector3> setter;
        internal Vector3 from, to;

        internal override void Begin()
        {
            from = getter();
        }

        internal override void Apply(float k, bool end)
        {
            setter(new Vector3(Lerp(from.x, to.x, k, end), Lerp(from.y, to.y, k, end), Lerp(from.z, to.z, k, end)));
        }
    }

    /// <summary>Turns the shortest way (RotateMode.Fast) from the rotation at start to the end angles.</summary>
    sealed class RotationTweener : Tweener
    {
        internal DOGetter<Quaternion> getter;
        internal DOSetter<Quaternion> setter;
        internal Quaternion from, to;

        internal override void Begin()
        {
            from = getter();
        }

        internal override void Apply(float k, bool end)
        {
            setter(end ? to : Slerp(from, to, k));
        }

        static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            float wa, wb;
            if (dot > 0.9995f)
            {
                wa = 1f - t;
                wb = t;
            }
            else
            {
                double angle = Math.Acos(dot);
                double sin = Math.Sin(angle);
                wa = (float)(Math.Sin((1 - t) * angle) / sin);
                wb = (float)(Math.Sin(t * angle) / sin);
            }
            Quaternion q = new Quaternion(a.x * wa + b.x * wb, a.y * wa + b.y * wb, a.z * wa + b.z * wb, a.w * wa + b.w * wb);
            float len = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / len, q.y / len, q.z / len, q.w / len);
        }
    }
}
