/*
 * Drives a pending union-join popup that shows one received union record in two panels and moves
 * between three panels from button handlers. ShowPopup reads the record from the popup parameters,
 * fills both panels' name, ID and master texts, stores the club number and always starts on panel
 * one. Cancel-application moves to panel two, confirm-third to panel three, and confirm sends a
 * join-cancel request for the stored club number; closing goes through the base popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Localization;
using static RALVEREL.lcs_club;

using Lobby;

namespace RALVEREL
{
	// 가입 대기창 뷰 클래스
	public class Lobby_Club_Union_Join_Pending_Popup : BasePopupMonoBehaviour
	{
		#region Field

        [SerializeField]
        Text _first_create_union_name_text;
        [SerializeField]
        Text _first_create_union_id_text;
        [SerializeField]
        Text _first_create_master_nickname_text;
        [SerializeField]
        Text _second_create_union_name_text;
        [SerializeField]
        Text _second_create_union_id_text;
        [SerializeField]
        Text _second_create_master_nickname_text;

        [SerializeField]
        GameObject _panel_first_obj;
        [SerializeField]
        GameObject _panel_second_obj;
        [SerializeField]
        GameObject _panel_third_obj;

        /// <summary>
        /// Union record taken from the popup parameters in ShowPopup; _club_no is copied from it
        /// for the cancel request.
        /// </summary>
        P_Club_Union_Main_Before_RES _union_main_pk;
        int _club_no = 0;

        #endregion

        #region Property

		#endregion

        #region Constuctor

        public Lobby_Club_Union_Join_Pending_Popup() : base(PopupController.PopupType.Union_Join_Pending) { }

        #endregion

        #region Public

        // 팝업 게이트 I키 얻기 virtual 필수
        public override long onGetGCKey() { return 0; }

        // 팝업 보일때 virtual 필수
        public override bool ShowPopup()
        {
            RectTransform rectTransform_ = this.transform.GetComponent<RectTransform>();
            if (rectTransform_ != null)
            {
                UIUtil.SetOffsets(rectTransform_, 0f, 0f, 0f, 0f);
            }

            // The entry under this key must be a P_Club_Union_Main_Before_RES; any other object
            // type makes the cast throw.
            _union_main_pk = (P_Club_Union_Main_Before_RES)_vParam.GetObject("Club_Union_Main_Before_RES");

            _club_no = _union_main_pk.club_no;

            _first_create_union_name_text.text = _union_main_pk.union_name;
            _first_create_union_id_text.text = GlobalFunction.GetClubIDString(_union_main_pk.uinon_id);
            // Shows the master nickname followed by the master's ID, formatted like the union ID,
            // in grey rich-text color.
            _first_create_master_nickname_text.text = $"{_union_main_pk.master_nickname}<color=#686868>{GlobalFunction.GetClubIDString(_union_main_pk.master_user_id)}</color>";

            _second_create_union_name_text.text = _union_main_pk.union_name;
            _second_create_union_id_text.text = GlobalFunction.GetClubIDString(_union_main_pk.uinon_id);
            _second_create_master_nickname_text.text = $"{_union_main_pk.master_nickname}<color=#686868>{GlobalFunction.GetClubIDString(_union_main_pk.master_user_id)}</color>";

            _second_create_union_name_text.text = _union_main_pk.union_name;

            // Resets to the first panel on every show, so a reopened popup never stays on panel
            // two or three.
            CreateUnionPendingStep1();

            return true;
        }

        /// <summary>
        /// Each step method activates exactly one of the three panels and hides the other two.
        /// </summary>
        public void CreateUnionPendingStep1()
        {
            _panel_first_obj.SetActive(true);
            _panel_second_obj.SetActive(false);
            _panel_third_obj.SetActive(false);
        }

        public void CreateUnionPendingStep2()
        {
            _panel_first_obj.SetActive(false);
            _panel_second_obj.SetActive(true);
            _panel_third_obj.SetActive(false);
        }

        public void CreateUnionPendingStep3()
        {
            _panel_first_obj.SetActive(false);
            _panel_second_obj.SetActive(false);
            _panel_third_obj.SetActive(true);
        }

        // 팝업이 닫힐때 virtual 필수
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            // Only the close button plays the click sound; OnClickCancel closes silently.
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }

        public void OnClickCancelApplication()
        {
            CreateUnionPendingStep2();
        }

        public void OnClickCancel()
        {
            ClosePopup();
        }

        public void OnClickConfirmThird()
        {
            CreateUnionPendingStep3();
        }

        public void OnClickConfirm()
        {
            // The popup stays open and on its current panel after sending.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Join_Cancel_REQ(_club_no);
        }

        #endregion

        #region Private

		#endregion

    }
}
