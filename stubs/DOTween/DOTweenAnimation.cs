// Stand-in for DOTween Pro's DOTweenAnimation component: one editor-configured tween on its GameObject.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace DG.Tweening
{
    public enum DOTweenAnimationType { None, LocalMove }

    // The settings are what the editor would store; without prefab data they keep these defaults:
    // a "None" animation is a tween of a virtual Vector3 that lasts `duration` (it moves nothing but
    // keeps its timing and callbacks), not played until asked (autoPlay false) and kept after completing.
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id = "";
        public DOTweenAnimationType animationType = DOTweenAnimationType.None;
        public float duration = 1f;
        public float delay;
        public Ease easeType = Ease.OutQuad;
        public int loops = 1;
        /// <summary>
        /// DOTween Pro's component defaults both autoPlay and autoKill to true; here both start
        /// false.
        /// </summary>
        public bool autoPlay;
        public bool autoKill;
        public Vector3 endValueV3;
        public UnityEvent onComplete = new UnityEvent();

        public Tween tween;
        int _playCount = -1;
        Vector3 _virtual;

        void Awake() => CreateTween();

        void CreateTween()
        {
            if (tween != null && tween.active) return;
            Tweener t;
            if (animationType == DOTweenAnimationType.LocalMove)
                t = transform.DOLocalMove(endValueV3, duration);
            else
                t = DOTween.To<Vector3>(null, () => _virtual, v => _virtual = v, endValueV3, duration,
                    (a, b, f) => new Vector3(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.z + (b.z - a.z) * f));
            t.SetTarget(gameObject).SetId(id).SetDelay(delay).SetLoops(loops).SetEase(easeType).SetAutoKill(autoKill)
             .OnComplete(() => onComplete?.Invoke());
            if (!autoPlay) t.Pause();
            tween = t;
        }

        public void DOPlay() => DOTween.Play(gameObject);

        public void DOPlayById(string id) => DOTween.Play(gameObject, id);

        public void DOPlayNext()
        {
            DOTweenAnimation[] anims = GetComponents<DOTweenAnimation>();
            while (_playCount < anims.Length - 1)
            {
                _playCount++;
                DOTweenAnimation anim = anims[_playCount];
                if (anim != null && anim.tween != null && anim.tween.active && !anim.tween.IsPlaying() && !anim.tween.IsComplete())
                {
                    anim.tween.Play();
                    break;
                }
            }
        }

        public void DORewind()
        {
            _playCount = -1;
            foreach (DOTweenAnimation anim in GetComponents<DOTweenAnimation>())
                if (anim.tween != null && anim.tween.active) anim.tween.Rewind();
        }

        public void DORestart()
        {
            foreach (Tween t in GetTweens()) t.Restart();
        }

        public List<Tween> GetTweens()
        {
            var list = new List<Tween>();
            foreach (Tween t in TweenManager.Snapshot())
                if (t.active && ReferenceEquals(t.target, gameObject)) list.Add(t);
            return list;
        }

        void OnDestroy()
        {
            if (tween != null && tween.active) tween.Kill();
        }
    }
}
