/*
 * Builds the scrolling list behind the lock-list popup and keeps track of which table rows are
 * checked. Init turns the flat lock list into rows, adding a club header row whenever the club
 * number changes, so entries are expected to arrive grouped by club. The list view calls OnUpdate
 * for each row, which chooses the club or table prefab depending on whether the row carries an
 * entry, then fills it. Checks are stored as row indexes, capped at four, and GetSelectedLists
 * turns them back into lock entries for the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using Com.TheFallenGames.OSA.Core;
using SuperScrollView;
using UnityEngine.UI;

namespace RALVEREL
{
public class LockListPopup_panel : MonoBehaviour
{
    //==================================================================================
    [SerializeField] private LoopListView2 _view;
    [SerializeField] private LockListPopup_item_club _club_item;
    [SerializeField] private LockListPopup_item_table _table_item;

    LockListPopup _parent;

    //==================================================================================
    List<_s_info> _lists = new List<_s_info>();
    /// <summary>
    /// One list row: a header row has data null and only the club fields; a table row carries its
    /// lock entry plus the same club fields.
    /// </summary>
    public class _s_info
    {
        public int club_no;
        public string club_id;
        public string club_name;
        public string club_img;
        public string club_image_prve;

        public lcs.P_CONN_LockList data;
    }
    
    //==================================================================================
    void Awake() {
    }
    //==================================================================================
    void OnEnable()
    {
        // Each time the panel is enabled, the view drops to zero rows and the stored rows and
        // checks are cleared.
        _view.InitListView(0, OnUpdate, null);
        _lists.Clear();
        _selects.Clear();
    }
    //==================================================================================
    void AddList(int club_no_, string club_id_, string club_name_, string club_img_, string club_image_prve_, lcs.P_CONN_LockList data_ = null)
    {
        _s_info new_data = new _s_info();

        new_data.club_no = club_no_;
        new_data.club_id = club_id_;
        new_data.club_name = club_name_;
        new_data.club_img = club_img_;
        new_data.club_image_prve = club_image_prve_;
        new_data.data = data_;
        _lists.Add(new_data);
    }
    //==================================================================================
    public void Init(LockListPopup parent_, long gc_key_, long user_no_, List<lcs.P_CONN_LockList> lists_)
    {
        _parent = parent_;
        _view.ResetListView();

        if (null != lists_)
        {
            // Starting at -1 makes the first entry open a header row, unless its club number is
            // also -1.
            int prev_club_no = -1;
            foreach (lcs.P_CONN_LockList it in lists_)
            {
                //클럽넘버가 변경되면 클럽 추가한다.
                if (prev_club_no != it.club_no)
                {
                    // For example, entries for clubs 5, 5, 7 give rows: header 5, table, table,
                    // header 7, table. A 5 coming after the 7 would get a second header.
                    prev_club_no = it.club_no;
                    AddList(it.club_no, it.club_id, it.club_name, it.club_img, it.club_image_prve, null);
                }

                // Every entry also becomes its own table row after any header.
                AddList(it.club_no, it.club_id, it.club_name, it.club_img, it.club_image_prve, it);
            }
            // The count includes header rows, and the view is resized only when a list was given.
            _view.SetListItemCount(_lists.Count, true);
        }
    }
    //==================================================================================
    private void UpdateListItem(LoopListViewItem2 item_, int idx_)
    {
        if (null == item_)
            return;

        var info = GetItemInfo(idx_);
        // A row with no entry is a header and is drawn with the club item; otherwise the table
        // item is used.
        if (null == info.data)
        {
            var item = item_.GetComponent<LockListPopup_item_club>();
            if (null != item)
                item.ShowInfo(info.club_no, info.club_img, info.club_image_prve, info.club_name, info.club_id);
        }
        else
        {
            var item = item_.GetComponent<LockListPopup_item_table>();
            // Table rows get their own index, their check state and OnClickCheck, so clicks come
            // back here keyed by row index.
            if (null != item)
                item.ShowInfo(idx_, info.data, IsSelected(idx_), OnClickCheck);
        }
    }
    //==================================================================================
    _s_info GetItemInfo(int idx_)
    {
        if (0 > idx_ || _lists.Count <= idx_)
            return null;

        return _lists[idx_];
    }
    //==================================================================================
    string GetItemObjectName(int idx_)
    {
        // An out-of-range index gives null, which OnUpdate treats as no item to create.
        if (0 > idx_ || _lists.Count <= idx_)
            return null;

        // The prefab is picked by name; the two serialized items are read here only for their
        // names.
        if (null != _lists[idx_].data)
            return _table_item.name;

        return _club_item.name;
    }

    LoopListViewItem2 OnUpdate(LoopListView2 view_, int idx_)
    {
        string name = GetItemObjectName(idx_);

        if (string.IsNullOrEmpty(name))
            return null;

        // SuperScrollView may hand back a pooled object, so UpdateListItem rewrites every shown
        // field.
        var ret = view_.NewListViewItem(name);
        UpdateListItem(ret, idx_);
        return ret;
    }
    //==================================================================================
    List<int> _selects = new List<int>();
    bool IsSelected(int idx_)
    {
        // A linear search, which stays short because at most four indexes are kept.
        int idx = _selects.FindIndex(x => x == idx_);
        if (0 > idx)
            return false;
        return true;
    }
    //==================================================================================
    public List<lcs.P_CONN_LockList> GetSelectedLists()
    {
        List<lcs.P_CONN_LockList> datas = new List<lcs.P_CONN_LockList>();
        // Results follow the order in which rows were checked, not the row order.
        foreach ( int it in _selects )
        {
            _s_info idata = GetItemInfo(it);
            // Rows without a lock entry are skipped.
            if (null != idata.data)
            {
                datas.Add(idata.data);
            }
        }
        return datas;
    }
    //==================================================================================
    public void OnClickCheck(int idx_, bool check_)
    {
        if (check_)
        {
            // Checking a row that is already checked does nothing, so no index is stored twice.
            if (IsSelected(idx_))
                return;

            //최대 갯수 4개
            if (4 <= _selects.Count)
            {
                var item_obj = _view.GetShownItemByItemIndex(idx_);
                if ( null != item_obj )
                    UpdateListItem(item_obj, idx_);
                return;
            }


            _selects.Add(idx_);
        }
        else
        {
            // Unchecking removes the index if present; an index that was never stored is ignored.
            int rv = _selects.FindIndex(x => x == idx_);
            if (0 <= rv)
            {
                _selects.RemoveAt(rv);
            }
        }
    }
}
}
