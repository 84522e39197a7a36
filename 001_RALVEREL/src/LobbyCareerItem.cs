/*
 * Renders one finished-game row of the career history list from a LobbyCareerScroll.ItemModel,
 * which carries the P_Career_Game record plus a timezone offset in minutes. SetDisp first sets the
 * game label, title and multi-day badge, then converts the end time with that offset. It then
 * picks the stake text by game kind: non-ring games show a buy-in and ring games show blinds. Hand
 * count, play time and the formatted winnings fill the rest. A model without data returns early
 * and writes nothing, so a recycled row keeps whatever it showed before.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyCareerItem : MonoBehaviour
    {
        [SerializeField]
        private UIGameLabel     _gameLabel;
        [SerializeField]
        private UITextResize    _game_title_text;
        [SerializeField]
        private Text            _game_date_text;
        [SerializeField]
        private Text            _game_blind_name_text;
        [SerializeField]
        private Text            _game_blind_text;
        [SerializeField]
        private Text            _game_hand_name_text;
        [SerializeField]
        private Text            _game_hand_text;
        [SerializeField]
        private Text            _game_play_time_name_text;
        [SerializeField]
        private Text            _game_play_time_text;
        [SerializeField]
        private Text            _game_balance_text;
        [SerializeField]
        private GameObject      _multiDayObj;
        [SerializeField]
        private Text            _multiDayText;

        public bool _data_panel_yn = false;

        public void SetDisp(LobbyCareerScroll.ItemModel model)
        {
            lcs.P_Career_Game pk_ = model.Data;
            if (pk_ == null)
            {
                return;
            }
            
            _gameLabel.SetSiNo(pk_.si_no);
            _gameLabel.SetSatelliteStage(pk_.satellite_stage);
            _game_title_text.SetText(pk_.game_name);
            // The badge is visible only for a nonzero multiday_step, but its text is written even
            // while hidden.
            _multiDayObj.SetActive(pk_.multiday_step != 0);
            _multiDayText.text = Extensions.ConvertString(pk_.multiday_step);
            
            // The server end time is shifted by model.TimeZoneMinute and formatted as a dashed
            // date-time. The result is then passed, with the same offset, to
            // AddString_TimeZoneUTCIf.
            _game_date_text.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(pk_.game_end_time, model.TimeZoneMinute, true)), model.TimeZoneMinute);
            if (ModuleGameType.IsRing(pk_.si_no) == false)
            {
                // buy-in
                _game_blind_name_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_buyin");
                // This test runs before the ante check, so a small blind of zero or less shows the
                // freeroll label even when ante or bb are set.
                if (pk_.sb <= 0) // 프리롤 토너먼트
                {
                    _game_blind_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_freeroll"));
                }
                else if (pk_.ante > 0)
                {
                    // The order is sb, ante, bb, each formatted for the club by DisplayCash and
                    // joined with " + ". For example, sb 100, ante 20, bb 200 appear in that
                    // order.
                    _game_blind_text.text  = $"{GlobalFunction.DisplayCash(pk_.club_no, pk_.sb)} + {GlobalFunction.DisplayCash(pk_.club_no, pk_.ante)} + {GlobalFunction.DisplayCash(pk_.club_no, pk_.bb)}";
                }
                else
                {
                    _game_blind_text.text = $"{GlobalFunction.DisplayCash(pk_.club_no, pk_.sb)} + {GlobalFunction.DisplayCash(pk_.club_no, pk_.bb)}";
                }
            }
            else
            {
                // Blind
                if (ModuleGameType.ToGame(pk_.si_no) == _e_game.SixPlusHo)
                {
                    _game_blind_name_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_button_blinds_2");
                }
                else
                {
                    _game_blind_name_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_blind_type3");
                }
                
                _game_blind_text.text = GlobalFunction.GetBlind(false, pk_.club_no, pk_.sb, pk_.bb, pk_.ante, pk_.si_no);
            }
            _game_hand_name_text.text     = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_hands1");
        
            // label_hands2 is a format string that receives hand_cnt as argument {0}.
            _game_hand_text.text          = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_hands2"), pk_.hand_cnt);
            _game_play_time_name_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_play_time");
        
            _game_play_time_text.text     = GlobalTimeManager.GetTimeStringHourMinSec_str(pk_.play_time);
        
            _game_balance_text.text       = GlobalFunction.DisplayWinLoseGame(false, pk_.club_no, pk_.winnings);
        }
        
        private float[] resize = {448, 240};
    }
}
