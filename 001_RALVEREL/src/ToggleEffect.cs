/*
 * Implements a sliding on/off switch. A pointer release flips the selected state and tweens a
 * handle along X, and only when the 0.3 s tween completes are the select-change callback and
 * OnClick raised. _on_yn sets the starting state and which pair of handle positions is used.
 * Display and SetSelect place the handle instantly without raising callbacks. A _no_used flag
 * blocks further releases while a tween runs.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;


namespace RALVEREL
{
    public class ToggleEffect : MonoBehaviour 
    {
        [SerializeField]            private RectTransform _handle_obj;

        public UnityEvent OnClick;
        private OnSelectChange _callback_SelectChange;

        /// <summary>
        /// Initial selected state, copied into _selected in Awake; it also picks the pair of handle
        /// positions.
        /// </summary>
        [SerializeField]            private bool _on_yn = true;
        [SerializeField]            public bool interactive = true;
        /// <summary>
        /// Handle X distance: with _on_yn false, the handle sits at +48 when selected and at -48
        /// otherwise.
        /// </summary>
        [SerializeField]            private int off_move_value = 48;

        private UnityEngine.EventSystems.EventTrigger _event_trigger;
        private bool _selected = false;

        /// <summary>
        /// True while the handle tween is running, so releases during it are ignored.
        /// </summary>
        bool _no_used = false;

        public delegate void OnSelectChange(bool selected_);

        public bool IsSelected()
        {
            return _selected;
        }

        public void SetSelectChangeCallback(OnSelectChange callback_SelectChange_)
        {
            _callback_SelectChange = callback_SelectChange_;
        }

        // Use this for initialization. override
        void Awake()
        {
            _event_trigger = transform.GetComponent<EventTrigger>();

            // Registers pointer down and pointer up handlers on the object's EventTrigger, so the
            // object needs that component.
            EventTrigger.Entry entry2 = new EventTrigger.Entry();
            entry2.eventID = EventTriggerType.PointerDown;
            entry2.callback.AddListener((eventData) => { OnPointerDown(); });
            GetComponent<EventTrigger>().triggers.Add(entry2);

            EventTrigger.Entry entry3 = new EventTrigger.Entry();
            entry3.eventID = EventTriggerType.PointerUp;
            entry3.callback.AddListener((eventData) => { OnPointerUp(); });
            GetComponent<EventTrigger>().triggers.Add(entry3);

            _selected = _on_yn;
        }

        // Use this for initialization. override
        void Start()
        {

        }

        void OnDisable()
        {
            // Clears the lock if the object was disabled before the tween's completion ran, so
            // input works again after re-enabling.
            _no_used = false;
        }

        public void OnPointerEnter()
        {
            
        }

        public void OnPointerExit()
        {
            
        }

        public void OnPointerDown()
        {
            
        }

        public void OnPointerUp()
        {
            if(_no_used == true)
                return;

            // A non-interactive toggle ignores releases but still accepts SetSelect.
            if (interactive == false)
                return;

            _selected = !_selected;
            // 움직일 값을 구한다.
            float move_value = 0;

            // Target X: with _on_yn false, +off_move_value when selected and its negative
            // otherwise; with _on_yn true, -off_move_value when selected and -146 otherwise.
            if (_on_yn == false)
            {
                move_value = _selected == true ? off_move_value : -off_move_value;
            }
            else
            {
                move_value = _selected == true ? -off_move_value : -146;
            }

            _no_used = true;
            // The callback receives the already flipped state, and OnClick runs after it.
            _handle_obj.DOLocalMoveX(move_value, 0.3f).SetEase(Ease.InOutCubic).OnComplete(delegate()
            {
                _no_used = false;
                if(null != _callback_SelectChange)
                {
                    _callback_SelectChange.Invoke(_selected);
                }

                if(null != OnClick)
                {
                    OnClick.Invoke();
                }
            });
        }

        public void OnSelect()
        {
            
        }

        void OnEnable()
        {
            Display();   
        }
            

        public void OnDeselect()
        {

        }

        public void OnMouseDrag()
        {
            
        }

        public void OnDrop()
        {
            
        }

        /// <summary>
        /// Snaps the handle to the same positions OnPointerUp tweens to, keeping Y unchanged;
        /// OnEnable uses this to match the handle to the stored state.
        /// </summary>
        void Display()
        {
            if (_on_yn == false)
            {
                _handle_obj.anchoredPosition = new Vector2(_selected == true ? off_move_value : -off_move_value, _handle_obj.anchoredPosition.y);
            }
            else
            {
                _handle_obj.anchoredPosition = new Vector2(_selected == true ? -off_move_value : -146, _handle_obj.anchoredPosition.y);
            }
            
        }

        /// <summary>
        /// Changes state without animation or callbacks, and only when the value differs; it
        /// ignores interactive and the tween lock.
        /// </summary>
        public void SetSelect(bool select_)
        {
            if(_selected != select_)
            {
                _selected = select_;

                Display();
            }
        }
        
        public void SetInteractiveToggle(bool is_on_)
        {
            interactive = is_on_;
        }
    }
}
