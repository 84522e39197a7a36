/*
 * Draws one row of the tournament table list with its collapsed and expanded views, and forwards
 * its expand and open-table clicks. The parent list calls SetDisp for each visible row; SetDisp
 * stores the row's ids and calls SetExpand, which reads the parent's _expand_item_idx and cached
 * detail to pick the view. An expand click goes through SetExpand(true) to the parent's
 * OnExpandCollapseButtonClicked, and detail replies come back through
 * Draw_P_MTT_Tables_Detail_Change_INFO. The open-table button either brings forward an already
 * joined table or sends an enter request.
 */
using static RALVEREL.lcs_mtt;
using Localization;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    // 테이블 정보 패널 중 한열
    public class SatelliteDetail_PlayersPanel_TableInfo_Item : MonoBehaviour
    {
        [SerializeField] Text _table_no_text;
        [SerializeField] Text _players_text;
        [SerializeField] Text _largest_stack_text;
        [SerializeField] Text _smallest_stack_text;

        [SerializeField] Button _open_table_btn;    // 테이블 입장하기

        // 확장시
        [SerializeField] Text _active_table_no_text;
        /// <summary>
        /// Expanded-view copies of the row values; UpdateInfo writes both sets together.
        /// </summary>
        [SerializeField] Text _active_players_text;
        [SerializeField] Text _active_largest_stack_text;
        [SerializeField] Text _active_smallest_stack_text;

        [SerializeField] GameObject _detail_obj;
        [SerializeField] GameObject _non_select_obj;
        [SerializeField] SatelliteDetail_PlayersPanel_TableInfo_Item_Expand _detail_info;

        /// <summary>
        /// Read for the expanded index and cached detail, and called back on expand clicks.
        /// </summary>
        [SerializeField] SatelliteDetail_PlayersPanel_TableInfo _parent;

        /// <summary>
        /// Stays -1 until SetDisp runs; OnClickExpand ignores the row while it is -1.
        /// </summary>
        private int _item_idx = -1;
        private int _club_no;
        private int _tour_no;
        public int _table_no;

        // 위탁 함수
        public delegate void OnCloseExpandItem(int idx_, bool expand_, bool old_close_yn_, float new_height_);

        public void SetDisp(int idx_, int club_no_, int tour_no_,lcs.P_MTT_Table_Change data_)
        {
            // A null data placeholder returns before anything is stored, leaving the view as it
            // was.
            if (null == data_)
                return;

            _item_idx = idx_;
            // Alternates the background color by index parity.
            this.gameObject.GetComponent<Image>().color = GlobalFunction.GetColor(idx_ % 2 == 0 ? Theme.Color.COLOR_SATELLITE_ITEM_BG1 : Theme.Color.COLOR_SATELLITE_ITEM_BG2);

            _club_no = club_no_;
            _tour_no = tour_no_;
            _table_no = data_.table_no;

            // Called without notifying the parent, so it only syncs the view to the parent's
            // expanded index.
            SetExpand();

            // 값들
            _table_no_text.text = GlobalFunction.DisplayNumerical(data_.table_no);
            _active_table_no_text.text = GlobalFunction.DisplayNumerical(data_.table_no);

            // 나머지 갱신 
            UpdateInfo(data_.user_cnt, data_.min_stack, data_.max_stack);
        }

        private void Awake()
        {
            _open_table_btn.onClick.AddListener(() => {
                OnClickOpenTable();
            });
        }

        void OnEnable()
        {
        }

        void OnDisable()
        {
        }


        private void UpdateInfo(int user_cnt_, long min_stack_, long max_stack_)
        {
            _players_text.text = GlobalFunction.DisplayNumerical(user_cnt_);
            _largest_stack_text.text = GlobalFunction.DisplayGameChip(true, _club_no, max_stack_);
            _smallest_stack_text.text = GlobalFunction.DisplayGameChip(true, _club_no, min_stack_);

            _active_players_text.text = GlobalFunction.DisplayNumerical(user_cnt_);
            _active_largest_stack_text.text = GlobalFunction.DisplayGameChip(true, _club_no, max_stack_);
            _active_smallest_stack_text.text = GlobalFunction.DisplayGameChip(true, _club_no, min_stack_);
        }

        public void Draw_P_MTT_Tables_Detail_Change_INFO(P_MTT_Tables_Detail_Change_INFO info_)
        {
            if (_item_idx == _parent._expand_item_idx)
            {
                // Acts only while this row is the parent's expanded row. Stacks 1200, 800 and 3000
                // give 3 players, smallest 800 and largest 3000; with no rows both stay 0.
                int user_cnt = info_.datas.Count;
                long min_stack = 0;
                long max_stack = 0;
                if (0 < user_cnt)
                {
                    min_stack = info_.datas.Any() ? info_.datas.Min(r => r.stack) : 0;
                    max_stack = info_.datas.Any() ? info_.datas.Max(r => r.stack) : 0;
                }

                UpdateInfo(user_cnt, min_stack, max_stack);
                // Detail rows also go to the expanded panel.
                _detail_info.SetDisp(_club_no, info_.datas.Count, 0, info_.datas); 
            }
        }

        public void SetExpand(bool notice_parent_yn = false)
        {
            // The parent is notified first, so _expand_item_idx is already updated when read
            // below.
            if (notice_parent_yn)
                _parent.OnExpandCollapseButtonClicked(_item_idx);

            bool expand = _item_idx == _parent._expand_item_idx;
            // The objects are toggled only when the state changes.
            if (_detail_obj.activeSelf != expand)
            {
                _detail_obj.SetActive(expand);
                _non_select_obj.SetActive(!expand);
            }

            // 이미 누르고 했었던 상황이라면 여기서 바로 보여주면 updating 됨
            if (expand && _parent._table_detail_info != null && _parent._table_detail_info.table_no == _table_no)
            {
                Draw_P_MTT_Tables_Detail_Change_INFO(_parent._table_detail_info);
            }
        }


        // Expand/Collapse(확장/축소) button clicked
        public void OnClickExpand()
        {
            if (-1 == _item_idx)
                return;
            // Rows without a stored index or with table number 0 cannot expand.
            if (_table_no == 0)
                return;

            SetExpand(true);
        }

        // 테이블 입장하기
        // 버튼 클릭
        public void OnClickOpenTable()
        {
            // 이미 참가한 테이블이 있을 경우 뛰우지 않음,
            // 입장을 시도하는 테이블에 참가하고 있지 않다면 무시한다. 토너먼트 테이블은 오직 한 테이블에만 참가중일 수 있다.
            int gc_index = TableInfoManager.Instance.GetGCIndex(_tour_no, _table_no, true);
            if (-1 != gc_index)
            {
                // In multi-process mode a P_Set_No_TopMost packet goes to the process at that
                // index; otherwise a toast is shown. Either way no enter request is sent.
                if (App.IsMultiProcess())
                {
                    local_sys.P_Set_No_TopMost pkSetTopMost = new local_sys.P_Set_No_TopMost();
                    MultiProcessHelper.WriteAndSend(gc_index, pkSetTopMost, false);
                    return;
                }
                else
                {
                    PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_already_paticipate_table"), true);
                    return;
                }

            }
            // Reached only when no joined table was found.
            SocketManager.Instance.Sender.lcs_tgm_P_MTT_Tour_Enter_REQ(_club_no, _tour_no, _table_no, true);
        }
    }
}
