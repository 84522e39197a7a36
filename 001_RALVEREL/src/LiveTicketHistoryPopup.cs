/*
 * Runs a paged, filterable history of live-ticket changes, grouped under day headers. ShowPopup
 * sets the default filter label and calls the panel's Init, which asks SendUpdate for the first
 * page. Each reply arrives in Draw_P_ME_Live_Ticket_History_RES, which adds a header whenever the
 * day changes, then the entry, and passes the grouped list to the panel. A new ticket chosen in
 * the upper strip, or a new filter, makes the panel restart with a fresh view id, so replies to
 * the old query are dropped.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveTicketHistoryPopup : BasePopupMonoBehaviour
    {
        [SerializeField] private LiveTicketHistoryPopup_UpperScroll _scroll;
        [SerializeField] private LiveTicketHistoryPopup_Panel       _panel;
        /// <summary>
        /// Id of the current query; a reply carrying any other id is ignored.
        /// </summary>
        private int                                                 _view_uid = 0;
        /// <summary>
        /// Cursor returned by the server with each reply and sent back with the next request; set
        /// to 0 when the query restarts.
        /// </summary>
        private long                                                _db_start_idx = 0;
        /// <summary>
        /// Date headers inserted so far, so _group_list.Count minus this is the number of real
        /// entries received.
        /// </summary>
        private int                                                 _group_item_count = 0;
        private int                                                 _ticket_no = 0;

        [SerializeField]
        private UIFilter    _filter;
        private FilterInfo  _filterInfo;
        private int         _selectFilterIdx;
        
        private _e_filter_live_ticket_history       _ft_history_ty = _e_filter_live_ticket_history.all;
        private List<LiveTicketHistory.GroupListData> _group_list = new List<LiveTicketHistory.GroupListData>();

        /// <summary>
        /// True only until the first request goes out, so the ticket list is requested once per
        /// instance and not for later pages or filter changes.
        /// </summary>
        bool _is_request_ticket_list = true;
        
        public LiveTicketHistoryPopup() : base(PopupController.PopupType.LiveTicketHistoryPopup)
        {
        }

        public override long onGetGCKey()
        {
            return 0;
        }

        void Start()
        {
            (_filter._button.onClick).AddListener(OnClickFilter);
        }

        public override bool ShowPopup()
        {

            RectTransform tr_ = transform.GetComponent<RectTransform>();
            if (null != tr_)
            {
                UIUtil.SetOffsets(tr_, 0f, 0f, 0f, 0f);
            }
            
            _filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.LiveTicketHistory);
            // Element 0 of the filter data is used as the default, so the data must not be empty.
            var defaultData = _filterInfo.data[0];
            _filter.SetFilterData(defaultData);

            _panel.gameObject.SetActive(true);
            // The filter label is set before Init sends the first request; _ft_history_ty keeps
            // its current value, which is all on first open.
            _panel.Init();
            
            return true;
        }


        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public void SendUpdate(int s_idx_, bool change_filter_ = false)
        {
            // A restart takes a new view id and clears the cursor, the grouped list and the header
            // count, so the next reply builds the list from scratch.
            if (change_filter_)
            {
                _view_uid = FSMonoSingleton<DataManager>.Instance.alloc_sequential_key();
                _db_start_idx                = 0;
                _group_list.Clear();
                _group_item_count = 0;
            }
            
            LazySingleton<SocketManager>.Instance.Sender.lcs_P_ME_Live_Ticket_History_REQ(_view_uid, _ticket_no, _ft_history_ty, s_idx_, _panel.GetPageCnt(),_db_start_idx, _is_request_ticket_list);
            // Cleared after the first send whatever the reply, so later requests leave the ticket
            // list out.
            _is_request_ticket_list = false;
        }

        public void ChangedTicketNo(int ticket_no_)
        {
            if (_ticket_no == ticket_no_) return;
            
            _ticket_no = ticket_no_;
            _panel.ChangeFilter();
        }
        
        public void Draw_P_ME_Live_Ticket_History_RES(lcs_sys.P_ME_Live_Ticket_History_RES pk_)
        {
            // Replies from an earlier query are dropped here.
            if (pk_.view_uid != _view_uid) return;

            _db_start_idx = pk_.db_start_idx;
            // The server's ticket number replaces the local one. When the ticket list is included,
            // the strip is rebuilt, and its SelectPassport may call ChangedTicketNo.
            _ticket_no = pk_.live_ticket_no;
            if (pk_.is_request_ticket_list)
            {
                _scroll.SetDisp(pk_.ticket_list);    
            }
            
            for (int i = 0; i < pk_.datas.Count; i++)
            {
                // realPos is the entry's place among the real entries. Any entry after the first
                // must not start past what is held; a gap logs an error and stops the loop.
                // Example: with 10 entries held, realPos 10 continues and 11 stops.
                var realPos = pk_.s_idx + i;
                if (realPos != 0)
                {
                    if (realPos > _group_list.Count - _group_item_count)
                    {
                        HSDebug.ErrLog("TDollar_History", string.Format("Draw_P_ME_Live_Ticket_History_RES real_pos:{0} pre_list_cnt:{1}", realPos, _group_list.Count - _group_item_count));
                        return;
                    }
                }

                // A header is added before the very first entry, or when the month and day differ
                // from the last item in the list; the entry itself is then always added. Example:
                // two entries on one day and one on the next give header, entry, entry, header,
                // entry.
                if (realPos == 0 || false == GlobalTimeManager.CheckSame_MonthDate(_group_list[_group_list.Count - 1].list.log_time, pk_.datas[i].log_time))
                {
                    var month_date_data = new LiveTicketHistory.GroupListData();
                    month_date_data.is_main = true;
                    month_date_data.list = pk_.datas[i];
                    _group_list.Add(month_date_data);
                    ++_group_item_count;
                }
                {
                    var item_data = new LiveTicketHistory.GroupListData();
                    item_data.is_main = false;
                    item_data.list = pk_.datas[i];
                    _group_list.Add(item_data);
                }
            }

            // The total is the server's real-entry count plus the headers so far, and the start
            // index is 0, so the panel walks the whole grouped list.
            _panel.SetDisp(pk_, pk_.total_cnt + _group_item_count, 0, _group_list);
        }
        
        IEnumerator ClosePopupRoutine()
        {
            FullScreenPanelOpenAnimator _animator = gameObject.GetComponent<FullScreenPanelOpenAnimator>();

            // The exit animation plays only when the animator component exists; the popup closes
            // either way.
            if (_animator != null)
                yield return StartCoroutine(_animator.MoveOutFullScreen());

            ClosePopup();
        }
        
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            StartCoroutine(ClosePopupRoutine());
        }

        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelectOrder, ETheme.Light);
        }
        
        private void OnCompleteSelectOrder(int idx)
        {
            _filter.SetFilterData(_filterInfo.data[idx]);
            _selectFilterIdx = idx;
            // The chosen item's etc value is cast to the history filter and sent with the panel's
            // next request.
            _ft_history_ty = (_e_filter_live_ticket_history)_filterInfo.data[idx].etc;
            _panel.ChangeFilter();
        }

    }
}
