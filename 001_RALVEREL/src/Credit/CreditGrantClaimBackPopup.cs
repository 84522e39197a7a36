/*
 * Claim-back popup for one member: the member profile is taken from the popup parameters, a single
 * row is built from it, and the keypad value is claimed back from that member through an agent
 * claim-back request.
 */
using System.Collections.Generic;
using static RALVEREL.lcs;

namespace RALVEREL.Credit
{
    public class CreditGrantClaimBackPopup : CreditClaimBackPopup
    {
        private _s_club_profile _profile;

        public CreditGrantClaimBackPopup() : base(PopupController.PopupType.ClubMemberClaimBack)
        {
        }

        public override bool ShowPopup()
        {
            // The profile is read first, but UpdateItemList runs only after base.ShowPopup,
            // because the base is where _clubNo is read from the parameters.
            _profile = (_s_club_profile)_vParam.GetObject("profile");

            base.ShowPopup();

            UpdateItemList();
            // Returns true whatever base.ShowPopup returned.
            return true;
        }

        protected override void OnClickCredit(string text, long value)
        {
            var list = _holder._panel.GetSelectItemList();
            // Nothing is sent unless exactly one distinct user is selected. With a single row,
            // that means the row must still be checked.
            if (list == null || list.Count != 1)
                return;

            var req = new _s_club_agent_sendout_claimback_data()
            {
                club_no = _clubNo,
                agent_user_no = list[0],
                club_chip = value
            };
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Claim_Back_REQ(req);

            StartCoroutine(ClosePopupRoutine());
        }

        /// <summary>
        /// The single row takes its chip amount from member_club_balance and every other field from
        /// profile.member.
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
