/*
 * Union send-out popup: a credit check for the passed club list fills one row per club, keyed by
 * club number and shown with the club master. Keypad completion sends the value to each selected
 * club, and the send-out response closes the popup. The keypad limit comes from
 * CreditSendOutPopup.
 */
using System.Collections.Generic;
using System.Linq;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL.Credit
{
    public class CreditUnionSendOutPopup : CreditSendOutPopup
    {
        [SerializeField]
        Text _unionTotalCreditText;

        /// <summary>
        /// Read with `as` in ShowPopup; it stays null if the parameter holds another type.
        /// </summary>
        List<int> _clubNoList;

        public CreditUnionSendOutPopup() : base(PopupController.PopupType.Union_Grant_SendOut)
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

            // The check goes out only after showing ends; its response arrives through
            // ResDataInfo.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Credit_Check_REQ(_clubNo, _clubNoList);
        }

        protected override void OnClickCredit(string text, long value)
        {
            // Selected row ids are club numbers stored as longs, cast to int for the request.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Send_Out_REQ(_clubNo, _holder._panel.GetSelectItemList().Select(clubId => (int)clubId).ToList(), value);

            StartCoroutine(ClosePopupRoutine());
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);

            // The send-out response closes the popup and returns before any row rebuilding.
            if (pk is P_Club_Union_Send_Out_RES)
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
                // The club number doubles as _userNo, so two entries for the same club and master
                // id are merged into one row.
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

            // The union total is the response's balance, or the unlimited label for an unlimited
            // club.
            _unionTotalCreditText.text = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo) ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited") : GlobalFunction.DisplayCash(res.club_no, res.club_balance);
            UpdateMaxChip();
            UpdateUI();
        }

        /// <summary>
        /// Differs from the base UpdateUI only in using "label_total_credit_amount" for the total
        /// text.
        /// </summary>
        protected override void UpdateUI()
        {
            _holder._selectCountText.text = string.Format($"{_holder._panel.GetSelectItemCount()}");
            _holder._totalChipText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_total_credit_amount"), GlobalFunction.DisplayCash(_clubNo, _keypadChip * _holder._panel.GetSelectItemCount()));
        }
    }

}
