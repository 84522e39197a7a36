/*
 * Fills the read-only view of a live tournament the player has already registered for, using only
 * fields of the tour packet it is given.
 */
using UnityEngine;
using RALVEREL;
using UnityEngine.UI;
using System;
using SpriteColorCallback = System.Action<UnityEngine.SpriteRenderer, long, UnityEngine.Color>;

namespace RALVEREL
{
    public class LiveTournament_CompletePanel : MonoBehaviour
    {
        [SerializeField]
        private Text _live_tournament_title_name_text;
        [SerializeField]
        private Text _live_tournament_start_date_text;
        [SerializeField]
        private Text _live_tournament_venue_text;
        [SerializeField]
        private Text _live_tournament_buy_in_text;
        [SerializeField]
        private Text _live_tournament_registration_date_info_text;

        [SerializeField]
        private Text _contact_us_btn_text;
        [SerializeField]
        private Text _confirm_btn_text;

        /// <summary>
        /// The button labels are localized once, when Unity starts the component, and SetDisplay
        /// does not touch them.
        /// </summary>
        public void Start()
        {
            _contact_us_btn_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_contact_us");
            _confirm_btn_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm");
        }

        /// <summary>
        /// The start time is formatted in the tour's own time zone, and the buy-in goes through
        /// MoneyDisplay in the passport currency with the tour's symbol. reg_dt is placed into the
        /// localized msg_live_mtt_complete_date format string. Each call overwrites all five texts,
        /// so the panel can be reused for another tour.
        /// </summary>
        public void SetDisplay(lcs.P_Passport_Tour tour_pk_)
        {
            _live_tournament_title_name_text.text = tour_pk_.live_tour_name;
            _live_tournament_start_date_text.text = GlobalTimeManager.GetUTCTimeString_monthDD_hhmm(tour_pk_.start_time, tour_pk_.time_zone);
            _live_tournament_venue_text.text = tour_pk_.venue;
            _live_tournament_buy_in_text.text = GlobalFunction.MoneyDisplay(tour_pk_.buy_in, _e_currency.passport, tour_pk_.curr_symbol);
            _live_tournament_registration_date_info_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_live_mtt_complete_date"), GlobalTimeManager.GetTimeString_monthDD_year_hhmm(tour_pk_.reg_dt, true));
        }
    }
}
