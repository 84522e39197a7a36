/*
 * Fills one row of the membership gift history from a P_Gift_Membership_Log: the giving admin, the
 * receiving member, the gift time in the club's time zone, and the membership kind with its day
 * count. SetDisp keeps the log in _send_data, then runs the sender, receiver and date steps in
 * order, each reading that stored log.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    /// <summary>
    /// 멤버십 전달 내역
    /// </summary>
    [DisallowMultipleComponent]
    public class Lobby_Club_Admin_MembershipSendHistory_Item : MonoBehaviour
    {
        [SerializeField] private Text _send_membership_date_text;
        [SerializeField] private Text _send_membership_days_text;
        
        // 전달한 사람
        [SerializeField] private UIAvatar _avatarSendUi;
        [SerializeField] private Text _send_user_nickname_text;
        [SerializeField] private Text _send_user_id_text;
        
        // 받은 사람
        [SerializeField] private UIAvatar _avatarRecvUi;
        [SerializeField] private Text _receive_user_nickname_text;
        [SerializeField] private Text _receive_user_id_text;

        [SerializeField] private Image _membershipImg;

        private lcs.P_Gift_Membership_Log _send_data;

        public void SetDisp(int club_no_, lcs.P_Gift_Membership_Log data_, short time_zone_minute_)
        {
            // A null log returns before anything is stored, so the row keeps whatever it showed
            // before.
            if (null == data_)
            {
                return;
            }

            _send_data = data_;

            // Sender and receiver go through the same steps on admin_ud and member_ud, each with
            // its own avatar, nickname and ID widgets.
            SendUserInfo();
            ReceiveUserInfo();
            SetDataInfo(time_zone_minute_);
        }

        private void SendUserInfo()
        {
            // Avatar fallback: user_img if set, else user_img_prev, else the built-in default
            // name.
            string avatar = "avata_02";

            if (!string.IsNullOrEmpty(_send_data.admin_ud.user_img))
            {
                avatar = _send_data.admin_ud.user_img;
            }
            else if (!string.IsNullOrEmpty(_send_data.admin_ud.user_img_prev))
            {
                avatar = _send_data.admin_ud.user_img_prev;
            }

            if (_avatarSendUi.IsAssigned())
            {
                _avatarSendUi.SetAvatar(_send_data.admin_ud.user_name, avatar, _send_data.admin_ud.user_membership);
                _avatarSendUi.SetFlag(_send_data.admin_ud.country_code);
                _avatarSendUi.SetGrade(_send_data.admin_ud.role);
            }

            // Unity's object bool check skips text fields left unassigned in the inspector, so the
            // row still fills with a partial layout.
            if (_send_user_nickname_text)
            {
                _send_user_nickname_text.text = _send_data.admin_ud.user_name;
            }

            if (_send_user_id_text)
            {
                _send_user_id_text.text = GlobalFunction.GetClubIDString(_send_data.admin_ud.user_id, null);
            }
        }

        private void ReceiveUserInfo()
        {
            // Same fallback as the sender, applied to member_ud, the receiving member.
            string avatar = "avata_02";

            if (!string.IsNullOrEmpty(_send_data.member_ud.user_img))
            {
                avatar = _send_data.member_ud.user_img;
            }
            else if (!string.IsNullOrEmpty(_send_data.member_ud.user_img_prev))
            {
                avatar = _send_data.member_ud.user_img_prev;
            }

            if (_avatarRecvUi.IsAssigned())
            {
                _avatarRecvUi.SetAvatar(_send_data.member_ud.user_name, avatar, _send_data.member_ud.user_membership);
                _avatarRecvUi.SetFlag(_send_data.member_ud.country_code);
                _avatarRecvUi.SetGrade(_send_data.member_ud.role);
            }

            if (_receive_user_nickname_text)
            {
                _receive_user_nickname_text.text = _send_data.member_ud.user_name;
            }

            if (_receive_user_id_text)
            {
                _receive_user_id_text.text = GlobalFunction.GetClubIDString(_send_data.member_ud.user_id, null);
            }
        }

        private void SetDataInfo(short time_zone_minute_)
        {
            // The server time is shifted by the club offset in minutes and formatted with dashes.
            // The result is then passed with the same offset to AddString_TimeZoneUTCIf for the
            // UTC label.
            _send_membership_date_text.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(_send_data.time, time_zone_minute_, true)), time_zone_minute_);
			
			// Only platinum gets the color-membership label and icon; every other membership
			// value, not just standard, gets the standard ones. The day count fills the localized
			// format string, and both icons come from the Load atlas.
			if (_e_user_membership.platinum == _send_data.user_membership)
			{
				_send_membership_days_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_color_membership").ParceNewLine(), _send_data.day);
				_membershipImg.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_icn_memberchip_s");
			}
			else
			{
				_send_membership_days_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_color_membership_standard").ParceNewLine(), _send_data.day);
				_membershipImg.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_icn_standard_memberchip_s");
			}
        }
    }
}
