/*
 * Fills the popup from the lucky-draw event data each time it is shown, and moves between its two
 * steps. ShowPopup resets the view to step one, writes the period, the draw date and the prize,
 * and then calls SetLuckyDrawInit on AlraNoEventManager. The apply button only sends a request to
 * the server. Both the close and confirm buttons close the popup in the same way.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Popup with two steps: panel/button 1 is shown on open, and LuckyDrawStep2Open swaps to
    /// panel/button 2. All dates and the prize come from the lucky-draw event data held by
    /// AlraNoEventManager.
    /// </summary>
    public class Event_LuckyDraw_Popup : BasePopupMonoBehaviour
    {
        #region < Define UI Parameter >
        [SerializeField] private GameObject _event_panel_1_obj = null;
        [SerializeField] private GameObject _event_button_1_obj = null;
        [SerializeField] private GameObject _event_panel_2_obj = null;
        [SerializeField] private GameObject _event_button_2_obj = null;
        [SerializeField] private UnityEngine.UI.Text _event_period_text = null;
        [SerializeField] private UnityEngine.UI.Text _draw_date_text = null;
        [SerializeField] private UnityEngine.UI.Text _prize_text = null;
        [SerializeField] private UnityEngine.UI.Text _draw_date2_text = null;
        #endregion

        public Event_LuckyDraw_Popup() : base(PopupController.PopupType.Event_Lucky_Draw)
        {
        }


        public override long onGetGCKey()
        {
            return 0;
        }


        public override bool ShowPopup()
        {
            base.ShowPopup();

            // When the RectTransform is present, all four offsets are set back to zero on every
            // show; the null check lets the popup still show without one.
            RectTransform tr_ = transform.GetComponent<RectTransform>();
            if (null != tr_)
            {
                UIUtil.SetOffsets(tr_, 0f, 0f, 0f, 0f);
            }

            // Every show starts on step one, so a popup reopened after LuckyDrawStep2Open shows
            // the first panel and button again.
            _event_panel_1_obj.SetActive(true);
            _event_button_1_obj.SetActive(true);
            _event_panel_2_obj.SetActive(false);
            _event_button_2_obj.SetActive(false);


            // The start and end dates are joined with a tilde in the month-and-day form, as "start
            // ~ end". GetLuckyDrawEventData is called again for each value rather than held in a
            // local.
            _event_period_text.text = string.Format("{0} ~ {1}",
                                                    GlobalTimeManager.GetTimeStringTournamentResultDate_MonthAndDay(FSMonoSingleton<AlraNoEventManager>.Instance.GetLuckyDrawEventData().event_start_dt, true),
                                                    GlobalTimeManager.GetTimeStringTournamentResultDate_MonthAndDay(FSMonoSingleton<AlraNoEventManager>.Instance.GetLuckyDrawEventData().event_end_dt, true));

            _draw_date_text.text = GlobalTimeManager.GetTimeStringTournamentResultDate_MonthAndDay(FSMonoSingleton<AlraNoEventManager>.Instance.GetLuckyDrawEventData().event_draw_dt, true);

            // The same draw date is written into a second text field as well.
            _draw_date2_text.text = GlobalTimeManager.GetTimeStringTournamentResultDate_MonthAndDay(FSMonoSingleton<AlraNoEventManager>.Instance.GetLuckyDrawEventData().event_draw_dt, true);
            _prize_text.text = FSMonoSingleton<AlraNoEventManager>.Instance.GetLuckyDrawEventData().prize;

            // SetLuckyDrawInit runs only after every text has been filled, and it runs on each
            // show.
            FSMonoSingleton<AlraNoEventManager>.Instance.SetLuckyDrawInit();

            return true;
        }
        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Swaps visibility from the step-one pair to the step-two pair; no text is refreshed here.
        /// </summary>
        public void LuckyDrawStep2Open()
        {
            _event_panel_1_obj.SetActive(false);
            _event_button_1_obj.SetActive(false);
            _event_panel_2_obj.SetActive(true);
            _event_button_2_obj.SetActive(true);
        }

        public override void OnClickClose()
        {
            ClosePopup(false);
        }

        public void OnClickApply()
        {
            // Sends the apply request and leaves the popup as it is; nothing in this class calls
            // LuckyDrawStep2Open after the request.
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_BRAVONOR_Draw_Event_Apply_REQ();
            return;
        }
        /// <summary>
        /// Behaves the same as OnClickClose, closing with the auto-close flag set to false.
        /// </summary>
        public void OnClickComfirm()
        {
            ClosePopup(false);
        }

    }
}
