/*
 * Fills one row of a satellite tournament list from an _s_open_tour_info record and keeps its
 * status label current. SetDisp stores the record and writes the title, eligibility and prize
 * texts. It then picks a status view: ended, playing, registering, or the timed routine. While the
 * object is enabled, each TimeSecondChanged signal reruns LR_TimeRoutine against the stored
 * record, so countdown text refreshes every second. OnClickOpen opens an information popup for the
 * same stored record.
 */
using UnityEngine;
using static RALVEREL.lcs;
using UnityEngine.UI;
using RALVEREL.tour;

namespace RALVEREL
{
    public class SatelliteDetail_SatellitePanel_List_Item : MonoBehaviour
    {
        [SerializeField] Text _upcomming_title_text;
        [SerializeField] Text _start_time_text;
        [SerializeField] Text _eligible_text;
        [SerializeField] GGMultiCurrency3 _prize_text;

        /// <summary>
        /// Holds the record last passed to SetDisp, which the per-second refresh and the click
        /// handler both read. It stays null until a record is given, and a null call clears it.
        /// </summary>
        _s_open_tour_info _tour_data;

        public void SetDisp(_s_open_tour_info data_)
        {
            _tour_data = data_;

            // A null record stops here and leaves the earlier texts on screen. Because _tour_data
            // is now null, LR_TimeRoutine also does nothing on later ticks.
            if (data_ == null)
            {
                return;
            }


            UIUtil.SetTextWithEllipsis(_upcomming_title_text, data_.name);
            // Overwrites the record's name color with black before it is applied. The title is
            // therefore always drawn black, and OnClickOpen later passes this same value.
            data_.name_color = "#000000";
            _upcomming_title_text.color = GlobalFunction.GetColor(data_.name_color, GlobalFunction.ColorToStr(_upcomming_title_text.color));


            // The brand-specific eligibility text is used only for venue events that have one;
            // otherwise the buy-in text fills the label.
            if (data_.venue_event_yn && ModuleTournament.TryGetEligibleText(data_.brand, out var text))
            {
                _eligible_text.text = text;
            }
            else
            {
                _eligible_text.text = data_.buyin_txt;
            }

            // Multi-currency awards are drawn from the prize list. Every other award type uses the
            // first prize type together with the shared total amount and name.
            if (_e_award_type.pub_multiple_currency == data_.award_ty)
            {
                _prize_text.SetMultiPrize(data_.multi_prize_list, data_.total_prize_amount, data_.total_prize_name, data_.total_prize_is_same_all);
            }
            else
            {
                _prize_text.SetNormalCurrency(data_.award_ty, data_.first_prize_ty, data_.total_prize_amount, data_.total_prize_name, data_.total_prize_is_same_all);
            }

            // Sit-and-go games choose among three states only and ignore the late-registration
            // phase. Each branch returns, so LR_TimeRoutine is not run from here.
            if (ModuleGameType.IsSng(data_.si_no))
            {
                // Any state whose byte value is 4 or higher is treated as finished.
                if ((byte)_tour_data.state >= 4)
                {
                    ShowStateText_End();
                    return;
                }
                else if (_tour_data.state == _e_state.play)
                {
                    ShowStateText_Play();
                    return;
                }
                else
                {
                    ShowStateText_Registering();
                    return;
                }
            }

            if ((byte)_tour_data.state >= 4)
            {
                ShowStateText_End();
                return;
            }

            // A non-SNG tour in play shows remaining players only when it is in neither the timed
            // nor the standby phase. Those two phases, plus the view and reg states, fall through
            // to LR_TimeRoutine, which draws countdowns.
            if (_tour_data.state == _e_state.play && _tour_data.lr_state != _e_lr_state.time && _tour_data.lr_state != _e_lr_state.standby)
            {
                ShowStateText_Play();
                return;
            }

            LR_TimeRoutine();
        }

        #region signal
        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// Connects when the argument is true and disconnects when it is false, so the handler is
        /// registered only while the object is enabled.
        /// </summary>
        void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalNoticeTimeChange);
        }

        /// <summary>
        /// Runs on every second tick. It changes the label only for view, reg, timed or standby
        /// records, so ended or playing text set by SetDisp stays as it is.
        /// </summary>
        public void OnSignalNoticeTimeChange(HSVariant vParam)
        {
            LR_TimeRoutine();
        }
        #endregion


        /// <summary>
        /// REGISTERING
        /// </summary>
        void ShowStateText_Registering()
        {
            string state_btn_text = "";
            string state_text = "";
            string state_color = "";

            // Fills the three strings by reference; the same trailing true flag is passed to the
            // other state helpers.
            GlobalTourManager.StateString_Reg(_tour_data.si_no, _tour_data.time_start, _tour_data.reg_players, _tour_data.max_players, ref state_btn_text, ref state_text, ref state_color, true);

            // SNG rows show only the state text. Other games put the button text first and the
            // state text in bold after it, as in "{btn} <b>{state}</b>".
            if (ModuleGameType.IsSng(_tour_data.si_no))
            {
                _start_time_text.text = state_text;
            }
            else
            {
                _start_time_text.text = string.Format("{0} <b>{1}</b>", state_btn_text, state_text);
            }

            _start_time_text.color = GlobalFunction.GetColor(state_color, "#000000FF");
        }

        /// <summary>
        /// COMPLETED
        /// </summary>
        void ShowStateText_End()
        {
            string state_btn_text = "";
            string state_text = "";
            string state_color = "";

            GlobalTourManager.StateString_End(_tour_data.time_end, ref state_btn_text, ref state_text, ref state_color, true);

            _start_time_text.text = string.Format("{0} <b>{1}</b>", state_btn_text, state_text);
            _start_time_text.color = GlobalFunction.GetColor(state_color, "#000000FF");
        }

        /// <summary>
        /// PLAY
        /// </summary>
        void ShowStateText_Play()
        {
            string state_btn_text = "";
            string state_text = "";
            string state_color = "";

            // The timed phase counts toward lr_end_time and standby toward standby_end_time; any
            // other phase shows remaining against registered players. Unlike the matching branches
            // in LR_TimeRoutine, only the state text is shown, with no button prefix.
            if (_tour_data.lr_state == _e_lr_state.time)
            {
                GlobalTourManager.StateString_Lr(_tour_data.lr_end_time, ref state_btn_text, ref state_text, ref state_color, true);
            }
            else if (_tour_data.lr_state == _e_lr_state.standby)
            {
                GlobalTourManager.StateString_StandBy(_tour_data.standby_end_time, ref state_btn_text, ref state_text, ref state_color, true);
            }
            else
            {
                GlobalTourManager.StateString_Play_Remain(_tour_data.remain_players, _tour_data.reg_players, ref state_btn_text, ref state_text, ref state_color);
            }

            _start_time_text.text = state_text;
            _start_time_text.color = GlobalFunction.GetColor(state_color, "#000000FF");
        }


        void LR_TimeRoutine()
        {
            if (_tour_data == null)
            {
                return;
            }

            // The view state shows a countdown built from time_start_reg, with the button text and
            // the bold state text.
            if (_tour_data.state == _e_state.view)
            {
                string state_btn_text = "";
                string state_text = "";
                string state_color = "";

                GlobalTourManager.StateString_View(_tour_data.time_start_reg, ref state_btn_text, ref state_text, ref state_color, true);

                _start_time_text.text = string.Format("{0} <b>{1}</b>", state_btn_text, state_text);
                _start_time_text.color = GlobalFunction.GetColor(state_color, "#000000FF");
                return;
            }
            else if (_tour_data.state == _e_state.reg)
            {
                ShowStateText_Registering();
                return;
            }

            // This point is reached only for states other than view and reg. Only the timed and
            // standby phases rewrite the label here; any other phase keeps what SetDisp drew.
            if (_tour_data.lr_state == _e_lr_state.time)
            {
                string state_btn_text = "";
                string state_text = "";
                string state_color = "";

                GlobalTourManager.StateString_Lr(_tour_data.lr_end_time, ref state_btn_text, ref state_text, ref state_color, true);

                _start_time_text.text = string.Format("{0} <b>{1}</b>", state_btn_text, state_text);
                _start_time_text.color = GlobalFunction.GetColor(state_color, "#000000FF");
            }
            else if (_tour_data.lr_state == _e_lr_state.standby)
            {
                string state_btn_text = "";
                string state_text = "";
                string state_color = "";

                GlobalTourManager.StateString_StandBy(_tour_data.standby_end_time, ref state_btn_text, ref state_text, ref state_color, true);

                _start_time_text.text = string.Format("{0} <b>{1}</b>", state_btn_text, state_text);
                _start_time_text.color = GlobalFunction.GetColor(state_color, "#000000FF");
            }
        }



        /// <summary>
        /// Passes -1 and false as the fixed first and last arguments. It also passes the record's
        /// current name_color, which SetDisp has set to black.
        /// </summary>
        public void OnClickOpen()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowMTTInformationPopup_Public(-1, _tour_data.tour_no, _tour_data.name, _tour_data.time_start, _tour_data.si_no, _tour_data.name_color,
                _tour_data.buyin_txt,
                _tour_data.satellite_group,
                _tour_data.satellite_stage,
                false);
        }
    }
}
