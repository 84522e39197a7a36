/*
 * Drives a recycled list view over the grouped history, where each index is either a date header
 * or an entry. The parent popup sends the requests. SetDisp merges each reply into _lists, pads it
 * with null slots up to the total, and redraws changed rows that are on screen. OnUpdate builds
 * rows on demand. Scrolling near the end of the loaded entries asks for the next chunk, and
 * _send_req_yn stops scrolling from sending another request until SetDisp clears it.
 */
using SuperScrollView;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveTicketHistoryPopup_Panel : MonoBehaviour
    {
        /// <summary>
        /// The values double as indices into _go_items: 0 is the header prefab and 1 the entry
        /// prefab.
        /// </summary>
        public enum _e_type
        {
            date,
            info,
        }

        [SerializeField] private LoopListView2      _view;
        [SerializeField] private GameObject[]       _go_items;
        [SerializeField] private LiveTicketHistoryPopup _go_parent;

        /// <summary>
        /// Rows per page, computed once in Init from the prefabs.
        /// </summary>
        private int         _c_cl_page_count            = 0;
        /// <summary>
        /// Rows asked for in the next request: one page on a restart, three pages when scrolling
        /// loads more.
        /// </summary>
        private int         _page_cnt                   = 0;
        /// <summary>
        /// The server's total of real entries; when the received count reaches it, no more are
        /// requested.
        /// </summary>
        private int         _total_cnt_for_realdata     = 0;
        /// <summary>
        /// Real entries received so far, which is also the start index sent with the next request.
        /// </summary>
        private int         _view_index                 = 0;
        private bool        _send_req_yn                = false;
        private int         _scroll_index               = 0;

        public List<LiveTicketHistory.GroupListData>    _lists = new List<LiveTicketHistory.GroupListData>();
        [SerializeField] private GameObject         _no_data_obj;

        void Awake()
        {
            // The list starts empty, with OnUpdate building rows, and each scroll change goes
            // through CheckNeedUpdate.
            _view.InitListView(0, OnUpdate);
            _view.mOnScrollChangedAction = OnScrollChangedAction;
        }

        void OnEnable()
        {
            _view.SetListItemCount(0);
            _total_cnt_for_realdata = 0;
            _view_index = 0;
            _send_req_yn = false;

            _lists.Clear();
        }

        public void ChangeFilter()
        {
            _total_cnt_for_realdata = 0;
            _view_index = 0;
            _send_req_yn = false;
            _page_cnt = _c_cl_page_count;
            _lists.Clear();
            // Set before SendUpdate, so a scroll event during the wait cannot send a second
            // request.
            _send_req_yn = true;
                
            _go_parent.SendUpdate(_view_index, true);
        }

        void OnDisable()
        {
        }

        public void Init()
        {
            _view.ResetListView();
            // The page size must be known before the first request, which reads it through
            // GetPageCnt.
            _c_cl_page_count = GlobalFunction.CalcPageCount(_go_items);
            _page_cnt = _c_cl_page_count;
            _send_req_yn = true;
            _go_parent.SendUpdate(_view_index, true);
        }

        public int GetPageCnt()
        {
            return _page_cnt;
        }

        private void OnScrollChangedAction(int index_)
        {
            _scroll_index = index_;
            CheckNeedUpdate();
        }

        private void CheckNeedUpdate()
        {
            // Nothing is sent while a reply is pending or once every real entry has arrived.
            // Example: with a page of 10 and 30 entries loaded, scroll index 21 passes 30-10 and
            // requests 30 rows from index 30.
            if (_send_req_yn) return;
            if (_total_cnt_for_realdata <= _view_index) return;

            if (_scroll_index > _view_index - _c_cl_page_count)
            {
                _page_cnt = _c_cl_page_count * 3;
                _send_req_yn = true;
                _go_parent.SendUpdate(_view_index);
            }
        }

        public void SetDisp(lcs_sys.P_ME_Live_Ticket_History_RES pk_, int total_cnt_, int start_idx_, List<LiveTicketHistory.GroupListData> lists_)
        {
            int data_cnt = _lists.Count;
            _total_cnt_for_realdata = pk_.total_cnt;
            // Advances by the real entries in this reply only; headers are not counted.
            _view_index += pk_.datas.Count;
            _send_req_yn = false;
           
            // A reply for the first page sets the view's count to zero, so its rows rebuild.
            if (pk_.s_idx == 0)
            {
                _view.SetListItemCount(0);
            }
            
            // The no-data object is shown only when the grouped list is empty.
            _no_data_obj.SetActive(lists_.Count <= 0);

            if (0 == total_cnt_)
            {
                _lists.Clear();
                _total_cnt_for_realdata = 0;
                _view_index = 0;
            }
            else
            {
                // Trims slots beyond the new total; the value is negative when the list grows, and
                // then nothing is removed.
                int del_count = data_cnt - total_cnt_;
                for (int i = 0; i < del_count; i++)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                if (_lists.Count < start_idx_)
                {
                    // Pads with nulls until index start_idx_ exists. Example: a count of 3 and a
                    // start of 5 add 3 slots, giving 6.
                    int add_count = (start_idx_ + 1) - _lists.Count;
                    for (int i = 0; i < add_count; i++)
                    {
                        _lists.Add(null);
                    }
                }

                int idx = start_idx_;
                foreach (var v in lists_)
                {
                    bool doChanged = false;
                    if (_lists.Count > idx)
                    {
                        // A slot counts as changed when it held null or a different object. Only
                        // changed slots are redrawn, and UpdateListItem returns early when
                        // GetShownItemByItemIndex gives no row.
                        if (_lists[idx] == null || _lists[idx] != v)
                        {
                            doChanged = true;
                        }
                        
                        _lists[idx] = v;
                    }
                    else
                    {
                        _lists.Add(v);
                        doChanged = true;
                    }
                    
                    
                    if (doChanged)
                    {
                        LoopListViewItem2 item = _view.GetShownItemByItemIndex(idx);
                        UpdateListItem(item, idx);
                    }
                    
                    ++idx;
                }

                // Pads with null slots up to the total, so the view's count covers every position
                // the server reported.
                if (_lists.Count < total_cnt_)
                {
                    int add_count = total_cnt_ - _lists.Count;
                    for (int i = 0; i < add_count; i++)
                    {
                        _lists.Add(null);
                    }
                }
            }

            if (data_cnt != _lists.Count)
            {
                // A non-empty list gets one extra row, and OnUpdate builds that last index as a
                // hidden entry row. Example: 12 items set 13 rows.
                _view.SetListItemCount(_lists.Count == 0 ? _lists.Count : _lists.Count + 1, false);
            }

            // Checks again in case the current scroll position already needs the next chunk.
            CheckNeedUpdate();
        }

        private void UpdateListItem(LoopListViewItem2 item_, int idx_)
        {
            if (null == item_)
                return;
            
            // Rows built hidden by OnUpdate are made active again when reused for an index that
            // has data.
            if (!item_.gameObject.activeSelf)
            {
                item_.gameObject.SetActive(true);
            }
            
            var type = GetItemType(idx_);
            if (type == _e_type.date)
            {
                var item = item_.GetComponent<LiveTicketHistoryPopup_Date_Item>();
                if (null != item)
                {
                    item.SetDisp(GetItemInfo(idx_));
                }
            }
            else
            {
                var item = item_.GetComponent<LiveTicketHistoryPopup_Info_Item>();
                if (null != item)
                {
                    item.SetDisp(GetItemInfo(idx_));
                }
            }
        }

        private LiveTicketHistory.GroupListData GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;
            
            return _lists[idx_];
        }

        private LoopListViewItem2 OnUpdate(LoopListView2 view_, int idx_)
        {
            if (idx_ < 0)
                return null;
            
            LoopListViewItem2 item = null;

            // Indices past the list, such as the extra last row, get an entry prefab that stays
            // hidden.
            if (_lists.Count <= idx_)
            {
                item = view_.NewListViewItem(_go_items[(int) _e_type.info].name);
                item.gameObject.SetActive(false);
                return item;
            }

            item = view_.NewListViewItem(_go_items[(int) GetItemType(idx_)].name);
            UpdateListItem(item, idx_);
            return item;
        }
        
        /// <summary>
        /// Null slots and entries both use the entry prefab; only headers, where is_main is true,
        /// use the date prefab.
        /// </summary>
        private _e_type GetItemType(int idx_)
        {
            var item_info = GetItemInfo(idx_);
            if (null == item_info) return _e_type.info;
            if (item_info.is_main)
            {
                return _e_type.date;
            }
            return _e_type.info;
        }
        
        public void OnClickDataExport()
        {
        }
        
        public void OnClickSortDateTab(int sort_index_)
        {
            ChangeFilter();
        }
    }
}
