/*
 * Shows a found club's details in a join popup and then the server's answer to the join request in
 * the same popup. ShowPopup reads the search response stored under "data", fills whichever text
 * fields and club image are assigned, and puts the popup in its request state with a prefilled
 * message that holds the player's nickname. OnClickJoinClub sends the join request with the
 * trimmed message and the response's referrer id, and Draw_P_Club_Join_RES switches the popup to
 * its result state and records that a join was sent. Closing after a join re-requests the club
 * lobby and closes the search popup before the slide-out and the final close.
 */
using System;
using System.Collections;
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;
using static RALVEREL.lcs_club;

namespace RALVEREL
{
    public class Lobby_Join_Club_Popup : BasePopupMonoBehaviour
    {
        [SerializeField] UIClub _clubImg = null;
        [SerializeField] Text _club_name_text = null;
        [SerializeField] Text _club_no_club_id_text = null;
        [SerializeField] Text _club_user_cnt_text = null;
        [SerializeField] Text _master_name_text = null;
        
        [SerializeField] InputField _join_message_input;
        [SerializeField] GameObject _Information_obj;
        
        [SerializeField] GameObject _auth_message_obj;
        [SerializeField] Text _auth_message_title_text;
        [SerializeField] Text _auth_message_message_text;

        [SerializeField] GameObject buttonJoinObj;
        [SerializeField] GameObject buttonOkObj;

        /// <summary>
        /// Search response read in ShowPopup; the join request later takes the club number and
        /// referrer id from it.
        /// </summary>
        private P_Club_Join_Search_RES _pk;

        /// <summary>
        /// Set only when the join response is drawn; it decides whether closing refreshes the club
        /// lobby.
        /// </summary>
        private bool _joinRequested;

        private string _join_club_memo = "";
        
        public Lobby_Join_Club_Popup() : base(PopupController.PopupType.ClubJoin) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rect_transform = this.transform.GetComponent<RectTransform>();
            // Zero offsets stretch the popup to fill its parent.
            if (rect_transform) UIUtil.SetOffsets(rect_transform, 0.0f, 0.0f, 0.0f, 0.0f);
            
            // The caller must store a P_Club_Join_Search_RES under "data", or the cast throws.
            _pk = (P_Club_Join_Search_RES)_vParam.GetObject("data");

            if(_clubImg.IsAssigned())
            {
                _clubImg.SetClubImg(_pk.club_no, _pk.club_img);
                _clubImg.SetMembershipGrade(_pk.membership_level);
            }

            if (_club_name_text != null)
                _club_name_text.text = _pk.club_name;
            
            if (_club_no_club_id_text != null)
            {
                // An empty or null union name is passed on as null.
                _club_no_club_id_text.text = GlobalFunction.GetClubIDString(_pk.club_id, string.IsNullOrEmpty(_pk.union_name) ? null : _pk.union_name);
            }

            // The formatted count is followed by a space and the localized label.
            if (_club_user_cnt_text != null)
                _club_user_cnt_text.text = GlobalFunction.DisplayNumerical(_pk.club_user_cnt) + " " + LocalizationService.Instance.GetTextByKey("label_club_lobby_players");

            if (_master_name_text != null)
                _master_name_text.text = _pk.master_name;

            // Request state: the join button and info panel are shown, the OK button and result
            // panel hidden; Draw_P_Club_Join_RES flips all four.
            buttonJoinObj.SetActive(true);
            buttonOkObj.SetActive(false);
            
            _Information_obj.SetActive(true);
            _auth_message_obj.SetActive(false);
            // The nickname fills placeholder {0} of the localized template.
            _join_message_input.text = string.Format(LocalizationService.Instance.GetTextByKey("label_join_club_msg"), 
                AccountManager.Instance.GetNickName());

            return true;
        }

        public void Draw_P_Club_Join_RES(P_Club_Join_RES pk)
        {
            _joinRequested = true;

            _Information_obj.SetActive(false);
            _auth_message_obj.SetActive(true);
            
            buttonJoinObj.SetActive(false);
            buttonOkObj.SetActive(true);
            
            // Auto-approved joins show the approved texts and the others show the waiting texts;
            // both pass through ParceNewLine.
            if (pk.is_auto_approve)
            {
                _auth_message_title_text.text = LocalizationService.Instance.GetTextByKey("msg_join_approved1").ParceNewLine();
                _auth_message_message_text.text = LocalizationService.Instance.GetTextByKey("msg_join_approved2").ParceNewLine();
            }
            else
            {
                _auth_message_title_text.text = LocalizationService.Instance.GetTextByKey("msg_join_waiting1").ParceNewLine();
                _auth_message_message_text.text = LocalizationService.Instance.GetTextByKey("msg_join_waiting2").ParceNewLine();
            }
        }

        public void OnClickAuthOK()
        {
            // In the result state, OK closes the popup the same way as the close button.
            OnClickClose();
        }
        public void OnClickJoinClub()
        {
            // A club number of 0 means there is no club to join, so nothing is sent.
            if (_pk.club_no == 0) return;
            
            // Removes only zero-width spaces (U+200B) from both ends; ordinary spaces stay.
            _join_club_memo = _join_message_input.text.Trim('\u200B');

            string referral_code = _pk.referrer_user_id;

            // The network wait indicator is shown before the request goes out and is keyed by this
            // class name.
            FSMonoSingleton<PopupManager>.Instance.ShowLoadingUI_NetworkWait(GetType().Name);
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Join_REQ(_pk.club_no, _join_club_memo, referral_code);
            return;
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (_joinRequested)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Main_Lobby_Start_REQ(0, 0, true);

                // The search popup is closed only if it is currently open.
                Lobby_Search_Club_Popup SearchClubPopup = (Lobby_Search_Club_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubSearch);
                if (null != SearchClubPopup)
                {
                    FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ClubSearch, false);
                }
            }

            // Closing goes through the coroutine so the slide-out finishes before the popup
            // closes.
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
