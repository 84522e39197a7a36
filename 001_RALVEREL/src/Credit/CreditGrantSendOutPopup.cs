/*
 * Send-out popup for one member: a single row is built from the profile in the popup parameters,
 * and the keypad value is sent to that member through an agent send-out request. The keypad limit
 * comes from CreditSendOutPopup's balance split.
 */
using System.Collections.Generic;
using static RALVEREL.lcs;

namespace RALVEREL.Credit
{
    public class CreditGrantSendOutPopup : CreditSendOutPopup
    {
        private _s_club_profile _profile;

        public CreditGrantSendOutPopup() : base(PopupController.PopupType.ClubMemberSendOut)
        {
        }

        public override bool ShowPopup()
        {
            // Read before base.ShowPopup; the row is built after it, once _clubNo has been set.
            _profile = (_s_club_profile)_vParam.GetObject("profile");

            base.ShowPopup();

            UpdateItemList();
            // Always reports true, even if the base call returned false.
            return true;
        }

        protected override void OnClickCredit(string text, long value)
        {
            var list = _holder._panel.GetSelectItemList();
            // The request needs exactly one selected id; an unchecked row or an empty list returns
            // without sending.
            if (list == null || list.Count != 1)
                return;

            var req = new _s_club_agent_sendout_claimback_data()
            {
                club_no = _clubNo,
                agent_user_no = list[0],
                club_chip = value
            };
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Send_Out_REQ(req);

            StartCoroutine(ClosePopupRoutine());
        }

        /// <summary>
        /// One row from the profile; with one selected row, CreditSendOutPopup's limit is the whole
        /// club balance split once.
        /// </summary>
        protected void UpdateItemList()
        {
            var list = new List<CreditItem.ItemData>();
            var data = new CreditItem.ItemData()
            {
                _clubNo = _clubNo,
                _userChip = _profile.member_club_balance,
                _userCountry = _profile.member.country_code,
                _userId = _profile.member.user_id,
                _userImg = _profile.member.user_img,
                _userPrevImg = _profile.member.user_img_prev,
                _userMembership = _profile.member.user_membership,
                _userName = _profile.member.user_name,
                _userNo = _profile.member.user_no,
                _userRole = _profile.member.role,
            };
            list.Add(data);
            SetItemData(list);

            UpdateMaxChip();
            UpdateUI();
        }
    }
}
