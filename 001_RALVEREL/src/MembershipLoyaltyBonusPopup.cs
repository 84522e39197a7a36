/*
 * Shows a loyalty bonus amount taken from the "cnt" parameter, formatted by
 * GlobalFunction.DisplayNumerical, and plays the show sound. ShowPopup returns false and calls
 * HSDebug.ErrLog when no parameters were passed. The close button first sends a balance request
 * with the currency mask 0xE0 and then closes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class MembershipLoyaltyBonusPopup : BasePopupMonoBehaviour
    {
        public MembershipLoyaltyBonusPopup() : base(PopupController.PopupType.MembershipLoyaltyBonusPopup) { }

        [SerializeField]
        Text _text;

        public override long onGetGCKey()
        {
            return 0;
        }

        /// <summary>
        /// Popup result settings
        /// </summary>
        public override bool ShowPopup()
        {
            base.ShowPopup();

            RectTransform rt = transform.GetComponent<RectTransform>();
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            // The base ShowPopup and the offset reset have already run when this check fails, so
            // only the text and the sound are skipped.
            if (_vParam == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ShowPopup - _vParam is null");
                return false;
            }
            _text.text = GlobalFunction.DisplayNumerical(_vParam.GetInt("cnt"));
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            // When the game object reference tests null, only the log runs and the base close is
            // skipped.
            if (gameObject == null)
            {
                HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
                return;
            }
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            SocketManager.Instance.Sender.lcs_P_Get_Balance_REQ((_e_currency_bit)0xE0);
            ClosePopup();
        }
    }
}
