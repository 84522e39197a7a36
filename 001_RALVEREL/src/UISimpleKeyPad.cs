/*
 * Drives an on-screen digit key pad: digit buttons append their index to a string buffer up to a
 * length limit, a back button removes the last digit, and enter or cancel close the pad. Show
 * stores the limit and two callbacks and then activates the object, which runs OnEnable. OnEnable
 * checks those fields, clears the buffer and resets button states, and deactivates the pad again
 * if any field is unset. Each buffer change is reported through the changed callback. OnDisable
 * drops both callbacks, so they must be supplied again before the pad is next enabled.
 * AlwaysEnableKeyPad instead seeds the buffer and sets button states without changing activation.
 */
using System;
using System.Reflection;
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    public class UISimpleKeyPad : MonoBehaviour
    {
        //=============================================================
        [SerializeField] private GGButtonEx[] _key_pad_buttons;
        [SerializeField] private GGButtonEx _back_pad_button;
        [SerializeField] private GGButtonEx _btnEnter;

        /// <summary>
        /// -1 means no limit has been set yet; OnEnable refuses to run while this is zero or below.
        /// </summary>
        private int _max_input_size = -1;
        private string _input_buffer = "";

        private Action<string> _callback_input_changed;
        private Action _callback_input_canceled;

        //=============================================================
        void Start()
        {
            for (int i = 0; i < _key_pad_buttons.Length-1; i++)
            {
                // Copies the loop index so each listener keeps its own digit; capturing i directly
                // would hand every listener the final loop value. The last array element gets no
                // listener here.
                int temp = i;
                _key_pad_buttons[i].onClick.AddListener(() =>
                {
                    SlotInputButton(temp);
                });
            }
        }

        public bool Show(int max_input_size_, Action<string> callback_input_changed_, Action callback_input_canceled_)
        {
            if (0 >= max_input_size_ ||
                null == callback_input_changed_ ||
                null == callback_input_canceled_)
            {
                HSDebug.ErrLog(GetType().Name, "{0} {1} {2} {3}", MethodInfo.GetCurrentMethod().Name, max_input_size_, (null != callback_input_changed_), (null != callback_input_canceled_));
                return false;
            }

            _max_input_size = max_input_size_;
            _callback_input_changed = callback_input_changed_;
            _callback_input_canceled = callback_input_canceled_;

            this.gameObject.SetActive(true);
            return true;
        }

        public bool AlwaysEnableKeyPad(int max_input_size_, string buffer_, Action<string> callback_input_changed_, Action callback_input_canceled_)
        {
            if (0 >= max_input_size_ ||
                null == callback_input_changed_ ||
                null == callback_input_canceled_)
            {
                HSDebug.ErrLog(GetType().Name, "{0} {1} {2} {3}", MethodInfo.GetCurrentMethod().Name, max_input_size_, (null != callback_input_changed_), (null != callback_input_canceled_));
                return false;
            }

            _input_buffer = buffer_;
            _max_input_size = max_input_size_;
            _callback_input_changed = callback_input_changed_;
            _callback_input_canceled = callback_input_canceled_;

            // The button states follow the seeded buffer: a full buffer disables the digits, an
            // empty one disables back, and anything in between enables both. For example, a limit
            // of 4 with "12" takes the middle branch.
            _key_pad_buttons.Last().SetDisable(false);

            if(_input_buffer.Length >= max_input_size_)
            {
                _back_pad_button.SetDisable(false);
                for (int i = 0; i < _key_pad_buttons.Length-1; i++)
                {
                    _key_pad_buttons[i].SetDisable(true);
                }
            }
            else if(_input_buffer.Length <= 0 )
            {
                _back_pad_button.SetDisable(true);
                for (int i = 0; i < _key_pad_buttons.Length - 1; i++)
                {
                    _key_pad_buttons[i].SetDisable(false);
                }
            }
            else
            {
                _back_pad_button.SetDisable(false);
                for (int i = 0; i < _key_pad_buttons.Length - 1; i++)
                {
                    _key_pad_buttons[i].SetDisable(false);
                }
            }

            return true;
        }

        //=============================================================
        public void Close()
        {
            this.gameObject.SetActive(false);
        }

        public void OnEnable()
        {
            if (0 >= _max_input_size ||
                null == _callback_input_changed ||
                null == _callback_input_canceled)
            {
                HSDebug.ErrLog(GetType().Name, "{0} {1} {2} {3}", MethodInfo.GetCurrentMethod().Name, _max_input_size, (null != _callback_input_changed), (null != _callback_input_canceled));
                this.gameObject.SetActive(false);
                return;
            }

            // A buffer seeded earlier is discarded whenever the object becomes enabled.
            _input_buffer = "";

            if(null != _btnEnter)
            {
                _btnEnter.SetDisable(true);
            }   

            _key_pad_buttons.Last().SetDisable(true);
            _back_pad_button.SetDisable(true);
            for (int i = 0; i < _key_pad_buttons.Length-1; i++)
            {
                _key_pad_buttons[i].SetDisable(false);
            }
        }

        public void OnDisable()
        {
            _input_buffer = "";

            if (null != _btnEnter)
            {
                _btnEnter.SetDisable(true);
            }

            _key_pad_buttons.Last().SetDisable(true);
            _back_pad_button.SetDisable(true);

            // With the callbacks cleared, the next OnEnable fails its check unless Show or
            // AlwaysEnableKeyPad supplies new ones; the length limit is kept.
            _callback_input_changed = null;
            _callback_input_canceled = null;
        }

        public void ResetInputBuffer()
        {
            _input_buffer = "";
        }

        //=============================================================
        private void SlotInputButton(int index_)
        {
            if(_key_pad_buttons.Length <= index_)
            {
                return;
            }

            if (_max_input_size <= _input_buffer.Length)
            {
                return;
            }

            // Only indices 0 to 9 become digits. The int is appended as its decimal text, so index
            // 3 turns "12" into "123".
            if (10 <= index_)
            {
                return;
            }

            _input_buffer += index_;
            _callback_input_changed?.Invoke(_input_buffer);

            _back_pad_button.SetDisable(false);

            if (_max_input_size != _input_buffer.Length)
            {
                return;
            }

            // On reaching the limit, for example the fourth digit with a limit of 4, every pad
            // button including the last is disabled and enter becomes available.
            for (int i = 0; i < _key_pad_buttons.Length; i++)
            {
                _key_pad_buttons[i].SetDisable(true);
            }

            if (null != _btnEnter)
            {
                _btnEnter.SetDisable(false);
            }            
        }

        public void OnInputBack()
        {
            if (string.IsNullOrEmpty(_input_buffer))
            {
                return;
            }

            _input_buffer = _input_buffer.Remove(_input_buffer.Length - 1);

            if (0 == _input_buffer.Length)
            {
                _back_pad_button.SetDisable(true);
            }
            // Leaving a full buffer, for example going from 4 digits down to 3 with a limit of 4,
            // reopens the digit buttons and disables enter again; shorter buffers already have
            // them in that state.
            if ((_max_input_size - 1) == _input_buffer.Length)
            {
                if (null != _btnEnter)
                {
                    _btnEnter.SetDisable(true);
                }
                for (int i = 0; i < _key_pad_buttons.Length-1; i++)
                {
                    _key_pad_buttons[i].SetDisable(false);
                }
            }

            _callback_input_changed?.Invoke(_input_buffer);
        }

        public void OnInputCompleted()
        {
            // Completion needs a buffer at least as long as the limit. Deactivating then runs
            // OnDisable, which clears the buffer and the callbacks.
            if (_max_input_size > _input_buffer.Length)
            {
                return;
            }

            _callback_input_changed?.Invoke(_input_buffer);
            this.gameObject.SetActive(false);
        }

        public void OnInputCanceled()
        {
            // Deactivating afterwards also clears the buffer and callbacks through OnDisable.
            _callback_input_canceled?.Invoke();
            this.gameObject.SetActive(false);
        }
    }
}
