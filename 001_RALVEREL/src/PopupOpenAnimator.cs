using DG.Tweening;
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Pop-in animator of centred popups: Show grows the object from a small size to its target
    /// scale (1 unless SetTargetScale changed it).
    /// </summary>
    public class PopupOpenAnimator : MonoBehaviour
    {
        [SerializeField] private GameObject _move_obj;
        [SerializeField] private float _duration = 0.2f;

        private float _target_scale = 1f;

        Transform Target => _move_obj != null ? _move_obj.transform : transform;

        public void SetTargetScale(float scale_)
        {
            _target_scale = scale_;
            Target.localScale = Vector3.one * scale_;
        }

        public void Show()
        {
            var t = Target;
            t.localScale = Vector3.one * (_target_scale * 0.8f);
            t.DOScale(_target_scale, _duration).SetEase(Ease.OutBack);
        }
    }
}
