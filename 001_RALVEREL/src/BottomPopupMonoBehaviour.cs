/*
 * Runs a popup anchored at the bottom that closes from a close button or by dragging. Start hooks
 * the button to OnClickClose and the LeanSnap's move-ended event to ClosePopup. OnClickClose plays
 * a click sound and closes directly when there is no snap. With a snap it calls OnSwipeEnd and
 * leaves the close to the move-ended listener.
 */
using Lean.Gui;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class BottomPopupMonoBehaviour : BasePopupMonoBehaviour
    {
        [SerializeField] private Button _closeButton;
        [SerializeField] private LeanSnap _leanSnap;

        public BottomPopupMonoBehaviour(PopupController.PopupType type) : base(type)
        {
        }

        protected virtual void Start()
        {
            if (_closeButton.IsAssigned())
            {
                _closeButton.onClick.AddListener(OnClickClose);
            }

            if (_leanSnap.IsAssigned())
            {
                // The move-ended value is ignored, so any finished snap move closes the popup.
                _leanSnap.OnMoveEnded.AddListener(_ => { ClosePopup(); });
            }
        }

        protected virtual void Reset()
        {
            if (_closeButton.IsRealNull())
            {
                // Reset runs when the component is reset in the editor and fills empty fields from
                // scene objects found by name.
                _closeButton = GameObject.Find("Dim").GetComponent<Button>();
            }

            if (_leanSnap.IsRealNull())
            {
                _leanSnap = GameObject.Find("Drag Box").GetComponent<LeanSnap>();
            }
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (null == _leanSnap)
            {
                ClosePopup();
            }
            else
            {
                _leanSnap.OnSwipeEnd();
            }
        }
    }
}
