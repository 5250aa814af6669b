// Stand-in for DOTween's shortcut extension methods (DG.Tweening) on Transform and Material. Each one
// starts a tween bound to its target; a tween whose target is destroyed is dropped. Written from how the
// project calls them; not DOTween's code.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ---- Transform ----

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            // Unlike DOTween's DOMove and DOLocalMove, which take an optional snapping flag, these
            // two have none and never round. The single-axis moves below do take one.
            return Vector(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.localPosition.x,
                x => target.localPosition = new Vector3(x, target.localPosition.y, target.localPosition.z), endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.localPosition.y,
                y => target.localPosition = new Vector3(target.localPosition.x, y, target.localPosition.z), endValue, duration, snapping);
        }

        public static Tweener DOLocalMoveZ(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Float(target, () => target.localPosition.z,
                z => target.localPosition = new Vector3(target.localPosition.x, target.localPosition.y, z), endValue, duration, snapping);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Vector(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Float(target, () => target.localScale.x,
                x => target.localScale = new Vector3(x, target.localScale.y, target.localScale.z), endValue, duration, false);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // The mode argument is ignored. DOTween's RotateMode also has FastBeyond360,
            // WorldAxisAdd and LocalAxisAdd, which this enum lacks.
            return Rotation(target, () => target.rotation, q => target.rotation = q, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotation(target, () => target.localRotation, q => target.localRotation = q, endValue, duration);
        }

        /// <summary>Pauses the tweens of this target; returns how many were paused.</summary>
        public static int DOPause(this Transform target)
        {
            return DOTween.Pause(target);
        }

        // ---- Material ----

        public static Tweener DOFade(this Material target, float endValue, float duration)
        {
            return Float(target, () => target.color.a,
                a => { Color c = target.color; c.a = a; target.color = c; }, endValue, duration, false);
        }

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration)
        {
            return Float(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration, false);
        }

        // ---- helpers ----

        static Tweener Float(Object target, DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, bool snapping)
        {
            FloatTweener t = new FloatTweener();
            t.getter = getter;
            t.setter = setter;
            t.to = endValue;
            t.snapping = snapping;
            t.duration = duration;
            t.SetTarget(target);
            DOTween.Add(t);
            return t;
        }

        static Tweener Vector(Object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            Vector3Tweener t = new Vector3Tweener();
            t.getter = getter;
            t.setter = setter;
            t.to = endValue;
            t.duration = duration;
            t.SetTarget(target);
            DOTween.Add(t);
            return t;
        }

        static Tweener Rotation(Object target, DOGetter<Quaternion> getter, DOSetter<Quaternion> setter, Vector3 endValue, float duration)
        {
            RotationTweener t = new RotationTweener();
            t.getter = getter;
            t.setter = setter;
            t.to = Quaternion.Euler(endValue);
            t.duration = duration;
            t.SetTarget(target);
            DOTween.Add(t);
            return t;
        }
    }
}
