using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace RALVEREL
{
    /// <summary>
    /// On/off switch. A press flips it when it is interactive and the check function (if any)
    /// allows the new state; the handle then slides and the change callback and OnClick fire.
    /// A press on a switch that is not interactive only raises OnPointerDownEvent, so the owner
    /// can decide and flip it itself.
    /// </summary>
    public class ToggleEffect2 : MonoBehaviour, IPointerDownHandler
    {
        [SerializeField] private RectTransform _handle_obj;
        [SerializeField] private GameObject _on_obj;
        [SerializeField] private GameObject _off_obj;
        [SerializeField] private float _handle_on_x = 24f;
        [SerializeField] private float _handle_off_x = -24f;
        [SerializeField] private bool _selected = false;
        [SerializeField] public bool interactive = true;

        public UnityEvent OnClick = new UnityEvent();
        public UnityEvent OnPointerDownEvent = new UnityEvent();

        public delegate void OnSelectChange(bool selected_);
        private OnSelectChange _callback_SelectChange;
        private Func<bool, bool> _checkFunc;

        public bool IsSelected() => _selected;

        public void SetSelectChangeCallback(OnSelectChange callback_)
        {
            _callback_SelectChange = callback_;
        }

        /// <summary>Asked with the state a press would set; false refuses the press.</summary>
        public void SetCheckFunc(Func<bool, bool> check_)
        {
            _checkFunc = check_;
        }

        public void SetInteractiveToggle(bool is_on_)
        {
            interactive = is_on_;
        }

        void OnEnable()
        {
            Display(false);
        }

        void IPointerDownHandler.OnPointerDown(PointerEventData eventData)
        {
            OnPointerDown();
        }

        public void OnPointerDown()
        {
            if (!interactive)
            {
                OnPointerDownEvent?.Invoke();
                return;
            }

            bool next = !_selected;
            if (_checkFunc != null && !_checkFunc(next))
                return;

            _selected = next;
            Display(true);
            _callback_SelectChange?.Invoke(_selected);
            OnClick?.Invoke();
        }

        /// <summary>Sets the state without firing the callbacks.</summary>
        public void SetSelect(bool select_)
        {
            if (_selected == select_) return;
            _selected = select_;
            Display(false);
        }

        void Display(bool animate_)
        {
            if (_on_obj != null) _on_obj.SetActive(_selected);
            if (_off_obj != null) _off_obj.SetActive(!_selected);
            if (_handle_obj == null) return;
            float x = _selected ? _handle_on_x : _handle_off_x;
            if (animate_ && gameObject.activeInHierarchy)
                _handle_obj.DOAnchorPosX(x, 0.2f).SetEase(Ease.InOutCubic);
            else
                _handle_obj.anchoredPosition = new Vector2(x, _handle_obj.anchoredPosition.y);
        }
    }
}
