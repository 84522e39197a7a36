/*
 * Drives the seated player's input area on a game table as a Unity component. Refresh chooses one
 * of three control modes (action controls, reserve buttons, or none) and then sets the
 * wait-for-BB, emoji, hand-history and show-card buttons. Refresh stores a table key, and later
 * methods use it both to look up TableInfo through TableInfoManager and to address socket
 * requests. Awake wires the child controls back to this controller and starts with the show-card,
 * comeback and reserve elements hidden. The comeback and show-card buttons exclude each other:
 * showing comeback hides show-card, and show-card will not appear while either comeback object is
 * active.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class NHPLOInputController : MonoBehaviour
    {
        [SerializeField]
        private ActionControls _actionControls = null;

        [SerializeField]
        private ReserveControls _reserveControls = null;

        [SerializeField]
        private GameObject _buttonWaitForBB = null;

        [SerializeField]
        private ComebackController _ctrlComeback = null;

        [SerializeField]
        private GameObject _public_comeback = null;

        [SerializeField]
        private ShowCardController _goShowCard = null;

        [SerializeField]
        private GGButtonEx _top_up_obj = null;

        [SerializeField]
        private BtnSitout _btn_sitout = null;

        [SerializeField]
        private BtnStraddle _btn_straddle = null;

        [SerializeField]
        private GameObject _join_waiting = null;

        [SerializeField]
        private GameObject _join_waiting_wp = null;

        [SerializeField]
        private Text _join_waiting_wp_text = null;

        [SerializeField]
        private GameObject _cancel_waiting = null;

        [SerializeField]
        private Text _cancel_waiting_text = null;

        private GameObject _inPlay = null;

        private GameObject _noPlay = null;

        /// <summary>
        /// Table key set by Refresh or SetGCKey. Lookups by this key can return null, and each
        /// method that looks up TableInfo skips its table-dependent work when that happens.
        /// </summary>
        private long _gcKey;

        public GameTable Parent { get; set; }

        public long GetGCKey()
        {
            return this._gcKey;
        }

        public void SetGCKey(long gcKey_)
        {
            this._gcKey = gcKey_;
        }

        public ActionControls GetActionControls()
        {
            return this._actionControls;
        }

        public ReserveControls GetReserveControls()
        {
            return this._reserveControls;
        }

        public BtnSitout GetBtnSitout()
        {
            return this._btn_sitout;
        }

        public BtnStraddle GetBtnStraddle()
        {
            return this._btn_straddle;
        }

        private void Awake()
        {
            this._actionControls.SetInputController(this);
            if (null != this._reserveControls)
            {
                this._reserveControls.SetInputController(this);
            }
            // InPlay and NoPlay are found by child name, and each field stays null if its child is
            // absent.
            Transform transform = null;
            transform = base.gameObject.transform.Find("InPlay");
            if (null != transform)
            this._inPlay = transform.gameObject;
            transform = base.gameObject.transform.Find("NoPlay");
            if (null != transform)
            this._noPlay = transform.gameObject;
            this._goShowCard.SetInputController(this);
            // Initial hiding goes through the same show methods used at runtime.
            // ShowComebackButton(false) deactivates the non-tour comeback object and also calls
            // SubMenuRefresh(true) on the multi-table button.
            this.ShowShowCardButton(false, null);
            this._ctrlComeback.SetInputController(this);
            this.ShowComebackButton(false, false, 0, default(DateTime));
            this._reserveControls.HideReserve();
        }

        /// <summary>
        /// Stops every coroutine started on this component once it is disabled.
        /// </summary>
        private void OnDisable()
        {
            StopAllCoroutines();
        }

        /// <summary>
        /// Mode priority is: a pending select command from the server, then a reserve type stored
        /// for this table's index, then none. For example, with no select command and a stored
        /// reserve type, reserve mode is used with that type's stored check state.
        /// </summary>
        public void Refresh(TableInfo tableInfo_)
        {
            this.SetGCKey(tableInfo_.GetGCKey());
            gcs_co.P_Select_CMD select_cmd = tableInfo_.GetSelectCmd();
            if (select_cmd != null)
            {
                // Action mode also clears the reserve buttons through ShowReserveBtn(none), so the
                // two panels are not shown together.
                this.SetControls(InputController.Action, true);
                this._actionControls.Set(tableInfo_.GetGCKey(), select_cmd);
            }
            else
            if (FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveType(tableInfo_.GetGCIndex()) != RevBtn_t.none)
            {
                SetControls(InputController.Reserve, true);
                ShowReserveBtn(FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveType(tableInfo_.GetGCIndex()), FSMonoSingleton<ReserveInfoManager>.Instance.GetReserveCheck(tableInfo_.GetGCIndex()));
            }
            else
            {
                SetControls(InputController.None, true);
            }

            DisplayWaitForBB();
            ShowEmojiButton(tableInfo_);
            ShowHandHistoryButton(tableInfo_);

            // Every refresh ends with the show-card button hidden, whatever mode was chosen.
            this.ShowShowCardButton(false);
        }

        /// <summary>
        /// The emoji button is visible only while the local player is in the table; if the child is
        /// missing, nothing happens.
        /// </summary>
        private void ShowEmojiButton(TableInfo tableInfo_)
        {
            bool is_myplayer_intable = tableInfo_.IsMyPlayerInTable();

            Transform Emoticon = base.gameObject.transform.Find("EmoticonButton");

            if (null != Emoticon)
                Emoticon.gameObject.SetActive(is_myplayer_intable);
        }

        /// <summary>
        /// The hand-history button is looked up under LeftBottom and follows the same in-table rule
        /// as the emoji button.
        /// </summary>
        private void ShowHandHistoryButton(TableInfo tableInfo_)
        {
            bool is_myplayer_intable = tableInfo_.IsMyPlayerInTable();

            Transform LeftBottom = base.gameObject.transform.Find("LeftBottom");
            if (null != LeftBottom)
            {
                Transform HandHistoryButton = LeftBottom.Find("HandHistoryButton");
                if (null != HandHistoryButton)
                {
                    HandHistoryButton.gameObject.SetActive(is_myplayer_intable);
                }
            }
        }

        /// <summary>
        /// Hides the action panel directly instead of calling SetControls(None), so the time bank
        /// is not stopped here.
        /// </summary>
        public void ClearStageEnd()
        {
            this._actionControls.gameObject.SetActive(false);
            this.ShowShowCardButton(false);
        }

        public void ClearRoundEnd()
        {
            if (null != this._reserveControls)
            {
                this._reserveControls.OnRoundEnd();
            }
        }

        /// <summary>
        /// None mode closes the action controls and stops the local time bank; the top-up button is
        /// hidden and the InPlay/NoPlay groups are swapped.
        /// </summary>
        public void OnStandUp()
        {
            this.SetControls(InputController.None, true);

            if (null != this._top_up_obj)
            {
                this._top_up_obj.gameObject.SetActive(false);
            }

            _inPlay.SetActive(false);
            _noPlay.SetActive(true);
        }

        /// <summary>
        /// The top-up button is re-enabled and shown only outside tournaments; any comeback button
        /// is hidden on sitting down.
        /// </summary>
        public void OnSitDown(bool isTour_)
        {
            if (isTour_ == false)
            {
                if (null != this._top_up_obj)
                {
                    this._top_up_obj.SetDisable(false);
                    this._top_up_obj.gameObject.SetActive(true);
                }
            }

            _inPlay.SetActive(true);
            _noPlay.SetActive(false);

            this.ShowComebackButton(false, false, 0, default(DateTime));
        }

        /// <summary>
        /// Outside tournaments, and only for the local seat, top-up is disabled once chips reach
        /// the maximum buy-in. With a maximum of 200, 200 chips disables it and 150 chips enables
        /// it.
        /// </summary>
        public void OnUserChipChanged(bool tour_yn_, TableInfo table_info_, SeatInfo seatInfo_)
        {
            if (null == table_info_)
            {
                return;
            }
            UserInfo user = seatInfo_.GetUserInfo();
            if (null == user)
            {
                return;
            }

            if (tour_yn_ == false)
            {
                if (null != this._top_up_obj)
                {
                    if (seatInfo_.IsMySeat() == true)
                    {
                        this._top_up_obj.SetDisable(table_info_.GetMaximumBuyin() <= user.GetChip() ? true : false);
                    }
                }
            }
        }

        public void OnEnterShowDown()
        {
            this.SetControls(InputController.None);
        }

        /// <summary>
        /// When the local seat is sitting out, the reserve buttons are hidden whatever type is
        /// requested. If the table or seat is not found, the method proceeds as if the seat were
        /// not sitting out.
        /// </summary>
        public void ShowReserveBtn(RevBtn_t type_, bool check_ = false)
        {
            if (null != this._reserveControls)
            {
                SeatInfo seatInfo = null;
                TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
                if (table_info != null)
                    seatInfo = table_info.GetMySeatInfo();

                if (seatInfo != null && seatInfo.GetState(_e_seat_state_t.SD_SITOUT))
                {
                    this.HideReserveBtn();
                }
                else
                {
                    // Type none clears the reserve panel; any other type shows it and applies the
                    // checked state.
                    if (type_ == RevBtn_t.none)
                    {
                        this._reserveControls.SetReserve(false, RevBtn_t.none);
                    }
                    else
                    {
                        this._reserveControls.SetReserve(true, type_);
                        this._reserveControls.SetButtonState(type_, check_);
                    }
                }
            }
        }

        public void HideReserveBtn()
        {
            if (null != this._reserveControls)
            {
                this._reserveControls.HideReserve();
            }
        }

        /// <summary>
        /// Reserve mode only hides the action panel, and the reserve buttons are shown separately
        /// by ShowReserveBtn, as Refresh does next. None passes auto_close_ to HideActionControls
        /// and stops the time bank. Other enum values change nothing.
        /// </summary>
        public void SetControls(InputController controlType_, bool auto_close_ = true)
        {
            if (controlType_ == InputController.Action)
            {
                this._actionControls.gameObject.SetActive(true);
                this.ShowReserveBtn(RevBtn_t.none);
            }
            else if (controlType_ == InputController.Reserve)
            {
                this._actionControls.gameObject.SetActive(false);
            }
            else if (controlType_ == InputController.None)
            {
                this._actionControls.HideActionControls(auto_close_);
                this.HideMyTimer();
            }
        }

        /// <summary>
        /// Stops the local time bank only on an NHPLOGameTable; other table types return quietly. A
        /// missing game table is reported through the HSDebug assertion and then skipped.
        /// </summary>
        private void HideMyTimer()
        {
            TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
            if (table_info == null)
            {
                return;
            }

            GameTable game_table = table_info.GetGameTable();
            HSDebug.IsTrue(null != game_table, "GetGameTable", MethodBase.GetCurrentMethod().Name);

            if (game_table != null)
            {
                if (game_table is NHPLOGameTable == false)
                {
                    return;
                }
                PlayerSeat psc = (game_table as NHPLOGameTable).GetPlayerSeatController().GetMyPlayerSeat();

                if (null != psc)
                {
                    psc.StopTimeBank();
                }
            }
        }

        /// <summary>
        /// The button is forced hidden while a RunItMultiTime or AllinInsuranceOpponentPopup popup
        /// is open. Otherwise visibility comes from btn_show and the check from wait_for_bb. When
        /// no server info is cached, the button is hidden and unchecked.
        /// </summary>
        public void DisplayWaitForBB()
        {
            gcs_co.P_Wait_for_BB_INFO wait_for_bb = null;
            TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
            if (table_info != null)
                wait_for_bb = table_info.GetWaitBB();

            if (null != Parent?.GetTablePopupController()?.GetPopup(PopupController.PopupType.RunItMultiTime) || null != Parent?.GetTablePopupController()?.GetPopup(PopupController.PopupType.AllinInsuranceOpponentPopup))
            {
                this.SetWaitForBB(false, false);
            }
            else
            {
                this.SetWaitForBB(wait_for_bb != null ? wait_for_bb.btn_show : false, wait_for_bb != null ? wait_for_bb.wait_for_bb : false);
            }
        }

        /// <summary>
        /// The same object carries a GGCheckBox in horizontal layout and a CheckButtonEffectEx
        /// otherwise. The check state is written only when the button is made visible.
        /// </summary>
        private void SetWaitForBB(bool use_, bool check_)
        {
            this._buttonWaitForBB.SetActive(use_);

            if (use_)
            {
                if (App.IsHorizontal())
                {
                    this._buttonWaitForBB.GetComponent<GGCheckBox>().InitData(check_);
                }
                else
                {
                    this._buttonWaitForBB.GetComponent<CheckButtonEffectEx>().SetCheck(check_);
                }
            }
        }

        /// <summary>
        /// Only the vertical path calls OnClick before reading the check state. The state read is
        /// sent to the server, but the cached TableInfo is not changed here; SetToggle does that.
        /// </summary>
        public void OnClickWaitForBB()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            if (false == App.IsHorizontal())
            {
                this._buttonWaitForBB.GetComponent<CheckButtonEffectEx>().OnClick();
            }

            bool is_check = false;
            if (App.IsHorizontal())
            {
                is_check = this._buttonWaitForBB.GetComponent<GGCheckBox>().IsCheck();
            }
            else
            {
                is_check = this._buttonWaitForBB.GetComponent<CheckButtonEffectEx>().IsCheck();
            }
            LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(this._gcKey, gcd._e_user_option.WaitForBB, is_check);
        }

        /// <summary>
        /// Tournaments use _public_comeback and other games use _ctrlComeback, so hiding with
        /// isTour_ false leaves the tournament object unchanged. InitData runs only when showing.
        /// Showing also hides show-card and resets controls to None, and the multi-table sub menu
        /// is refreshed with the inverse of show_.
        /// </summary>
        public void ShowComebackButton(bool show_, bool isTour_ = false, int totalSecs_ = 0, DateTime timeEnd_ = default(DateTime))
        {
            if (show_)
            {
                this._ctrlComeback.InitData(isTour_, totalSecs_, timeEnd_);
            }
            if (isTour_)
            {
                this._public_comeback.gameObject.SetActive(show_);
            }
            else
            {
                this._ctrlComeback.gameObject.SetActive(show_);
            }
            if (show_)
            {
                ShowShowCardButton(false);
            }
            if (show_)
            {
                this.SetControls(InputController.None, true);
            }

            FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().SubMenuRefresh(!show_);
        }

        /// <summary>
        /// A show request is overridden to hide while either comeback object is active. Cards are
        /// passed to the button only when it is actually shown.
        /// </summary>
        public void ShowShowCardButton(bool show_, List<ushort> cards_ = null)
        {
            if (show_ && this._ctrlComeback.gameObject.activeSelf) show_ = false;
            if (show_ && this._public_comeback.gameObject.activeSelf) show_ = false;

            this._goShowCard.gameObject.SetActive(show_);
            if (show_) this._goShowCard.ShowBtn(cards_);
        }

        /// <summary>
        /// Only the WaitForBB option is handled. It keeps the button's current visibility, updates
        /// its check, and writes the value into the cached wait-for-BB info so a later
        /// DisplayWaitForBB shows the same state.
        /// </summary>
        public void SetToggle(gcd._e_user_option option_, bool on_)
        {
            if (option_ == gcd._e_user_option.WaitForBB)
            {
                this.SetWaitForBB(this._buttonWaitForBB.gameObject.activeSelf, on_);

                TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
                if (table_info != null)
                {
                    gcs_co.P_Wait_for_BB_INFO wait_for_bb = table_info.GetWaitBB();
                    if (wait_for_bb != null)
                    {
                        wait_for_bb.wait_for_bb = on_;
                    }
                }
            }
        }

        /// <summary>
        /// The ShowJoinWaiting and ShowCancelWaiting methods only activate objects, so this is what
        /// clears them.
        /// </summary>
        public void InitWaiting()
        {
            this._join_waiting.SetActive(false);
            this._join_waiting_wp.SetActive(false);
            this._cancel_waiting.SetActive(false);
        }

        public void ShowJoinWaiting()
        {
            this._join_waiting.SetActive(true);
        }

        public void ShowJoinWaiting(string txt_)
        {
            this._join_waiting_wp.SetActive(true);
            this._join_waiting_wp_text.text = txt_;
        }

        public void ShowCancelWaiting(string txt_)
        {
            this._cancel_waiting.SetActive(true);
            this._cancel_waiting_text.text = txt_;
        }

        #region Sitout

        /// <summary>
        /// Hides the non-tour comeback button, clears _sitout_next_bb on the local seat and sends
        /// the sitout_next_turn option as false. If the table or seat is not found, only the hide
        /// happens.
        /// </summary>
        private void ActButtonComeback()
        {
            ShowComebackButton(false, false, 0, default(DateTime));
            
            TableInfo table_info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(this._gcKey);
            if (table_info != null)
            {
                SeatInfo mySeatInfo = table_info.GetMySeatInfo();
                if (mySeatInfo != null)
                {
                    mySeatInfo._sitout_next_bb = false;
                    LazySingleton<SocketManager>.Instance.Sender.game_P_Change_User_Option_REQ(this._gcKey, gcd._e_user_option.sitout_next_turn, mySeatInfo._sitout_next_bb);
                }
            }
        }

        public void OnClickComeback()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            ActButtonComeback();
        }
        #endregion

        /// <summary>
        /// The two wait-list handlers only send a request with the table key and do not change the
        /// waiting objects themselves.
        /// </summary>
        public void OnClick_WaitListAdd()
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Wait_List_Add_Wait_REQ(this._gcKey);
        }

        public void OnClick_WaitListCancle()
        {
            LazySingleton<SocketManager>.Instance.Sender.game_P_Wait_List_Cancel_Wait_REQ(this._gcKey);
        }
    }
}
