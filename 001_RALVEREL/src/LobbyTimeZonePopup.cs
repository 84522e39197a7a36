/*
 * Lists every offset in GlobalTimeManager.TimezoneMinutes, marks the club's current offset, and
 * sends the chosen offset to the server on confirm. ShowPopup reuses its pool of list rows across
 * openings, grows the pool as needed, and sizes the scroll content to fit. Row clicks move the
 * selection and re-evaluate Changable, which enables the confirm button. Once a request is sent,
 * OnRequest blocks further confirm and info clicks until the next ShowPopup clears it.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyTimeZonePopup : FullPopupMonoBehaviour
    {
        [SerializeField] GameObject _originItem;
        [SerializeField] VerticalLayoutGroup _content;
        [SerializeField] ScrollRect _scrollRect;
        [SerializeField] TorlaNia _buttonConfirm;

        int _club_no;
        int _time_zone_minute;
        /// <summary>
        /// This is changed only when a row matches the current offset or is clicked. If no offset
        /// matches, it keeps its value from the previous opening.
        /// </summary>
        int _selectedIdx = 0;
        List<LobbyTimeZoneListItem> _items = new List<LobbyTimeZoneListItem>();

        public bool OnRequest;

        protected LobbyTimeZonePopup() : base(PopupController.PopupType.ClubTimeZone) { }

        /// <summary>
        /// True only when the selected offset differs from the club's current one, so the unchanged
        /// zone can never be confirmed.
        /// </summary>
        bool Changable => _time_zone_minute != GlobalTimeManager.TimezoneMinutes[_selectedIdx];

        public override bool ShowPopup()
        {
            var formLayout = transform.GetComponent<RectTransform>();
            if (formLayout != null)
            {
                UIUtil.SetOffsets(formLayout, 0, 0, 0, 0);
            }

            _club_no = _vParam.GetInt("club_no");
            _time_zone_minute = (short)_vParam.GetInt("time_zone_minute");

            var len = GlobalTimeManager.TimezoneMinutes.Count;

            // All pooled rows are hidden first. The loop below re-activates only the first len
            // rows, so extra rows from a longer earlier list stay hidden.
            foreach (var item in _items)
            {
                item.SetActive(false);
            }

            while (_items.Count < len)
            {
                var item = Instantiate(_originItem).transform;
                item.SetParent(_content.transform);
                // The local transform is reset after parenting so that each copy sits cleanly
                // inside the layout group.
                item.localPosition = Vector3.zero;
                item.localScale = Vector3.one;
                item.localRotation = Quaternion.Euler(Vector3.zero);
                _items.Add(item.GetComponent<LobbyTimeZoneListItem>());
            }

            for (int i = 0; i < len; i++)
            {
                var timezone = GlobalTimeManager.TimezoneMinutes[i];
                var item = _items[i];
                item.Disp(timezone);
                item.SetActive(true);

                if (_time_zone_minute == timezone)
                {
                    _selectedIdx = i;
                    item.SetSelected(true);
                }
                else
                {
                    item.SetSelected(false);
                }

                // Copying i gives each lambda its own row number instead of the loop variable's
                // final value.
                int index = i;
                item.Button.onClick.AddListener(() => OnClickButton(index));
            }

            // The content height is len rows with spacing only between them: (rowHeight + spacing)
            // * len - spacing. Example: 40-high rows, spacing 10 and 3 rows give 50 * 3 - 10 =
            // 140. With len 0, Mathf.Max gives 0 instead of -spacing.
            UIUtil.SetSizeDeltaY(_scrollRect.content, Mathf.Max(0, (_originItem.GetComponent<RectTransform>().sizeDelta.y + _content.spacing) * len - _content.spacing));

            UIUtil.Snap(_scrollRect, _selectedIdx, len);

            // A new opening clears the pending-request flag before the button state is computed.
            OnRequest = false;
            UpdateButton();

            return true;
        }

        void UpdateButton()
        {
            _buttonConfirm.interactable = Changable;
        }

        void OnClickButton(int index)
        {
            _selectedIdx = index;

            // Every pooled row is updated, including hidden ones, so no row keeps a stale selected
            // look.
            for (int i = 0, len = _items.Count; i < len; i++)
            {
                _items[i].SetSelected(i == index);
            }

            UpdateButton();
        }

        public void OnClickInfo()
        {
            if (OnRequest)
            {
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowTimeZoneInfoPopup();
        }

        public void OnClickConfirm()
        {
            if (!Changable || OnRequest)
            {
                return;
            }

            // The offset is read from the list by the selected index. OnRequest is then set and
            // stays set for the rest of this opening.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Time_Zone_Edit_REQ(_club_no, GlobalTimeManager.TimezoneMinutes[_selectedIdx]);

            OnRequest = true;
        }
    }
}
