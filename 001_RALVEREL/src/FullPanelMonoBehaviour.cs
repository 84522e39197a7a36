/*
 * Base for full-screen panels that tracks a focus flag and shows or hides its GameObject. It
 * animates when a FullScreenPanelOpenAnimator sits on the same object. A focus change toggles
 * raycast blocking on the CanvasGroup and fires OnFocused or OnUnfocused only when the flag
 * actually changes. Enter and Exit always set focus first, then return early if the object already
 * has the wanted active state. With an animator, Exit deactivates only when the out animation's
 * end event, hooked in Awake, fires.
 */
using UnityEngine;
using Util;

namespace RALVEREL
{
    [RequireComponent(typeof(CanvasGroup))]
    public abstract class FullPanelMonoBehaviour : BasePanel
    {
        private bool _focused;
        private CanvasGroup _canvasGroup;

        public bool Focused => _focused;
        protected CanvasGroup canvasGroup
        {
            get
            {
                // The group is cached on first use. RequireComponent makes Unity add a CanvasGroup
                // alongside this component.
                if (_canvasGroup.IsAssigned() == false)
                {
                    _canvasGroup = GetComponent<CanvasGroup>();
                }

                return _canvasGroup;
            }
        }

        protected virtual void Awake()
        {
            if (gameObject.TryGetComponent(out FullScreenPanelOpenAnimator animator))
            {
                animator.onOutEnd.AddListener(() => SetActive(false));
            }
        }

        public override void Enter()
        {
            SetFocus(true);
            if (activeSelf)
                return;
            
            base.Enter();

            SetActive(true);

            if (gameObject.TryGetComponent(out FullScreenPanelOpenAnimator animator))
                StartCoroutine(animator.MoveShowFullScreen());
        }

        public override void Exit()
        {
            SetFocus(false);
            if (activeSelf == false)
                return;
            
            base.Exit();

            if (gameObject.TryGetComponent(out FullScreenPanelOpenAnimator animator))
                StartCoroutine(animator.MoveOutFullScreen());
            else
                SetActive(false);
        }

        public void SetFocus(bool focus)
        {
            if (_focused == focus)
                return;

            canvasGroup.blocksRaycasts = focus;

            _focused = focus;
            if (_focused)
                OnFocused();
            else
                OnUnfocused();
        }

        public virtual void Refresh()
        {
        }

        protected virtual void OnFocused()
        {
        }

        protected virtual void OnUnfocused()
        {
        }
    }
}
