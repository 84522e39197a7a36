/*
 * Asks for the password of a private game. ShowPopup reads the club, tour and table numbers from
 * the popup parameters and hides both error messages. OnClickConfirm sends the typed password with
 * those three numbers in a club check-password request. OnValueChanged hides the errors once there
 * is text and enables confirm only from four characters up. When the FullScreenPanelOpenAnimator
 * component is present, closing first plays its move-out animation, then calls
 * InBoxSystemInfoLockLobby(true) on the main lobby, and then closes.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_PrivateGame_Password_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private InputField _password_inputfield = null;
        [SerializeField]
        private GameObject _err1_obj = null;
        [SerializeField]
        private GameObject _err2_obj = null;
        [SerializeField]
        private Button _confirm_btn = null;

        /// <summary>
        /// All three stay -1 until ShowPopup reads them from the parameters.
        /// </summary>
        private int _club_no = -1;
        private int _tour_no = -1;
        private int _table_no = -1;

        #region 초기화 & 갱신 & 종료
        public Lobby_PrivateGame_Password_Popup()
            : base(PopupController.PopupType.PrivateGame_Password)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            var rt = transform.GetComponent<RectTransform>();
            if (null != rt)
            {
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
            }

            _club_no = _vParam.GetInt("club_no");
            _tour_no = _vParam.GetInt("tour_no");
            _table_no = _vParam.GetInt("table_no");

            ShowErrorMsg(false, false);

            return base.ShowPopup();
        }

        public void ShowErrorMsg(bool err1_yn_ = false, bool err2_yn_ = false)
        {
            // SetActive is called only when the state differs, so repeated calls with the same
            // flags leave the objects alone.
            if (_err1_obj.activeSelf != err1_yn_)
            {
                _err1_obj.SetActive(err1_yn_);
            }

            if (_err2_obj.activeSelf != err2_yn_)
            {
                _err2_obj.SetActive(err2_yn_);
            }
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }
        #endregion

        #region 팝업 자체 버튼 이벤트.
        private System.Collections.IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator gameobj = gameObject.GetComponent<FullScreenPanelOpenAnimator>();

            if (gameobj != null)
            {
                yield return StartCoroutine(gameobj.MoveOutFullScreen());
            }

            // This runs only after the animation finishes. The close path without the animator in
            // OnClickClose skips this call.
            FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().InBoxSystemInfoLockLobby(true);

            ClosePopup();
        }

        /// <summary>
        /// 닫기 버튼 눌렀을 경우.
        /// </summary>
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (null != gameObject.GetComponent<FullScreenPanelOpenAnimator>())
            {
                StartCoroutine(ClosePopupRoutine());
            }
            else
            {
                ClosePopup();
            }
        }
        #endregion

        #region 변할 수 있는 팝업 버튼 이벤트.
        public void OnValueChanged()
        {
            if(!string.IsNullOrEmpty(_password_inputfield.text))
            {
                ShowErrorMsg();
            }

            // Example: "abc" (3 characters) leaves confirm disabled, and "abcd" (4 characters)
            // enables it.
            _confirm_btn.interactable = _password_inputfield.text.Length < 4 ? false : true;
        }

        public void OnClickConfirm()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            // An empty field shows the first error and sends nothing. Otherwise the text is sent
            // as typed, with no trimming or hashing.
            if(string.IsNullOrEmpty(_password_inputfield.text))
            {
                ShowErrorMsg(true);
                return;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Check_Password_REQ(_club_no, _tour_no, _table_no, _password_inputfield.text);
        }
        #endregion
    }
}
