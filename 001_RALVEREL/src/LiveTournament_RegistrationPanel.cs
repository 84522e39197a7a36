/*
 * Fills the view of a live tournament the player has not yet registered for, and decides from the
 * buy-in whether the register button is offered.
 */
using UnityEngine;
using RALVEREL;
using UnityEngine.UI;
using System;
using SpriteColorCallback = System.Action<UnityEngine.SpriteRenderer, long, UnityEngine.Color>;

namespace RALVEREL
{
    public class LiveTournament_RegistrationPanel : MonoBehaviour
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
        private GameObject _register_button_obj;
        [SerializeField]
        private GameObject _hide_register_button_obj;

        public void Start()
        {

        }

        public void SetDisplay(int brand_no_, lcs.P_Passport_Tour tour_pk_)
        {
            // The register button shows only when buy_in is at most zero. A buy_in of 0 shows
            // _register_button_obj, while a buy_in of 500 hides it and shows
            // _hide_register_button_obj instead. After each call exactly one of the two objects is
            // active.
            long buy_in_ = 0;
            bool show_register_btn_ = tour_pk_.buy_in <= buy_in_;

            _register_button_obj.SetActive(true == show_register_btn_);
            _hide_register_button_obj.SetActive(false == show_register_btn_);
            // These texts are filled the same way as in the completion panel: start time in the
            // tour's time zone, and buy-in through MoneyDisplay in the passport currency.
            _live_tournament_title_name_text.text = tour_pk_.live_tour_name;
            _live_tournament_start_date_text.text = GlobalTimeManager.GetUTCTimeString_monthDD_hhmm(tour_pk_.start_time, tour_pk_.time_zone);
            _live_tournament_venue_text.text = tour_pk_.venue;
            _live_tournament_buy_in_text.text = GlobalFunction.MoneyDisplay(tour_pk_.buy_in, _e_currency.passport, tour_pk_.curr_symbol);
        }
    }
}
