/*
 * Notice popup showing a VPIP requirement. ShowPopup reads the gc key, the seat index, the
 * required VPIP in basis points and the hand threshold from _vParam, and it stores a
 * caller-supplied callback. Closing the popup invokes that callback with the stored seat index, so
 * the caller learns which seat's notice was dismissed.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class VPIPNoticePopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] Text _Required_vip_text;
        [SerializeField] Text _hand_threshold_text;

        public delegate void OnCallbackVPIPNotice(int display_seat_idx_);

        long _gc_key = 0;
        int _displayIndex = -1;
        VPIPNoticePopup.OnCallbackVPIPNotice _callback_vpip_notice = null;
        
        public VPIPNoticePopup() : base(PopupController.PopupType.VPIPNoticePopup)
        {
        }

        public override long onGetGCKey()
        {
            return _gc_key;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            _gc_key = _vParam.GetLong("gc_key");
            _displayIndex = _vParam.GetInt("display_seat_idx");

            // The value is cast to ushort, so anything outside 0..65535 wraps before it is
            // displayed.
            _Required_vip_text.text = GlobalFunction.DisplayPercent((ushort)_vParam.GetInt("restrict_vpip_bps"));
            _hand_threshold_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hands2")
                , _vParam.GetInt("restrict_vpip_hand"));

            // The object is cast directly: a value of another delegate type throws, and a null
            // value leaves no callback to run on close.
            VPIPNoticePopup.OnCallbackVPIPNotice on_callback_vpip_notice = (VPIPNoticePopup.OnCallbackVPIPNotice)_vParam.GetObject("callback");
            _callback_vpip_notice = on_callback_vpip_notice;
            
            return true;
        }

        /// <summary>
        /// The base close runs first, and the callback runs only if one was supplied.
        /// </summary>
        public override void OnClickClose()
        {
            base.OnClickClose();

            if (null != _callback_vpip_notice)
            {
                _callback_vpip_notice(_displayIndex);
            }
        }

    }
}
