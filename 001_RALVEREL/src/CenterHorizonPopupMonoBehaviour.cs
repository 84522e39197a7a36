/*
 * Adds a dim-click close, a LeanSnap close and orientation-based layout to the centered dialog.
 * Start first runs the base cancel and confirm wiring, then hooks the dim button and the snap the
 * same way as the bottom popup. In portrait, with a page UI present, it shifts the rect by the
 * multi-tab height. ShowPopup adds a sound and, in landscape, sets the open animator's target
 * scale to 0.65.
 */
using Lean.Gui;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class CenterHorizonPopupMonoBehaviour : CenterPopupMonoBehaviour
    {
        [SerializeField] private LeanSnap _leanSnap;
        [SerializeField] private Button _dimButton;
        /// <summary>
        /// When false, Start skips the portrait offset change.
        /// </summary>
        [SerializeField] private bool _isTopEmpty = true;
        
        public CenterHorizonPopupMonoBehaviour(PopupController.PopupType type) : base(type)
        {
        }

        protected override void Start()
        {
            base.Start();

            if (_dimButton.IsAssigned())
            {
                _dimButton.onClick.AddListener(OnClickClose);
            }

            if (_leanSnap.IsAssigned())
            {
                _leanSnap.OnMoveEnded.AddListener(_ => { ClosePopup(); });
            }

            var pageUI = GameUIManager.Instance.GetPageUI();
            if (pageUI != null && !App.IsHorizontal() && _isTopEmpty)
            {
                if (DataManager.Instance.GetTable("DisplayInfo") is DataManager.DisplayInfo displayInfo)
                {
                    var rectTransform = transform.GetComponent<RectTransform>();
                    if (rectTransform is null) return;

                    // Example: with a multi-tab height of 100, -100 is passed outside the lobby
                    // layout and 0 inside it. The other offsets are 0.
                    UIUtil.SetOffsets(rectTransform,
                                      0,
                                      pageUI.ISLobbyLayoutActive() ? 0 : -displayInfo._multi_tab_height,
                                      0,
                                      0);
                }
            }
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            
            if (App.IsHorizontal())
            {
                var animator = transform.GetComponent<PopupOpenAnimator>();
                if (animator != null)
                    animator.SetTargetScale(.65f);
            }
            
            return true;
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // With a snap, the close is left to the move-ended listener hooked in Start instead of
            // happening here.
            if (_leanSnap != null)
            {
                _leanSnap.OnSwipeEnd();
            }
            else
            {
                ClosePopup();
            }
        }
    }
}
