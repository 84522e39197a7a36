/*
 * Displays tournament payout tables in Unity UI, fed by server responses and requested through the
 * Sender of LazySingleton<SocketManager>. The two payout panels keep a sparse list that SetDisp
 * merges page by page, padding rows not yet received with nulls and redrawing only rows whose data
 * changed. Picking a place-paid row asks the server for that row's step-2 detail. The SNG popup
 * chains three requests (latest list, detail for the chosen award set, then a step-2 request for
 * each uncached enrollment range), caches the replies per award set, and fills its fixed columns
 * once every range has a step-2 reply. The prize panel groups knock-out users five per card and
 * feeds the cards to an OSA scroller whose items render avatars and names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    /// <summary>
    /// Scrolling list of paid-place rows for one award set; _lists mirrors the list view's item
    /// count, and each row reads its data from it by index when drawn.
    /// </summary>
    public class TournamentPayOutPopup_PanelPlacePaid : MonoBehaviour
    {
        [SerializeField] private SuperScrollView.LoopListView2 _view;
        [SerializeField] private MttPayOutPopup_Place_Paid_Item _goItem;
        /// <summary>
        /// -1 means no row is selected; the value is passed to each row when it draws.
        /// </summary>
        private int _selected_item_idx = -1;
        /// <summary>
        /// Award set the rows in _lists belong to; a response for a different set discards the rows
        /// first.
        /// </summary>
        private int _award_set_no;
        /// <summary>
        /// Indexed by row; null entries stand for rows not yet received.
        /// </summary>
        public List<lcs.P_Auto_Payout_Step1> _lists = new List<lcs.P_Auto_Payout_Step1>();

        private void Awake()
        {
            // Starts with zero rows; OnUpdate is the callback the view calls to build a row for an
            // index.
            _view.InitListView(0, OnUpdate);
        }

        private void OnEnable()
        {
            // Each enable starts from an empty list, but _award_set_no and the selection survive;
            // Clear resets those as well.
            _view.SetListItemCount(0);
            _lists.Clear();
        }

        private void OnDisable()
        {

        }

        /// <summary>
        /// A response for the same award set keeps the existing rows, so SetDisp redraws only rows
        /// whose object changed; a new set empties the list first so every row counts as new. The
        /// response is always treated as one full page starting at row 0.
        /// </summary>
        public void Draw_P_Tour_Auto_Payout_Detail_RES(lcs_mtt.P_Tour_Auto_Payout_Detail_RES pk_)
        {
            if (_award_set_no != pk_.award_set_no)
            {
                _award_set_no = pk_.award_set_no;
                _lists.Clear();
            }
            SetDisp(pk_.list.Count, 0, pk_.list);
        }

        public void Clear()
        {
            _award_set_no = 0;
            _selected_item_idx = -1;
            _lists.Clear();
            _view.SetListItemCount(0);
        }

        /// <summary>
        /// Merges one page of rows (lists_, placed from start_idx_) into a list that should hold
        /// total_cnt_ rows. Example: 3 rows held, total 5, start 3, two items: nothing is removed,
        /// the items are appended at 3 and 4, Count becomes 5, and the view count changes from 3 to
        /// 5.
        /// </summary>
        public void SetDisp(int total_cnt_, int start_idx_, List<lcs.P_Auto_Payout_Step1> lists_)
        {
            var prev_count_ = _lists.Count;
            if (total_cnt_ == 0)
            {
                _lists.Clear();
            }
            else
            {
                // Negative when the list is growing, in which case the loop does nothing;
                // otherwise it trims rows past the new total from the end.
                int remove_count = prev_count_ - total_cnt_;
                for (int i = 0; i < remove_count; i++)
                    _lists.RemoveAt(_lists.Count - 1);

                // Pads the end with nulls when the page starts past the current end. Example:
                // Count 2, start 5 gives 5+1-2=4 nulls added at the end, making Count 6.
                if (_lists.Count < start_idx_)
                {
                    var add_null_count = start_idx_ + 1 - _lists.Count;
                    for (int i = 0; i < add_null_count; i++)
                        _lists.Add(null);
                }
                // Overwrites slots in place while they exist and appends after that; refresh is
                // set only for a slot that was empty or held a different object, so resending the
                // same objects redraws nothing.
                var add_idx = start_idx_;
                foreach (var list in lists_)
                {
                    var refresh = false;
                    if (_lists.Count > add_idx)
                    {
                        if (_lists[add_idx] == null || _lists[add_idx] != list)
                            refresh = true;

                        _lists[add_idx] = list;
                    }
                    else
                    {
                        _lists.Add(list);
                        refresh = true;
                    }
                    if (refresh)
                    {
                        // Null when that row is not currently shown, and UpdateListItem then does
                        // nothing; the row is filled through OnUpdate when the view builds it.
                        var item = _view.GetShownItemByItemIndex(add_idx);
                        UpdateListItem(item, add_idx);
                    }
                    add_idx++;
                }

                // Pads the tail with nulls up to total_cnt_ so the view counts rows whose pages
                // have not arrived; GetItemInfo hands those rows null.
                if (_lists.Count < total_cnt_)
                {
                    var after_add_null_count = total_cnt_ - _lists.Count;
                    for (int i = 0; i < after_add_null_count; i++)
                        _lists.Add(null);
                }
            }

            // The view's item count is touched only when the length changed; changed rows were
            // already redrawn in the loop.
            if (prev_count_ != _lists.Count)
                _view.SetListItemCount(_lists.Count, false);
        }

        /// <summary>
        /// Redraws one shown row from _lists[idx_], passing the selection index and
        /// OnClickSelectItem as its click handler.
        /// </summary>
        void UpdateListItem(SuperScrollView.LoopListViewItem2 item_, int idx_)
        {
            if (null == item_) return;
            var item = item_.GetComponent<MttPayOutPopup_Place_Paid_Item>();
            if (null != item)
            {
                item.SetDisp(idx_, GetItemInfo(idx_), OnClickSelectItem, _selected_item_idx);
            }
        }

        private lcs.P_Auto_Payout_Step1 GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_) return null;
            return _lists[idx_];
        }
        /// <summary>
        /// Takes a row from the view keyed by the item prefab's name and fills it; an out-of-range
        /// index yields null.
        /// </summary>
        private SuperScrollView.LoopListViewItem2 OnUpdate(SuperScrollView.LoopListView2 view_, int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_) return null;
            var item = view_.NewListViewItem(_goItem.name);
            UpdateListItem(item, idx_);
            return item;
        }

        void UpdateSelectedItem(int idx_)
        {
            var item = _view.GetShownItemByItemIndex(idx_);
            if (null != item)
            {
                UpdateListItem(item, idx_);
            }
        }
        /// <summary>
        /// Clicks on the already selected row are ignored. Otherwise it redraws the old row (index
        /// -1 when none was selected) and the new one so both reflect the change, then requests the
        /// clicked row's step-2 detail; a null padding row changes the selection but sends nothing.
        /// </summary>
        public void OnClickSelectItem(int idx_)
        {
            if (_selected_item_idx == idx_) return;
            int prev_cache_idx = _selected_item_idx;
            _selected_item_idx = idx_;
            UpdateSelectedItem(prev_cache_idx);
            UpdateSelectedItem(_selected_item_idx);

            var item = GetItemInfo(idx_);
            if (item != null)
            {
                // The step-2 request is keyed by the current award set and the row's enroll_start.
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Auto_Payout_Detail_Step2_REQ(_award_set_no, item.enroll_start);
            }
        }
    }
                                
    /// <summary>
    /// Scrolling list of prize ranges from a step-2 response, drawn with the same sparse-list merge
    /// as the place-paid panel but without selection.
    /// </summary>
    public class TournamentPayOutPopup_PanelPrize : MonoBehaviour
    {
        [SerializeField] private SuperScrollView.LoopListView2 _view;
        [SerializeField] private MttPayOutPopup_Prize_Item _goItem;
        public List<lcs.P_Auto_Payout_Step2_Range> _lists = new List<lcs.P_Auto_Payout_Step2_Range>();
        /// <summary>
        /// Counts null padding slots as well as received rows.
        /// </summary>
        public int GetListCount() => _lists.Count;

        private void Awake()
        {
            _view.InitListView(0, OnUpdate);
        }

        private void OnEnable()
        {
            _view.SetListItemCount(0);
            _lists.Clear();
        }

        private void OnDisable()
        {

        }
        public void Clear()
        {
            _lists.Clear();
            _view.SetListItemCount(0);
        }

        /// <summary>
        /// Same merge as the place-paid panel's SetDisp: trim to total_cnt_, pad before start_idx_,
        /// overwrite or append the page while redrawing only changed slots, pad the tail, and
        /// update the view count only if the length changed.
        /// </summary>
        public void SetDisp(int total_cnt_, int start_idx_, List<lcs.P_Auto_Payout_Step2_Range> lists_)
        {
            var prev_count_ = _lists.Count;
            if (total_cnt_ == 0)
            {
                _lists.Clear();
            }
            else
            {
                int remove_count = prev_count_ - total_cnt_;
                for (int i = 0; i < remove_count; i++)
                    _lists.RemoveAt(_lists.Count - 1);

                // Example: Count 0 and start 2 add 3 nulls (indexes 0 to 2), and the loop then
                // overwrites index 2 with the first item.
                if (_lists.Count < start_idx_)
                {
                    var add_null_count = start_idx_ + 1 - _lists.Count;
                    for (int i = 0; i < add_null_count; i++)
                        _lists.Add(null);
                }
                var add_idx = start_idx_;
                foreach (var list in lists_)
                {
                    var refresh = false;
                    if (_lists.Count > add_idx)
                    {
                        if (_lists[add_idx] == null || _lists[add_idx] != list)
                            refresh = true;

                        _lists[add_idx] = list;
                    }
                    else
                    {
                        _lists.Add(list);
                        refresh = true;
                    }
                    if (refresh)
                    {
                        var item = _view.GetShownItemByItemIndex(add_idx);
                        UpdateListItem(item, add_idx);
                    }
                    add_idx++;
                }

                if (_lists.Count < total_cnt_)
                {
                    var after_add_null_count = total_cnt_ - _lists.Count;
                    for (int i = 0; i < after_add_null_count; i++)
                        _lists.Add(null);
                }
            }

            if (prev_count_ != _lists.Count)
                _view.SetListItemCount(_lists.Count, false);
        }

        void UpdateListItem(SuperScrollView.LoopListViewItem2 item_, int idx_)
        {
            if (null == item_) return;
            var item = item_.GetComponent<MttPayOutPopup_Prize_Item>();
            if (null != item)
            {
                // Prize rows get only their data; unlike place-paid rows there is no index,
                // selection or click handler.
                item.SetDisp(GetItemInfo(idx_));
            }
        }

        private lcs.P_Auto_Payout_Step2_Range GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_) return null;
            return _lists[idx_];
        }
        private SuperScrollView.LoopListViewItem2 OnUpdate(SuperScrollView.LoopListView2 view_, int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_) return null;
            var item = view_.NewListViewItem(_goItem.name);
            UpdateListItem(item, idx_);
            return item;
        }

        /// <summary>
        /// Clearing first makes every incoming range count as new, so all shown rows are redrawn
        /// and the count update restores the row count.
        /// </summary>
        public void Draw_P_Tour_Auto_Payout_Detail_RES(lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES pk_)
        {
            _lists.Clear();
            SetDisp(pk_.list.Count, 0, pk_.list);
        }
    }

    /// <summary>
    /// Sit-and-go payout popup: for the award set chosen by the selected payout type, shows each
    /// enrollment range with the percentages for the first three places, plus a winner-takes-all
    /// marker when every range pays one place.
    /// </summary>
    public class TournamentPayOutSNGPopup : BottomPopupMonoBehaviour
    {
        /// <summary>
        /// One table column: the enrollment range label and the first three places' percentages.
        /// </summary>
        [Serializable]
        public class Column
        {
            [SerializeField] public Text RangeText;
            [SerializeField] public Text Percent1stText;
            [SerializeField] public Text Percent2ndText;
            [SerializeField] public Text Percent3rdText;

            public void Clear()
            {
                this.RangeText.text = string.Empty;
                this.Percent1stText.text = string.Empty;
                this.Percent2ndText.text = string.Empty;
                this.Percent3rdText.text = string.Empty;
            }

            public void UpdateView(
                int index, 
                lcs_mtt.P_Tour_Auto_Payout_Detail_RES detailPk, 
                lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES step2Pk,
                bool isWinnerTakesAll)
            {
                Clear();

                // The range comes from detailPk.list at the column's own index; for example,
                // enroll_start 2 and enroll_end 6 show as "2 ~ 6".
                this.RangeText.text = $"{detailPk.list[index].enroll_start} ~ {detailPk.list[index].enroll_end}";

                // With winner-takes-all only the range is shown; the percent texts stay empty from
                // Clear.
                if (isWinnerTakesAll)
                {
                    return;
                }

                // Each place is filled only if the step-2 list has that entry, so a range paying
                // two places leaves the third text empty.
                if (step2Pk.list.TryGetAt(0, out var lcsPayout1))
                {
                    this.Percent1stText.text = GlobalFunction.Display5DigitPercent(lcsPayout1.percent);
                }

                if (step2Pk.list.TryGetAt(1, out var lcsPayout2))
                {
                    this.Percent2ndText.text = GlobalFunction.Display5DigitPercent(lcsPayout2.percent);
                }

                if (step2Pk.list.TryGetAt(2, out var lcsPayout3))
                {
                    this.Percent3rdText.text = GlobalFunction.Display5DigitPercent(lcsPayout3.percent);
                }
            }
        }

        public enum _e_type
        {
            none,
            player,
            creator
        }

        /// <summary>
        /// Replies for one award set: the detail response, plus the step-2 responses keyed by
        /// enroll_start.
        /// </summary>
        private class PayoutDataCache
        {
            public lcs_mtt.P_Tour_Auto_Payout_Detail_RES DetailRes;
            public Dictionary<int, lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES> Step2Reses = new ();

            /// <summary>
            /// True once the count of cached step-2 replies equals the count of detail rows (3
            /// ranges need 3 replies); only then are columns drawn or the cache reused without a
            /// request.
            /// </summary>
            public bool IsValid => 
                DetailRes != null && DetailRes.list.Count == this.Step2Reses.Values.Count;
        }

        [SerializeField] private GameObject _navigator;
        [SerializeField] private Toggle[] _toggles;
        [SerializeField] private Column[] _columns;
        [SerializeField] private GameObject _goWinnerTakesAll;

        private _e_type _type = _e_type.none;
        /// <summary>
        /// Keyed by award_set_no, so switching between payout types reuses replies already
        /// received.
        /// </summary>
        private Dictionary<int, PayoutDataCache> _payoutDataCaches = new Dictionary<int, PayoutDataCache>();
        /// <summary>
        /// Null until the first latest-payout response; maps each payout type to its award set
        /// number.
        /// </summary>
        private List<lcs.P_Auto_Payout_Pair> _lists;
        /// <summary>
        /// The payout type the toggles select; GetAwardSetNo resolves it to an award set.
        /// </summary>
        private tour._e_auto_payout_type _payout_type;
        
        public TournamentPayOutSNGPopup() : base(PopupController.PopupType.Tournament_PayOut_SNG) { }

        /// <summary>
        /// Reads type and payout_type from the popup parameters, shows the navigator only for the
        /// creator type, checks the matching toggle, then loads the table from cache or server.
        /// </summary>
        public override bool ShowPopup()
        {
            base.ShowPopup();
            var thiscanvas_ = this.transform.GetComponent<RectTransform>();
            if (thiscanvas_ != null)
            {
                UIUtil.SetOffsets(thiscanvas_, 0, 0, 0, 0);
            }
            _type = (_e_type)_vParam.GetInt("type");
            if (_type == _e_type.creator)
            {
                _navigator.SetActive(true);
            }
            else
            {
                _navigator.SetActive(false);
            }

            _payout_type = (tour._e_auto_payout_type)_vParam.GetInt("payout_type");
            // Any value other than the three SNG types is replaced by type 1.
            switch (_payout_type)
            {
                case tour._e_auto_payout_type.club_sng_type_1:
                {
                    // SetIsOnWithoutNotify sets the toggle without invoking its value-changed
                    // callbacks.
                    _toggles[0].SetIsOnWithoutNotify(true);
                    break;
                }
                case tour._e_auto_payout_type.club_sng_type_2:
                {
                    _toggles[1].SetIsOnWithoutNotify(true);
                    break;
                }
                case tour._e_auto_payout_type.club_sng_type_3:
                {
                    _toggles[2].SetIsOnWithoutNotify(true);
                    break;
                }
                default:
                {
                    // Missing Data
                    _payout_type = tour._e_auto_payout_type.club_sng_type_1;
                    _toggles[0].SetIsOnWithoutNotify(true);
                    break;
                }
            }

            this.P_Tour_Auto_Payout_Latest_REQ();

            return true;
        }

        /// <summary>
        /// The cache is used only when the latest list is loaded and every step-2 reply for the
        /// current award set is present; redrawing through Draw_P_Tour_Auto_Payout_Detail_RES then
        /// finds each step-2 reply cached and sends nothing. Otherwise the chain restarts with a
        /// latest-payout request.
        /// </summary>
        private void P_Tour_Auto_Payout_Latest_REQ()
        {
            if(this._lists != null && _payoutDataCaches.TryGetValue(this.GetAwardSetNo(), out var info) && info.IsValid)
            {
                this.Draw_P_Tour_Auto_Payout_Detail_RES(_payoutDataCaches[this.GetAwardSetNo()].DetailRes);

                return;
            }

            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Auto_Payout_Latest_REQ(true);
        }

        /// <summary>
        /// Unity's null check is also true for a destroyed object, so closing after destruction
        /// only logs.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            if (this.gameObject == null)
            {
                HSDebug.ErrLog("TournamentPayOutPopup", "ClosePopup - gameObject is null");
                return;
            }
            base.ClosePopup(auto_close_);
        }

        /// <summary>
        /// Second step of the chain: stores the type-to-award-set list and asks for the detail of
        /// the set matching the current payout type.
        /// </summary>
        public void Draw_P_Tour_Auto_Payout_Latest_RES(lcs_mtt.P_Tour_Auto_Payout_Latest_RES pk_)
        {
            _lists = pk_.list;
            var award_set_no = GetAwardSetNo();

            // 0 means no entry matches the payout type, and nothing is requested.
            if(award_set_no == 0)
                return;

            LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Auto_Payout_Detail_REQ(award_set_no);
        }

        /// <summary>
        /// Returns the award_set_no of the first entry in _lists whose payout_ty equals the
        /// selected type, or 0 when none matches.
        /// </summary>
        private int GetAwardSetNo()
        {
            foreach (var item in this._lists)
            {
                if (this._payout_type == item.payout_ty)
                {
                    return item.award_set_no;
                }
            }

            return 0;
        }

        /// <summary>
        /// Third step: caches the detail reply for its award set, sorts its ranges, and for each
        /// range either draws from a cached step-2 reply or requests it.
        /// </summary>
        public void Draw_P_Tour_Auto_Payout_Detail_RES(lcs_mtt.P_Tour_Auto_Payout_Detail_RES pk_)
        {
            // Drops replies for any set other than the one currently selected, such as a reply
            // that arrives after the user switched types.
            if (this.GetAwardSetNo() != pk_.award_set_no)
            {
                return;
            }

            if (!_payoutDataCaches.ContainsKey(pk_.award_set_no))
            {
                _payoutDataCaches.Add(pk_.award_set_no, new PayoutDataCache() { DetailRes = pk_ });
            }
            else
            {
                _payoutDataCaches[pk_.award_set_no].DetailRes = pk_;
            }

            var payoutDataCache = _payoutDataCaches[pk_.award_set_no];

            // Sorts by enroll_start, highest first (2, 6, 10 becomes 10, 6, 2); the cache holds
            // this same object, so column 0 shows the highest range.
            pk_.list.Sort((a, b) => a.enroll_start > b.enroll_start ? -1 : 1);
            _goWinnerTakesAll.SetActive(false);

            foreach (var column in _columns)
            {
                column.Clear();
            }

            // Each cached reply redraws the columns; each missing one is requested, and its reply
            // draws them once the set is complete.
            foreach (var item in payoutDataCache.DetailRes.list)
            {
                if (payoutDataCache.Step2Reses.TryGetValue(item.enroll_start, out var step2Pk))
                {
                    this.Draw_P_Tour_Auto_Payout_Detail_Step2_RES(step2Pk);
                }
                else
                {
                    LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_Tour_Auto_Payout_Detail_Step2_REQ(payoutDataCache.DetailRes.award_set_no, item.enroll_start);
                }
            }
        }

        /// <summary>
        /// The reply is stored even when its set is not the current one, so a later switch back can
        /// reuse it. It is dropped only if its set has no cache entry yet, and columns are drawn
        /// only for the current set with a detail reply present.
        /// </summary>
        public void Draw_P_Tour_Auto_Payout_Detail_Step2_RES(lcs_mtt.P_Tour_Auto_Payout_Detail_Step2_RES pk_)
        {
            if (!this._payoutDataCaches.TryGetValue(pk_.award_set_no, out var payoutDataCache) || payoutDataCache == null)
            {
                return;
            }

            payoutDataCache.Step2Reses.AddOrUpdate(pk_.enroll_start, pk_);

            if (this.GetAwardSetNo() != pk_.award_set_no)
            {
                return;
            }

            var detailRes = this._payoutDataCaches[pk_.award_set_no]?.DetailRes;

            if (detailRes == null)
            {
                return;
            }

            this.TryUpdateColumns(payoutDataCache);
        }

        /// <summary>
        /// Clears the columns and redraws them only when the cache is complete; returns whether it
        /// drew.
        /// </summary>
        private bool TryUpdateColumns(PayoutDataCache payoutDataCache)
        {
            this._goWinnerTakesAll.SetActive(false);

            foreach (var column in this._columns)
            {
                column.Clear();
            }

            if (!payoutDataCache.IsValid)
            {
                return false;
            }

            // Winner-takes-all when every range pays exactly one place, for example three ranges
            // that each have a single step-2 entry.
            var isWinnerTakesAll = payoutDataCache.Step2Reses.All(x => x.Value.list.Count == 1);
            this._goWinnerTakesAll.SetActive(isWinnerTakesAll);

            // Column i shows detail row i with the step-2 reply whose enroll_start matches, so
            // _columns needs at least as many entries as there are ranges.
            for (var i = 0; i < payoutDataCache.DetailRes.list.Count; i++)
            {
                foreach (var step2Pk in payoutDataCache.Step2Reses.Values)
                {
                    if (payoutDataCache.DetailRes.list[i].enroll_start == step2Pk.enroll_start)
                    {
                        this._columns[i].UpdateView(i, payoutDataCache.DetailRes, step2Pk, isWinnerTakesAll);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Maps toggle indexes 0 to 2 to the three SNG types; other indexes give none. A click on
        /// the current type does nothing; otherwise the columns are blanked and the table is
        /// reloaded for the new type.
        /// </summary>
        public void OnClickType(int idx_)
        {
            tour._e_auto_payout_type current_type_ = tour._e_auto_payout_type.none;
            switch (idx_)
            {
                case 0:
                {
                    current_type_ = tour._e_auto_payout_type.club_sng_type_1;
                    break;
                }
                case 1:
                {
                    current_type_ = tour._e_auto_payout_type.club_sng_type_2;
                    break;
                }
                case 2:
                {
                    current_type_ = tour._e_auto_payout_type.club_sng_type_3;
                    break;
                }
                default:
                {
                    break;
                }
            }
            if (current_type_ == _payout_type)
                return;

            this._payout_type = current_type_;

            _goWinnerTakesAll.SetActive(false);

            foreach (var column in _columns)
            {
                column.Clear();
            }

            // Draws from the cache if it is complete, else restarts the request chain.
            this.P_Tour_Auto_Payout_Latest_REQ();
        }
    }

    /// <summary>
    /// Shows knock-out users as cards of five in a horizontal scroller, with left and right buttons
    /// that step one card and stay in sync with snapping.
    /// </summary>
    public class TournamentPrizePanel : BasePanel
    {
        [SerializeField] protected TournamentPrizePlayerScroll _scroll;
        [SerializeField] private Button _leftButton;
        [SerializeField] private Button _rightButton;
        [SerializeField] protected Com.TheFallenGames.OSA.Core.Snapper8 _snap;

        /// <summary>
        /// Accumulates users from every reward notification; each arrival re-pages the whole list.
        /// </summary>
        private readonly List<gcs.P_TG_Knock_Out_User_Data> _knockUsers = new ();
        /// <summary>
        /// Index of the card the buttons treat as current.
        /// </summary>
        private int _selectCardIdx;
        
        private void Start()
        {
            SetScrollButton();

            // 좌우 스냅 될 때마다 버튼 활성 갱신
            _scroll.ScrollPositionChanged += pos =>
            {
                // At either end of the scroll range, the card index is pinned to the first or last
                // card.
                if (pos <= 0)
                {
                    _selectCardIdx = 0;
                    SetScrollButton();
                }
                else if (pos >= 1.0)
                {
                    _selectCardIdx = _scroll.Data.Count - 1;
                    SetScrollButton();
                }
            };
            _snap.SnappingEndedOrCancelled += () => 
            {
                // After snapping, the card in the middle of the viewport becomes current.
                _selectCardIdx = _snap.GetMiddleVH(out _).ItemIndex;
                SetScrollButton();
            };
            
            // Left steps back one card unless already at the first; the index and buttons update
            // before the 0.1 second smooth scroll starts.
            _leftButton.onClick.AddListener(() =>
            {
                if (_selectCardIdx == 0)
                {
                    return;
                }

                _selectCardIdx--;
                SetScrollButton();
                _scroll.SmoothScrollTo(_selectCardIdx, 0.1f);
            });
            
            // Right steps forward one card unless already at the last.
            _rightButton.onClick.AddListener(() =>
            {
                if (_selectCardIdx == _scroll.Data.Count - 1)
                {
                    return;
                }

                _selectCardIdx++;
                SetScrollButton();
                _scroll.SmoothScrollTo(_selectCardIdx, 0.1f);
            });
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);
            // Covers users that arrive before the scroller initializes: once it initializes, any
            // buffered users are shown.
            _scroll.Initialized += () =>
            {
                if (_knockUsers.Count > 0)
                {
                    this.SetScrollData();
                }
            };
            this._clubNo = clubNo;
        }
        
        /// <summary>
        /// Routes both the full and the split reward notification to the same handling.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is gcs_tco.P_TGM_Reward_NOTI res1)
            {
                ResList(res1);
            }
            else if(pk is gcs_tco.P_TGM_Reward_NOTI_SPLIT res2)
            {
                ResListSplit(res2);
            }
        }
        
        private void ResList(gcs_tco.P_TGM_Reward_NOTI res)
        {
            // Appends, so split notifications add up into one list.
            _knockUsers.AddRange(res.knock_out_list);

            if (_knockUsers.Count > 0 && _scroll.IsInitialized)
            {
                SetScrollData();
            }
        }
        
        private void ResListSplit(gcs_tco.P_TGM_Reward_NOTI_SPLIT res)
        {
            _knockUsers.AddRange(res.knock_out_list);

            if (_knockUsers.Count > 0 && _scroll.IsInitialized)
            {
                SetScrollData();
            }
        }
        
        private void SetScrollData()
        {
            var models = new List<TournamentPrizePlayerScroll.ModelData>();
            // Ceiling of users divided by 5; for example, 12 users give 2 + 1 = 3 cards, and the
            // last card holds 2 users and 3 null slots.
            var totalCount = (_knockUsers.Count / 5) + (_knockUsers.Count % 5 == 0 ? 0 : 1);
            for (var i = 0; i < totalCount; ++i)
            {
                var model = new TournamentPrizePlayerScroll.ModelData();
                for (var j = 0; j < 5; ++j)
                {
                    var index = i * 5 + j;
                    if (_knockUsers.Count > index)
                    {
                        model.data[j] = this._knockUsers[index];
                    }
                }

                models.Add(model);
            }

            // Always a full rebuild starting at card 0, which also scrolls back to the first card.
            _scroll.SetDisp(totalCount, 0, models);
        }

        /// <summary>
        /// Left is enabled past the first card and right before the last; with no cards and index
        /// 0, both are disabled.
        /// </summary>
        private void SetScrollButton()
        {
            _leftButton.interactable = _selectCardIdx > 0;
            _rightButton.interactable = _selectCardIdx < _scroll.Data.Count - 1;
        }
        
    }
    
    /// <summary>
    /// One card of up to five players: each filled slot shows an avatar, flag and name, and each
    /// empty slot is hidden.
    /// </summary>
    public class TournamentPrizePlayerItem : MonoBehaviour
    {
        [SerializeField] private UIAvatar[] _avatarUi;
        [SerializeField] private Text[] _playerNameTexts;

        public void SetDisp(TournamentPrizePlayerScroll.ModelData modelData)
        {
            // A missing card hides every avatar and blanks every name.
            if (modelData == null || modelData.data == null)
            {
                foreach (var avatarUi in this._avatarUi)
                {
                    avatarUi.gameObject.SetActive(false);
                }

                foreach (var t in this._playerNameTexts)
                {
                    t.text = string.Empty;
                }
                
                return;
            }
            
            // Walks the avatar slots and reads the same index from modelData.data and
            // _playerNameTexts, so those arrays must be at least as long as _avatarUi.
            for (var i = 0; i < _avatarUi.Length; i++)
            {
                var userData = modelData.data[i];
                if (userData != null)
                {
                    if (!_avatarUi[i].gameObject.activeSelf)
                    {
                        _avatarUi[i].gameObject.SetActive(true);
                    }

                    // The entry number is appended only above 2: entry_no 3 shows "name[3]", and
                    // entry_no 2 shows just "name".
                    var entryNo = userData.entry_no > 2 ? $"[{userData.entry_no}]" : string.Empty;

                    // Avatar and flag are set only when IsAssigned is true; the name is written
                    // either way.
                    if (_avatarUi[i].IsAssigned())
                    {
                        _avatarUi[i].SetAvatar(userData.nickname, userData.user_img, userData.user_membership);
                        _avatarUi[i].SetFlag(userData.country_code);
                    }

                    UIUtil.SetTextWithEllipsis(_playerNameTexts[i], userData.nickname + entryNo);
                }
                else
                {
                    _avatarUi[i].gameObject.SetActive(false);
                    _playerNameTexts[i].text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// OSA scroller holding one Model per card; SetDisp resizes the data to the card count, and
    /// each shown views holder renders its card through TournamentPrizePlayerItem.
    /// </summary>
    public class TournamentPrizePlayerScroll : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, TournamentPrizePlayerScroll.ViewHolder>
    {
        /// <summary>
        /// Five user slots per card, matching the grouping in TournamentPrizePanel; unfilled slots
        /// stay null.
        /// </summary>
        public class ModelData
        {
            public gcs.P_TG_Knock_Out_User_Data[] data = new gcs.P_TG_Knock_Out_User_Data[5];
        }
        
        public class Model
        {
            public ModelData data;
        }
        
        //Container for views
        public class ViewHolder : Com.TheFallenGames.OSA.Core.BaseItemViewsHolder
        {
            /// <summary>
            /// Expects a TournamentPrizePlayerItem on the item root.
            /// </summary>
            public void SetModel(Model model)
            {
                if (model == null) return;
                this.root.GetComponent<TournamentPrizePlayerItem>().SetDisp(model.data);
            }
        }

        [SerializeField] private GameObject _noDataGo;
        public Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model> Data { get; private set; }
        /// <summary>
        /// Raised with the new index whenever ViewLastIndex is assigned through its setter.
        /// </summary>
        public UnityEngine.Events.UnityAction<int> onChangeLastIndex;
        
        private int _viewLastIndex;

        public int ViewLastIndex
        {
            get => _viewLastIndex;
            set
            {
                _viewLastIndex = value;
                onChangeLastIndex?.Invoke(_viewLastIndex);
            }
        }

        #region OSA implementation

        protected override void Awake()
        {
            // Data is created before base.Awake so it already exists when the base class's Awake
            // runs.
            Data = new Com.TheFallenGames.OSA.DataHelpers.SimpleDataHelper<Model>(this);

            base.Awake();
        }

        /// <summary>
        /// Resizes Data to totalCount cards, writes models into positions starting at startIdx,
        /// rebuilds the view and toggles the no-data object. startIdx plus models.Count must not
        /// exceed totalCount, or the write indexes past the end of Data.
        /// </summary>
        public void SetDisp(int totalCount, int startIdx, IList<ModelData> models)
        {
            // Set through the field, so onChangeLastIndex is not raised here.
            _viewLastIndex = startIdx;

            if (totalCount == 0)
            {
                Data.RemoveItems(0, Data.Count);
            }
            else
            {
                var count = Data.Count;
                // New slots start as empty Model objects whose data stays null until filled;
                // surplus slots are removed from the end.
                if (count < totalCount)
                {
                    for (var i = count; i < totalCount; i++)
                    {
                        Data.InsertOneAtEnd(new Model());
                    }
                }
                else if (count > totalCount)
                {
                    Data.RemoveItemsFromEnd(count - totalCount);
                }
                
                for (var i = 0; i < models.Count; ++i)
                {
                    Data[i + startIdx].data = models[i];
                }
            }
            
            // Runs on every call, including a count of 0, so the shown items always match Data.
            ResetItems(Data.Count);
            
            // A first page jumps back to the top.
            if (startIdx == 0 && totalCount > 0)
            {
                ScrollTo( 0, 0.0f );
            }
            _noDataGo.SetActive(totalCount == 0);
        }

        /// <summary>
        /// Page size is computed from the item prefab by GlobalFunction.CalcPageCount.
        /// </summary>
        public int GetPageCount()
        {
            return GlobalFunction.CalcPageCount(_Params.ItemPrefab.gameObject);
        }
        
        /// <summary>
        /// This is called initially, for each visible item
        /// </summary>
        protected override ViewHolder CreateViewsHolder(int itemIndex)
        {
            // Each views holder is built from the item prefab under the content object for its
            // item index.
            var instance = new ViewHolder();
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return instance;
        }

        /// <summary>
        /// Fills the views holder with the model at its item index.
        /// </summary>
        protected override void UpdateViewsHolder(ViewHolder newOrRecycled)
        {
            // Renders the card at the holder's index; a Model whose data is still null is shown as
            // an empty card by TournamentPrizePlayerItem.
            newOrRecycled.SetModel(Data[newOrRecycled.ItemIndex]);

            // 스크롤 최종 항목 변경 체크
            if (ViewLastIndex < newOrRecycled.ItemIndex)
            {
                // Only grows while scrolling, and each increase raises onChangeLastIndex; SetDisp
                // resets it to startIdx.
                ViewLastIndex = newOrRecycled.ItemIndex;
            }
        }
        
        #endregion
    }
}
