/*
 * Shows a suspend-on or suspend-off message for a union member club and either sends the suspend
 * request or closes. ShowPopup reads the acting club, target club and requested state from the
 * popup parameters and picks the message text from that state; closing also updates the club list
 * detail popup's suspend toggle.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Localization;

using Lobby;

namespace RALVEREL
{
	public class Lobby_Club_Union_Suspend_MSG_Popup : BasePopupMonoBehaviour
    {
        #region Field

        [SerializeField]
        Text _msg_text;

        int _club_no = 0;
        int _target_club_no = 0;
        bool _is_on = false;

		#endregion

		#region Property

		#endregion

		#region Constuctor

        public Lobby_Club_Union_Suspend_MSG_Popup() : base(PopupController.PopupType.Union_Suspend_Msg) { }
        
        #endregion

        #region Public

		// 팝업 게이트 I키 얻기 virtual 필수
        public override long onGetGCKey() {	return 0;}

		// 팝업 보일때 virtual 필수
        public override bool ShowPopup()
        {
           RectTransform rectTransform_ =  this.transform.GetComponent<RectTransform>();
            if(rectTransform_ != null)
            {
                UIUtil.SetOffsets(rectTransform_, 0f, 0f, 0f, 0f);
            }

            _club_no = _vParam.GetInt("club_no");
            _target_club_no = _vParam.GetInt("target_club_no");
            // The is_on entry must be a boxed bool; any other value makes the cast throw.
            _is_on = (bool)_vParam.GetObject("is_on");

            _msg_text.text = (_is_on) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("info_union_member_suspend_on").ParceNewLine() : LazySingleton<LocalizationService>.Instance.GetTextByKey("info_union_member_suspend_off").ParceNewLine();

            return true;
        }

		// 팝업이 닫힐때 virtual 필수
        public override void ClosePopup(bool auto_close_ = false)
        {
			base.ClosePopup(auto_close_);
        }

        #endregion

        #region Private

		// 닫기 버튼 클릭
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();

            // Looks up the detail popup by type with key -1; a null result, checked below, skips
            // the toggle update.
            Lobby_Club_Union_Club_List_Detail_Popup popup_ = (Lobby_Club_Union_Club_List_Detail_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.Union_Club_List_Detail, -1L);

            if (popup_ != null)
            {
                // Closing without confirming sets the toggle display to the opposite of the
                // requested state.
                popup_.DispSuspendClubToggle(!_is_on);
            }
        }

        public void OnClickConfirm()
        {
            // Confirm only sends the request with the stored numbers and state; it does not close
            // the popup.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_Suspend_REQ(_club_no, _target_club_no, _is_on);
        }

		#endregion
	}
}
