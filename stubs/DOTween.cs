// Stand-in for DOTween (DG.Tweening): tweens run on the stand-in's frame clock (PlayerLoop.Tick).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    /// <summary>
    /// This stub has five eases; DOTween has many more.
    /// </summary>
    public enum Ease { OutQuad, Linear, InCirc, OutBack, InOutBack }
    /// <summary>
    /// Only Fast exists here; DOTween also has FastBeyond360, WorldAxisAdd and LocalAxisAdd.
    /// </summary>
    public enum RotateMode { Fast }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, delay, elapsed;
        internal bool started, unscaled, dead;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal Func<Action<float>> begin;
        internal Action<float> apply;

        internal void Finish()
        {
            dead = true;
            try { onComplete?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
        }
    }

    public class Tweener : Tween { }

    public static class DOTween
    {
        public static float timeScale = 1;
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween() { PlayerLoop.Tick += Update; }

        internal static Tweener Add(Component target, float duration, Func<Action<float>> begin)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin };
            tweens.Add(t);
            return t;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
            {
                if (t.dead || !ReferenceEquals(t.target, targetOrId)) continue;
                n++;
                if (!complete) { t.dead = true; continue; }
                if (!t.started) { t.started = true; t.apply = t.begin(); }
                t.apply(1);
                t.Finish();
            }
            tweens.RemoveAll(t => t.dead);
            return n;
        }

        static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.dead) continue;
                if (t.target == null) { t.dead = true; continue; }
                float dt = (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime) * timeScale;
                if (!t.started)
                {
                    t.delay -= dt;
                    if (t.delay > 0) continue;
                    dt = -t.delay;
                    t.started = true;
                    t.apply = t.begin();
                }
                t.elapsed += dt;
                float k = t.duration <= 0 ? 1 : Math.Min(t.elapsed / t.duration, 1);
                t.apply(Eval(t.ease, k));
                if (k >= 1) t.Finish();
            }
            tweens.RemoveAll(t => t.dead);
        }

        static float Eval(Ease e, float k)
        {
            const float s = 1.70158f, s2 = s * 1.525f;
            switch (e)
            {
                case Ease.Linear: return k;
                case Ease.InCirc: return 1 - (float)Math.Sqrt(1 - k * k);
                case Ease.OutBack: k -= 1; return k * k * ((s + 1) * k + s) + 1;
                case Ease.InOutBack:
                    k *= 2;
                    if (k < 1) return 0.5f * k * k * ((s2 + 1) * k - s2);
                    k -= 2; return 0.5f * (k * k * ((s2 + 1) * k + s2) + 2);
                default: return k * (2 - k);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }

        internal static Tweener V(Component c, float d, Func<Vector3> get, Action<Vector3> set, Vector3 end)
        {
            return DOTween.Add(c, d, () => { var s = get(); return k => set(s + (end - s) * k); });
        }

        internal static Tweener F(Component c, float d, Func<float> get, Action<float> set, float end)
        {
            return DOTween.Add(c, d, () => { var s = get(); return k => set(s + (end - s) * k); });
        }

        /// <summary>
        /// snapping is ignored here and in the other shortcuts that take it; in DOTween, true
        /// rounds the tweened values to whole numbers.
        /// </summary>
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return V(t, duration, () => t.localPosition, v => t.localPosition = v, endValue);
        }

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return F(t, duration, () => t.localPosition.x, x => { var p = t.localPosition; p.x = x; t.localPosition = p; }, endValue);
        }

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false)
        {
            return F(t, duration, () => t.localPosition.y, y => { var p = t.localPosition; p.y = y; t.localPosition = p; }, endValue);
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false)
        {
            return V(t, duration, () => t.position, v => t.position = v, endValue);
        }

        // Fast: each angle turns the short way round (at most 180 degrees).
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return DOTween.Add(t, duration, () =>
            {
                var s = t.localEulerAngles;
                var d = new Vector3(Turn(endValue.x - s.x), Turn(endValue.y - s.y), Turn(endValue.z - s.z));
                return k => t.localEulerAngles = s + d * k;
            });
        }

        static float Turn(float a)
        {
            a %= 360;
            return a > 180 ? a - 360 : a < -180 ? a + 360 : a;
        }

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return V(t, duration, () => t.localScale, v => t.localScale = v, endValue);
        }

        public static Tweener DOScale(this Transform t, float endValue, float duration)
        {
            return DOScale(t, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform t, float endValue, float duration)
        {
            return F(t, duration, () => t.localScale.x, x => { var p = t.localScale; p.x = x; t.localScale = p; }, endValue);
        }

        public static Tweener DOScaleY(this Transform t, float endValue, float duration)
        {
            return F(t, duration, () => t.localScale.y, y => { var p = t.localScale; p.y = y; t.localScale = p; }, endValue);
        }
    }

    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration, bool snapping = false)
        {
            return ShortcutExtensions.F(t, duration, () => t.anchoredPosition.y, y => { var p = t.anchoredPosition; p.y = y; t.anchoredPosition = p; }, endValue);
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
    }
}
