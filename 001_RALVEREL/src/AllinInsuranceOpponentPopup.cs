/*
 * Shows a countdown popup while another player decides on all-in insurance. ShowPopup reads the
 * timer and nickname the caller put in the popup parameters, runs the slider from the server-side
 * remaining time, and fills the localized deciding message with the nickname.
 */
using Loxodon.Framework.Messaging;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// 올인보험 상대방 응찰 중 ..
    /// </summary>
    public class AllinInsuranceOpponentPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private TimeSlider_Stick_MpImage _time_slider;
        [SerializeField] private Text _msg_text;
        private gcs_base._s_timer _timer;

        public AllinInsuranceOpponentPopup() : base(PopupController.PopupType.AllinInsuranceOpponentPopup)
        {
        }

        public override long onGetGCKey()
        {
            return 0L;
        }

        public override bool ShowPopup()
        {
            base.ShowPopup();

            // The explicit cast fails at runtime unless the caller stored a gcs_base._s_timer
            // under "timer".
            _timer = (gcs_base._s_timer)_vParam.GetObject("timer");

            _time_slider.Play(_timer.total_secs, GlobalTimeManager.GetSVRemainSecsByTimer(_timer));
            _msg_text.text = string.Format(Localization.StringExtension.ParceNewLine(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_ai_deciding")), _vParam.GetString("nickname"));

            return true;
        }
    }
}
