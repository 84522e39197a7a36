/*
 * Confirms removing a club from a union: ShowPopup stores the acting and target club numbers from
 * the popup parameters, and a six-digit keypad's completion sends both with the typed code as a
 * remove-club request.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Localization;

using Lobby;

namespace RALVEREL
{
	// 연합 클럽 해산창 뷰 클래스
	public class Lobby_Club_Union_Removal_Club_Popup : FullPopupMonoBehaviour
    {
		#region Field
        [SerializeField]
        UISimpleKeyPad_Number _keypad;

        int _club_no = 0;
        int _target_club_no = 0;

        #endregion

        #region Property

		#endregion

		#region Constuctor

        public Lobby_Club_Union_Removal_Club_Popup() : base(PopupController.PopupType.Union_Removal_Club) { }

        #endregion

        #region Monobehaviour

        override protected void Start()
        {
            base.Start();


            {
                // Min and max are both 6, so the keypad only completes on exactly six digits;
                // OnClickConfirm relies on this and checks no length itself.
                _keypad.max_digit = 6;
                _keypad.min_digit = 6;
                _keypad.onComplete.AddListener(OnClickConfirm);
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

            _club_no = _vParam.GetInt("club_no");
            // Both numbers are reread on each show, so the request always uses the latest
            // parameters.
            _target_club_no = _vParam.GetInt("target_club_no");

            return true;
        }

        public void OnClickConfirm(string clubId, long value_)
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Remove_Club_REQ(_club_no, _target_club_no, clubId);
        }


        #endregion

        #region Private

		#endregion

    }
}
