/*
 * Collects a club ID and an optional referrer ID on a shared on-screen keypad and sends a club
 * search. OnClick chooses which field the keypad edits and gives the keypad that field's current
 * text along with the change and cancel callbacks. is_select_club_id then routes typed text to the
 * right field. After every edit the search button is enabled only when the club ID has exactly six
 * characters and no rejection is set, and HolderCheck swaps each field's placeholder and clear
 * button. Sending clears both fields and points the keypad back at the club ID.
 */
using System.Collections;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Search_Club_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] Text    _input_search_club_id = null;
        [SerializeField] GameObject _clear_club_id_obj = null;

        [SerializeField] Text    _input_referrer_id = null;
        [SerializeField] GameObject _clear_referrer_id_obj = null;
        
        /// <summary>
        /// One keypad serves both fields; is_select_club_id decides which field receives its text.
        /// </summary>
        [SerializeField] UISimpleKeyPad _keypad = null;

        [SerializeField] GGButtonEx _search_club_btn = null;

        [SerializeField] GameObject _club_id_toggle_on_obj = null;
        [SerializeField] GameObject _referrer_id_toggle_on_obj = null;
        
        [SerializeField] GameObject _club_id_holder_obj = null;
        [SerializeField] GameObject _referrer_id_holder_obj = null;
        
        private string _search_name_or_id = "";
        
        /// <summary>
        /// True while the keypad edits the club ID; set by OnClick.
        /// </summary>
        private bool is_select_club_id = true;
        
        /// <summary>
        /// When true, the search button stays disabled whatever is typed.
        /// </summary>
        private bool _searchRejected;

        public Lobby_Search_Club_Popup() : base(PopupController.PopupType.ClubSearch) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rect_transform = this.transform.GetComponent<RectTransform>();
            if (rect_transform) UIUtil.SetOffsets(rect_transform, 0.0f, 0.0f, 0.0f, 0.0f);
            
            OnClick(true);
            // The button starts disabled until six club ID characters are typed.
            _search_club_btn.SetDisable(true);
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public void OnClick(bool is_club_id_)
        {

            // The toggle marks show which field is selected, and exactly one is on.
            if (is_club_id_)
            {
                _club_id_toggle_on_obj.SetActive(true);
                _referrer_id_toggle_on_obj.SetActive(false);
            }
            else
            {
                _club_id_toggle_on_obj.SetActive(false);
                _referrer_id_toggle_on_obj.SetActive(true);
            }

            is_select_club_id = is_club_id_;
            int type = is_club_id_ ? 6 : 8;
            _keypad.AlwaysEnableKeyPad(type, is_select_club_id ? _input_search_club_id.text : _input_referrer_id.text,
                    input_changed, input_canceled);

            // Shows the keypad again if it was hidden.
            if (_keypad.gameObject.activeSelf == false)
            {
                _keypad.gameObject.SetActive(true);
            }

            HolderCheck();
        }
        
        void input_changed(string ids_)
        {
            if (is_select_club_id)
            {
                _input_search_club_id.text = ids_;
            }
            else
            {
                _input_referrer_id.text = ids_;
            }

            // Only the club ID length counts and the referrer may have any length: "12345" keeps
            // the button disabled, "123456" enables it.
            _search_club_btn.SetDisable(_searchRejected || _input_search_club_id.text.Length != 6);
            HolderCheck();
        }

        public void OnDeleteAll(bool is_club_id_)
        {
            if (is_club_id_)
            {
                _input_search_club_id.text = "";
            }
            else
            {
                _input_referrer_id.text = "";    
            }
            // The buffer is reset before OnClick gives the keypad the now-empty text, so the
            // keypad and the field agree.
            _keypad.ResetInputBuffer();
            OnClick(is_club_id_);
            // Clearing does not pass through input_changed, so the button state is worked out
            // again here.
            input_canceled();
        }

        void input_canceled()
        {
            // Cancel applies the same rule as typing: search is on only with exactly six club ID
            // characters and no rejection.
            _search_club_btn.SetDisable(_searchRejected || _input_search_club_id.text.Length != 6);

            HolderCheck();
        }

        public void HolderCheck()
        {
            // An empty field shows its placeholder and hides its clear button; a non-empty one
            // does the reverse.
            bool searchClubObj = _input_search_club_id.text.Length == 0;
            bool referrerObj = _input_referrer_id.text.Length == 0;
            _club_id_holder_obj.SetActive(searchClubObj);
            _clear_club_id_obj.SetActive(!searchClubObj);
            
            _referrer_id_holder_obj.SetActive(referrerObj);
            _clear_referrer_id_obj.SetActive(!referrerObj);
        }

        public void OnRejectSearch()
        {
        }

        public void OnClickSearchClub()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            
            // Only zero-width spaces are trimmed from the ends.
            _search_name_or_id = _input_search_club_id.text.Trim('\u200B');

            if (_input_search_club_id == null || string.IsNullOrEmpty(_search_name_or_id))
            {
                //클럽이름을 입력해 주세요.
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_input_clubname"), true);
                return;
            }

            string referrer_user_id_ = _input_referrer_id.text.Trim('\u200B');
            // An eight-character referrer gets a dash after the fourth character, so "ABCD1234"
            // becomes "ABCD-1234"; other lengths, and an empty value, are sent unchanged.
            if (!string.IsNullOrEmpty(referrer_user_id_) && 8 == referrer_user_id_.Length)
            {
                referrer_user_id_ = referrer_user_id_.Insert(4, "-");
            }
            
            //검색요청 날림
            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Join_Search_REQ(_search_name_or_id, referrer_user_id_);
            // Both fields are cleared right after sending, and the search button is disabled until
            // a new club ID is typed.
            _input_referrer_id.text = string.Empty;
            _input_search_club_id.text = string.Empty;
            _search_club_btn.SetDisable(true);
            HolderCheck();
            // Points the keypad back at the club ID field, now empty.
            OnClick(true);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            
            // The popup closes only after the slide-out coroutine ends.
            StartCoroutine(ClosePopupRoutine());
        }
        
        private IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();
            
            if (animator != null)
            {
                // Waits for the slide-out animation; without an animator the popup closes at once.
                yield return StartCoroutine(animator.MoveOutFullScreen());
            }
            
            ClosePopup(false);
        }
    }
}
