/*
 * A numeric keypad for entering a bet amount, either as an integer or as a decimal with one digit
 * after the point. A caller configures it through Show_Integer_or_decimal, which stores the limits
 * and callbacks and then activates the object, so that OnEnable runs. Key handlers edit the shared
 * _input_buffer and report each change through the changed callback. Completing or cancelling
 * fires its callback and then deactivates the object. OnDisable then clears the buffer and
 * callbacks, so each opening needs a new Show call.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;



namespace RALVEREL
{

	public class UISimpleKeyPad_CustomizeBetting : MonoBehaviour
	{

		// unity editor inspector 사용

		[SerializeField] private GGButtonEx[] _key_pad_buttons;

        /// <summary>
        /// The value -1 marks the keypad as not configured; OnEnable deactivates the keypad while
        /// this is zero or less.
        /// </summary>
        private int _max_input_size = -1;
		private string _input_buffer = "";

		private Action<string> _callback_input_changed = null;
		private Action _callback_input_canceled = null;
		private Action _callback_input_complete = null;

		private bool _is_integer_check = false;


        void Start()
		{
			// Each wired button passes its own array index to SlotInputButton, and that index
			// becomes the appended digit; the copy in index keeps each lambda from sharing the
			// loop variable.
			for (int i = 0; i < _key_pad_buttons.Length - 1; i++)
			{
				int index = i;
				_key_pad_buttons[i].onClick.AddListener(() => { SlotInputButton(index); });
			}
		}

		public bool Show_Integer_or_decimal(int max_input_size_, bool is_integer_, Action<string> callback_input_changed_, Action callback_input_canceled_ ,Action callback_input_complete_)
		{
			// The complete callback may be null, but the changed and cancel callbacks are
			// required.
			if (0 >= max_input_size_ || null == callback_input_changed_ || null == callback_input_canceled_)
			{
				HSDebug.ErrLog( GetType().Name, "{0} {1} {2} {3} {4}",
					MethodBase.GetCurrentMethod().Name,
					max_input_size_,
					callback_input_changed_ != null,
					callback_input_canceled_ != null,
					callback_input_complete_ != null);
				return false;
			}
			_is_integer_check = is_integer_;
			_max_input_size = max_input_size_;
			_callback_input_changed = callback_input_changed_;
			_callback_input_canceled = callback_input_canceled_;
			_callback_input_complete = callback_input_complete_;
			gameObject.SetActive(true);

			return true;
		}

		public void Close()
		{
			gameObject.SetActive(false);
		}

		public void OnEnable()
		{
			// This catches activation without a prior Show call, including reactivation after
			// OnDisable has cleared the callbacks.
			if (0 >= _max_input_size || null == _callback_input_changed || null == _callback_input_canceled)
			{
				HSDebug.ErrLog( GetType().Name, "{0} {1} {2} {3}",
					MethodBase.GetCurrentMethod().Name,
					_max_input_size,
					_callback_input_changed != null,
					_callback_input_canceled != null);
				gameObject.SetActive(false);
				return;
			}
            _input_buffer = "";

			if (_is_integer_check)
			{
				// In integer mode button 10 is disabled.
				_key_pad_buttons[10].SetDisable(true);
			}
			else 
			{
				_key_pad_buttons[10].SetDisable(false);

			}
		}

		public void OnDisable()
		{

			_input_buffer = "";
            _callback_input_changed = null;
            _callback_input_canceled = null;

			
		}

		public void ResetInputBuffer()
        {
			_input_buffer = "";
		}

		private void SlotInputButton(int index_)
		{
			if (_key_pad_buttons.Length <= index_)
			{
				HSDebug.ErrLog(GetType().Name, "{0} {1} {2} {3}",
					MethodBase.GetCurrentMethod().Name,
					_key_pad_buttons.Length, index_, _input_buffer.Length);
				return;
			}
			if (_input_buffer.Length >= _max_input_size)
			{
				return;
			}
			// Only indices 0 to 9 append a digit.
			if (10 <= index_)
			{
				return;
			}
			if (_is_integer_check)
			{
				if (10 == index_) //. check
				{
					return;
				}
			}
			// A leading zero is rejected, so "0" can never start the buffer.
			if (0 == index_)
			{
				if (String.IsNullOrEmpty(_input_buffer)) //check first
				{
					return;
				}
			}
			if (!_is_integer_check)
			{
				int focus_pos = _input_buffer.IndexOf(".", StringComparison.Ordinal);

				if (0 > focus_pos)
				{
					// Without a point, the integer part stops at max-2 characters to leave room
					// for "." and one decimal digit: with max 5, "123" blocks further digits but
					// can still take "." and then "4" to give "123.4".
					if (_input_buffer.Length >= (_max_input_size - 2))
					{
						return;
					}
				}
				else
				{
					// Once a point exists, only one digit may follow it.
					if ((focus_pos + 1) < _input_buffer.Length)
					{
						return;
					}
				}
			}

			// Appending an int appends its decimal text, so "12" plus 3 gives "123".
			_input_buffer += index_;

			if (null != _callback_input_changed)
			{
				_callback_input_changed(_input_buffer);
			}
        }

        public void OnInputDot()
        {
			if (_input_buffer.Length >= _max_input_size)
			{
				HSDebug.ErrLog(GetType().Name, "{0} {1} {2}",
					MethodBase.GetCurrentMethod().Name, _input_buffer.Length, _max_input_size);
				return;
			}

			if (_is_integer_check)
			{
				return;
			}
			// A point needs at least one free slot after it for a decimal digit, and it needs a
			// digit before it.
			if (_input_buffer.Length >= _max_input_size - 1)
			{
				return;
			}
			if(_input_buffer.Length <= 0)
            {
				return;
            }
			if (_input_buffer.Contains("."))
			{
				return;
			}
			_input_buffer += ".";

			if(null != _callback_input_changed)
			{
				_callback_input_changed(_input_buffer);
			}
        }
		public void OnInputBack()
		{
			if(string.IsNullOrEmpty(_input_buffer))
			{
				return;
			}
			_input_buffer = _input_buffer.Remove(_input_buffer.Length-1);

            if (null != _callback_input_changed)
            {
                _callback_input_changed(_input_buffer);
            }
        }

		public void OnInputCompleted()
		{
			// The callbacks run before deactivation because OnDisable clears the buffer and the
			// changed callback.
			if (null != _callback_input_changed)
			{
				_callback_input_changed(_input_buffer);
			}

			if (null != _callback_input_complete)
			{
				_callback_input_complete();
			}
			gameObject.SetActive(false);

		}

		public void OnInputCanceled()
		{
			// The cancel callback is called before SetActive(false), because OnDisable nulls it.
			if (null != _callback_input_canceled)
			{
				_callback_input_canceled();
			}
            gameObject.SetActive(false);
        }
	}
}
