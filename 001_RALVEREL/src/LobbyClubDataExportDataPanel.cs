/*
 * Panel where a club user picks which data sets to export, a date range and an e-mail address,
 * then sends the export request. Init sets up every item for the user's club state and role, shows
 * the time zone and the date range, and asks the server for the stored e-mail; ResDataInfo writes
 * that address into the input. Selection changes and range changes recompute the total cost. The
 * range moves in steps of its own length with the arrows or is chosen in a date-picker popup.
 */
using System;
using System.Linq;
using RALVEREL;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubDataExportDataPanel : BasePanel
    {
        #region Main

        private string _role;
        private EClubState _clubState;
        private short _timeZone;

        /// <summary>
        /// Both dates start at today, so the first range is one day long.
        /// </summary>
        private DateTime _startTime = DateTime.Today;
        private DateTime _endTime = DateTime.Today;

        [SerializeField] private InputField _eMailInput;
        [SerializeField] private Text _timeZoneText;
        [SerializeField] private Text _totalText;
        [SerializeField] private Toggle _selectAllToggle;

        [SerializeField] private LobbyClubDataExportDataItem[] _items;

        [SerializeField] private Button _exportButton;

        public void Init(int clubNo, short timeZone)
        {
            base.Init(clubNo);
            _timeZone = timeZone;
            _role = LazySingleton<ClubManager>.Instance.GetRole(_clubNo);
            _clubState = LazySingleton<ClubManager>.Instance.GetClubState(_clubNo);

            foreach (var item in _items)
            {
                // Each item starts at one day, matching the initial today-to-today range.
                item.Initialize(_clubState, _role, 1);
            }

            _timeZoneText.text = GlobalTimeManager.ToString_TimeZoneUTC(timeZone);
            
            SetNavigationBtn();
            ViewDatePicker();
            UpdateTotalDai();
            
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_Export_EMail_REQ(_clubNo);
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            base.ResDataInfo(pk);
            switch (pk)
            {
                case lcs_club.P_Club_Data_Export_EMail_RES mail:
                    // Surrounding white space is removed from the stored address.
                    _eMailInput.text = mail.email.Trim();
                    break;
            }
        }

        private void Start()
        {
            _exportButton.onClick.AddListener(OnClickExport);
            _datePickButton.onClick.AddListener(OnClickDatePick);
            _leftButton.onClick.AddListener(OnClickLeftDatePick);
            _rightButton.onClick.AddListener(OnClickRightDatePick);
            _eMailInput.onValueChanged.AddListener(OnChangeEmail);
            foreach (var item in _items)
            {
                // Any item's selection change recomputes the total; the bool it reports is
                // ignored.
                item.OnSelectChanged = _ => UpdateTotalDai();
            }

            // The toggle selects every item when it turns on and deselects them when it turns
            // off.
            _selectAllToggle.onValueChanged.AddListener(isOn =>
            {
                foreach (var item in _items)
                {
                    item.SetSelect(isOn);
                }
            });
        }

        private void UpdateTotalDai()
        {
            // Only selected items are summed, e.g. two selected items costing 35 and 14 give 49.
            var total = _items.Sum(item => item.IsSelected ? item.TotalDia : 0);
            _totalText.text = GlobalFunction.DisplayNumerical(total);
        }

        private void OnClickExport()
        {
            var memberBalance = false;
            var adminMemberBalance = false;
            // Member balance is sent through one of two flags: the admin flag in union states and
            // the plain flag for a club; any other state sends both as false. GetItem uses First,
            // so each export type queried must exist in _items.
            switch (_clubState)
            {
                case EClubState.UnionMaster:
                case EClubState.UnionMember:
                    adminMemberBalance = GetItem(DataExportType.MemberBalance).IsSelected;
                    break;
                case EClubState.Club:
                    memberBalance = GetItem(DataExportType.MemberBalance).IsSelected;
                    break;
            }
            
            // The end sent is one day past the chosen end date, and zero-width spaces are trimmed
            // from the address; the seventh argument is true for every state except a plain club.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Data_Export_REQ(_clubNo,
                _eMailInput.text.Trim('\u200B'),
                GlobalTimeManager.GetTimeString(_startTime),
                GlobalTimeManager.GetTimeString(_endTime.AddDays(1)),
                _timeZone,
                memberBalance,
                _clubState != EClubState.Club,
                adminMemberBalance,
                GetItem(DataExportType.TradeRecord).IsSelected,
                GetItem(DataExportType.DiamondStatement).IsSelected,
                GetItem(DataExportType.Leaderboard).IsSelected);
        }

        private LobbyClubDataExportDataItem GetItem(DataExportType exportType)
        {
            return _items.First(x => x.ExportType == exportType);
        }

        private void OnChangeEmail(string email)
        {
            // Setting the text inside its own change handler fires the handler again with the
            // trimmed value, and that second call leaves the text unchanged and checks the trimmed
            // address.
            _eMailInput.text = email.Trim();
            _exportButton.interactable = GlobalFunction.IsValidEmail(email);
        }

        [SerializeField] private Text _dateText;
        [SerializeField] private Button _leftButton;
        [SerializeField] private Button _rightButton;
        [SerializeField] private Button _datePickButton;

        private void OnClickDatePick()
        {
            // The picker gets the current range and MaxDateGab, and returns the chosen range
            // through OnCompleteDatePick.
            FSMonoSingleton<PopupManager>.Instance.ShowDatePickerPopup(
                _e_date_type.before,
                _e_date_load_type.club_data_export,
                _startTime,
                _endTime,
                2,
                MaxDateGab,
                OnCompleteDatePick);
        }

        private void OnClickLeftDatePick()
        {
            // The length counts both end days, e.g. the 1st to the 7th gives 7, so the range moves
            // back by its whole length; item day counts stay valid because the length does not
            // change.
            var gabDay = (int)(_endTime - _startTime).TotalDays + 1;
            _startTime = _startTime.AddDays(-gabDay);
            _endTime = _endTime.AddDays(-gabDay);
            SetNavigationBtn();
            ViewDatePicker();
        }

        private void OnClickRightDatePick()
        {
            // Moves forward by the same whole-range length as the left arrow.
            var gabDay = (int)(_endTime - _startTime).TotalDays + 1;
            _startTime = _startTime.AddDays(gabDay);
            _endTime = _endTime.AddDays(gabDay);
            SetNavigationBtn();
            ViewDatePicker();
        }

        private const int MaxDateGab = 30;

        private void OnCompleteDatePick(DateTime startTime, DateTime endTime)
        {
            _startTime = startTime;
            _endTime = endTime;
            // Setting Day on each item redraws that item's value before the total is summed again.
            var gabDay = (int)(_endTime - _startTime).TotalDays + 1;
            foreach (var item in _items)
            {
                item.Day = gabDay;
            }

            ViewDatePicker();
            UpdateTotalDai();
        }

        private void ViewDatePicker()
        {
            SetNavigationBtn();
            // Keeps only the text before the first space, which is the date part of the formatted
            // time.
            var startTime = GlobalTimeManager.GetTimeString(_startTime).Split(' ')[0];
            var endTime = GlobalTimeManager.GetTimeString(_endTime).Split(' ')[0] ?? throw new ArgumentNullException("GlobalTimeManager.GetTimeString(_endTime, false).Split(' ')[0]");
            _dateText.text = startTime + " ~ " + endTime;
        }


        private void SetNavigationBtn()
        {
            var gabDay = (int)(_endTime - _startTime).TotalDays + 1;
            var today = DateTime.Today;
            // Earliest allowed start: with MaxDateGab 30 it is today minus 29 days, so today is
            // the 30th day. Left works only if the shifted range still starts on or after it, and
            // right only if the shifted range ends by today; for a 7-day range ending today, right
            // is off.
            var max = today.AddDays(-(MaxDateGab - 1));
            _leftButton.interactable = _startTime.AddDays(-gabDay) >= max;
            _rightButton.interactable = _endTime.AddDays(gabDay) <= today;
        }
        #endregion Main
    }
}
