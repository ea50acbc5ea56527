// Stand-in for the DOTween plug-in (DG.Tweening): plain C# tweens played on game time by EngineLoop.Frame; every ease is linear.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this AudioSource target, float endValue, float duration) =>
            new ValueTweener<float>(target, () => target.volume, v => target.volume = v, endValue, duration, Mathf.Lerp, (a, b) => a + b);

        public static Tweener DOFade(this Graphic target, float endValue, float duration) =>
            new ValueTweener<float>(target, () => target.color.a, v => { var c = target.color; c.a = v; target.color = c; },
                endValue, duration, Mathf.Lerp, (a, b) => a + b);

        public static Tweener DOColor(this Graphic target, Color endValue, float duration) =>
            new ValueTweener<Color>(target, () => target.color, v => target.color = v, endValue, duration, Color.Lerp, (a, b) => a + b);

        public static Tweener DOColor(this TMP_Text target, Color endValue, float duration) =>
            DOColor((Graphic)target, endValue, duration);

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            new ValueTweener<Vector3>(target, () => target.position, v => target.position = v, endValue, duration, Vector3.Lerp, (a, b) => a + b);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            new ValueTweener<Vector3>(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, Vector3.Lerp, (a, b) => a + b);

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration) =>
            new ValueTweener<Vector3>(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, LerpAngles, (a, b) => a + b);

        public static Tweener DORotateQuaternion(this Transform target, Quaternion endValue, float duration) =>
            new ValueTweener<Quaternion>(target, () => target.rotation, v => target.rotation = v, endValue, duration, Quaternion.Slerp, (a, b) => b * a);

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration) =>
            new ValueTweener<Vector3>(target, () => target.localScale, v => target.localScale = v, endValue, duration, Vector3.Lerp, (a, b) => a + b);

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration) =>
            new ValueTweener<Vector2>(target, () => target.sizeDelta, v => target.sizeDelta = v, endValue, duration, Vector2.Lerp, (a, b) => a + b);

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration) =>
            new ValueTweener<Vector2>(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration, Vector2.Lerp, (a, b) => a + b);

        /// <summary>
        /// The randomness argument is never used and the shake follows a fixed path, so equal
        /// arguments always move the same way. DOTween uses randomness to pick random shake
        /// directions.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10,
            float randomness = 90f, bool snapping = false, bool fadeOut = true) =>
            new ShakeTweener(target, duration, strength, vibrato, snapping, fadeOut);

        // each angle goes the shorter way round
        private static Vector3 LerpAngles(Vector3 a, Vector3 b, float p) =>
            new Vector3(a.x + DeltaAngle(a.x, b.x) * p, a.y + DeltaAngle(a.y, b.y) * p, a.z + DeltaAngle(a.z, b.z) * p);

        private static float DeltaAngle(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }
    }
}
