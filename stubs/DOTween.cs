// A small working replacement for the DOTween tween library (DG.Tweening), written from the
// game's calls: tweens of a Transform's position and rotation and a RectTransform's anchored
// position, run by the frame loop after the Update calls.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease
    {
        OutQuad, Linear, InOutQuad
    }

    public class Tweener
    {
        internal static readonly List<Tweener> all = new List<Tweener>();
        readonly Transform target;
        readonly Func<Vector3> get;
        readonly Action<Vector3> set;
        readonly float duration;
        Vector3 start;
        Vector3 end;
        float elapsed;
        bool begun;
        bool relative;
        Ease ease;
        GameObject link;

        internal Tweener(Transform target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float duration)
        {
            this.target = target;
            this.get = get;
            this.set = set;
            this.end = end;
            this.duration = duration;
            all.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener SetRelative()
        {
            relative = true;
            return this;
        }

        public Tweener SetLink(GameObject gameObject)
        {
            link = gameObject;
            return this;
        }

        internal static void Kill(Transform target)
        {
            all.RemoveAll(t => ReferenceEquals(t.target, target));
        }

        // In the order they were made, so the newest tween of a target writes last.
        internal static void StepAll(float deltaTime)
        {
            foreach (var t in all.ToArray())
            {
                if (t.target == null || (!(t.link is null) && t.link == null) || !t.Step(deltaTime))
                {
                    all.Remove(t);
                }
            }
        }

        bool Step(float deltaTime)
        {
            if (!begun)
            {
                begun = true;
                start = get();
                if (relative)
                {
                    end = start + end;
                }
            }
            elapsed += deltaTime;
            float t = Math.Min(1f, elapsed / duration);
            switch (ease)
            {
                case Ease.Linear:
                    break;
                case Ease.InOutQuad:
                    t = t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                    break;
                default:
                    t = 1 - (1 - t) * (1 - t);
                    break;
            }
            set(start + (end - start) * t);
            return elapsed < duration;
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            // This tweens transform.position, while DOTween's DOLocalMove tweens localPosition.
            // This stub's Transform has no parent, so the two do not differ here.
            return new Tweener(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            // Each Euler angle is eased as a plain number, so a turn from 350 to 10 degrees runs
            // back through 180. DOTween's default rotate mode takes the shortest way, 20 degrees
            // forward.
            return new Tweener(target, () => target.rotation.eulerAngles, v => target.rotation = new Quaternion(v), endValue, duration);
        }

        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            return new Tweener(target, () => target.anchoredPosition, v => target.anchoredPosition = v, endValue, duration);
        }

        public static void DOKill(this Transform target)
        {
            Tweener.Kill(target);
        }
    }
}

namespace DG.Tweening.Core
{
    // Named by the game's using directive; nothing calls it.
    public delegate T DOGetter<out T>();
}

namespace DG.Tweening.Plugins.Options
{
    // Named by the game's using directive; nothing calls it.
    public struct VectorOptions
    {
    }
}
