/*
 * Drives one row of the tournament table list: table number, player count, and the largest and
 * smallest stacks in big blinds. The row shares the expanded-row index with its parent and marks
 * the expanded row with _select_obj. While expanded, it redraws its counts and the detail player
 * list from the parent's cached table detail. The open-table button follows the same
 * already-tracked or enter-request path as the player rows.
 */
namespace RALVEREL
{
    using Localization;
    using System;
    using System.Linq;
    using UnityEngine;
    using UnityEngine.UI;

    public class Lobby_Mtt_Infomation_Players_Tables_Item : MonoBehaviour
    {
        public delegate void OnCloseExpandItem(int idx_, bool expand_, bool old_close_yn_, float new_height_);

        [SerializeField]
        private Text _table_no_text;
        [SerializeField]
        private Text _players_text;
        [SerializeField]
        private Text _largest_stack_text;        
        [SerializeField]
        private Text _smallest_stack_text;
        [SerializeField]
        private Button _open_table_btn;
        [SerializeField]
        private GameObject _select_obj;
        [SerializeField]
        private Tournament_Information_PanelPlayers_BodyPlayersDetail _detail_info;
        [SerializeField]
        private Tournament_Information_PanelPlayers_BodyTables _parent;
        private int _item_idx = -1;
        private int _club_no;
        private int _tour_no;
        /// <summary>
        /// Compared with _parent._table_detail_info.table_no to decide whether the cached detail
        /// belongs to this row.
        /// </summary>
        public int _table_no;
        private tour._e_state _state;
        private tour._e_bounty _bountyType;
        private int _bb;

        public void SetDisp(int idx_, int club_no_, int tour_no_, tour._e_bounty bountyType, tour._e_state state, int bb, lcs.P_MTT_Table_Change data_)
        {
            _bountyType = bountyType;
            _state = state;
            _bb = bb;
            // Null data leaves the previous index, table and texts in place; only the bounty type,
            // state and bb are updated.
            if (data_ != null)
            {
                _item_idx = idx_;
                _club_no = club_no_;
                _tour_no = tour_no_;
                _table_no = data_.table_no;
                // Applies the selection marker and may draw from cached detail. The summary
                // written next from the list data then replaces those counts.
                SetExpand(false);

                _table_no_text.text = GlobalFunction.DisplayNumerical(data_.table_no);
                UpdateInfo(data_.user_cnt, data_.min_stack, data_.max_stack);
            }
        }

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
        /// The largest stack comes from max_stack_ and the smallest from min_stack_; both are shown
        /// in big blinds using the cached _bb.
        /// </summary>
        private void UpdateInfo(int user_cnt_, long min_stack_, long max_stack_)
        {
            _players_text.text = GlobalFunction.DisplayNumerical(user_cnt_);
            _largest_stack_text.text = GlobalFunction.DisplayGameChipBB(true, _club_no, _bb, max_stack_);
            _smallest_stack_text.text = GlobalFunction.DisplayGameChipBB(true, _club_no, _bb, min_stack_);
        }

        public void Draw_P_MTT_Tables_Detail_Change_INFO(lcs_mtt.P_MTT_Tables_Detail_Change_INFO info_)
        {
            if (_item_idx == _parent._expand_item_idx)
            {
                int count = info_.datas.Count;
                long mininum = 0;
                long maximum = 0;
                // The count check keeps LINQ Min and Max off an empty list, where they would throw
                // InvalidOperationException. An empty table shows 0 players and 0 stacks.
                if (0 < count)
                {
                    mininum = (info_.datas.Any()) ? info_.datas.Min(r => r.stack) : 0;
                    maximum = (info_.datas.Any()) ? info_.datas.Max(r => r.stack) : 0;
                }
                UpdateInfo(count, mininum, maximum);
                _detail_info.SetDisp(_club_no, info_.datas.Count, 0, _bountyType, _state, _bb, info_.datas);
            }
        }

        public void SetExpand(bool notice_parent_yn = false)
        {
            if (notice_parent_yn)
            {
                _parent.OnExpandCollapseButtonClicked(_item_idx);
            }
            // The selection marker follows the parent's expanded index, so it is switched off for
            // every row that is not the expanded one.
            bool expandbYn = _item_idx == _parent._expand_item_idx;
            _select_obj.SetActive(expandbYn);
            if (expandbYn)
            {
                if (_parent._table_detail_info != null && _parent._table_detail_info.table_no == _table_no)
                {
                    Draw_P_MTT_Tables_Detail_Change_INFO(_parent._table_detail_info);
                }
            }
        }

        public void OnClickExpand()
        {
            if (-1 == _item_idx)
            {
                return;
            }
            // Rows without data, or with table number 0, do not expand.
            if (_table_no == 0)
            {
                return;
            }
            SetExpand(true);
        }

        public void OnClickOpenTable()
        {            
            // A result other than -1 means the table is already tracked. It gets P_Set_No_TopMost
            // in multi-process mode, or a toast appears in single-process mode. Otherwise an enter
            // request is sent.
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
