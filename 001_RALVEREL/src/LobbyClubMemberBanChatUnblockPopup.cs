/*
 * Shows how long a member's chat ban lasts and lets a manager lift it. ShowPopup reads the club,
 * member and expiry parameters. It then places either the expiry in the given time zone or a
 * permanent label into a localized message. Unblock sends the same chat-block set request as the
 * ban popup with period none. The response clears the marker and closes the popup.
 */
using RALVEREL.club;
using hs_network;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
    public class LobbyClubMemberBanChatUnblockPopup : BottomPopupMonoBehaviour {
        /// <summary>
        /// Rich-text color tag wrapped around the expiry or permanent label before it is formatted
        /// into the localized message.
        /// </summary>
        const string FormatRed = "<color=#ED270C>{0}</color>";
        
        [SerializeField] Text _infoText;
        [SerializeField] Button _buttonUnblock;

        int _clubNo;
        int _memberClubNo;
        long _memberUserNo;
        long _expireTime;
        short _timeZoneMinute;
        
        Marker _marker = new Marker();
        
        public LobbyClubMemberBanChatUnblockPopup() : base( PopupController.PopupType.ClubMemberBanChatUnBlock ) { }

        protected override void Start()
        {
            base.Start();
            
            _buttonUnblock.onClick.AddListener(OnClickUnblock);
        }

        public override void ResDataInfo( pk_encoder pk )
        {
            if (pk is lcs_club.P_Club_Member_Detail_ChatBlock_Set_RES)
            {
                _marker.Unmark();
                OnClickClose();
            }
        }

        public override bool ShowPopup()
        {
            RectTransform componentInChildren = base.transform.GetComponent<RectTransform>();
            if (null != componentInChildren)
            {
                UIUtil.SetOffsets(componentInChildren, 0f, 0f, 0f, 0f);
            }

            _clubNo = _vParam.GetInt( "club_no" );
            _memberClubNo = _vParam.GetInt( "member_club_no" );
            _memberUserNo = _vParam.GetLong( "member_user_no" );
            _expireTime = _vParam.GetLong( "expire_time" );
            // Stored as a short and passed with the server time to convert and label the expiry in
            // that zone.
            _timeZoneMinute = (short)_vParam.GetInt( "time_zone_minute" );

            // An expiry of zero or less is shown as permanent. A positive one is converted from
            // server time by the minute offset, formatted as date and time, and passed through
            // AddString_TimeZoneUTCIf with the same offset.
            if (_expireTime > 0)
            {
                _infoText.text = string.Format(
                    LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_chat_ban_unblock_info").ParceNewLine(),
                    string.Format(
                        FormatRed,
                        GlobalTimeManager.AddString_TimeZoneUTCIf(
                            GlobalTimeManager.ToString_YYMMDDHHMM_Dash(
                                GlobalTimeManager.ConvertSVToTimezoneTime( _expireTime, _timeZoneMinute )
                            ),
                            _timeZoneMinute
                        )
                    )
                );
            }
            else
            {
                _infoText.text = string.Format(
                    LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_chat_ban_unblock_info").ParceNewLine(),
                    string.Format( FormatRed, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_permanent") )
                );
            }
            
            return true;
        }

        void OnClickUnblock()
        {
            // The marker stops repeated unblock requests until ResDataInfo receives the response.
            if (_marker.Marked) return;
            _marker.Mark();

            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_ChatBlock_Set_REQ(
                _clubNo,
                _memberClubNo,
                _memberUserNo,
                _e_chat_block_period.none
            );
        }
    }
}
