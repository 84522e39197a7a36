/*
 * Confirms leaving a union: a keypad limited to exactly four digits collects a code, and on
 * completion the club number from the popup parameters and that code are sent as a leave-union
 * request.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Localization;

using Lobby;

namespace RALVEREL
{
    // 연합 탈퇴 확인창 뷰 클래스
	public class Lobby_Club_Union_Leave_Popup : FullPopupMonoBehaviour
	{
		#region Field

        [SerializeField]
        UISimpleKeyPad_Number _keypad;
        int _club_no = 0;

        #endregion

        #region Property

		#endregion

		#region Constuctor

        public Lobby_Club_Union_Leave_Popup() : base(PopupController.PopupType.Union_Leave) { }

        #endregion

        #region Monobehaviour

        override protected void Start()
        {
            base.Start();

            {
                _keypad.max_digit = 4;
                _keypad.min_digit = 4;
                // Registered once in Start, so OnClickLeave fires whenever the keypad reports
                // completion.
                _keypad.onComplete.AddListener(OnClickLeave);
                _keypad.Clear();
            }
        }

		#endregion

		#region Public

		// 팝업 보일때 virtual 필수
        public override bool ShowPopup()
        {
            RectTransform rectTransform_ = this.transform.GetComponent<RectTransform>();
            if (rectTransform_ != null)
            {
                UIUtil.SetOffsets(rectTransform_, 0f, 0f, 0f, 0f);
            }

            // Club number is refreshed on each show, before any keypad completion can send it.
            _club_no = _vParam.GetInt("club_no");

            return true;
        }

        public void OnClickLeave(string text_, long value_)
        {
            // Entries not exactly four characters long get a localized toast and no request.
            if (text_.Length != 4)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_union_no_id"), true);
            
                return;
            }

            // Sends the typed text unchanged.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Leave_Union_REQ(_club_no, text_);
        }

        #endregion

        #region Private

		#endregion
	}
}
