/*
 * Runs a recycling OSA scroll list of club game templates, with tab indexes 0–2 for ring variants,
 * 3 for sit-and-go and 4 for MTT. Rows load by window: CheckNeedUpdate, called every frame from
 * Update, passes a new start index to the parent popup's SendUpdate whenever the visible rows
 * leave the loaded window. SetDisp merges a page of rows and a total count into _lists, which
 * holds one slot per row and null for rows not yet received. UpdateListItem draws each visible row
 * from _lists plus the selection, which is either a single index or the RING_CREATE_TABLE_LISTS
 * multi-selection. OnClickCreateTempleteGame turns that selection into a socket create request, or
 * for MTT opens a time picker that leads to TimePickerConfirm.
 */
using RALVEREL;
using UnityEngine;
using UnityEngine.UI;
using Com.TheFallenGames.OSA.Core;
using Com.TheFallenGames.OSA.CustomParams;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RALVEREL
{
    public class Lobby_Create_Game_Templete_Panel : OSA<BaseParamsWithPrefab, BaseItemViewsHolder>
    {
        #region Parameters
        /// <summary>
        /// Used only to compute the page size in InitScroll.
        /// </summary>
        [SerializeField]
        Lobby_Create_Game_Templete_Item _goItem = null;
        [SerializeField]
        Lobby_Create_Game_Popup _goParent = null;

        /// <summary>
        /// 컨턴츠가 비어 있을때 활성화 
        /// </summary>
        [SerializeField]
        GameObject _no_data_content_base = null;

        /// <summary>
        /// Templates chosen for multi-table creation, each with a table count, kept unique by
        /// template_no. When this list is non-empty it decides row highlighting, and creation sends
        /// only its first entry.
        /// </summary>
        public List<club_template_base> RING_CREATE_TABLE_LISTS { get; private set; } = new List<club_template_base>();

        // 한페이지당 가지고 있느 찬넬 수
        int _c_cl_page_count = 0;

        /// <summary>
        /// Size of the loaded row window: one page after a reset, widened to five pages once
        /// scrolling leaves the window.
        /// </summary>
        int _page_cnt = 0;

        // 현재 설정된 인덱스 
        int _view_index = 0;

        [SerializeField]
        UnityEngine.UI.Toggle[] _template_tab_buttons = null;
        [SerializeField]
        Button start_create_button = null;

        /// <summary>
        /// Picks the template type in GetTempleteGameType and the toggle to switch on in
        /// _template_tab_buttons.
        /// </summary>
        int _button_tab_index = 0;
        [SerializeField]
        Text _template_create_game_button_text = null;

        #endregion

        #region Properties
        /// <summary>
        /// 테이블 찾기 정보 
        /// </summary>
        public List<lcs._s_club_templ_base> _lists = new List<lcs._s_club_templ_base>();

        public int _table_count_set = 1;

        int _club_no = -1;
        /// <summary>
        /// -1 means nothing is selected, which disables the create button in CreateButtonStatus.
        /// </summary>
        private int _selected_item_idx = -1;

        #endregion

        #region methods
        protected override void OnDisable()
        {
            // Clearing the selection here means it does not survive the panel being hidden and
            // shown again.
            StopMovement();

            //// Void Click 오류로 선택 취소 
            _selected_item_idx = -1;
        }

        protected override void OnEnable()
        {
            // Resets the loaded window and both row lists. ResetItems is called only after OSA is
            // initialized, because it operates on the adapter's views.
            _view_index = 0;
            _lists.Clear();
            if (this.IsInitialized)
            {
                this.ResetItems(_lists.Count, false, false);
            }
            _no_data_content_base.SetActive(false);
            _button_tab_index = 0;
            RING_CREATE_TABLE_LISTS.Clear();

            CreateButtonStatus();
        }

        public void InitScroll(int club_no_, _e_si_no si_no_)
        {
            _club_no = club_no_;

            // Page size comes from the item prefab, and the window starts at one page.
            _c_cl_page_count = GlobalFunction.CalcPageCount(_goItem.gameObject);

            // 총 페이지 숫자 설정
            _page_cnt = _c_cl_page_count;

            // Picks the tab from the game id. Omaha variants go to tab 1 and SixPlusHo to 2, while
            // Holdem and any other ring game go to 0. Sit-and-go goes to 3 and MTT to 4, and other
            // tour types keep the current tab.
            switch (ModuleGameType.ToTourType(si_no_))
            {
                case _e_tour_type.none:
                    switch (ModuleGameType.ToGame(si_no_))
                    {
                        case _e_game.Holdem:
                        default:
                            _button_tab_index = 0;
                            break;
                        case _e_game.Omaha4:
                        case _e_game.Omaha5:
                        case _e_game.Omaha6:
                        case _e_game.Omaha4HL:
                        case _e_game.Omaha5HL:
                        case _e_game.Omaha6HL:
                            _button_tab_index = 1;
                            break;
                        case _e_game.SixPlusHo:
                            _button_tab_index = 2;
                            break;
                    }
                    break;
                case _e_tour_type.sng_game:
                    _button_tab_index = 3;
                    break;
                case _e_tour_type.mtt_game:
                    _button_tab_index = 4;
                    break;
            }
            // Sets the button state and tab visuals, then requests rows from index 0.
            CreateButtonStatus();
            TabSwitch();
            _goParent.SendUpdate(_view_index);
        }

        /// <summary>
        /// 리스트를 다시 설정한다 
        /// </summary>
        public void ChangeFilter()
        {
            // Returns to the first one-page window and empties the list before asking the parent
            // for rows from index 0.
            _view_index = 0;
            _page_cnt = _c_cl_page_count;
            _lists.Clear();
            if (this.IsInitialized)
            {
                this.ResetItems(_lists.Count, true, false);
            }
            _goParent.SendUpdate(_view_index);
        }

        public void DeleteCompleteTemplete()
        {
            // Same reset and reload as ChangeFilter.
            _view_index = 0;
            _page_cnt = _c_cl_page_count;
            _lists.Clear();
            if (this.IsInitialized)
            {
                this.ResetItems(_lists.Count, true, false);
            }
            _goParent.SendUpdate(_view_index);
        }

        public int GetPageCnt()
        {
            return _page_cnt;
        }

        // 리스트가 스크롤될때 이벤트 
        void OnScrollChangedAction(int idx_)
        {
            CheckNeedUpdate(idx_);
        }
        /// <summary>
        /// 다이나믹 스크롤시 정보 요청에 사용 
        /// </summary>
        /// <param name="index_"></param>
        void CheckNeedUpdate(int index_)
        {
            // 이전 목록을 보고 있다면 
            if (_view_index > index_)
            {
                // Scrolled above the window: the window grows to five pages and starts three pages
                // above the last visible row. Example: page 10, 8 visible, view index 43, row 40
                // gives max(0, 40 - 8 + 1 - 30) = 3.
                _page_cnt = _c_cl_page_count * 5;

                _view_index = Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count * 3);
                _goParent.SendUpdate(_view_index);
            }
            else if (index_ > _view_index + _page_cnt - 1)
            {
                // Scrolled past the window end: the window starts one page above the last visible
                // row. Example: page 10, 8 visible, window 0–9, row 12 gives max(0, 12 - 8 + 1 -
                // 10) = 0 with 50 rows.
                _page_cnt = _c_cl_page_count*5;
                _view_index = Math.Max(0, index_ - VisibleItemsCount + 1 - _c_cl_page_count);
                _goParent.SendUpdate(_view_index);
            }
        }

        /// <summary>
        /// -전체 갯수 : 총 아이템 숫자 
        /// -시작되는 idx : 설정된 시작 부분 
        /// -리스트 : 설정할 아이템 
        /// </summary>
        /// <param name="total_cnt_"></param>
        /// <param name="start_idx_"></param>
        /// <param name="lists_"></param>
        public void SetDisp(int total_cnt_, int start_idx_, List<lcs._s_club_templ_base> lists_)
        {
            // The empty-state object follows the received page, not total_cnt_.
            _no_data_content_base.SetActive(lists_.Count > 0?false:true);
            int old_cnt = _lists.Count;
            if (total_cnt_ == 0)
            {
                _lists.Clear();
                _view_index = 0;
            }//..if (total_cnt_ == 0)
            else
            {
                // Drops rows when the total shrank. Example: 30 held and a total of 25 removes the
                // last 5.
                for (int i = old_cnt - total_cnt_; i > 0; i--)
                {
                    _lists.RemoveAt(_lists.Count - 1);
                }//..for(int i=old_cnt-total_cnt_; i>0; i--)

                // 리스트를 넘어서 인덱스가 들어오는 방어코드 
                if (_lists.Count < start_idx_)
                {
                    // Pads the end with null slots so start_idx_ is a valid index before
                    // writing. Example: 3 rows and start 5 adds 3 nulls, giving 6.
                    for (int i = (start_idx_ + 1) - _lists.Count; i > 0; i--)
                    {
                        _lists.Add(null);
                    }
                }//..if (_lists.Count < start_idx_)

                int idx = start_idx_;
                foreach (var info in lists_)
                {
                    // A row counts as modified when its slot was a null placeholder or holds an
                    // entry that differs by !=.
                    bool isModify = false;
                    if (_lists.Count > idx)
                    {
                        if (_lists[idx] == null || _lists[idx] != info)
                        {
                            isModify = true;
                        }
                        _lists[idx] = info;
                    }//..if (_lists.Count > idx)
                    else
                    {
                        _lists.Add(info);
                        isModify = true;
                    }
                    // Single rows are redrawn only when the list length is unchanged; a length
                    // change falls through to ResetItems below, which redraws everything.
                    if (old_cnt == _lists.Count)
                    {
                        if (isModify)
                        {
                            ForceUpdateViewsHolderIfVisible(idx);
                        }
                    }
                    idx++;
                }

                // Fills rows beyond the received page with null so the scroll length matches
                // total_cnt_.
                if (_lists.Count < total_cnt_)
                {
                    for (int i = total_cnt_ - _lists.Count; i > 0; i--)
                    {
                        _lists.Add(null);
                    }

                }//..if (_lists.Count < total_cnt_)

            }//..if (total_cnt_ == 0)

            if (old_cnt != _lists.Count)
            {
                this.ResetItems(_lists.Count, false, false);
            }
        }

        /// <summary>
        /// 아이템리스트 업데이트
        /// </summary>
        /// <param name="item_"></param>
        /// <param name="idx_"></param>
        void UpdateListItem(BaseItemViewsHolder item_, int idx_)
        {
            if (item_ == null)
            {
                return;
            }//..if (item_ == null)

            var item = item_.root.GetComponent<Lobby_Create_Game_Templete_Item>();
            if( item != null )
            {
                // With no multi-selection, the highlight follows the single selected index;
                // otherwise it follows whether this template_no is in RING_CREATE_TABLE_LISTS.
                if (RING_CREATE_TABLE_LISTS.Count == 0)
                {
                    item.SetDisp(idx_
                                , _club_no
                                , GetItemInfo(idx_)
                                , idx_ == _selected_item_idx);
                }
                else
                {
                    var info = GetItemInfo(idx_);
                    // Rows not yet loaded are skipped in multi-selection mode, since the lookup
                    // needs template_no.
                    if (info == null)
                        return;
                    var select = RING_CREATE_TABLE_LISTS.Exists(x => x.DATA.template_no == info.template_no);
                    item.SetDisp(idx_
                                , _club_no
                                , info
                                , select);
                }
            }
        }

        // 리스트 정보를 획득한다 
        lcs._s_club_templ_base GetItemInfo(int idx_)
        {
            // Out-of-range indexes, including -1 for no selection, give null.
            if (idx_ < 0 || _lists.Count <= idx_)
            {
                return null;
            }
            return _lists[idx_];
        }
        #endregion

        #region UI Events

        // 탭 UI 설정 
        public void TabSwitch()
        {
            // The MTT tab, index 4, labels the button for picking a start time instead of creating
            // a table.
            if( 4 == _button_tab_index)
            {
                _template_create_game_button_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_setting_start_time");
            }
            else
            {
                _template_create_game_button_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_create_table");
            }
            // SetIsOnWithoutNotify raises no onValueChanged, so switching the toggle here does not
            // call back into the tab handlers.
            _template_tab_buttons[_button_tab_index].SetIsOnWithoutNotify(true);
        }

        // 템플릿 게임 타입 설정 
        public _e_templ_gametype GetTempleteGameType()
        {
            if(_button_tab_index == 0 )
            {
                return _e_templ_gametype.nlh_ring;
            }
            else if (_button_tab_index == 1)
            {
                return _e_templ_gametype.plo_ring;
            }
            else if (_button_tab_index == 2)
            {
                return _e_templ_gametype.sho_ring;
            }
            else if (_button_tab_index == 3)
            {
                return _e_templ_gametype.sng;
            }
            else if (_button_tab_index == 4)
            {
                return _e_templ_gametype.mtt;
            }
            // Any index outside 0–4 falls back to the NLH ring type.
            return _e_templ_gametype.nlh_ring;
        }

        // 템플릿 탭 버튼 이벤트 
        public void OnClickTempleteTab(int button_index_)
        {
            // Clicking the active tab does nothing, so its selection and loaded rows are kept.
            if (_button_tab_index == button_index_)
                return;
            RING_CREATE_TABLE_LISTS.Clear();
            _button_tab_index = button_index_; 
            _selected_item_idx = -1;
            CreateButtonStatus();
            TabSwitch();
            ChangeFilter();
        }

        public void CreateButtonStatus()
        {
            // Enabled only while a single row is selected.
            bool status = _selected_item_idx == -1 ? false : true;
            start_create_button.interactable = status;
        }

        public void SelectToggle(int selected_idx_)
        {
            var old_selected_item = _selected_item_idx;
            _selected_item_idx = selected_idx_;

            // Only the previously selected row is forced to redraw, so its highlight is cleared.
            ForceUpdateViewsHolderIfVisible(old_selected_item);
            CreateButtonStatus();
        }

        #region 템플릿 생성 리스트 관련 

        public void AddRingTable(int selected_idx_, int count_)
        {
            var item = GetItemInfo(selected_idx_);

            if (item == null)
                return;

            // A template already in the list is not added again, and its count is not changed.
            if (RING_CREATE_TABLE_LISTS.Exists(x => x.DATA.template_no == item.template_no))
                return;

            RING_CREATE_TABLE_LISTS.Add(new club_template_base { DATA = item, COUNT = count_ });

            // Here the button follows the multi-selection count, replacing the single-selection
            // rule of CreateButtonStatus.
            start_create_button.interactable = RING_CREATE_TABLE_LISTS.Count == 0 ? false : true;
        }

        public void ModifyRingTable(int selected_idx_, int count_)
        {
            var item = GetItemInfo(selected_idx_);

            if (item == null)
                return;

            var find_one = RING_CREATE_TABLE_LISTS.Find(x => x.DATA.template_no == item.template_no);
            if (find_one == null)
                return;

            // Templates not already in the list are ignored.
            find_one.COUNT = count_;
        }

        public void SubRingTable(int selected_idx_)
        {
            var item = GetItemInfo(selected_idx_);

            if (item == null)
                return;

            var find_one = RING_CREATE_TABLE_LISTS.Find(x => x.DATA.template_no == item.template_no);
            if (find_one == null)
                return;

            RING_CREATE_TABLE_LISTS.Remove(find_one);

            // The button is disabled once the last template is removed.
            start_create_button.interactable = RING_CREATE_TABLE_LISTS.Count == 0 ? false : true;
        }
        #endregion


        // 템플릿 게임 생성 버튼 클릭 
        public void OnClickCreateTempleteGame()
        {
            if ( 0 < RING_CREATE_TABLE_LISTS.Count)
            {
                // Only the first multi-selected template is sent, and a count of 0 sends nothing.
                club_template_base data = RING_CREATE_TABLE_LISTS.First();

                if (data == null || data.DATA == null || data.COUNT == 0)
                    return;

                // Caps the table count at 10; for example, 15 is stored and sent as 10.
                if (10 < data.COUNT)
                    data.COUNT = 10;

                // The lock popup is shown before the request is sent.
                PopupManager.Instance.ShowClubCreateTempleteLock();
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Ring_Templ_Create_Game_REQ(_club_no, data.DATA.si_no, data.DATA.template_no, data.COUNT);

                return;
            }

            // 전체 리스트가 비어 있다면 기존 개별 테이블 생성 처리 
            var info = GetItemInfo(_selected_item_idx);
            if (info == null)
                return;

            // Ring tabs create one table of the single selected template.
            if( _button_tab_index == 0 || 1 == _button_tab_index || 2 == _button_tab_index)
            {
                PopupManager.Instance.ShowClubCreateTempleteLock();
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Ring_Templ_Create_Game_REQ(_club_no, info.si_no, info.template_no, 1);
            }
            else if (3 == _button_tab_index)
            {
                PopupManager.Instance.ShowClubCreateTempleteLock();
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Sng_Templ_Create_Game_REQ(_club_no, info.si_no, info.template_no, 1, 0);
            }
            else if (4 == _button_tab_index)
            {
                // The MTT flow does not send a request here. TimeSelectPopup opens with zero
                // times, and the chosen times reach TimePickerConfirm.
                long default_start_dt = 0;
                long default_reg_dt = 0;

                // 선택 팝업의 데이터를 갱신후 표시한다 
                PopupManager.Instance.ShowTimeSelectPopup(TimeSelectPopup._e_type.create_templ, 0, 0, 0,
                                                            default_start_dt, default_reg_dt);
            }
        }

        /// <param name="start_dt_">시간설정을 하기 위한 시간</param>
        /// <param name="reg_dt_">헌재 서버 시간 + 5분</param>
        public void TimePickerConfirm( long start_dt_, long reg_dt_ )
        {
            // Uses the row selected when the request is sent; without a selection nothing is sent.
            var info = GetItemInfo(_selected_item_idx);
            if (info == null)
                return;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Mtt_Templ_Create_Game_REQ(_club_no, info.si_no, info.template_no, start_dt_, reg_dt_);
        }
        #endregion

        #region OSA implementation
        protected override void Start()
        {
            // Turns the gallery effect off before OSA's own Start runs.
            _Params.effects.Gallery.OverallAmount = 0f;

            base.Start();
        }

        protected override void Update()
        {
            base.Update();
            // Nothing below runs until OSA is initialized.
            if (!this.IsInitialized)
                return;

            // 컨덴츠 기준으로 제일 위에 있는각 아이템이 보이고 있는 index 획득 
            int index = -1;
            if (VisibleItemsCount > 0)
            {
                // Takes the item index of the last visible views holder, so the forward check
                // fires once that row passes the window end.
                index = GetItemViewsHolder(VisibleItemsCount - 1).ItemIndex;
                CheckNeedUpdate(index);
            }
        }

        protected override void OnDestroy()
        {
        }

        protected override BaseItemViewsHolder CreateViewsHolder(int itemIndex)
        {
            var instance = new BaseItemViewsHolder();
            // Builds each holder from the configured item prefab under the scroll content.
            instance.Init(_Params.ItemPrefab, _Params.Content, itemIndex);

            return instance;
        }

        protected override void UpdateViewsHolder(BaseItemViewsHolder newOrRecycled)
        {
            // Returns null for a holder that is not visible, and UpdateListItem ignores null.
            var item = GetItemViewsHolderIfVisible(newOrRecycled.ItemIndex);
            UpdateListItem(item, newOrRecycled.ItemIndex);
        }

        protected override void OnItemIndexChangedDueInsertOrRemove(BaseItemViewsHolder shiftedViewsHolder, int oldIndex, bool wasInsert, int removeOrInsertIndex)
        {
            // Redraws a row whose index moved after an insert or remove, so it shows the data at
            // its new index.
            base.OnItemIndexChangedDueInsertOrRemove(shiftedViewsHolder, oldIndex, wasInsert, removeOrInsertIndex);
            var item = GetItemViewsHolderIfVisible(shiftedViewsHolder.ItemIndex);
            UpdateListItem(item, shiftedViewsHolder.ItemIndex);
        }

        /// <summary>
        /// Pairs a template with the number of tables to create from it.
        /// </summary>
        public class club_template_base
        {            
            public lcs._s_club_templ_base DATA { get; set; }

            public int COUNT { get; set; }
        }
        #endregion
    }
}
