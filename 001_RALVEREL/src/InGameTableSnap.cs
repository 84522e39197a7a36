/*
 * Subclasses ScrollRect to slide the bottom menu open or closed. Drags reach the base ScrollRect
 * only while no snap tween is running and CheckPopup allows it. On drag end, the normalized y
 * position is compared with a threshold to pick a side, and MoveScroll tweens there with DOTween.
 * Opening refreshes the bottom menu and disables the table scroll. Closing re-enables the table
 * scroll and, when asked, tells SmartFocusManager that the action on the active table has ended.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameTableSnap : ScrollRect
    {
        /// <summary>
        /// Normalized y thresholds. While open, a release below _rangeDown keeps the menu open.
        /// While closed, a release below _rangeUp opens it.
        /// </summary>
        [SerializeField] private float _rangeDown;
        [SerializeField] private float _rangeUp;
        [SerializeField] private float _scrollDuration;
        /// <summary>
        /// True means the menu is shown, at normalized y 0.
        /// </summary>
        [SerializeField] private bool  _isDown;
        [SerializeField] private ScrollRect   _tableScroll;
        /// <summary>
        /// The running snap tween. It is cleared by its onKill and in OnDisable, and while it is
        /// set, dragging is blocked.
        /// </summary>
        private Tweener _tweener;

        protected override void Start()
        {
            base.Start();
            // Starts closed, without notifying SmartFocusManager.
            CloseMenu(false);

            FSMonoSingleton<GameUIManager>.Instance.SetTableSnap(this);
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            if (_tweener != null)
            {
                _tweener.Kill();
                _tweener = null;
            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (IsCheckMove == false)
                return;

            base.OnBeginDrag(eventData);
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (IsCheckMove == false)
                return;

            base.OnDrag(eventData);
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (IsCheckMove == false)
                return;

            base.OnEndDrag(eventData);

            // For example, with the menu closed and _rangeUp at 0.8, releasing at y 0.6 gives 0.6
            // < 0.8, so the menu snaps open to y 0.
            var currentNormalizedPosY = normalizedPosition.y;
            if (_isDown)
            {
                MoveScroll(currentNormalizedPosY < _rangeDown, true);
            }
            else
            {
                MoveScroll(currentNormalizedPosY < _rangeUp, true);
            }
        }

        private void MoveScroll(bool isDown, bool checkSmartFocus)
        {
            // isDown targets y 0 (open) and otherwise y 1 (closed). onKill nulls the field, so
            // dragging is allowed again once the tween ends.
            _tweener = this.DONormalizedPos(new Vector2(0, isDown ? 0f : 1), _scrollDuration).SetEase(Ease.OutQuad);
            _tweener.onKill = () => _tweener = null;

            _isDown = isDown;
            // The table's own scroll is disabled while the menu is open.
            _tableScroll.enabled = !_isDown;

            if (isDown)
            {
                FSMonoSingleton<GameUIManager>.Instance.GetBottomMenu().Refresh();
            }
            else
            {
                if(checkSmartFocus == false)
                    return;

                var pageUI        = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
                var activeGC      = pageUI.ActivatedGCIndex;
                var gameTable     = pageUI.GetGameTable(activeGC);
                if (gameTable == null)
                    return;

                if (gameTable.GetTableInfo() != null)
                {
                    var gcKey = gameTable.GetTableInfo().GetGCKey();
                    LazySingleton<SmartFocusManager>.Instance.OnActionEnd(gcKey);
                }
            }
        }

        /// <summary>
        /// Dragging is allowed only with no active tween and with CheckPopup passing.
        /// </summary>
        private bool IsCheckMove => _tweener == null && CheckPopup();

        public bool IsShowMenu => _isDown;

        public void CloseMenu(bool checkSmartFocus)
        {
            MoveScroll(false, checkSmartFocus);
        }

        /// <summary>
        /// Returns false when no table is active or a squeeze popup is open. Returns true when the
        /// top popup is one of the listed types, whatever the popup count. Otherwise returns true
        /// only when no popup is open.
        /// </summary>
        private bool CheckPopup()
        {
            var pageUI      = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
            var activeGC    = pageUI.ActivatedGCIndex;
            if (-1 == activeGC)
                return false;

            var activeTable = pageUI.GetGameTable(activeGC) as NHPLOGameTable;
            var popup       = activeTable.GetTablePopupController();
            var top         = popup.GetTopMostPopup();
            if (top != null)
            {
                switch (top.GetPopupType())
                {
                    case PopupController.PopupType.MessageNotice_PreStart:
                    case PopupController.PopupType.MessageNotice_BreakTime:
                    case PopupController.PopupType.MessageNotice_HandForHand:
                    case PopupController.PopupType.RunItMultiTime:
                    case PopupController.PopupType.AllinInsuranceOpponentPopup:
                    case PopupController.PopupType.InGameBuyInAuthRequestPopup:
                    case PopupController.PopupType.InGameFinalTable:
                        return true;
                    default:
                        break;
                }
            }

            if (activeTable.IsOpenSqueezePopup())
                return false;

            return popup.GetPopupCount() == 0;
        }
    }
}
