/*
 * Counter claim-back popup: a pretest response from the server is turned into one row per listed
 * user, carrying that user's club chip balance. After the rows are set, the keypad limit is
 * recomputed and the texts are refreshed. Finishing on the keypad sends a claim-back request for
 * the selected users and starts closing the popup.
 */
using System.Collections.Generic;
using static RALVEREL.lcs;
using static RALVEREL.lcs_club;

namespace RALVEREL.Credit
{
    public class CreditCounterClaimBackPopup : CreditClaimBackPopup
    {
        public CreditCounterClaimBackPopup() : base(PopupController.PopupType.ClubCounterClaimBack)
        {
        }

        protected override void OnClickCredit(string text, long value)
        {
            // When the holder's all-toggle is selected, chip is sent as 0 instead of the keypad
            // value. Otherwise the typed value goes out unchanged.
            var req = new _s_club_sendout_claimback_data()
            {
                club_no = _clubNo,
                user_no_list = _holder._panel.GetSelectItemList(),
                chip = _holder._allToggle.IsSelected() ? 0 : value
            };
            // The request is sent and closing starts at once; this method does not wait for a
            // reply.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Claim_Back_REQ(req);

            StartCoroutine(ClosePopupRoutine());
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // The base class handles every packet first. Anything other than the pretest response
            // is then ignored here.
            var res = pk as P_Club_Claim_Back_Pretest_RES;
            if (res != null)
            {
                ResItemList(res);
            }
        }

        /// <summary>
        /// Each row's _userChip comes from the user's club_chip. UpdateMaxChip runs before UpdateUI
        /// so the texts reflect the limit for the new list.
        /// </summary>
        public void ResItemList(P_Club_Claim_Back_Pretest_RES res)
        {
            var list = new List<CreditItem.ItemData>();
            foreach (var item in res.list)
            {
                var data = new CreditItem.ItemData()
                {
                    _clubNo = res.club_no,
                    _userChip = item.club_chip,
                    _userCountry = item.ud.country_code,
                    _userId = item.ud.user_id,
                    _userImg = item.ud.user_img,
                    _userPrevImg = item.ud.user_img_prev,
                    _userMembership = item.ud.user_membership,
                    _userName = item.ud.user_name,
                    _userNo = item.ud.user_no,
                    _userRole = item.ud.role,
                };
                list.Add(data);
            }
            SetItemData(list);

            UpdateMaxChip();
            UpdateUI();
        }
    }
}
