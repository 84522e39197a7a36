/*
 * Shows a full-screen club notice popup whose club number, notice version, title and body come
 * from the popup parameters. It wires the cancel button to send a user-config request that stores
 * that notice version for the club under the club_notice_popup key.
 */
using System.Security.Cryptography;
using System.Text;
using RALVEREL;
using UnityEngine;

namespace RALVEREL
{
    public class LobbyClubPopupNoticePopup : CenterPopupMonoBehaviour 
    {
        [SerializeField] private UnityEngine.UI.Text _titleText = null;
        [SerializeField] private UnityEngine.UI.Text _contentText = null;

        private int _clubNo = 0;
        private int _noticeVer = -1;

        public LobbyClubPopupNoticePopup():base(PopupController.PopupType.ClubPopupNotice)
        {
        }

        protected override void Start()
        {
            base.Start();
            // Registered in Start, so the listener is added once per popup instance rather than on
            // every ShowPopup.
            _cancelButton.onClick.AddListener(OnClickDontShow);
        }

        public override bool ShowPopup()
        {
            var rectTrnas = transform.GetComponent<RectTransform>();
            if (rectTrnas != null)
                UIUtil.SetOffsets(rectTrnas, 0f,0f,0f,0f);

            _clubNo = _vParam.GetInt("club_no");
            _noticeVer = _vParam.GetInt("notice_ver");
            _titleText.text = _vParam.GetString("title");
            _contentText.text = _vParam.GetString("body");
            return true;
        }

        private void OnClickDontShow()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_User_Config_Set_REQ(_e_user_config.club_notice_popup, _noticeVer.ToString(), _clubNo);
        }
    }
}
