/*
 * Full-screen popup closed by a single close button. OnClickClose plays a click sound and starts a
 * coroutine. When a FullScreenPanelOpenAnimator is present, the coroutine waits for its out
 * animation before calling ClosePopup, so the popup is not removed mid-animation. Without the
 * animator it closes at once. Reset looks the button up by its scene path.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class FullPopupMonoBehaviour : BasePopupMonoBehaviour
    {
        [SerializeField] private Button _closeButton;

        protected FullPopupMonoBehaviour(PopupController.PopupType type) : base(type)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        protected virtual void Start()
        {
            _closeButton.onClick.AddListener(OnClickClose);
        }

        protected virtual void Reset()
        {
            if (_closeButton.IsRealNull())
            {
                _closeButton = GameObject.Find("SPanel/FixedWidth/GGTOPUI_basic/GGButtonN").GetComponent<Button>();
            }
        }

        protected virtual IEnumerator ClosePopupRoutine()
        {
            var animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            if (animator != null)
                yield return StartCoroutine(animator.MoveOutFullScreen());

            ClosePopup();
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            StartCoroutine(ClosePopupRoutine());
        }
    }
}
