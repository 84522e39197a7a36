/*
 * Drives one row of the tournament player ranking list and its expandable per-table detail.
 * SetDisp fills rank, name, stack or prize, bounty and colours from a P_MTT_InGame_Rank_Change,
 * and caches the tour, table and rank for later redraws. The row shares expansion state with its
 * parent through _parent._expand_item_idx. SetExpand reports clicks to the parent, and the
 * parent's cached table detail is drawn here only while this row is the expanded one. The
 * open-table button either acts on an already tracked table window or sends a tour-enter request.
 */
namespace RALVEREL
{
    using Localization;
    using System;
    using UnityEngine;
    using UnityEngine.UI;

    public class Lobby_Mtt_Infomation_Players_Players_Item : MonoBehaviour
    {
        public delegate void OnCloseExpandItem(int idx_, bool expand_, bool old_close_yn_, float new_height_);

        [SerializeField]
        private Text _rank_text;
        [SerializeField]
        private Text _player_text;
        [SerializeField]
        private GameObject _bountyObj;
        [SerializeField]
        private Text _bounty_text;
        [SerializeField]
        private UITextResize _chips_text;
        [SerializeField]
        private Button _open_table_btn;
        [SerializeField]
        private Image _bg_img;
        [SerializeField]
        private Tournament_Information_PanelPlayers_BodyPlayersDetail _detail_info;
        [SerializeField]
        private Tournament_Information_PanelPlayers_BodyPlayers _parent;
        /// <summary>
        /// -1 marks a row without data. OnClickExpand ignores such rows.
        /// </summary>
        private int _item_idx = -1;
        private int _club_no;
        private int _tour_no;
        private int _table_no;
        private int _rank;
        private bool _my_yn;
        private _e_si_no _si_no;
        /// <summary>
        /// Matched against user_name in table detail data to find this player among the table's
        /// users.
        /// </summary>
        public string _nick_name = "";
        private tour._e_bounty _bountyType;
        private tour._e_state _state;
        /// <summary>
        /// Big blind cached so that later redraws from table detail can express stacks in big
        /// blinds.
        /// </summary>
        private int _bb;

        public void SetDisp(int idx_, _e_si_no si_no, int club_no_, int tour_no_, tour._e_state state_, tour._e_lr_state lr_state_, int toal_cnt_, tour._e_bounty bountyType, tour._e_multiday_step multiDayStep, int bb, lcs.P_MTT_InGame_Rank_Change data_)
        {
            _state = state_;
            _bountyType = bountyType;
            _bb = bb;
            // Bounty column visibility is set before the null check, so empty rows also follow the
            // tournament's bounty type.
            _bountyObj.SetActive(!(tour._e_bounty.none == _bountyType));
            if (data_ == null)
            {
                // For an empty row the texts are cleared and the index reset. Cached tour, table
                // and nickname values from an earlier call stay as they were.
                _item_idx = -1;
                _rank_text.text = "";
                _player_text.text = "";
                _chips_text.text = "";
            }
            else
            {
                _item_idx = idx_;
                _nick_name = data_.nickname;
                _rank = data_.ranking;
                _club_no = club_no_;
                _tour_no = tour_no_;
                _table_no = data_.table_no;
                _si_no = si_no;
                // Refreshes the background and expanded detail without notifying the parent. It
                // runs before _my_yn is recomputed below, so the background is set again at the
                // end of this method.
                SetExpand(false);
                Color rankColor = GlobalFunction.GetColor("#FFFFFF", "#000000FF");
                Color nameColor = GlobalFunction.GetColor("#FFFFFF", "#000000FF");
                Color chipColor = GlobalFunction.GetColor("#FFFFFF", "#000000FF");
                Color bountyColor = GlobalFunction.GetColor("#FFFFFF", "#000000FF");
                string myNickName = FSMonoSingleton<AccountManager>.Instance.GetNickName();
                // The own row is recognized by comparing nicknames with the logged-in account.
                _my_yn = data_.nickname == myNickName;
                _player_text.text = GlobalFunction.GetReEntryInfo(data_.nickname, data_.entry_no);
                // Before play, the rank shows a dash unless the multi-day step is past day 1. The
                // chip column still shows the current stack.
                if (_state < tour._e_state.play)
                {
                    if (multiDayStep.GetDay() <= 1)
                    {
                        _rank_text.text = "-";
                    }
                    else
                    {
                        _rank_text.text = GlobalFunction.DisplayNumerical(data_.ranking);
                    }
                    _chips_text.text = GlobalFunction.DisplayGameChipBB(true, _club_no, bb, data_.stack);
                }
                else
                {
                    // A finished player is greyed out, and the chip column shows the prize: club
                    // chips as a cash amount, a tour entry through the label_entry_to pattern, the
                    // finished label when there is no prize, or the prize name for any other
                    // currency. Only club-chip and auto-register prizes turn the chip and bounty
                    // text orange. A ranking of 0 shows a dash.
                    if (data_.game_end)
                    {
                        rankColor = GlobalFunction.GetColor("#7F7F7F", "#000000FF");
                        nameColor = GlobalFunction.GetColor("#7F7F7F", "#000000FF");
                        chipColor = GlobalFunction.GetColor("#7F7F7F", "#000000FF");
                        bountyColor = GlobalFunction.GetColor("#7F7F7F", "#000000FF");
                        _rank_text.text = (data_.ranking==0) ? "-" : GlobalFunction.DisplayNumerical(data_.ranking);
                        switch (data_.prize_ty)
                        {
                            case _e_currency.club_chip:
                                _chips_text.text = GlobalFunction.DisplayCash(_club_no, data_.prize_amount);
                                chipColor = GlobalFunction.GetColor("#FE9800", "#000000FF");
                                bountyColor = GlobalFunction.GetColor("#FE9800", "#000000FF");
                                break;
                            case _e_currency.auto_tour_register:
                                _chips_text.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_entry_to"), data_.prize_name);
                                chipColor = GlobalFunction.GetColor("#FE9800", "#000000FF");
                                bountyColor = GlobalFunction.GetColor("#FE9800", "#000000FF");
                                break;
                            case _e_currency.none:
                                _chips_text.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_players_finished");
                                break;
                            default:
                                _chips_text.text = data_.prize_name;
                                break;
                        }
                    }
                    else
                    {
                        _rank_text.text = GlobalFunction.DisplayNumerical(data_.ranking);
                        _chips_text.text = GlobalFunction.DisplayGameChipBB(true, _club_no, bb, data_.stack);
                    }
                }
                if (tour._e_bounty.none != _bountyType)
                {
                    // A bounty prize of zero or less shows a dash.
                    if (0 >= data_.bounty_prize)
                    {
                        _bounty_text.text = "-";
                    }
                    else
                    {
                        _bounty_text.text = GlobalFunction.DisplayCash(_club_no, data_.bounty_prize);
                    }
                }
                _rank_text.color = rankColor;
                _player_text.color = nameColor;
                _chips_text.color = chipColor;
                _bounty_text.color = bountyColor;
                // Background priority: own row green, else the expanded row grey, else
                // transparent. SetExpand applies the same rule.
                if (_my_yn || IsExpandItem())
                {
                    _bg_img.color = (_my_yn) ? GlobalFunction.GetColor("#1DA660", "#000000FF") : GlobalFunction.GetColor("#5E5E62", "#000000FF");
                }
                else
                {
                    _bg_img.color = GlobalFunction.GetColor("#00000000", "#000000FF");
                }             
            }
        }

        /// <summary>
        /// The listener is added once in Awake, so reusing the row through repeated SetDisp calls
        /// never adds a second one.
        /// </summary>
        private void Awake()
        {
            _open_table_btn.onClick.AddListener(delegate
            {
                OnClickOpenTable();
            });
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        /// <summary>
        /// Only the expanded row reacts. If the player is missing from the table data, or the rank
        /// there differs from the cached one, the row calls SetExpand(true) to report to the parent
        /// instead of drawing mismatched data. Otherwise it updates the stack text and passes the
        /// whole table's user list to the detail view.
        /// </summary>
        public void Draw_P_MTT_Tables_Detail_Change_INFO(lcs_mtt.P_MTT_Tables_Detail_Change_INFO info_)
        {
            if (_item_idx == _parent._expand_item_idx)
            {
                int idx = info_.datas.FindIndex(
                    delegate(lcs.P_MTT_Table_User_Change x)
                    {                        
                        return x.user_name == _nick_name;
                    }
                );
                if (-1 == idx)
                {
                    SetExpand(true);
                }
                else
                {
                    if (_rank != info_.datas[idx].ranking)
                    {
                        SetExpand(true);
                    }
                    else
                    {
                        _chips_text.text = GlobalFunction.DisplayGameChipBB(true, _club_no, _bb, info_.datas[idx].stack);
                        _detail_info.SetDisp(_club_no, info_.datas.Count, 0, _bountyType, _state, _bb, info_.datas);
                    }
                }
            }
        }

        /// <summary>
        /// Expansion is owned by the parent: a row counts as expanded when its index equals
        /// _parent._expand_item_idx.
        /// </summary>
        private bool IsExpandItem()
        {
            if (_item_idx != _parent._expand_item_idx)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The parent is notified first, so the check below sees the parent's updated expanded
        /// index. The cached table detail is drawn only when it belongs to this row's table, which
        /// keeps another table's players from appearing under this row.
        /// </summary>
        public void SetExpand(bool notice_parent_yn = false)
        {
            if (notice_parent_yn)
            {
                _parent.OnExpandCollapseButtonClicked(_item_idx);
            }
            if (IsExpandItem())
            {
                if (_parent._table_detail_info != null && _parent._table_detail_info.table_no == _table_no)
                {
                    Draw_P_MTT_Tables_Detail_Change_INFO(_parent._table_detail_info);
                }                
            }

            if (_my_yn || IsExpandItem())
            {
                _bg_img.color = (_my_yn) ? GlobalFunction.GetColor("#1DA660", "#000000FF") : GlobalFunction.GetColor("#5E5E62", "#000000FF");
            }
            else
            {
                _bg_img.color = GlobalFunction.GetColor("#00000000", "#000000FF");
            }
        }

        public void OnClickExpand()
        {
            // Rows without data, or with table number 0, cannot expand, so the parent is never
            // told about them.
            if (-1 == _item_idx)
            {
                return;
            }
            if (_table_no == 0)
            {
                return;
            }
            SetExpand(true);
        }

        public void OnClickOpenTable()
        {
            // A result other than -1 is treated as an already tracked table. In multi-process mode
            // that process is sent P_Set_No_TopMost; in single-process mode only a toast is shown.
            // Otherwise an enter request is sent for the cached club, tour and table.
            int gcIdx = LazySingleton<TableInfoManager>.Instance.GetGCIndex(_tour_no, _table_no, true);
            if (-1 != gcIdx)
            {
                if (App.IsMultiProcess())
                {
                    MultiProcessHelper.WriteAndSend(gcIdx, new local_sys.P_Set_No_TopMost());
                }
                else
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_already_paticipate_table"));
                }
            }
            else
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_club_no, _tour_no, _table_no);
            }
        }
    }
}
