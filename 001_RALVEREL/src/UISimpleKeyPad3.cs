/*
 * Drives a numeric keypad panel whose typed digits live in the public PlainText property. Show
 * stores the length limits and callbacks, clears the text and refreshes the labels silently, and
 * digit buttons wired in Start append through SlotInputButton. Every edit, including an outside
 * call to SetInputBuffer, goes through OnInputChanged, which reports the text, updates the input
 * label and placeholder, and sets the back and enter button states from the text length.
 * OnInputCompleted passes the text to the completion callback and may hide the object; OnDisable
 * then empties the text and drops both notification callbacks, so Show must run again before
 * reuse.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class UISimpleKeyPad3 : MonoBehaviour
    {
        [SerializeField] Text _title_text;                  // Title 표시용 
    
        [SerializeField] Text _placeholder_text;            // 입력 없을 때 표시용
        [SerializeField] Text _input_text;                  // 입력값      표시용 
    
        [SerializeField] UnityEngine.UI.Button []_key_pad_buttons;        // 숫자 버튼 (0~9, x, ok) 순서대로 배치된 12버튼
        [SerializeField] UnityEngine.UI.Button _back_pad_button;          // Back 버튼 : 한글자씩 지우기
        [SerializeField] UnityEngine.UI.Button []_btnEnter;             // 조건이 되어 활성화 된다.
    
    #region pub props
        /// <summary>
        /// Raw digits typed so far. Assigning this directly does not refresh the labels or buttons;
        /// SetInputBuffer does both.
        /// </summary>
        public string     PlainText { get; set; } = "";
    #endregion    
    
        /// <summary>
        /// While this is -1, DispEnter keeps the enter buttons disabled at any length.
        /// </summary>
        private int        _min_input_size = -1;
        /// <summary>
        /// -1 means no upper limit, and SlotInputButton skips its length check in that case.
        /// </summary>
        private int        _max_input_size = -1;
    
        private System.Action<string>       _callback_input_changed;    // 내용이 바뀔때 마다 알려준다. (다 입력 전 경우도 있을수 있으니....)
        private System.Action<string,bool>  _callback_input_complete;   // comp_flag_ 다 입력 했을 경우만 true
        /// <summary>
        /// Optional mapping from PlainText to the text shown in the input label; when it is null
        /// the raw digits are shown.
        /// </summary>
        private System.Func<string,string>  _callback_convert_disp;     
        
        /// <summary>
        /// When true, Show activates the object and OnInputCompleted deactivates it; when false the
        /// caller controls visibility.
        /// </summary>
        private bool _auto_hide_yn;
    
        void Start()
        {
            // The last button gets no listener here, and index 10 appends nothing in
            // SlotInputButton, so only indices 0 to 9 type digits.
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
            // The fields are set before OnInputChanged so that the refresh uses the new limits and
            // converter.
            this._max_input_size          = max_input_size_;
            this._min_input_size          = min_input_size_;
            this._callback_input_changed  = callback_input_changed_;
            this._callback_input_complete = callback_input_complete_;
            this._callback_convert_disp   = callback_convert_disp_;
            this._auto_hide_yn            = auto_hide_yn_;
    
            if( null != this._title_text ) this._title_text.text = title_;
            if( null != this._placeholder_text ) this._placeholder_text.text = place_hold_ ;
    
            PlainText = "";
            // Passing false refreshes the display without reporting the empty text to the change
            // callback.
            this.OnInputChanged(false);
            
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
            // Emptying the text and nulling the callbacks stops a hidden panel from reporting old
            // input; the next Show refreshes the label.
            PlainText = "";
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
            
            var enable_yn = ( 0 < PlainText.Length );
            this._back_pad_button.interactable = enable_yn;
        }
    
        private void DispEnter()
        {
            if( null == this._btnEnter || 0 == this._btnEnter.Length  ) return;
            
            // Enter is enabled only when a minimum is set and reached. With min 4, "123" gives
            // false and "1234" gives true; min -1 gives false at any length.
            var enable_yn = (false == (-1 == _min_input_size || _min_input_size > PlainText.Length));
            // A single button is toggled through TorlaNia.interactable when that component is
            // present, and is otherwise shown or hidden. With two or more buttons, index 0 is the
            // disabled look and index 1 the enabled one.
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
                this._btnEnter[1].gameObject.SetActive( enable_yn );
            }
        }    
        /// <summary>
        /// 때때로 입력 초기화가 필요
        /// </summary>
        public void ResetInputBuffer()
        {
            // Unlike OnInputClear, this notifies the caller even when the text is already empty.
            PlainText = "";
            OnInputChanged();
        }
    
        private void SlotInputButton( int index_ )
        {
        var func = MethodBase.GetCurrentMethod();
        
            // Out-of-range indices are logged with the method name from reflection, the button
            // count, the index and the text length, and are then ignored.
            if( _key_pad_buttons.Length <= index_ ) 
            {
                HSDebug.ErrLog(this.GetType().Name, "{0} {1} {2} {3}", func.Name, _key_pad_buttons.Length, index_, PlainText.Length );
                return;
            }
            // Example: with max 4, "1237" ignores further presses, while max -1 never blocks.
            if( -1 != _max_input_size && PlainText.Length >= _max_input_size )
                return;
            
            if( 10 <= index_ ) // !! OK 버튼 클릭
                return;            
            
            // Index 7 turns "123" into "1237".
            PlainText += index_.ToString();

            OnInputChanged();
        }
        
        /// <summary>
        /// Replaces the whole text and refreshes the labels and buttons; with notice_yn_ false the
        /// change callback is skipped. A null argument makes OnInputChanged throw when it reads the
        /// length.
        /// </summary>
        public void SetInputBuffer( string plain_text_, bool notice_yn_ = true )
        {
            PlainText = plain_text_;
            OnInputChanged(notice_yn_);
        }
        
    
        private void OnInputChanged( bool notice_yn_ = true )
        {
            if( notice_yn_ ) _callback_input_changed?.Invoke( PlainText );
    
            // Unlike visibility, the label text is refreshed at every length, including empty.
            if( _callback_convert_disp != null ) _input_text.text = _callback_convert_disp( PlainText ); //null 체크후 할당중
            else _input_text.text = PlainText;

            if( 0 == PlainText.Length )
            {
                // The placeholder and input labels are swapped only when a placeholder exists;
                // without one, the input label keeps its current active state.
                if( null != this._placeholder_text )
                {
                    this._placeholder_text.gameObject.SetActive(true);
                    this._input_text.gameObject.SetActive(false);
                }
            }
            else
            {
                if( null != this._placeholder_text )
                {
                    this._placeholder_text.gameObject.SetActive(false);
                    this._input_text.gameObject.SetActive(true);
                }
            }

            DispAllBtns();
        }
    
        public void OnInputBack()
        {
            if( string.IsNullOrEmpty(PlainText) )
                return;
            // Remove drops the last character, so "1237" becomes "123".
            PlainText = PlainText.Remove( PlainText.Length - 1 );
            OnInputChanged();
        }
        
        public void OnInputClear()
        {
            // An empty text returns here without calling the change callback.
            if( string.IsNullOrEmpty(PlainText) )
                return;
                
            PlainText = "";
            OnInputChanged();
        }
        public void OnInputCompleted()
        {
            // The second argument is the literal false. The callback runs before hiding, because
            // OnDisable then clears the text and both callbacks.
            _callback_input_complete?.Invoke( PlainText, false );
    
            if( _auto_hide_yn )
                this.gameObject.SetActive(false);
        }    

        /// <summary>
        /// 비밀번호 창에서 완전 종료
        /// </summary>
        public void OnInputClose()
        {
            // Hides the object without calling the completion callback; OnDisable still clears the
            // text and the callbacks.
            this.gameObject.SetActive(false);
        }        
    
        #endregion
    }
}
