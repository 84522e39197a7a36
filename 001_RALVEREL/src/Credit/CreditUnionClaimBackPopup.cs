/*
 * Union claim-back popup: once the popup has shown, a credit check is requested for the club list
 * passed in. Its response builds one row per club, using the club number as the row id and the
 * club master as the avatar, and shows the union total. Keypad completion sends a claim-back for
 * the selected club numbers, and the claim-back response closes the popup.
 */
using System.Collections.Generic;
using System.Linq;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL.Credit
{
    public class CreditUnionClaimBackPopup : CreditClaimBackPopup
    {
        [SerializeField]
        Text _unionTotalCreditText;

        /// <summary>
        /// Read with `as`, so a parameter of another type leaves it null.
        /// </summary>
        List<int> _clubNoList;

        public CreditUnionClaimBackPopup() : base(PopupController.PopupType.Union_Grant_ClaimBack)
        {
        }

        public override bool ShowPopup()
        {
            _clubNoList = _vParam.GetObject("clubNoList") as List<int>;
            return base.ShowPopup();
        }

        public override void OnEndShowPopup()
        {
            base.OnEndShowPopup();

            // Sent in OnEndShowPopup, after ShowPopup has set _clubNo.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Credit_Check_REQ(_clubNo, _clubNoList);
        }

        protected override void OnClickCredit(string text, long value)
        {
            // Row ids are longs in the panel; here they are club numbers and are cast back to int.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Claim_Back_REQ(_clubNo, _holder._panel.GetSelectItemList().Select(clubId => (int)clubId).ToList(), value);

            StartCoroutine(ClosePopupRoutine());
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // The claim-back response closes the popup at once and skips the credit-check
            // handling.
            if (pk is P_Club_Union_Claim_Back_RES)
            {
                ClosePopup(false);
                return;
            }

            var res = pk as P_Club_Union_Credit_Check_RES;
            if (res == null) return;

            ResItemList(res);
        }

        void ResItemList(P_Club_Union_Credit_Check_RES res)
        {
            var list = new List<CreditItem.ItemData>();
            foreach (var item in res.datas)
            {
                // _userNo holds the club number, so duplicate removal and GetSelectItemList work
                // on clubs. The role is always "M".
                var data = new CreditItem.ItemData()
                {
                    _clubNo = res.club_no,
                    _clubName = item.club_name,
                    _userChip = item.club_balance,
                    _userCountry = item.master_country_code,
                    _userId = item.master_user_id,
                    _userImg = item.master_user_img,
                    _userPrevImg = item.master_user_img_prev,
                    _userMembership = item.master_user_membership,
                    _userName = item.master_nickname,
                    _userNo = item.club_no,
                    _userRole = "M",
                };
                list.Add(data);
            }
            SetItemData(list);

            // Shows the unlimited label for unlimited clubs; otherwise it shows the response's
            // club_balance.
            _unionTotalCreditText.text = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo) ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited") : GlobalFunction.DisplayCash(res.club_no, res.club_balance);
            UpdateMaxChip();
            UpdateUI();
        }

        /// <summary>
        /// Same as the base UpdateUI except for the localization key of the total label.
        /// </summary>
        protected override void UpdateUI()
        {
            _holder._selectCountText.text = string.Format($"{_holder._panel.GetSelectItemCount()}");
            _holder._totalChipText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_total_credit_amount"), GlobalFunction.DisplayCash(_clubNo, _keypadChip * _holder._panel.GetSelectItemCount()));
        }
    }

}
