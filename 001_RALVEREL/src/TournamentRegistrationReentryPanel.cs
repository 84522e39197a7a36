/*
 * Re-entry panel shown inside the tournament registration popup. Init sets the tournament name,
 * shortened with an ellipsis, and later, when the popup forwards a pre-registration response, the
 * panel fills in the balance, the total cost, the re-entry counts and the starting chips. Confirm
 * is enabled only when the club balance covers buy-in plus fee plus bounty.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TournamentRegistrationReentryPanel : BasePanel
    {
        [SerializeField] Button _confirmButton;
        [SerializeField] Text _reentryNameText;
        [SerializeField] Text _reentryAvailableBalanceTitleText;
        [SerializeField] Text _reentryAvailableBalanceText;
        [SerializeField] Text _reentryBuyInText;
        [SerializeField] Text _reentryStartingChipsText;
        [SerializeField] Text _reentryInfoText;
        
        lcs_mtt.P_MTT_Registration_Before_RES _pk = null;
        
        public void Init(int clubId, string tourName)
        {            
            base.Init(clubId);
            
            // Only the name label is checked for assignment; the labels written in
            // ResRegistrationBefore are used directly.
            if (Util.UnityObjectExtensions.IsAssigned(_reentryNameText))
            {
                UIUtil.SetTextWithEllipsis(_reentryNameText, tourName);
            }
        }
        
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);
            
            lcs_mtt.P_MTT_Registration_Before_RES res = pk as lcs_mtt.P_MTT_Registration_Before_RES;
            if (null != res)
                ResRegistrationBefore(res);
        }
        
        void ResRegistrationBefore(lcs_mtt.P_MTT_Registration_Before_RES res)
        {
            _pk = res;
            
            // For example, a buyin of 1000, a fee of 100 and a bounty of 200 give 1300; a balance
            // of 1299 disables confirm and 1300 enables it.
            long total = _pk.buyin + _pk.fee + _pk.bounty_chip;

            _reentryAvailableBalanceTitleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_available_balance");
            _reentryAvailableBalanceText.text = GlobalFunction.DisplayCash(_pk.club_no, _pk.club_balance);

            _reentryBuyInText.text = GlobalFunction.DisplayCash(_pk.club_no, total);

            bool is_lack_balance = _pk.club_balance < total;
            _confirmButton.interactable = !is_lack_balance;

            // A re_entry_cnt of 255 is shown as the localized unlimited label instead of a number.
            _reentryInfoText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_reentry_count")
                , _pk.last_entry_no
                , (255 != _pk.re_entry_cnt) ? _pk.re_entry_cnt.ToString() : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited"));

            _reentryStartingChipsText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chips"), GlobalFunction.DisplayNumerical(_pk.start_chip));    // stack
        }
    }
}
