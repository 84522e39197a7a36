/*
 * Builds and drives the in-table menu popup. ShowPopup looks up the table by the "gcKey"
 * parameter, treats the user as an observer when they have no seat, and lays out a button list
 * that differs for ring games and tournaments. Each button is a prebuilt object taken from
 * _obButtons by its enum value and moved into the next free slot of _obLayout, and _buttons
 * records the order so the last one can drop its separator. The click handlers look the table up
 * again by the stored key, close the popup, and hand off to the table, the club popups or a socket
 * request.
 */
using System.Collections.Generic;
using UnityEngine;
using Localization;

namespace RALVEREL
{
    public class TableMenuPopupBase : BasePopupMonoBehaviour
    {
        public TableMenuPopupBase(PopupController.PopupType type) : base(type)
        {
            
        }
        
        /// <summary>
        /// Indexed by the numeric value of _e_button_type, so the serialized order must match the
        /// enum: element 0 is the Cashier button and element 6 the Exit button. Entries may be
        /// null; AddButton and ResetButtons skip them.
        /// </summary>
        [SerializeField] protected GameObject[] _obButtons = null;
        /// <summary>
        /// Container whose children are the slots buttons are placed into, one per position in the
        /// menu; ShowPopup also moves its y position below the tab bar.
        /// </summary>
        [SerializeField] protected RectTransform _obLayout = null;

        /// <summary>
        /// Types placed during the current ShowPopup, in slot order; it is cleared before each
        /// rebuild and read by on_show_after to find the last button.
        /// </summary>
        protected List<_e_button_type> _buttons = new List<_e_button_type>();

        /// <summary>
        /// Values double as indexes into _obButtons, starting at Cashier = 0 and counting up by one
        /// to Exit = 6.
        /// </summary>
        protected enum _e_button_type
        {
            Cashier = 0,
            Topup,
            HostOption,
            TableSetting,
            SitOut,
            StandUp,
            Exit,
        }
        
        /// <summary>
        /// Extra gap added to the multi-table tab height when ShowPopup positions the layout.
        /// </summary>
        protected const int _space_top = 1;
        protected const int _space_bottom = 1;

        /// <summary>
        /// Key of the table this popup serves, read from the "gcKey" parameter; every click handler
        /// uses it to fetch the TableInfo again instead of keeping a reference.
        /// </summary>
        protected long _gc_key = 0;

        /// <summary>
        /// Sit-out state captured when the buttons were built; OnClickSitout sends the opposite of
        /// this value.
        /// </summary>
        bool _is_sit_out = false;

        public override long onGetGCKey() { return _gc_key; }

        /// <summary>
        /// Returns false when the parameters are missing or no table matches the key; in both cases
        /// the object has already been activated and stretched.
        /// </summary>
        public override bool ShowPopup()
        {
            gameObject.SetActive(true);
            // Zeroing both offsets makes the RectTransform fill its parent's anchor area.
            transform.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
            transform.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);

            if (FSMonoSingleton<GameUIManager>.Instance.GetPageUI() != null)
            {
                DataManager.DisplayInfo display_info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;

                if (display_info != null)
                {
                    // Pushes the layout below the multi-table tab bar: with a tab height of 80 the
                    // layout's anchored y becomes -(1 + 80) = -81.
                    UIUtil.SetAnchoredPosY(_obLayout, -(_space_top+ display_info._multi_tab_height));
                }
            }

            if(_vParam == null)
            {
                HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam is null");
                return false;
            }

            _gc_key = _vParam.GetLong("gcKey");

            TableInfo t_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if(t_info == null) {
                return false;
            }
            
            // A user with no seat at this table is treated as an observer.
            bool is_observe = t_info.GetMySeatInfo() != null ? false : true;
            
            // Cleared before SetButtons so the recorded order holds only this showing's buttons.
            _buttons.Clear();
            
            SetButtons(t_info, is_observe);
            // Must run after SetButtons, because it reads the last entry of _buttons.
            on_show_after();

            return true;
        }
        
        /// <summary>
        /// Moves the prebuilt button for type_ into slot idx_ of the layout, shows it, applies its
        /// enabled state and optional label and icon, then records the type. Callers pass an
        /// increasing counter, so the layout needs at least as many children as buttons added. An
        /// empty text_ or icn_ leaves the prefab's text or sprite unchanged, and atlas_ is only
        /// used when icn_ is set.
        /// </summary>
        protected void AddButton(int idx_, _e_button_type type_, string text_ = "", string atlas_ = "",
            string icn_    = "", bool enable_ = true)
        {
            if(null == _obButtons || null == _obLayout)
            {
                return;
            }
            
            // The cast relies on _obButtons being ordered like _e_button_type.
            GameObject button_source = _obButtons[(int)type_];
            
            Transform button_target  = _obLayout.transform.GetChild(idx_);
            
            if(null == button_source || null == button_target)
            {
                return;
            }
            
            // The same object is reparented on every showing, so a button can sit in a different
            // slot each time depending on which buttons came before it.
            button_source.transform.SetParent(button_target);
            
            // Centers the button inside its slot.
            button_source.transform.localPosition = Vector3.zero;

            button_source.SetActive(true);

            // SetDisable takes the inverse of enable_, so true here greys the button out.
            button_source.GetComponent<GGButtonEx>().SetDisable(!enable_);

            Transform name_target = null;

            if(!string.IsNullOrEmpty(text_))
            {
                // Only children with these exact names are updated; a button without them keeps
                // its prefab look.
                if(null != (name_target = button_source.transform.Find("Text (TMP)")))
                {
                    name_target.GetComponent<UnityEngine.UI.Text>().text = text_;
                }
            }
            
            if(!string.IsNullOrEmpty(icn_))
            {
                if(null != (name_target = button_source.transform.Find("Icn")))
                {
                    name_target.GetComponent<UnityEngine.UI.Image>().sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite(atlas_, icn_);
                }
            }

            // Recorded only after the button was actually placed, so the early returns above keep
            // unplaced types out of _buttons and out of on_show_after.
            _buttons.Add(type_);
        }
        
        /// <summary>
        /// Hides every button and turns each separator back on, which restores the separator that
        /// on_show_after hid on the previous showing.
        /// </summary>
        protected virtual void ResetButtons()
        {
            if(null == _obButtons)
            {
                return;
            }
            
            for(int i = 0; i < _obButtons.Length; i++)
            {
                if(null == _obButtons[i]) continue;
                
                _obButtons[i].SetActive(false);
                set_seperate_active(_obButtons[i], true);
            }
        }
        
        /// <summary>
        /// Fills slots from index 0 with the game-type buttons, then adds Exit, so with this
        /// implementation every menu ends with Exit.
        /// </summary>
        protected virtual void SetButtons(TableInfo tableInfo, bool isObserve_ = false)
        {
            ResetButtons();

            if(null == tableInfo) return;

            {
                int button_idx_ = 0;

                // The table's SI number decides between the ring-game and tournament layouts.
                if(ModuleGameType.IsRing(tableInfo.GetSINo()))
                {
                    SetButtonsRingGame(tableInfo, isObserve_, ref button_idx_);
                }
                else
                {
                    SetButtonsTournament(tableInfo, isObserve_, ref button_idx_);
                }
                
                AddButton(button_idx_++, _e_button_type.Exit, "", "", "", true);   
            }
        }
        
        /// <summary>
        /// Ring-game order is Cashier, Topup (seated only), HostOption (club master or manager
        /// only), TableSetting, then SitOut and StandUp (seated only). An observer therefore gets
        /// Cashier, possibly HostOption, and TableSetting before Exit.
        /// </summary>
        protected void SetButtonsRingGame(TableInfo tableInfo_, bool isObserve_, ref int button_idx_)
        {
            if(null == tableInfo_)
            {
                return;
            }
            
            SeatInfo seat_info = tableInfo_.GetMySeatInfo();
            
            AddButton(button_idx_++, _e_button_type.Cashier, "", "", "", true);

            if(null != seat_info)
            {
                long user_remain_chip   = seat_info.GetUserInfo().GetChip();
                
                // Top-up is enabled only if at least one big blind still fits under the maximum
                // buy-in: with max 1000, chips 950 and BB 100, 100 <= 50 fails and the button is
                // disabled; with chips 800, 100 <= 200 passes.
                bool topup_enalbe       = tableInfo_.GetBigBlind() <= (tableInfo_.GetMaximumBuyin() - user_remain_chip);

                AddButton(button_idx_++, _e_button_type.Topup, "", "", "", topup_enalbe);
            }

            // Host options need a master or manager role in the table's club; if the club belongs
            // to a union (value above 0), the table must also allow union games, otherwise the
            // button is left out entirely rather than disabled.
            if((ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(tableInfo_.GetClubNo())) == true))
            {
                bool enable_host = true;
                
                if(0 < LazySingleton<ClubManager>.Instance.get_club_union(tableInfo_.GetClubNo()))
                {
                    if(false == tableInfo_.IsCanMakeUnionGame())
                    {
                        enable_host = false;
                    }
                }
                
                if(enable_host == true)
                {
                    AddButton(button_idx_++, _e_button_type.HostOption, "", "", "", true);   
                }
            }
            
            AddButton(button_idx_++, _e_button_type.TableSetting, "", "", "", true);

            if(null != seat_info)
            {
                // Counts as sitting out either when the seat is already in the sit-out state or
                // when a sit-out at the next big blind is pending.
                _is_sit_out = seat_info.GetState(_e_seat_state_t.SD_SITOUT) == true || seat_info._sitout_next_bb == true;
                
                AddButton(button_idx_++, _e_button_type.SitOut, _is_sit_out == true ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_imback") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ingame_menu_sitout"), "Load",
                                                                _is_sit_out == true ? "ggi_Icn_Imback" : "ggi_Icn_Sitout", true);
            }
            
            if(null != seat_info)
            {
                // A pending stand-up request switches the label and icon to the cancel variant.
                AddButton(button_idx_++, _e_button_type.StandUp, tableInfo_._stand_up_req_yn == false ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ingame_menu_standup") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ingame_menu_cancel_standup"), "Load",
                                                                 tableInfo_._stand_up_req_yn == false ? "ggi_Icn_Standout" : "ggi_Icn_CancelStandUp", true);
            }
        }
        
        /// <summary>
        /// Differs from the ring layout in three ways: Cashier appears only for non-public games,
        /// there is no Topup, and there is no StandUp. The host-option rule is the same.
        /// </summary>
        protected void SetButtonsTournament(TableInfo tableInfo_, bool isObserve_, ref int button_idx_)
        {
            if(null == tableInfo_)
            {
                return;
            }
            
            SeatInfo seat_info = tableInfo_.GetMySeatInfo();
            
            string club_role = LazySingleton<ClubManager>.Instance.GetRole(tableInfo_.GetClubNo());
            
            if(false == tableInfo_.Public_game_yn)
            {
                AddButton(button_idx_++, _e_button_type.Cashier, "", "", "", true);   
            }

            if((ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(tableInfo_.GetClubNo())) == true))
            {
                bool enable_host = true;
                
                if(0 < LazySingleton<ClubManager>.Instance.get_club_union(tableInfo_.GetClubNo()))
                {
                    if(false == tableInfo_.IsCanMakeUnionGame())
                    {
                        enable_host = false;
                    }
                }
                
                if(enable_host == true)
                {
                    AddButton(button_idx_++, _e_button_type.HostOption, "", "", "", true);   
                }
            }
            
            AddButton(button_idx_++, _e_button_type.TableSetting, "", "", "", true);

            if(null != seat_info)
            {
                _is_sit_out = seat_info.GetState(_e_seat_state_t.SD_SITOUT) == true || seat_info._sitout_next_bb == true;
                
                AddButton(button_idx_++, _e_button_type.SitOut, _is_sit_out == true ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_imback") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ingame_menu_sitout"), "Load",
                                                                _is_sit_out == true ? "ggi_Icn_Imback" : "ggi_Icn_Sitout", true);
            }
        }
        
        /// <summary>
        /// Shows or hides the child named "ImageSep" when the button has one; buttons without it
        /// are left alone.
        /// </summary>
        protected void set_seperate_active(GameObject btn_, bool set_)
        {
            if(null == btn_)
            {
                return;
            }
            
            Transform sep_target  = btn_.transform.Find("ImageSep");

            if(null != sep_target)
            {
                sep_target.gameObject.SetActive(set_);
            }
        }
        
        /// <summary>
        /// Hides the separator of the last placed button so no divider follows the final row. It
        /// does nothing when no buttons were placed or when the last type falls outside _obButtons.
        /// </summary>
        protected virtual void on_show_after()
        {
            if(null == _obButtons)
            {
                return;
            }
            
            if(_buttons.Count == 0)
            {
                return;
            }
            
            _e_button_type last_mask_type = _buttons[_buttons.Count - 1];
            
            if(_obButtons.Length <= (int)last_mask_type)
            {
                return;
            }
            
            GameObject last_mask_button = _obButtons[(int)last_mask_type];
            
            set_seperate_active(last_mask_button, false);
        }

        protected bool IsMaxBuyin() { return false; }
        private bool  HasCard()     { return false; }
        
        /// <summary>
        /// A close with auto_close_ false is treated as a user action, so after the base close the
        /// smart-focus manager is told that the action on this table ended.
        /// </summary>
        public override void ClosePopup(bool auto_close_ = false)
        {
            if(null == gameObject)
            {
                HSDebug.ErrLog("RunItMultiTimePopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);

            if (false == auto_close_)
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gc_key);
            }
        }
        
        /// <summary>
        /// Closes the menu, then starts the table's own top-up flow if the table and its GameTable
        /// still exist.
        /// </summary>
        public void OnClickTopUp()
        {
            ClosePopup(false);
            
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
			if(null != tInfo)
			{
				GameTable table = tInfo.GetGameTable();
				if(null != table)
				{
					table.OnClickTopUpButton();
				}
			}
        }
        
        public void OnClickSettings()
        {

        }
        
        /// <summary>
        /// Requests the opposite of the captured state: when _is_sit_out is true the request sends
        /// false to come back, otherwise true to sit out at the next turn. The local flag is set
        /// before the request is sent.
        /// </summary>
        public void OnClickSitout()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if(null != tInfo)
            {
                SeatInfo sInfo = tInfo.GetMySeatInfo();
				if(null != sInfo)
                {
                    sInfo._sitout_next_bb = !_is_sit_out;

                    LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(_gc_key, gcd._e_user_option.sitout_next_turn, sInfo._sitout_next_bb);   
                }
            }
            
            ClosePopup(false);
        }
        
        public void OnClickStandUp()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if(null != tInfo)
            {
                // A confirmation box appears only when asking to stand up and the table wants that
                // prompt; cancelling a pending request goes straight to CallbackStandUp.
                if(tInfo.IsMsgPopupStandup() == true && tInfo._stand_up_req_yn == false)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowMessageBox(E_MESSAGEBOX_TYPE.YESNO
                                                                        , LazySingleton<LocalizationService>.Instance.GetTextByKey("title_info")
                                                                        , LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_ask_stand_up"), null, null
                                                                        , CallbackStandUp);   
                }
                else
                {
                    CallbackStandUp(E_BUTTON_TYPE.Yes, null);
                }
            }
            
            // The menu closes in every case, including when the table is missing or the
            // confirmation box is still open.
            ClosePopup(false);
        }
        
        public void OnClickMoveTable()
        {
            
        }

        public void OnClickExitNextRound()
        {
            
        }
        
        /// <summary>
        /// Closes the menu, then forwards to the table's host-setting handler if the table and its
        /// GameTable exist.
        /// </summary>
        public void OnClickHostSetting()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            
            ClosePopup(false);
            
            TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if(null != tInfo)
            {
                GameTable table = tInfo.GetGameTable();
                if(null != table)
                {
                    table.OnClickHostSetting();
                }
            }
        }
        
        /// <summary>
        /// Closes the menu, then forwards to the table's game-setting handler if the table and its
        /// GameTable exist.
        /// </summary>
        public void OnClickInGameTableSetting()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            
            ClosePopup(false);
            
            TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if(null != tInfo)
            {
                GameTable table = tInfo.GetGameTable();
                if(null != table)
                {
                    table.OnClickTableGameSetting();
                }
            }
        }
        
        public void OnClickCounter()
        {
            
        }
        
        /// <summary>
        /// Can run later from the message box, so it fetches the table again by _gc_key. On Yes
        /// with a seat, it flips the pending stand-up flag and sends the new value; any other
        /// button leaves everything unchanged.
        /// </summary>
        public void CallbackStandUp(E_BUTTON_TYPE returnCode, object callback_data_ )
        {
            if(E_BUTTON_TYPE.Yes == returnCode)
            {
                TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
                if(null != tInfo && null != tInfo.GetMySeatInfo())
                {
                    tInfo._stand_up_req_yn = !tInfo._stand_up_req_yn;
                    
                    LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(_gc_key, gcd._e_user_option.StandUp_NextHand, tInfo._stand_up_req_yn);
                }
            }
        }

        /// <summary>
        /// Closes the menu, then lets the GameTable run its leave-table process.
        /// </summary>
        public void OnClickLeave()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            
            ClosePopup(false);

            TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if(null != tInfo)
            {
                GameTable table = tInfo.GetGameTable();
                if(null != table)
                {
                    table.ProcessLeaveTable();
                }
            }
        }
        
        public void OnClickContectUS()
        {
            
        }
        
        /// <summary>
        /// Club players get the chip application popup; every other role gets the club counter. A
        /// missing table returns early without closing the menu.
        /// </summary>
        public void OnClickCashier()
        {
            int club_no = 0;
                        
            TableInfo tInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gc_key);
            if(null == tInfo)
            {
                return;
            }
            
            club_no = tInfo.GetClubNo();

            if(ModuleClub.IsPlayer(LazySingleton<ClubManager>.Instance.GetRole(club_no)) == true)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowClubCounterChipApplication(club_no, false);   
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowClubCounter(club_no);
            }
            
            ClosePopup(false);
        }
        
        public override void OnClickClose()
        {
            ClosePopup(false);
        }

    }
}
