/*
 * Shows one row of a tournament player ranking and, when the row is opened, a scrolling sub-list
 * of the players seated at that row's table. The row fills two parallel sets of widgets from a
 * rank-change record and colors them for the local player, finished players and normal players.
 * The parent list owns the open row through its expand index: SetExpand may ask the parent to
 * toggle, then compares the index to decide this row's state. When the parent holds table detail
 * for the row's table, the row refreshes its chips and passes the table's users to an OSA-based
 * sub-list. That sub-list keeps entries with null placeholders and either redraws changed visible
 * cells or resets when the count changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.tour;
using Localization;

namespace RALVEREL
{
    /// <summary>
    /// Ranking row that can be opened to show its player's table; its open or closed state comes
    /// from the parent's _expand_item_idx.
    /// </summary>
    public class SatelliteDetail_PlayersPanel_PlayersInfo_Item : MonoBehaviour
    {
        [SerializeField] private Text _rank_text;
        [SerializeField] private Text _player_text;
        [SerializeField] private GGMultiCurrency3 _chips_text;
        [SerializeField] private Image _flag_image;
        [SerializeField] private Button _open_table_btn;
        
        /// <summary>
        /// Second set of widgets that every update writes with the same values as the first set.
        /// </summary>
        [SerializeField] private Text _active_rank_text;
        [SerializeField] private Text _active_player_text;
        [SerializeField] private GGMultiCurrency3 _active_chips_text;
        [SerializeField] private Image _active_flag_image;
        
        /// <summary>
        /// Shown when the row is open; _non_select_obj is always set to the opposite state.
        /// </summary>
        [SerializeField] private GameObject _detail_obj;
        [SerializeField] private GameObject _non_select_obj;
        [SerializeField] private SatelliteDetail_PlayersPanel_PlayersInfo_Item_Expand _detail_info;
        [SerializeField] private SatelliteDetail_PlayersPanel_PlayersInfo _parent;
        
        /// <summary>
        /// -1 means no record is bound, so OnClickExpand ignores the click.
        /// Draw_P_MTT_Tables_Detail_Change_INFO also matches it against the parent's index.
        /// </summary>
        private int _item_idx = -1;
        private int _club_no = 0;
        private int _tour_no = 0;
        /// <summary>
        /// Table the player sits at; 0 blocks expansion. SetExpand matches it against the parent's
        /// table detail.
        /// </summary>
        private int _table_no = 0;
        /// <summary>
        /// Ranking at the last SetDisp; a different ranking in table detail makes the row give up
        /// drawing and call SetExpand(true).
        /// </summary>
        private int _rank = 0;
        
        /// <summary>
        /// Used to find this player's entry by user_name in table detail data.
        /// </summary>
        public string _nick_name = "";
        
        /// <summary>
        /// A null record only clears the texts. Color, flag, background and open state keep their
        /// previous values.
        /// </summary>
        public void SetDisp(int idx_, int club_no_, int tour_no_, _e_state state_, _e_lr_state lr_state_, int toal_cnt_, lcs.P_MTT_InGame_Rank_Change data_)
        {
            if (null == data_)
            {
                _item_idx = -1;
                _rank_text.text = string.Empty;
                _player_text.text = string.Empty;
                _chips_text.SetNormalCurrency(_e_currency.tour_chip, string.Empty);
                
                _active_rank_text.text = string.Empty;
                _active_player_text.text = string.Empty;
                _active_chips_text.SetNormalCurrency(_e_currency.tour_chip, string.Empty);
                return;
            }

            _item_idx = idx_;
            _nick_name = data_.nickname;
            _rank = data_.ranking;
            // Alternating background by index parity, e.g. idx_ 4 gives BG1 and idx_ 7 gives BG2.
            gameObject.GetComponent<Image>().color = GlobalFunction.GetColor(idx_ % 2 == 0 ? Theme.Color.COLOR_SATELLITE_ITEM_BG1 : Theme.Color.COLOR_SATELLITE_ITEM_BG2);
            _club_no = club_no_;
            _tour_no = tour_no_;
            // Must be set before SetExpand, which compares it with the parent's table detail.
            _table_no = data_.table_no;
            // No parent notice here: a reused row only re-syncs with the parent's current open
            // index and redraws detail if its table matches.
            SetExpand();

            _flag_image.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetFlagSprite(data_.country_code);
            _active_flag_image.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetFlagSprite(data_.country_code);

            Color rank_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);
            Color player_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);
            string chips_color = Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL;
            // The local player is found by nickname equality, not by an id.
            if (FSMonoSingleton<AccountManager>.Instance.GetNickName() == data_.nickname)
            {
                rank_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
                player_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
                chips_color = Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE;
            }

            UIUtil.SetTextWithEllipsis(_player_text, GlobalFunction.GetReEntryInfo(data_.nickname, data_.entry_no));
            UIUtil.SetTextWithEllipsis(_active_player_text, GlobalFunction.GetReEntryInfo(data_.nickname, data_.entry_no));

            // Relies on _e_state numeric order: any state below end counts as in progress, so rank
            // is "-" and the live stack is shown.
            if ((byte)state_ < (byte)_e_state.end)
            {
                _rank_text.text = "-";
                _active_rank_text.text = "-";
                _chips_text.SetNormalCurrency(_e_currency.tour_chip, GlobalFunction.DisplayGameChip(true, _club_no, data_.stack)).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = chips_color });
                _active_chips_text.SetNormalCurrency(_e_currency.tour_chip, GlobalFunction.DisplayGameChip(true, _club_no, data_.stack)).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = chips_color });
            }
            else
            {
                // A finished player is shown in the game-end color. A ranking of 0 means no final
                // rank and is displayed as "-".
                if (data_.game_end)
                {
                    rank_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_GAME_END);
                    player_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_GAME_END);
                    chips_color = Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_GAME_END;

                    bool is_had_rank = data_.ranking == 0 ? false : true;
                    _rank_text.text = is_had_rank == false ? "-" : GlobalFunction.DisplayNumerical(data_.ranking);
                    _active_rank_text.text = is_had_rank == false ? "-" : GlobalFunction.DisplayNumerical(data_.ranking);
                    // With no prize type, the chip widget shows the localized finished label.
                    // Otherwise it shows the prize's own type, amount and name, with no color
                    // override.
                    if (data_.prize_ty == _e_currency.none)
                    {
                        _chips_text.SetNormalCurrency(_e_currency.tour_chip, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_finished")).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = chips_color });
                        _active_chips_text.SetNormalCurrency(_e_currency.tour_chip, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_finished")).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = chips_color });
                    }
                    else
                    {
                        _chips_text.SetNormalCurrency(data_.prize_ty, data_.prize_amount, data_.prize_name);
                        _active_chips_text.SetNormalCurrency(data_.prize_ty, data_.prize_amount, data_.prize_name);
                    }
                }
                else
                {
                    _rank_text.text = GlobalFunction.DisplayNumerical(data_.ranking);
                    _active_rank_text.text = GlobalFunction.DisplayNumerical(data_.ranking);
                    _chips_text.SetNormalCurrency(_e_currency.tour_chip, GlobalFunction.DisplayGameChip(true, _club_no, data_.stack)).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = chips_color });
                    _active_chips_text.SetNormalCurrency(_e_currency.tour_chip, GlobalFunction.DisplayGameChip(true, _club_no, data_.stack)).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = chips_color });
                }
            }

            // Chips color is set through ColorOverride above; only the rank and name texts are
            // recolored here.
            _rank_text.color = rank_color;
            _player_text.color = player_color;
        }

        private void Awake()
        {
            // The button is wired once in Awake, so reused rows keep a single listener.
            _open_table_btn.onClick.AddListener (delegate ()
            {
                OnClickOpenTable();
            });
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {
        }
        
        /// <summary>
        /// Runs only for the open row. If the player is missing from the table data or their
        /// ranking differs from _rank, SetExpand(true) hands control to the parent and the sub-list
        /// is not drawn.
        /// </summary>
        public void Draw_P_MTT_Tables_Detail_Change_INFO(lcs_mtt.P_MTT_Tables_Detail_Change_INFO info_)
        {
            if (_item_idx == _parent._expand_item_idx)
            {
                int index = info_.datas.FindIndex(new System.Predicate<lcs.P_MTT_Table_User_Change>((lcs.P_MTT_Table_User_Change x) => { return x.user_name == _nick_name; }));
                if (-1 == index)
                {
                    SetExpand(true);
                    return;
                }
                else
                {
                    // A ranking change means this row's data is stale.
                    if (_rank != info_.datas[index].ranking)
                    {
                        SetExpand(true);
                        return;
                    }
                    else
                    {
                        string color = Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL;
                        if (info_.datas[index].user_name == FSMonoSingleton<AccountManager>.Instance.GetNickName())
                        {
                            color = Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE;
                        }
                        // Only the chips are refreshed from table data; rank and name stay as
                        // SetDisp wrote them.
                        _chips_text.SetNormalCurrency(_e_currency.tour_chip, GlobalFunction.DisplayGameChip(true, _club_no, info_.datas[index].stack)).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = color });
                        _active_chips_text.SetNormalCurrency(_e_currency.tour_chip, GlobalFunction.DisplayGameChip(true, _club_no, info_.datas[index].stack)).ColorOverride(new GGMultiCurrency3.ColorOverride() { Text = color });
                    }
                }

                // The whole table list is passed with start 0 and total equal to its Count, so the
                // sub-list matches it exactly.
                _detail_info.SetDisp(_club_no, info_.datas.Count, 0, info_.datas);
            }
        }

        public delegate void OnCloseExpandItem(int idx_, bool expand_, bool old_close_yn_, float new_height_);
        
        /// <summary>
        /// When notice_parent_yn is true, the parent is told first so its _expand_item_idx is
        /// current before this row compares against it.
        /// </summary>
        public void SetExpand(bool notice_parent_yn = false)
        {
            if (notice_parent_yn)
            {
                _parent.OnExpandCollapseButtonClicked(_item_idx);
            }
            bool expand = _item_idx == _parent._expand_item_idx;

            // Objects are toggled only on a change, avoiding redundant SetActive calls.
            if (_detail_obj.activeSelf != expand)
            {
                _detail_obj.SetActive(expand);
                _non_select_obj.SetActive(!expand);
            }

            // Detail is drawn only when the parent's cached table info belongs to this row's
            // table.
            if (expand && null != _parent._table_detail_info && _parent._table_detail_info.table_no == _table_no)
            {
                Draw_P_MTT_Tables_Detail_Change_INFO(_parent._table_detail_info);
            }
        }
        
        /// <summary>
        /// Rows without data (-1) or without a table (0) cannot be opened.
        /// </summary>
        public void OnClickExpand()
        {
            if (-1 == _item_idx)
                return;

            if (0 == _table_no)
                return;

            SetExpand(true);
        }
        
        /// <summary>
        /// A GetGCIndex result other than -1 means a table window is already known. In
        /// multi-process mode that process is sent P_Set_No_TopMost; otherwise a toast reports the
        /// player is already seated. With -1, an enter request is sent for this tour and table.
        /// </summary>
        public void OnClickOpenTable()
        {
            int gc_idx = LazySingleton<TableInfoManager>.Instance.GetGCIndex(_tour_no, _table_no);
            if (-1 != gc_idx)
            {
                if (App.IsMultiProcess())
                {
                    MultiProcessHelper.WriteAndSend(gc_idx, new local_sys.P_Set_No_TopMost());
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_already_paticipate_table"), true);
                }
            }
            else
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_club_no, _tour_no, _table_no);
            }
        }
    }

    /// <summary>
    /// OSA scroll adapter for the players at one table; cells are pooled view holders filled from
    /// _lists by index.
    /// </summary>
    public class SatelliteDetail_PlayersPanel_PlayersInfo_Item_Expand : Com.TheFallenGames.OSA.Core.OSA<Com.TheFallenGames.OSA.CustomParams.BaseParamsWithPrefab, Com.TheFallenGames.OSA.Core.BaseItemViewsHolder>
    {
        /// <summary>
        /// Null entries are placeholders for slots with no data yet; those cells show only a
        /// background.
        /// </summary>
        public List<lcs.P_MTT_Table_User_Change> _lists = new List<lcs.P_MTT_Table_User_Change>();

        private int _club_no = -1;
        
        /// <summary>
        /// Reopening starts from an empty list so stale players from another table are not shown.
        /// </summary>
        protected override void OnEnable()
        {
            _lists.Clear();
            if (IsInitialized)
                ResetItems(_lists.Count);
        }

        protected override void OnDisable()
        {
            base.StopMovement();
        }
        
        /// <summary>
        /// Example: 5 entries before, total_cnt_ 3, start_idx_ 0, 3 new items. Two items are
        /// removed from the end, indexes 0 to 2 are overwritten, and since the count changed from 5
        /// to 3, ResetItems(3) redraws everything at the end.
        /// </summary>
        public void SetDisp(int club_no_, int total_cnt_, int start_idx_, List<lcs.P_MTT_Table_User_Change> lists_)
        {
            _club_no = club_no_;
            int before_cnt = _lists.Count;
            if (total_cnt_ == 0)
            {
                _lists.Clear();
            }
            else
            {
                // 갯수 줄이기 
                int remove_count = before_cnt - total_cnt_;
                // When total_cnt_ exceeds the current count, remove_count is negative and nothing
                // is removed.
                for (int i = 0; i < remove_count; i++)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }

                // 최소 시작길이 채우기 
                if (_lists.Count < start_idx_)
                {
                    // When fewer entries exist than start_idx_, enough nulls are added at the
                    // end that index start_idx_ itself exists; e.g. Count 0 and start_idx_ 3
                    // gives 4 placeholders, so the update loop below overwrites from index 3
                    // onward.
                    int loop = (start_idx_ + 1) - _lists.Count;
                    for (int i = 0; i < loop; i++)
                    {
                        _lists.Add(null);
                    }
                }

                // 업데이트 
                int idx = start_idx_;
                foreach (var li in lists_)
                {
                    // _r marks a slot whose content changed: it was null, it held a different
                    // reference, or it was appended.
                    bool _r = false;
                    if (_lists.Count > idx)
                    {
                        // != here compares references unless the type defines its own equality, so
                        // a freshly received object counts as changed.
                        if (null == _lists[idx] || _lists[idx] != li)
                        {
                            _r = true;
                        }
                        _lists[idx] = li;
                    }
                    else
                    {
                        _lists.Add(li);
                        _r = true;
                    }
                    // Per-cell refresh happens only while the count still equals before_cnt. Once
                    // an Add changes it, ResetItems at the end redraws all cells.
                    if (before_cnt == _lists.Count)
                    {
                        if (_r)
                            ForceUpdateViewsHolderIfVisible(idx);
                    }
                    idx++;
                }

                // Pads with nulls up to total_cnt_ so the scroll view reserves rows for entries
                // not yet sent.
                if (_lists.Count < total_cnt_)
                {
                    int loop = total_cnt_ - _lists.Count;
                    for (int i = 0; i < loop; i++)
                    {
                        _lists.Add(null);
                    }
                }
            }

            // ResetItems rebuilds the view only when the count changed; otherwise the forced
            // updates above are enough.
            if (before_cnt != _lists.Count)
            {
                ResetItems(_lists.Count);
            }
        }
        
        /// <summary>
        /// Holders whose root lacks the ExpandItem component are skipped silently.
        /// </summary>
        private void UpdateListItem(Com.TheFallenGames.OSA.Core.BaseItemViewsHolder item_, int idx_)
        {
            if (null == item_)
                return;

            var o = item_.root.GetComponent<SatelliteDetail_PlayersPanel_PlayersInfo_Item_ExpandItem>();

            if (null != o)
            {
                o.SetDisp(idx_, _club_no, GetItemInfo(idx_));
            }
        }

        /// <summary>
        /// Out-of-range indexes return null, which the cell treats like a placeholder.
        /// </summary>
        private lcs.P_MTT_Table_User_Change GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_)
            {
                return null;
            }
            else
            {
                return _lists[idx_];
            }
        }
        
        protected override void Start()
        {
            // Gallery effect is zeroed before base.Start initializes the adapter, so items render
            // without it.
            _Params.effects.Gallery.OverallAmount = 0f;

            base.Start();
        }
        
        protected override void OnDestroy()
        {
        }
        
        /// <summary>
        /// Each holder is built from the configured prefab under the content transform at the given
        /// index.
        /// </summary>
        protected override Com.TheFallenGames.OSA.Core.BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var item = new Com.TheFallenGames.OSA.Core.BaseItemViewsHolder();
            item.Init(_Params.ItemPrefab, _Params.Content, itemIndex);
            return item;
        }

        /// <summary>
        /// Looks the holder up again by index. If it is not currently visible, the result is null
        /// and UpdateListItem does nothing.
        /// </summary>
        protected override void UpdateViewsHolder(Com.TheFallenGames.OSA.Core.BaseItemViewsHolder newOrRecycled)
        {
            var item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(item, newOrRecycled.ItemIndex);
        }

        /// <summary>
        /// After an insert or removal shifts a holder, it is redrawn with the data for its new
        /// index.
        /// </summary>
        protected override void OnItemIndexChangedDueInsertOrRemove(Com.TheFallenGames.OSA.Core.BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            var item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }
    }
    
    /// <summary>
    /// One cell of the table sub-list; plain Text is used for chips, so colors are applied
    /// directly.
    /// </summary>
    public class SatelliteDetail_PlayersPanel_PlayersInfo_Item_ExpandItem : MonoBehaviour
    {
        [SerializeField] private Text _rank_text;
        [SerializeField] private Image _flag_image;
        [SerializeField] private Text _player_text;
        [SerializeField] private Text _chips_text;

        public void SetDisp(int idx_, int club_no_, lcs.P_MTT_Table_User_Change data_)
        {
            Color rank_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);
            Color player_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);
            Color chips_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_NORMAL);
            // Background is set before the null check, so placeholder cells still alternate
            // colors. Their texts keep whatever they showed before.
            gameObject.GetComponent<Image>().color = GlobalFunction.GetColor(idx_ % 2 == 0 ? Theme.Color.COLOR_SATELLITE_ITEM_BG1 : Theme.Color.COLOR_SATELLITE_ITEM_BG2);

            if (null == data_)
                return;

            // Same nickname comparison as the row marks the local player's cell.
            if (FSMonoSingleton<AccountManager>.Instance.GetNickName() == data_.user_name)
            {
                rank_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
                player_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
                chips_color = GlobalFunction.GetColor(Theme.Color.COLOR_SATELLITE_ITEM_PLAYER_MINE);
            }

            _rank_text.text = GlobalFunction.DisplayNumerical(data_.ranking);
            _player_text.text = GlobalFunction.GetReEntryInfo(data_.user_name, data_.entry_no);
            _flag_image.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetFlagSprite(data_.country_code);
            _chips_text.text = GlobalFunction.DisplayGameChip(true, club_no_, data_.stack);
            
            _rank_text.color = rank_color;
            _player_text.color = player_color;
            _chips_text.color = chips_color;
        }
    }
}
