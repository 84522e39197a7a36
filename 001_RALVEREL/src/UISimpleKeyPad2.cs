/*
 * Drives a numeric keypad panel. Show stores the length limits and callbacks, empties the buffer
 * and refreshes the labels without notifying the caller. Digit buttons wired in Start then append
 * to a string buffer through SlotInputButton. Every edit (digit, back, clear, reset) goes through
 * OnInputChanged, which reports the new text, swaps the placeholder and input labels, and sets the
 * back and enter buttons from the buffer length. OnInputCompleted passes the buffer to the
 * completion callback and may deactivate the object; OnDisable then empties the buffer and drops
 * both notification callbacks, so Show must run again before the next use.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Reflection;
using Util;

namespace RALVEREL
{
    public class UISimpleKeyPad2 : MonoBehaviour
    {
        [SerializeField] Text _title_text;                  // Title 표시용 
    
        [SerializeField] Text _placeholder_text;            // 입력 없을 때 표시용
        [SerializeField] Text _input_text;                  // 입력값      표시용 
    
        [SerializeField] UnityEngine.UI.Button []_key_pad_buttons;        // 숫자 버튼 (0~9, x, ok) 순서대로 배치된 12버튼
        [SerializeField] UnityEngine.UI.Button _back_pad_button;          // Back 버튼 : 한글자씩 지우기
        [SerializeField] UnityEngine.UI.Button []_btnEnter;             // 조건이 되어 활성화 된다.
    
    
        /// <summary>
        /// Minimum length that enables the enter buttons; DispEnter compares it with &lt;=, so the
        /// -1 held before Show enables enter at any length.
        /// </summary>
        private int        _min_input_size = -1;
        /// <summary>
        /// -1 means no upper limit, and SlotInputButton skips its length check in that case.
        /// </summary>
        private int        _max_input_size = -1;
    
        private System.Action<string>       _callback_input_changed;    // 내용이 바뀔때 마다 알려준다. (다 입력 전 경우도 있을수 있으니....)
        private System.Action<string,bool>  _callback_input_complete;   // comp_flag_ 다 입력 했을 경우만 true
        /// <summary>
        /// Optional mapping from the raw digit buffer to the text shown in the input label; when it
        /// is null the buffer is shown as is.
        /// </summary>
        private System.Func<string,string>  _callback_convert_disp;     
        
        /// <summary>
        /// When true, Show activates the object and OnInputCompleted deactivates it; when false the
        /// caller controls visibility.
        /// </summary>
        private bool _auto_hide_yn;
    
        /// <summary>
        /// Raw digits typed so far; only SlotInputButton appends, while Back, Clear, Reset, Show
        /// and OnDisable shorten or empty it.
        /// </summary>
        private string     _input_buffer = "";
    
        void Start()
        {
            // The loop stops one short of the array length, so the last button gets no listener
            // here. Index 10 does get one, but SlotInputButton ignores indices of 10 and above, so
            // only digits 0 to 9 type.
            for(int i=0; i < _key_pad_buttons.Length - 1; i++ )
            {
                int inputIndex = i; // 로컬에 담지 않으면 ContactEvent 걸때의 i 값이 날아감
                _key_pad_buttons[i].onClick.AddListener(() => SlotInputButton(inputIndex));    
            }
        }
        
        public bool Show(  string       title_
                         , string       place_hold_
                         , int          min_input_size_         /* 입력값 최소 */
                         , int          max_input_size_         /* 입력값 최대, -1은 무제한 */
                         , System.Action<string> callback_input_changed_
                         , System.Action<string, bool> callback_input_complete_
                         , System.Func<string,string> callback_convert_disp_
                         , bool         auto_hide_yn_ = true)
        {
            // The fields are set before OnInputChanged so that the label refresh and the button
            // states use the new limits and converter.
            this._max_input_size          = max_input_size_;
            this._min_input_size          = min_input_size_;
            this._callback_input_changed  = callback_input_changed_;
            this._callback_input_complete = callback_input_complete_;
            this._callback_convert_disp   = callback_convert_disp_;
            this._auto_hide_yn            = auto_hide_yn_;
    
            if( _title_text.IsAssigned() ) _title_text.text = title_; // null 체크하면서 할당
            if( _placeholder_text.IsAssigned() ) _placeholder_text.text = place_hold_;
            
            _input_buffer = "";
            // Passing false suppresses the change callback, so opening the pad does not report an
            // empty string to the caller.
            this.OnInputChanged(false);
            
            // Activating the object triggers OnEnable, which refreshes the buttons once more.
            if( _auto_hide_yn )
                this.gameObject.SetActive(true);
            
            return true;
        }
    
        public void Close()    
        {
            this.gameObject.SetActive( false );
        }
        public void OnEnable()
        {
            DispAllBtns();
        }
        public void OnDisable()
        {
            // Emptying the buffer and nulling the callbacks means a hidden panel cannot report old
            // input. The input label text is left unchanged until Show calls OnInputChanged.
            _input_buffer = "";
            DispAllBtns();
            this._callback_input_changed = null;
            this._callback_input_complete = null;
        }
        



        #region #### Implementation #################################################################



        /// <summary>
        /// 입력 버튼 활성화 처리
        /// </summary>
        private void DispAllBtns()
        {
            DispEnter();
            DispBack();
        }
        private void DispBack()
        {
            if( null == this._back_pad_button ) return;
            
            var enable_yn = ( 0 < _input_buffer.Length );
            this._back_pad_button.interactable = enable_yn;
        }
    
        private void DispEnter()
        {
            if( null == this._btnEnter || 0 == this._btnEnter.Length ) return;
            
            // Example: with min 4, "123" gives false and "1234" gives true.
            var enable_yn = (_min_input_size <= _input_buffer.Length ) ? true : false;
            // A single button is toggled through TorlaNia.interactable when that component is
            // present, otherwise shown or hidden. With two or more, index 0 is the disabled look
            // and index 1 the enabled one; further buttons are left untouched.
            if( 1 == this._btnEnter.Length  )
            {
                // 활성 / 비활성
                if( null != this._btnEnter[0].GetComponent<TorlaNia>() )
                    this._btnEnter[0].GetComponent<TorlaNia>().interactable = enable_yn;
                else
                    this._btnEnter[0].gameObject.SetActive( enable_yn );
            }
            else
            {
                // 버튼이 두개면 활성 / 비활성 구조로 사용.
                this._btnEnter[0].gameObject.SetActive( false == enable_yn );
                // The else branch runs only when there are two or more entries, so index 1 exists
                // here.
                this._btnEnter[1].gameObject.SetActive( enable_yn );
            }
        }    
        /// <summary>
        /// 때때로 입력 초기화가 필요
        /// </summary>
        public void ResetInputBuffer()
        {
            // Unlike OnInputClear, this notifies the caller even when the buffer is already empty.
            _input_buffer = "";
            OnInputChanged();
        }
    
        private void SlotInputButton( int index_ )
        {
        // Reflection supplies the method name, which is used only in the error log below.
        var func = MethodBase.GetCurrentMethod();
        
            // Rejects indices outside the button array, logging the method name, button count,
            // index and buffer length.
            if( _key_pad_buttons.Length <= index_ ) 
            {
                HSDebug.ErrLog(this.GetType().Name, "{0} {1} {2} {3}", func.Name, _key_pad_buttons.Length, index_, _input_buffer.Length );
                return;
            }
            // Example: with max 4, the buffer "1237" ignores further presses, while max -1 skips
            // this check entirely.
            if( -1 != _max_input_size && _input_buffer.Length >= _max_input_size )
                return;
            
            // Indices 10 and above neither append nor notify; completion goes through the separate
            // public OnInputCompleted.
            if( 10 <= index_ ) // !! OK 버튼 클릭
                return;            
            
            // Index 7 appends "7", so "123" becomes "1237" before the change callback fires.
            _input_buffer += index_.ToString();
    
            OnInputChanged();
        }
    
        private void OnInputChanged( bool notice_yn_ = true )
        {
            // The callback sees the new buffer before the labels and buttons update.
            if( notice_yn_ ) _callback_input_changed?.Invoke( _input_buffer );
    
            if( 0 == _input_buffer.Length )
            {
                if( _placeholder_text.IsAssigned() ) _placeholder_text.gameObject.SetActive(true);
                // _input_text is used without a null check, so it must be assigned on the
                // component.
                this._input_text.gameObject.SetActive(false);
            }
            else
            {
                if( _placeholder_text.IsAssigned() ) _placeholder_text.gameObject.SetActive(false);
                this._input_text.gameObject.SetActive(true);
                
                // Example: a converter mapping "123" to "***" shows the stars while the buffer
                // keeps the digits.
                if( _callback_convert_disp != null ) _input_text.text = _callback_convert_disp( _input_buffer ); //null 체크후 할당중
                else _input_text.text = _input_buffer;
            }
            
            DispAllBtns();
        }
    
        public void OnInputBack()
        {
            if( string.IsNullOrEmpty(_input_buffer) )
                return;
            // Remove drops the last character, so "1237" becomes "123".
            _input_buffer = _input_buffer.Remove( _input_buffer.Length - 1 );
            OnInputChanged();
        }
        
        public void OnInputClear()
        {
            // An empty buffer returns here without calling the change callback.
            if( string.IsNullOrEmpty(_input_buffer) )
                return;
                
            _input_buffer = "";
            OnInputChanged();
        }
        public void OnInputCompleted()
        {
            // The second argument is the literal false. The callback runs before hiding, because
            // hiding runs OnDisable, which clears the buffer and both callbacks.
            _callback_input_complete?.Invoke( _input_buffer, false );
    
            if( _auto_hide_yn )
                this.gameObject.SetActive(false);
        }    
        #endregion
    }
}
