/*
 * Send-out popups cap the keypad so the club balance can be split among the selected rows, or at a
 * fixed per-send maximum when the club's chips are unlimited.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

namespace RALVEREL.Credit
{
    public abstract class CreditSendOutPopup : CreditPopup
    {
        protected CreditSendOutPopup(PopupController.PopupType type) : base(type) { }

        protected override void UpdateMaxChip()
        {
            // With no rows selected the limit is 0. With a limited balance, the balance is split
            // by the selected count through SafeDivide.
            if (_holder._panel.GetSelectItemCount() > 0)
            {
                _maxChip = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo) ? LazySingleton<ClubManager>.Instance._max_chips_per_send : _clubBalance.SafeDivide(_holder._panel.GetSelectItemCount());
            }
            else
            {
                _maxChip = 0;
            }

            base.UpdateMaxChip();
        }
    }
}
