/*
 * Builds and maintains the list of tournament days for a multi-day MTT: each day has one
 * MultiDayModel in _models, shown by the MultiDayView at the same index in _dayViews. InitData
 * seeds day 1 and day 2. The add button and each view's delete callback then edit _models, and
 * every change ends in UpdateView. UpdateView chains blind levels from day to day and works out
 * each later day's earliest start time. It then creates or destroys views until _dayViews matches
 * _models. SetOption copies the models into the outgoing option packet, and CheckOption validates
 * them, showing a toast and returning false at the first problem.
 */
using System.Collections.Generic;
using System.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    using Localization;

    public class LobbyCreateGameMultiDayUI : MonoBehaviour
    {
        /// <summary>
        /// Day 1's starting selection, and the MinBlindLv that UpdateView gives day 1.
        /// </summary>
        private const int INITIAL_SELECT_BLIND = 2; 
        RectTransform _rectTransform => transform as RectTransform;

        /// <summary>
        /// Must already hold at least two views when InitData runs, at indexes 0 and 1. Later
        /// entries are created and destroyed by UpdateView, so after it returns index i shows
        /// _models[i].
        /// </summary>
        [SerializeField] private List<MultiDayView> _dayViews;
        [SerializeField] private GameObject _dayViewPrefab;
        [SerializeField] private Button _addSessionButton;
        [SerializeField] private Transform _addDayParent;

        private List<MultiDayModel> _models = new List<MultiDayModel>();
        private int _maxBlindLv;
        /// <summary>
        /// Minutes per blind level, used by UpdateView to work out how long the previous day runs.
        /// </summary>
        private int _blindIntervalMinute = 10;
        private bool _isBreakTime;
        /// <summary>
        /// Copied into every model's PayOut on each UpdateView.
        /// </summary>
        private int _payoutValue;

        public bool IsBreakTime
        {
            get
            {
                return _isBreakTime;
            }
            // Re-runs UpdateView so each day's MinStartTime includes or drops the break time.
            set
            {
                _isBreakTime = value;
                UpdateView();
            }
        }
        public int BlindIntervalMinute
        {
            get
            {
                return _blindIntervalMinute;
            }
            // Re-runs UpdateView so each day's MinStartTime is recomputed with the new interval.
            set
            {
                _blindIntervalMinute = value;
                UpdateView();
            }
        }


        private void Start()
        {
            // The add button appends a day after the current final day.
            _addSessionButton.onClick.AddListener(OnClickAddDay);
        }

        /// <summary>
        /// MTT 방만들기 최초 진입 시 or any state 진입 시 바로 초기화. Reinitialize가 필요한 경우도 호출.
        /// </summary>
        /// <param name="maxBlindLv"></param>
        /// <param name="payout"></param>
        public void InitData(int maxBlindLv, int payout)
        {
            // Only the models are cleared here; the UpdateView call at the end destroys any views
            // beyond the two rebuilt days.
            _models.Clear();

            _maxBlindLv = maxBlindLv;
            _payoutValue = payout;
            // 1Day, 2Day 정보 생성하여 첫 화면을 구성한다. 화면 구성시에 데이터가 필요하므로 먼저 데이터를 정의
            // Model 설정상 MinBlindLv fields의 경우에는 UpdateView 를 호출해야만 적용됨에 유의.

            // 1Day => UpdateView를 호출하면 MinBlindLv은 2로 변경됨.
            MultiDayModel day1Model = new MultiDayModel();
            day1Model.Day = 1;
            day1Model.IsFinalDay = false;
            day1Model.MinBlindLv = 2;
            // Integer division: with a max level of 21, day 1 can go no higher than level 10.
            day1Model.MaxBlindLv = _maxBlindLv / 2;
            day1Model.SelectBlindLv = INITIAL_SELECT_BLIND;
            day1Model.StartTimes = new List<DateTime>(){DateTime.MinValue};
            _models.Add(day1Model);
            _dayViews[0].SetModel(day1Model);
            _dayViews[0].SetActionUpdateUI(UpdateView);
            _dayViews[0].SetActionDeleteDay(OnClickDeleteDay);
            // 2Day => UpdateView를 호출하면 MinBlindLv은 3으로 변경됨.
            MultiDayModel day2Model = new MultiDayModel();
            day2Model.Day = 2;
            day2Model.IsFinalDay = true;
            day2Model.MinBlindLv = 3;
            day2Model.MaxBlindLv = _maxBlindLv;
            day2Model.SelectBlindLv = 3;
            day2Model.StartTimes = new List<DateTime>(){DateTime.MinValue};
            _models.Add(day2Model);
            _dayViews[1].SetModel(day2Model);
            _dayViews[1].SetActionUpdateUI(UpdateView);
            _dayViews[1].SetActionDeleteDay(OnClickDeleteDay);

            // Applies the blind chaining and start-time limits to the two new days and refreshes
            // both views.
            UpdateView();
        }

        public void UpdateView()
        {
            // Day 1은 고정되어 있으므로(삭제 불가) 인덱스가 0부터 시작하지 않음에 유의.
            if (_models.Count == 0)
            {
                return;
            }

            // minBlind carries each day's floor forward. With max level 20 and day 1 at level 5,
            // day 2's floor becomes 6.
            int minBlind = INITIAL_SELECT_BLIND;
            for (int i = 0; i < _models.Count; i++)
            {
                _models[i].MinBlindLv = minBlind;
                // The selection is first raised to the floor, then capped at MaxBlindLv, so the
                // cap wins when MaxBlindLv is below the floor. Example: floor 3, max 10, selection
                // 12 gives 10.
                _models[i].SelectBlindLv =
                        Math.Min(_models[i].MaxBlindLv, Math.Max(_models[i].SelectBlindLv, minBlind));
                _models[i].PayOut = _payoutValue;
                // The next day starts one level above this day's end, but never above _maxBlindLv.
                minBlind = Math.Min(_maxBlindLv, _models[i].SelectBlindLv + 1);
                
                if (i != 0)
                {
                    // Uses the latest of the previous day's start times; Max needs the list to be
                    // non-empty, and every model is created with one entry.
                    var prevStartTime = _models[i - 1].StartTimes.Max();
                    // Counts the previous day's levels as SelectBlindLv minus MinBlindLv plus 2.
                    // For floor 2 and end level 5 that is 5 levels, which at 10 minutes each is
                    // 3000 seconds.
                    var prevDayBlindNum = _models[i - 1].SelectBlindLv - (_models[i - 1].MinBlindLv - 1) + 1;
                    var prevDayRunningSec = prevDayBlindNum * BlindIntervalMinute * 60;
                    var breakSec = 0;
                    if (IsBreakTime)
                    {
                        // Adds 5 minutes for every full 55 minutes, counted from the start minute.
                        // Starting at minute 0 with 70 minutes of play gives 70/55 = 1, so 300
                        // seconds are added; 50 minutes of play adds nothing.
                        var second = prevStartTime.Minute + prevDayRunningSec / 60;
                        breakSec = second / 55 * 5 * 60;
                    }
                    // A fixed 30-minute gap. Example: 4200 + 300 + 1800 = 6300 seconds after the
                    // previous start.
                    var margin = 1800;
                    var totalDelay = prevDayRunningSec + breakSec + margin;
                    _models[i].MinStartTime = prevStartTime.AddSeconds(totalDelay);
                }
            }

            // delete, add 대응
            if (_models.Count != _dayViews.Count)
            {
                // Only one view is added per call. This matches OnClickAddDay, which adds one
                // model and then calls UpdateView.
                if (_models.Count > _dayViews.Count)
                {
                    GameObject newDayObj = Instantiate(_dayViewPrefab, _addDayParent);
                    newDayObj.transform.SetSiblingIndex(_addDayParent.childCount - 2); // 생성하면서 AddDay부터 +2,+3의 위치에 둠(맨 앞의 -1은 AddDay를 위한 것). Day는 추가되면서 AddDay는 계속 뒤로 밀림
                    MultiDayView dayView = newDayObj.GetComponent<MultiDayView>();
                    dayView.SetModel(_models[_models.Count-1]);
                    dayView.SetActionUpdateUI(UpdateView);
                    dayView.SetActionDeleteDay(OnClickDeleteDay);
                    _dayViews.Add(dayView);
                }
                else while (_models.Count < _dayViews.Count)
                {
                    // Views are removed from the end. The rebinding loop below then moves the
                    // remaining models into place, so deleting a middle day only destroys the last
                    // view.
                    Destroy(_dayViews[_dayViews.Count-1].gameObject);
                    _dayViews.RemoveAt(_dayViews.Count-1);
                }
            }

            // Rebinds every view by index, because deletions and renumbering shift models between
            // views.
            for (int i = 0; i < _models.Count; i++)
            {
                _dayViews[i].SetModel(_models[i]);
                _dayViews[i].UpdateView();
            }
        }

        public void SetMaxBlindLv(int maxLv)
        {
            _maxBlindLv = maxLv;
            for (int i = 0; i < _models.Count; i++)
            {
                // Day 1 keeps half the maximum, matching InitData; all other days get the full
                // maximum.
                _models[i].MaxBlindLv = i == 0? _maxBlindLv / 2 : _maxBlindLv;
            }
            UpdateView();
        }

        public void SetPayOut(int payout)
        {
            _payoutValue = payout;
            UpdateView();
        }

        void OnClickAddDay()
        {
            // Reads the current last day, so at least one model must exist.
            var prevDay = _models[_models.Count - 1];
            prevDay.IsFinalDay = false;
            var newDay = new MultiDayModel();
            newDay.Day = prevDay.Day + 1;
            newDay.IsFinalDay = true;
            // These values can exceed _maxBlindLv; the UpdateView call below clamps them.
            newDay.MinBlindLv = prevDay.SelectBlindLv + 1;
            newDay.MaxBlindLv = _maxBlindLv;
            newDay.SelectBlindLv = prevDay.SelectBlindLv + 1;
            newDay.StartTimes = new List<DateTime>(){DateTime.MinValue};
            _models.Add(newDay);
            UpdateView();
        }

        void OnClickDeleteDay(int idx)
        {
            // Day 1 can never be deleted, and an index past the end is ignored.
            if (idx == 0 || _models.Count <= idx)
            {
                return;
            }
            _models.RemoveAt(idx);
            for (int i = 0; i < _models.Count; i++)
            {
                // Renumbers the days from 1 and marks only the new last day as final.
                _models[i].Day = i + 1;
                _models[i].IsFinalDay = (i == _models.Count - 1);
            }
            
            UpdateView();
        }

        public void SetOption(lcs._s_club_mtt_option pk)
        {
            pk.multiday_day1_end_blind_level = _models[0].SelectBlindLv;
            // Day 1 sends every one of its start times, converted by GlobalTimeManager.ToSVTime.
            pk.multiday_day1_start_dt_list = _models[0].StartTimes.Select(t => GlobalTimeManager.ToSVTime(t)).ToList();
            pk.multiday_day2_more_list = new List<lcs_base.P_Multiday_Day2_More>();
            for (int i = 1; i < _models.Count; i++)
            {
                var more = new lcs_base.P_Multiday_Day2_More();
                // The final day sends end level 0 instead of its selection.
                more.end_blind_level = _models[i].IsFinalDay ? 0 : _models[i].SelectBlindLv;
                // Later days send only their first start time.
                more.start_dt = GlobalTimeManager.ToSVTime(_models[i].StartTimes[0]);
                pk.multiday_day2_more_list.Add(more);
            }
        }

        public bool CheckOption(lcs._s_club_mtt_option pk)
        {
            // DateTime.MinValue is the placeholder every model starts with, so it means a start
            // time that has not been picked yet.
            if (_models[0].StartTimes.Count(x => x.Equals(DateTime.MinValue)) > 0
                || _models.Count(x => x.StartTimes[0].Equals(DateTime.MinValue)) > 0)
            {
                string msgText = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-2206");
                PopupManager.Instance.ShowToastMessage(msgText.ParceNewLine(), true);
                return false;
            }
            
            // Runs from the second day to the next-to-last day, each compared with the day before.
            // With three days only day 2 is compared with day 1, and the final day is not checked.
            for (var i = 1; i < _models.Count-1; i++)
            {
                if (_models[i].SelectBlindLv == _models[i - 1].SelectBlindLv)
                {
                    string msgText = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_multi_day_blind_check");
                    PopupManager.Instance.ShowToastMessage(msgText.ParceNewLine(), true);
                    return false;
                }
            }

            var firstTime = _models[0].StartTimes;
            // Day 1's start times must be in non-decreasing order.
            for (var i = 1; i < firstTime.Count; i++)
            {
                if (firstTime[i-1] > firstTime[i])
                {
                    string msgText = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-200795");
                    PopupManager.Instance.ShowToastMessage(msgText.ParceNewLine(), true);
                    return false;
                }
            }
            
            for (var i = 1; i < _models.Count; i++)
            {
                // MinStartTime is the limit last computed by UpdateView.
                if (_models[i].StartTimes[0] < _models[i].MinStartTime)
                {
                    string msgText = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("-200796");
                    PopupManager.Instance.ShowToastMessage(msgText.ParceNewLine(), true);
                    return false;
                }
            }
            return true;
        }
    }
}
