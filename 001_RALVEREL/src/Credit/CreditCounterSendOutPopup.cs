/*
 * Counter send-out popup: a send-out pretest response becomes one row per user with that user's
 * club chip balance, and the keypad value is sent to each selected user. The keypad limit comes
 * from CreditSendOutPopup, which splits the club balance among the selected rows.
 */
using System.Collections.Generic;
using static RALVEREL.lcs;
using static RALVEREL.lcs_club;

namespace RALVEREL.Credit
{
    public class CreditCounterSendOutPopup : CreditSendOutPopup
    {
        public CreditCounterSendOutPopup() : base(PopupController.PopupType.ClubCounterSendOut)
        {
        }

        protected override void OnClickCredit(string text, long value)
        {
            // Unlike the claim-back counterpart, chip is always the typed keypad value, whatever
            // the all-toggle state.
            var req = new _s_club_sendout_claimback_data()
            {
                club_no = _clubNo,
                user_no_list = _holder._panel.GetSelectItemList(),
                chip = value
            };
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Send_Out_REQ(req);

            StartCoroutine(ClosePopupRoutine());
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // Only the send-out pretest response builds rows; other packets end after the base
            // handling.
            var res = pk as P_Club_Send_Out_Pretest_RES;
            if (res != null)
            {
                ResItemList(res);
            }
        }

        /// <summary>
        /// SetData checks every row, so all listed users start selected and the first UpdateMaxChip
        /// divides the balance among all of them.
        /// </summary>
        void ResItemList(P_Club_Send_Out_Pretest_RES res)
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
