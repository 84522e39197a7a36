// Stand-in for DOTween (Demigiant): the DO* shortcut extension methods the game calls on Unity components.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float LerpF(float a, float b, float t) => a + (b - a) * t;
        static Vector2 LerpV2(Vector2 a, Vector2 b, float t) => new Vector2(LerpF(a.x, b.x, t), LerpF(a.y, b.y, t));
        static Vector3 LerpV3(Vector3 a, Vector3 b, float t) => new Vector3(LerpF(a.x, b.x, t), LerpF(a.y, b.y, t), LerpF(a.z, b.z, t));
        static Color LerpC(Color a, Color b, float t) => new Color(LerpF(a.r, b.r, t), LerpF(a.g, b.g, t), LerpF(a.b, b.b, t), LerpF(a.a, b.a, t));

        static float LerpAngle(float a, float b, float t)
        {
            float d = (b - a) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return a + d * t;
        }

        /// <summary>
        /// Every mode except FastBeyond360 takes the shortest path to endValue as an absolute angle
        /// here, and that includes WorldAxisAdd and LocalAxisAdd. In DOTween those two Add modes
        /// instead add endValue to the current rotation.
        /// </summary>
        static Func<Vector3, Vector3, float, Vector3> RotLerp(RotateMode mode)
        {
            if (mode == RotateMode.FastBeyond360) return LerpV3;
            return (a, b, t) => new Vector3(LerpAngle(a.x, b.x, t), LerpAngle(a.y, b.y, t), LerpAngle(a.z, b.z, t));
        }

        static float Snap(float v, bool snapping) => snapping ? (float)Math.Round(v) : v;
        static Vector2 Snap(Vector2 v, bool snapping) => snapping ? new Vector2(Snap(v.x, true), Snap(v.y, true)) : v;
        static Vector3 Snap(Vector3 v, bool snapping) => snapping ? new Vector3(Snap(v.x, true), Snap(v.y, true), Snap(v.z, true)) : v;

        // ---- Transform
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.position, v => target.position = Snap(v, snapping), endValue, duration, LerpV3);

        public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.position.y, v => { Vector3 p = target.position; p.y = Snap(v, snapping); target.position = p; }, endValue, duration, LerpF);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.localPosition, v => target.localPosition = Snap(v, snapping), endValue, duration, LerpV3);

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.localPosition.x, v => { Vector3 p = target.localPosition; p.x = Snap(v, snapping); target.localPosition = p; }, endValue, duration, LerpF);

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.localPosition.y, v => { Vector3 p = target.localPosition; p.y = Snap(v, snapping); target.localPosition = p; }, endValue, duration, LerpF);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => DOTween.To(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, RotLerp(mode));

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
            => DOTween.To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, RotLerp(mode));

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
            => DOTween.To(target, () => target.localScale, v => target.localScale = v, endValue, duration, LerpV3);

        public static Tweener DOScale(this Transform target, float endValue, float duration)
            => target.DOScale(new Vector3(endValue, endValue, endValue), duration);

        // ---- RectTransform
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.anchoredPosition.x, v => { Vector2 p = target.anchoredPosition; p.x = Snap(v, snapping); target.anchoredPosition = p; }, endValue, duration, LerpF);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.anchoredPosition.y, v => { Vector2 p = target.anchoredPosition; p.y = Snap(v, snapping); target.anchoredPosition = p; }, endValue, duration, LerpF);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.sizeDelta, v => target.sizeDelta = Snap(v, snapping), endValue, duration, LerpV2);

        // ---- CanvasGroup, Graphic (Image, Text, MPImage), Image, Slider, ScrollRect
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
            => DOTween.To(target, () => target.alpha, v => target.alpha = v, endValue, duration, LerpF);

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
            => DOTween.To(target, () => target.color.a, v => { Color c = target.color; c.a = v; target.color = c; }, endValue, duration, LerpF);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
            => DOTween.To(target, () => target.color, v => target.color = v, endValue, duration, LerpC);

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            if (endValue > 1f) endValue = 1f; else if (endValue < 0f) endValue = 0f;
            return DOTween.To(target, () => target.fillAmount, v => target.fillAmount = v, endValue, duration, LerpF);
        }

        public static Tweener DOValue(this Slider target, float endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.value, v => target.value = Snap(v, snapping), endValue, duration, LerpF);

        public static Tweener DONormalizedPos(this ScrollRect target, Vector2 endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.normalizedPosition, v => target.normalizedPosition = Snap(v, snapping), endValue, duration, LerpV2);

        public static Tweener DOHorizontalNormalizedPos(this ScrollRect target, float endValue, float duration, bool snapping = false)
            => DOTween.To(target, () => target.horizontalNormalizedPosition, v => target.horizontalNormalizedPosition = Snap(v, snapping), endValue, duration, LerpF);

        // ---- control by target
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        /// <summary>
        /// This stub counts every active tween of the target, including one that is already
        /// playing. DOTween's DOPlay counts only the tweens that the call actually starts.
        /// </summary>
        public static int DOPlay(this Component target)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Snapshot())
                if (ReferenceEquals(t.target, target) && t.active) { t.Play(); n++; }
            return n;
        }

        public static int DORewind(this Component target, bool includeDelay = true)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Snapshot())
                if (ReferenceEquals(t.target, target) && t.active) { t.Rewind(includeDelay); n++; }
            return n;
        }

        public static int DORestart(this Component target, bool includeDelay = true)
        {
            int n = 0;
            foreach (Tween t in TweenManager.Snapshot())
                if (ReferenceEquals(t.target, target) && t.active) { t.Restart(includeDelay); n++; }
            return n;
        }
    }
}
