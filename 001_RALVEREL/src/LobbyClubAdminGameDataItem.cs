/*
 * Renders one row of the club admin game history list and opens the matching result popup when the
 * row's button is pressed. SetDisp copies the game record, club number and time zone offset out of
 * the row model. It then fills the type label, state badge, multi-day marker and title, a blind or
 * buy-in line chosen by game kind, and a start or end date chosen by state. OnClickResult reads
 * only the fields SetDisp stored, so it depends on SetDisp having run with a non-null game.
 */
using static RALVEREL.lcs;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubAdminGameDataItem : MonoBehaviour
    {
        [SerializeField] UIGameLabel _gameLabel = default;
        [SerializeField] UIGameState _gameState = default;
        
        [SerializeField] UITextResize _gameTitleText = default;
        [SerializeField] Text _blindMainText = default;
        [SerializeField] Text _blindText = default;
        [SerializeField] Text _dateMainText = default;
        [SerializeField] Text _dateText = default;

        [SerializeField] GameObject _resultDisableGo = default;
        [SerializeField] GameObject _noDataGo = default;
        [SerializeField] Button _button = default;
        
        [Header("MultiDay")]
        [SerializeField]       GameObject  _multiDayObj  = default;
        [SerializeField]       Text        _multiDayText = default;

        /// <summary>
        /// Kept from the last SetDisp so the click handler can build the result popup after the row
        /// was drawn.
        /// </summary>
        int _clubNo = 0;
        short _timeZoneMinute = 0;
        P_Admin_Game_Info _game = null;
        bool _isBounty;

        void Start()
        {
            _button.onClick.AddListener(OnClickResult);
        }

        /// <summary>
        /// Called by the scroll's view holder whenever a row is bound, including placeholder rows
        /// whose data is still null; those return here and leave the previous content on screen.
        /// </summary>
        public void SetDisp(LobbyClubAdminGameDataScroll.ModelData modelData)
        {
            if (modelData == null)
                return;

            _timeZoneMinute = modelData.timeZoneMinute;
            _game = modelData.game;
            _clubNo = modelData.clubNo;
            // The offset and club number are overwritten before this check, so a null game keeps
            // the old visuals while those two fields change.
            if (_game == null) return;
            _isBounty = ModuleGameType.IsTour(_game.si_no) && _game.bounty_chip > 0;

            _gameLabel.SetSiNo(_game.si_no);
            _gameLabel.SetSatelliteStage(_game.satellite_stage);
            _gameState.SetDisp((_e_game_state)_game.state);

            _multiDayObj.SetActive(_game.multiday_step != 0);
            _multiDayText.text = _game.multiday_step.ConvertString();

            _gameTitleText.SetText(_game.name);
            if (_isBounty)
            {
                _blindMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_buyin");
                _blindText.text = GlobalFunction.GetTourBuyinBounty(_clubNo, _game.sb, _game.bounty_chip, _game.ante);
            }

            // Tournaments show a buy-in, using the bounty variant when bounty_chip is positive.
            // SHO ring games and other ring games get the same blind string under different
            // localized headings.
            if (ModuleGameType.IsTour(_game.si_no))
            {
                _blindMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_buyin");
                if (_game.bounty_chip > 0)
                {
                    _blindText.text = GlobalFunction.GetTourBuyinBounty(_clubNo, _game.sb, _game.bounty_chip, _game.ante);
                }
                else
                {
                    _blindText.text = GlobalFunction.GetTourBuyin(_clubNo, _game.sb, _game.ante);
                }

            }
            else if (_game.si_no == _e_si_no.SHO_RING)
            {
                _blindMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_button_blinds_2");
                _blindText.text = GlobalFunction.GetBlind(false, _clubNo, _game.sb, _game.bb, _game.ante, _game.si_no);
            }
            else
            {
                _blindMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_blind_type3");
                _blindText.text = GlobalFunction.GetBlind(false, _clubNo, _game.sb, _game.bb, _game.ante, _game.si_no);
            }

            // State picks the date and overlays. State 1 shows the start time with results
            // disabled. State 3 shows the end time with both the disabled and no-data overlays.
            // Any other state shows the end time with both overlays hidden.
            if (_game.state == 1) // 시작
            {
                _resultDisableGo.SetActive(true);
                _noDataGo.SetActive(false);
                _dateMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_startdate");
                _dateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(_game.start_time, _timeZoneMinute, true)), _timeZoneMinute);
            }
            else if (_game.state == 3) // 종료 결과 없음
            {
                _resultDisableGo.SetActive(true);
                _noDataGo.SetActive(true);
                _dateMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_enddate");
                _dateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(_game.end_time, _timeZoneMinute, true)), _timeZoneMinute);
            }
            else
            {
                _resultDisableGo.SetActive(false);
                _noDataGo.SetActive(false);
                _dateMainText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_enddate");
                _dateText.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ConvertSVToTimezoneTime(_game.end_time, _timeZoneMinute, true)), _timeZoneMinute);
            }

            // Only state 2 can open a result popup.
            _button.interactable = _game.state == 2;
        }

        void OnClickResult()
        {
            if (ModuleGameType.IsTour(_game.si_no))
            {
                int tournamentTop = 0;
                long remainderChip = 0;
                tour._e_multiday_step multiday_step = _game.multiday_step;
                // For a satellite, bb is split into whole multiples of satellite_top_buyin and a
                // remainder: bb 1000 with satellite_top_buyin 300 gives tournamentTop 3 and
                // remainderChip 100. With no top buy-in, both stay 0.
                if (_game.satellite_top_buyin > 0)
                {
                    tournamentTop = (int)MathExtensions.SafeDivide(_game.bb, _game.satellite_top_buyin);
                    remainderChip = _game.bb % _game.satellite_top_buyin;
                }
                // With bounties, the bounty total is taken out of bb and passed separately, and
                // the split values are replaced by 0: bb 5000 and total_bounty_amount 1200 send
                // 3800 and 1200. Without bounties, bb goes whole together with the satellite
                // split.
                if (_game.total_bounty_amount > 0)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowInGamesTourGameResult(-1, _clubNo, _game.is_union_game, _game.game_option_no, (_game.bb - _game.total_bounty_amount),
                                                             _game.total_bounty_amount, _game.bounty_chip != 0, _game.start_time, _game.end_time,
                                                             _timeZoneMinute, _game.si_no, _game.name, _game.satellite_stage, _game.satellite_top_name,
                                                             0, 0, multiday_step);
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowInGamesTourGameResult(-1, _clubNo, _game.is_union_game, _game.game_option_no, _game.bb,
                                                             _game.total_bounty_amount, _game.bounty_chip != 0, _game.start_time, _game.end_time,
                                                             _timeZoneMinute, _game.si_no, _game.name, _game.satellite_stage, _game.satellite_top_name,
                                                             tournamentTop, remainderChip, multiday_step);
                }
            }
            else
            {
                // Ring results take the blinds and ante instead of prize figures.
                FSMonoSingleton<PopupManager>.Instance.ShowInGamesRingGameResult(-1, _clubNo, _game.is_union_game, _game.game_option_no, _game.start_time, _game.end_time, _timeZoneMinute,
                                                           _game.sb, _game.bb, _game.ante, _game.si_no, _game.name);
            }
        }
    }
}
