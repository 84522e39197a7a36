/*
 * Owns the row of table slots and relays table events to them. Awake registers the row with
 * GameUIManager, gives each slot its array index and routes its main-button clicks to OnClick.
 * After that, event handlers pick a slot by game index and have it redraw its state or timer,
 * while Refresh redraws every slot and highlights the one at the page's active game index. At most
 * one slot menu is open at a time. The authorization, hand-history and tournament commands act on
 * the game table of the active index.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    using Util;

    public class MultiTableButtons2 : MonoBehaviour
    {
        #region InspectorContainer
        /// <summary>
        /// A slot's position in this array is the game index used for every lookup and event.
        /// </summary>
        [SerializeField]
        MultiTableButton2[] _tableButtons = null;
        [SerializeField]
        GameObject _multi_btn_parent_obj = null;
        [SerializeField]
        GameObject[] _table_info_history_btn = null;
        [SerializeField]
        GameObject[] _tournament_info_btn = null;
        [SerializeField]
        Image _dim_obj = null;

        [Header("Commands")]
        [SerializeField]
        Button _authorizationBtn = null;
        [SerializeField]
        GameObject _authorizationExclamationObj = null;
        [SerializeField]
        Button _handHistoryBtn = null;
        #endregion

        #region BASE
        void Awake()
        {
            // Registers first so that slot handlers calling GetMultiTableBtn find this row.
            FSMonoSingleton<GameUIManager>.Instance.SetMultiTableBtn(this);

            int multiCount = _tableButtons.Length;
            for (int i = 0; i < multiCount; ++i)
            {
                // Each slot's lookup index is its array position.
                _tableButtons[i].Initialize(i);
                _tableButtons[i].OnClickMainButtonAction = OnClick;
            }

            // Closes all menus and draws the initial state before the command listeners are
            // attached.
            OnChangeTab(0, 0);

            _handHistoryBtn.onClick.AddListener(OnClickHandHistoryButton);            
            _authorizationBtn.onClick.AddListener(OnClickAuthorizationButton);
        }

        void OnEnable()
        {
            // The slot row is hidden when App reports multi-process mode; this is re-checked on
            // every enable.
            _multi_btn_parent_obj.SetActive(!App.IsMultiProcess());
        }

        #endregion

        #region Tournament
        /// <summary>
        /// Swaps the two button sets: true shows only the tournament-info buttons, false only the
        /// table-info/history buttons.
        /// </summary>
        public void TournamentButtonActive(bool is_active_)
        {
            for (int i = 0; i < _table_info_history_btn.Length; i++)
            {
                _table_info_history_btn[i].SetActive(!is_active_);
            }
            for (int i = 0; i < _tournament_info_btn.Length; i++)
            {
                _tournament_info_btn[i].SetActive(is_active_);
            }
        }
        #endregion

        #region Authorization
        /// <summary>
        /// Shows the buy-in authorization button for the active table. It needs authorized buy-in
        /// on and a ring game. Then either the club has no union and the user is master or manager,
        /// or it has a union and the table allows making union games. gcIndex is only
        /// range-checked; the table itself comes from GetCurrentGameTable.
        /// </summary>
        public void UpdateAuthorizationBtn(int gcIndex)
        {
            if (!check_index(gcIndex))
            {
                return;
            }

            GameTable gameTable = GetCurrentGameTable();

            if (!gameTable.IsAssigned())
            {
                _authorizationBtn.gameObject.SetActive(false);
                return;
            }

            TableInfo tableInfo = gameTable.GetTableInfo();
            if (tableInfo == null)
            {
                _authorizationBtn.gameObject.SetActive(false);
                return;
            }
            if (tableInfo._club_data_info == null)
            {
                _authorizationBtn.gameObject.SetActive(false);
                return;
            }

            bool isEnabled = false;
            if (tableInfo._club_data_info.authorized_buyin_on)
            {
                if (LazySingleton<ClubManager>.Instance.get_club_union(tableInfo.GetClubNo()) == 0)
                {
                    isEnabled = ModuleGameType.IsRing(tableInfo.GetSINo()) && ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(tableInfo.GetClubNo()));
                }
                else
                {
                    isEnabled = ModuleGameType.IsRing(tableInfo.GetSINo()) && tableInfo.IsCanMakeUnionGame();
                }
            }
            else
            {
                // With authorized buy-in off, the pending-request flag is cleared so the
                // exclamation mark below is hidden.
                tableInfo._buyin_authorization_exist = false;
            }

            _authorizationBtn.gameObject.SetActive(isEnabled);
            _authorizationExclamationObj.SetActive(tableInfo._buyin_authorization_exist);
        }
        #endregion

        #region HAND_HISTORY
        /// <summary>
        /// Disables btn_ while the active table has popups open other than a single popup of type_.
        /// For example, one popup of that type leaves the button enabled, and any two popups
        /// disable it. In the lobby, or with no active table, it stays enabled.
        /// </summary>
        private void SetEnableGGButton(GGButtonEx btn_, PopupController.PopupType type_)
        {
            bool enable = false;

            if (!FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ISLobbyLayoutActive())
            {
                int idx = FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex;
                if (-1 != idx)
                {
                    int count = FSMonoSingleton<PopupManager>.Instance.GetTotalPopupCount(idx);
                    if (0 < count)
                    {
                        if ((1 == count) && ((null != FSMonoSingleton<PopupManager>.Instance.GetPopup(type_, idx))))
                        {
                            enable = false;
                        }
                        else
                        {
                            enable = true;
                        }
                    }
                }
            }
            btn_.enabled = !enable;
        }
        #endregion
        
        public void CheckDim()
        {
        }

        public void Refresh()
        {
            // Skipped while this object is inactive.
            if (false == gameObject.activeSelf)
            {
                return;
            }

            for (int i = 0; i < _tableButtons.Length; ++i)
            {
                var bActive = false;
                // A missing page UI returns before any slot is refreshed, which also skips the
                // authorization update.
                if (null == FSMonoSingleton<GameUIManager>.Instance.GetPageUI())
                {
                    return;
                }

                // Only the slot matching the active game index is drawn selected.
                if (FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex == i)
                {
                    bActive = true;
                }

                _tableButtons[i].ShowSelect(bActive);
                _tableButtons[i].Refresh();
            }

            CheckDim();

            UpdateAuthorizationBtn(FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex);
        }

        /// <summary>
        /// A lighter pass than Refresh: only selection alpha and sit objects are updated, leaving
        /// state, timer and background alone.
        /// </summary>
        public void SubMenuRefresh(bool is_active_)
        {
            if (false == gameObject.activeSelf)
            {
                return;
            }

            for (int i = 0; i < _tableButtons.Length; ++i)
            {
                var bActive = false;
                if (null == FSMonoSingleton<GameUIManager>.Instance.GetPageUI())
                {
                    return;
                }

                if (FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex == i)
                {
                    bActive = true;
                }

                _tableButtons[i].ShowSelect(bActive);
                _tableButtons[i].SittingOutButtonActive();
            }
        }

        public void HideMultiButton()
        {
            gameObject.SetActive(false);
        }

        public void ShowSubMenu(int btnIdx_)
        {
            // Keeps at most one menu open: the target slot toggles and all others close.
            for (int i = 0; i < _tableButtons.Length; ++i)
            {
                if (btnIdx_ == i)
                {
                    _tableButtons[i].ShowChangeSubMenu();
                }
                else
                {
                    _tableButtons[i].ShowSubMenu(false);
                }
            }
        }

        public void SetAppPause(bool pause_)
        {
            // Only a pause is forwarded; resuming does nothing here.
            if (pause_)
            {
                foreach (MultiTableButton2 btn in _tableButtons) btn.SetAppPause(pause_);
            }
        }

        public void OnGSDisconnect(int gc_index_)
        {
            if (check_index(gc_index_))
            {
                _tableButtons[gc_index_].OnGSDisconnect();
            }
        }

        //멀티테이블 버튼에서 open가능한 팝업을 전부 닫는다.
        public void AllCloseTopButtonPopup(int button_idx_)
        {
            long gcKey = LazySingleton<TableInfoManager>.Instance.GetGCKey(button_idx_);
            // -1 means no table is bound to the slot.
            if (-1 != gcKey)
            {
                TableInfo info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gcKey);
                if (info == null)
                {
                    return;
                }
                GameTable game_table = info.GetGameTable();
                if (game_table.IsAssigned())
                {
                    TablePopupController popup_ctrl = game_table.GetTablePopupController();
                    if (popup_ctrl.IsAssigned())
                    {
                        TableMenuPopup menu_popup = (TableMenuPopup)popup_ctrl.GetPopup(PopupController.PopupType.TableMenu);
                        // The table menu is closed only if it belongs to this slot's table key.
                        if (menu_popup.IsAssigned() && menu_popup.onGetGCKey() == gcKey)
                        {
                            menu_popup.ClosePopup(false);
                        }
                    }
                }                
            }
        }

        #region dim
        public void SetDim(bool dim_yn_, float alpha_ = 150f)
        {
            _dim_obj.gameObject.SetActive(dim_yn_);
            // alpha_ is on a 0–255 scale, so the default 150 becomes 150/255 ≈ 0.59.
            _dim_obj.color = new Color(_dim_obj.color.r, _dim_obj.color.g, _dim_obj.color.b, alpha_ / 255f);
        }
        #endregion dim

        /// <summary>
        /// Clicking the active table's slot toggles its menu; clicking another usable slot asks the
        /// page UI to switch to that room. Either way, that table's menu popup is then closed.
        /// </summary>
        public void OnClick(int btnIdx_)
        {
            if (false == LazySingleton<TableInfoManager>.Instance.IsUsableTable(btnIdx_))
            {
                return;
            }

            int index = btnIdx_;
            if (index == FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex)
            {
                ShowSubMenu(btnIdx_);
            }
            else
            {
                FSMonoSingleton<GameUIManager>.Instance.GetPageUI().MultiTableButtonClickChangeRoom(btnIdx_);
            }
            AllCloseTopButtonPopup(btnIdx_);
        }

        /// <summary>
        /// True only for an index inside the array whose slot is assigned.
        /// </summary>
        private bool check_index(int gc_index_)
        {
            if (_tableButtons == null)
            {
                return false;
            }

            if (0 <= gc_index_ && gc_index_ < _tableButtons.Length)
            {
                if (null == _tableButtons[gc_index_])
                {
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        #region Handler (Tabs)
        /// <summary>
        /// 멀티 화면들 간의 탭을 변경한다.
        /// </summary>
        public void OnChangeTab(int prev_gc_index_, int next_gc_index_)
        {
            // Every slot menu closes, then the whole row is refreshed.
            for (int i = 0; i < _tableButtons.Length; ++i)
            {
                _tableButtons[i].ShowSubMenu(false);
            }
            Refresh();
        }
        #endregion

        #region TURN NOTICE
        public void OnTurnNotice(TableInfo tableInfo_)
        {
        }
        #endregion TURN NOTICE

        #region Handler (MultiManager)

        public void OnTableEnter(TableInfo tableInfo_)
        {
            // Only the entered table's slot is redrawn, found by the table's own game index.
            int gcIndex = tableInfo_.GetGCIndex();
            if (check_index(gcIndex))
            {
                _tableButtons[gcIndex].DisplayState();
            }
        }

        public void OnTableRemove()
        {
            Refresh();
        }

        public void OnChangeTimer(int gc_index_)
        {
            // Timer updates are dropped while the row is not visible in the hierarchy.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }
            if (check_index(gc_index_))
            {
                _tableButtons[gc_index_].DisplayTimer();
            }
        }

        /// <summary>
        /// State, hole-card, display, pot and stage events all end in a full DisplayState of that
        /// slot.
        /// </summary>
        public void OnChangeState(int gc_index_)
        {
            if (check_index(gc_index_))
            {
                _tableButtons[gc_index_].DisplayState();
            }
        }

        public void OnChangeHoleCards(int gc_index_)
        {
            if (check_index(gc_index_))
            {
                _tableButtons[gc_index_].DisplayState();
            }
        }

        public void UpdateDisp(int gc_index_)
        {
            if (check_index(gc_index_))
            {
                _tableButtons[gc_index_].DisplayState();
            }
        }

        public void OnChangeTotalPot(int gc_index_)
        {
            if (check_index(gc_index_))
            {
                _tableButtons[gc_index_].DisplayState();
            }
        }

        public void OnStageClear(int gc_index_)
        {
            if (check_index(gc_index_))
            {
                _tableButtons[gc_index_].DisplayState();
            }
        }

        /// <summary>
        /// Returns the GameTable of the slot matching the active game index. It returns null when
        /// the page UI, the table key or the table info is missing. An active index outside the
        /// slot range leaves the lookup index at -1.
        /// </summary>
        private GameTable GetCurrentGameTable()
        {
            int indexGameRoom = -1;
            if (null == FSMonoSingleton<GameUIManager>.Instance.GetPageUI()) return null;

            for (int i = 0; i < _tableButtons.Length; ++i)
            {
                var bActive = false;
                if (FSMonoSingleton<GameUIManager>.Instance.GetPageUI().ActivatedGCIndex == i)
                {
                    bActive = true;
                }
                if (bActive)
                {
                    indexGameRoom = i;
                }
            }
            long gameRoomKey = LazySingleton<TableInfoManager>.Instance.GetGCKey(indexGameRoom);
            if (-1 == gameRoomKey)
            {
                return null;
            }
            var cInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gameRoomKey);
            if (cInfo == null)
            {
                return null;
            }
            return cInfo.GetGameTable();
        }

        #endregion
        #region Commands

        public void OnClickAuthorizationButton()
        {
            // Each command acts on the active table, not on a particular slot.
            GameTable gameTable = GetCurrentGameTable();

            if (gameTable.IsAssigned())
            {
                gameTable.OnClickAuthorizationButton();
            }
        }

        public void OnClickHandHistoryButton()
        {
            GameTable gameTable = GetCurrentGameTable();

            if (gameTable.IsAssigned())
            {
                gameTable.OnClickHandHistoryButton();
            }
        }

        /// <summary>
        /// The active table must be an NHPLOGameTable, since the cast throws InvalidCastException
        /// otherwise. Afterwards all menus close and the row refreshes.
        /// </summary>
        public void OnClickTournamentInformation()
        {
            GameTable gameTable = GetCurrentGameTable();

            if (gameTable.IsAssigned())
            {
                ((NHPLOGameTable)gameTable).OnClickTournamentInfomation();
                this.OnChangeTab(0, 0);
            }
        }
        #endregion
    }
}
