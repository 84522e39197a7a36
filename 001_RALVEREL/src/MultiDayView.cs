/*
 * Shows and edits one day of a multi-day tournament setup, held in a MultiDayModel. Buttons and
 * the slider change the model directly, then call the action set through SetActionUpdateUI so the
 * parent list can rebuild. The parent then calls UpdateView, which copies the model into the
 * slider and texts. UpdateView also grows or shrinks the list of start-time rows to match
 * StartTimes and re-binds their buttons. On day 1 each row is labeled with the day number plus a
 * letter, and the delete-day button passes an index back to a handler supplied from outside.
 */
using RALVEREL;
using System;
using System.Collections.Generic;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class MultiDayView : MonoBehaviour
    {
        [SerializeField] MultiDayModel _model;
        [SerializeField] GameObject _titleGo;
        [SerializeField] Text _lvText;
        [SerializeField] Text _lvTitleText;
        [SerializeField] Text _minStartTimeText;
        [SerializeField] Slider _lvSlider;
        [SerializeField] List<MultiDayTourUI> _tourUis;
        [SerializeField] GameObject _tourPrefab;
        [SerializeField] Button _addTourButton;
        public Button _deleteDayButton;

        /// <summary>
        /// Set by SetActionUpdateUI and called after every model change. It must be set before any
        /// button or the slider is used, since the handlers call it without a null check.
        /// </summary>
        UnityAction _updateAction;

        /// <summary>
        /// Letters used to tag day 1 rows: row 0 is A, row 1 is B, up to J for row 9.
        /// </summary>
        enum MultiTourIdx
        {
            A,
            B,
            C,
            D,
            E,
            F,
            G,
            H,
            I,
            J,
            END
        }

        /// <summary>
        /// Only row 0 is bound here. Rows added later are bound in UpdateView when the row count
        /// changes.
        /// </summary>
        void Start()
        {
            if (_addTourButton.IsAssigned())
            {
                _addTourButton.onClick.AddListener(OnClickAddTour);
            }
            if (_lvSlider.IsAssigned())
            {
                _lvSlider.onValueChanged.AddListener(OnChangeLv);
            }
            if (_tourUis[0]._deleteButton.IsAssigned())
            {
                _tourUis[0]._deleteButton.onClick.AddListener(() => OnClickDeleteTour(0));
            }
            if (_tourUis[0]._timeButton.IsAssigned())
            {
                _tourUis[0]._timeButton.onClick.AddListener(() => OnClickShowDateTimePopup(0));
            }
        }

        public void SetModel(MultiDayModel model)
        {
            _model = model;
        }

        public void UpdateView()
        {
            //슬라이더 셋팅
            _lvSlider.minValue =_model.MinBlindLv;
            _lvSlider.maxValue =_model.MaxBlindLv;
            // Assigning a different value raises onValueChanged, which runs OnChangeLv and the
            // update action. Skipping equal values stops the view from re-triggering itself.
            if (_lvSlider.value.Equals(_model.SelectBlindLv) == false)
            {
                _lvSlider.value = _model.SelectBlindLv;
            }

            //lv, 타이틀, payout 변경
            _lvTitleText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey($"label_end_day_{_model.Day}");
            _lvText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_day_1_end"), _model.SelectBlindLv, $"{_model.PayOut}%");

            //노출하는 최소 시간 표시
            if (_model.MinStartTime >= DateTime.Now)
            {
                _minStartTimeText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_day_2_start_time"), $"<color=#1DA660>{ GlobalTimeManager.GetTimeStringTournamentDate(GlobalTimeManager.ToSVTime(_model.MinStartTime)) }</color>");
            }
            else
            {
                _minStartTimeText.text = string.Empty;
            }

            //시간아이템 추가/삭제
            if (_model.StartTimes.Count != _tourUis.Count)
            {
                if (_model.StartTimes.Count > _tourUis.Count)
                {
                    //시간아이템 추가
                    while (_model.StartTimes.Count > _tourUis.Count)
                    {
                        GameObject go = GameObject.Instantiate(_tourPrefab, this.transform.parent);
                        // Places the new row so that the last two children of the parent stay
                        // after it.
                        go.transform.SetSiblingIndex(this.transform.parent.childCount - 3);
                        MultiDayTourUI ui = go.GetComponent<MultiDayTourUI>();
                        _tourUis.Add(ui);
                    }
                }
                else if (_model.StartTimes.Count < _tourUis.Count)
                {
                    //시간 아이템 삭제
                    int count = _tourUis.Count - _model.StartTimes.Count;
                    // Removes rows from the end, so surviving rows keep their indexes in step with
                    // StartTimes.
                    for (int i = 0; i < count; i++)
                    {
                        GameObject.Destroy(_tourUis[_tourUis.Count - 1].gameObject);
                        _tourUis.RemoveAt(_tourUis.Count - 1);
                    }    
                }

                for (int i = 0; i < _tourUis.Count; i++)
                {
                    // Each lambda captures its own copy of the index. Using i directly would leave
                    // every button with the final loop value.
                    int idx = i;
                    if (_tourUis[i]._deleteButton.IsAssigned())
                    {
                        // Old listeners are removed first, so a row that is bound again does not
                        // fire twice.
                        _tourUis[i]._deleteButton.onClick.RemoveAllListeners();
                        _tourUis[i]._deleteButton.onClick.AddListener(() => OnClickDeleteTour(idx));
                    }
                    if (_tourUis[i]._timeButton.IsAssigned())
                    {
                        _tourUis[i]._timeButton.onClick.RemoveAllListeners();
                        _tourUis[i]._timeButton.onClick.AddListener(() => OnClickShowDateTimePopup(idx));
                    }
                }
            }

            for (int i = 0; i < _model.StartTimes.Count; i++)
            {
                SetTimeUI(i);
            }

            _titleGo.SetActive(_model.IsFinalDay == false);
            // The delete-day button is hidden on the final day and on day 1.
            _deleteDayButton.gameObject.SetActive(_model.IsFinalDay == false && _model.Day != 1);
            if (_addTourButton.IsAssigned())
            {
                // Only day 1 can add rows, and only up to 10, which matches the ten letters A to
                // J.
                _addTourButton.gameObject.SetActive(_model.Day == 1 && _model.StartTimes.Count < 10);
            }
        }

        void SetTimeUI(int idx)
        {
            //삭제 버튼
            if (_tourUis[idx]._deleteButton.IsAssigned())
            {
                // On day 1 every row except the first can be deleted. On later days no row has a
                // delete button.
                _tourUis[idx]._deleteButton.gameObject.SetActive(_model.Day == 1 && idx > 0);
            }

            //day
            if (_model.Day > 1)
            {
                _tourUis[idx]._dayText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_day_1x"), _model.Day);
            }
            else
            {
                // On day 1 the label gets the day plus a letter, e.g. row 1 gives "1B"; later days
                // show only the day number.
                _tourUis[idx]._dayText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_day_1x"), $"{_model.Day}{(MultiTourIdx)idx}");
            }

            //time text
            if (_model.StartTimes[idx] == DateTime.MinValue)
            {
                _tourUis[idx]._timeText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_time_select_time");
            }
            else
            {
                _tourUis[idx]._timeText.text = $"<b>{GlobalTimeManager.GetTimeStringTournamentDate(GlobalTimeManager.ToSVTime(_model.StartTimes[idx]))}</b>";
            }
        }

        //마지막 Day 날짜 삭제
        public void SetActionDeleteDay(UnityAction<int> deleteAction)
        {
            // Passes the model's Day minus one to the handler, e.g. Day 3 passes 2.
            _deleteDayButton.onClick.AddListener(() => deleteAction(_model.Day - 1));
        }

        //상위 Day 리스트뷰에서 해당 Day 아이템 리스트뷰 갱신 처리에 사용
        public void SetActionUpdateUI(UnityAction action)
        {
            _updateAction = action;
        }

        void OnClickAddTour()
        {
            _model.StartTimes.Add(DateTime.MinValue);
            _updateAction();
        }

        void OnClickDeleteTour(int idx)
        {
            _model.StartTimes.RemoveAt(idx);
            _updateAction();
        }

        void OnChangeLv(float lv)
        {
            _model.SelectBlindLv = (int)lv;
            _updateAction();
        }

        void OnClickShowDateTimePopup(int idx)
        {
            DateTime time = _model.StartTimes[idx];
            // An unset time is passed as 0; otherwise the local time is converted to server time
            // for the picker.
            long origin = (time == DateTime.MinValue) ? 0 : GlobalTimeManager.ToSVTime(time);

            FSMonoSingleton<PopupManager>.Instance.ShowDateTimeSelectPopup(DateTimeSelectPopup.ePopupType.create_table_multiday, DateTimeSelectPopup.eTimeType.start, origin, 0, resultTimes =>
            {
                // A null result leaves the model unchanged. Otherwise the first returned time is
                // converted back to local time and stored.
                if (resultTimes != null)
                {
                    _model.StartTimes[idx] = GlobalTimeManager.ToLocalTime(resultTimes[0]);
                    _updateAction();
                }
            });
        }
    }
}
