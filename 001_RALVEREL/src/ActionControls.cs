/*
 * Builds the betting action bar from a server select command. Set reads the allowed actions from
 * the command's button flags in a fixed order and places them into slots. Slot 0 goes to the fold
 * button, slot 1 to check or call, and slot 2 to the raise presets, sliders and keypad. The keypad
 * and raise-controller toggles hide the buttons and later rebuild them by calling Reset with the
 * current table info. SetInputController must run before Set, because SetActionButton looks up
 * table info through the controller's GC key. OnDisable closes any raise popup open for this
 * table.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RALVEREL
{
    public class ActionControls : MonoBehaviour
    {
        public enum _e_type
        {
            low,
            medium,
            high
        }

        /// <summary>
        /// Not serialized; it arrives through SetInputController and is passed on to every button
        /// and raise control.
        /// </summary>
        private NHPLOInputController _inputController = null;
        [SerializeField] private ActionButton _btnFold = null;
        [SerializeField] private ActionButton _btnCheck = null;
        [SerializeField] private ActionButton _btnCall = null;
        [SerializeField] private PreciseControls _btnRight = null;  //작은 버튼을 눌러쓸 컨트롤
        [SerializeField] private RaiseControls _raiseControls = null;     // 중간 레이즈 슬라이드
        [SerializeField] private RaiseControls_PC _raiseControls_pc = null;     // 중간 레이즈 슬라이드
        [SerializeField] private KeyPadController _ctrlKeypad = null;      //키패트

        /// <summary>
        /// Stays -1 until a command is set, which lets OnDisable skip the popup lookup.
        /// </summary>
        private long _gc_key = -1;
        #region Button
        #region SetController
        public void SetInputController(NHPLOInputController controller_)
        {
            _inputController = controller_;
        }

        /// <summary>
        /// With a pending select command the bar is rebuilt; without one every control is hidden.
        /// </summary>
        public void Reset(TableInfo tableInfo_)
        {
            gcs_co.P_Select_CMD pk = tableInfo_.GetSelectCmd();
            if (pk != null)
            {
                Set(tableInfo_.GetGCKey(), pk);
            }
            else
            {
                hideAllButtons();
            }
        }

        public void Set(long gcKey_, gcs_co.P_Select_CMD info_)
        {
            _gc_key = gcKey_;

            // Serves both as the number of allowed actions and as the next write position in
            // e_select_types.
            int action_cnt = 0;
            _e_select_flag[] e_select_types = new _e_select_flag[3];

            // Clears controls left over from a previous command before only the allowed ones are
            // turned on again.
            hideAllButtons();

            // flags에 따라서 활성화 시킬 버튼이 다름
            if (GlobalFunction.IsExist((uint)info_.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_FOLD))
            {
                // Flags are tested in the order fold, check, call, bet, raise, all-in, all-in
                // raise, so slot order follows it; for example, fold+call+raise flags give slots
                // [fold, call, raise].
                e_select_types[action_cnt++] = _e_select_flag.CO_BTN_FOLD;
            }
            if (GlobalFunction.IsExist((uint)info_.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_CHECK))
            {
                e_select_types[action_cnt++] = _e_select_flag.CO_BTN_CHECK;
            }
            if (GlobalFunction.IsExist((uint)info_.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_CALL))
            {
                e_select_types[action_cnt++] = _e_select_flag.CO_BTN_CALL;
            }
           
            if (GlobalFunction.IsExist((uint)info_.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_BET))
            {
                e_select_types[action_cnt++] = _e_select_flag.CO_BTN_BET;
            }
            if (GlobalFunction.IsExist((uint)info_.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_RAISE))
            {
                e_select_types[action_cnt++] = _e_select_flag.CO_BTN_RAISE;
            }
            
            if (GlobalFunction.IsExist((uint)info_.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_ALLIN))
            {
                e_select_types[action_cnt++] = _e_select_flag.CO_BTN_ALLIN;
            }
            if (GlobalFunction.IsExist((uint)info_.rSelect.btnFlags, (uint)_e_select_flag.CO_BTN_ALLIN_RAISE))
            {
                e_select_types[action_cnt++] = _e_select_flag.CO_BTN_ALLIN_RAISE;
            }

            // The raise controls receive the controller before SetActionButton configures them.
            if (null != _raiseControls)
            {
                _raiseControls.SetInputController(_inputController);
            }
            if(null != _raiseControls_pc)
            {
                _raiseControls_pc.SetInputController(_inputController);
            }
            
            // Only two or three actions produce buttons; any other count leaves the bar fully
            // hidden after hideAllButtons.
            if ( 0 < action_cnt)
            {
                if (2 == action_cnt)
                {
                    SetActionButton(gcKey_, info_, e_select_types, 0);
                    SetActionButton(gcKey_, info_, e_select_types, 1);
                }
                else if (3 == action_cnt)
                {
                    SetActionButton(gcKey_, info_, e_select_types, 0);
                    SetActionButton(gcKey_, info_, e_select_types, 1);
                    SetActionButton(gcKey_, info_, e_select_types, 2);
                }
            }
        }
        #endregion
        /// <summary>
        /// When the bar is disabled after a command was set, any in-game raise popup registered
        /// under this table's key is closed.
        /// </summary>
        private void OnDisable()
        {
            if (-1 != _gc_key)
            {
                BasePopupMonoBehaviour rPopup = FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.InGameRaise, _gc_key);
                if (rPopup != null)
                {
                    rPopup.OnClickClose();
                }
            }
        }

        /// <summary>
        /// The bar is always hidden; the focus manager is told the action ended only when the hide
        /// was not an auto-close.
        /// </summary>
        public void HideActionControls(bool auto_close_ = true)
        {
            base.gameObject.SetActive(false);

            if(!auto_close_)
            {
                LazySingleton<SmartFocusManager>.Instance.OnActionEnd(_gc_key);
            }
        }

        #region Set BTN-Set BTN-callback
        /// <summary>
        /// The slot index picks which widget to fill, and each button receives the full slot array
        /// plus its index. Table info comes from the input controller's key, not gcKey_; if none is
        /// found, the slot stays hidden.
        /// </summary>
        private void SetActionButton(long gcKey_, gcs_co.P_Select_CMD info_, _e_select_flag[] buttonState_, int buttonIndex_)
        {
            _gc_key = gcKey_;

            TableInfo rTableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_inputController.GetGCKey());
            if (null == rTableInfo)
            {
                return;
            }

            int clubNo = rTableInfo.GetClubNo();

            switch (buttonIndex_)
            {
                case 0:
                    // Slot 0 always uses the fold button, whatever action landed in it.
                    _btnFold.gameObject.SetActive(true);
                    _btnFold.SetButton(rTableInfo.IsTour(), gcKey_, clubNo, info_, buttonIndex_, buttonState_, _inputController);
                    break;
                case 1:
                    // In horizontal layout slot 1 always uses the check button. In vertical layout
                    // it uses the check button only for a check action and the call button
                    // otherwise.
                    if (App.IsHorizontal())
                    {
                        _btnCheck.gameObject.SetActive(true);
                        _btnCheck.SetButton(rTableInfo.IsTour(), gcKey_, clubNo, info_, buttonIndex_, buttonState_, _inputController);
                    }
                    else
                    {
                        if (_e_select_flag.CO_BTN_CHECK == buttonState_[buttonIndex_])
                        {
                            _btnCheck.gameObject.SetActive(true);
                            _btnCheck.SetButton(rTableInfo.IsTour(), gcKey_, clubNo, info_, buttonIndex_, buttonState_, _inputController);
                        }
                        else
                        {
                            _btnCall.gameObject.SetActive(true);
                            _btnCall.SetButton(rTableInfo.IsTour(), gcKey_, clubNo, info_, buttonIndex_, buttonState_, _inputController);
                        }
                    }

                    break;
                case 2:
                    if (App.IsHorizontal())
                    {
                        // In horizontal layout slot 2 also drives the call button. The minimum
                        // passed is raiseChip for an all-in raise and 0 for anything else.
                        _btnCall.gameObject.SetActive(true);

                        long raiseMin = 0;
                        if (buttonState_[buttonIndex_] == _e_select_flag.CO_BTN_ALLIN_RAISE)
                        {
                            raiseMin = info_.rSelect.raiseChip;
                        }
                        _btnCall.SetButton(rTableInfo.IsTour(), gcKey_, clubNo, info_, buttonIndex_, buttonState_, _inputController, false, raiseMin);
                    }

                    _btnRight.gameObject.SetActive(true);
                    // The preset buttons use pot multiples when the preflop-raise flag is set or
                    // the table is past the first-bet state; big-blind multiples are used only in
                    // CO_STATE_BET_FIRST without a preflop raise.
                    if (info_.is_raise_of_preflop == true)
                    {
                        _btnRight.SetMultiPot(gcKey_, rTableInfo.IsTour(), rTableInfo.GetClubNo(), rTableInfo.GetSINo(),
                       buttonIndex_, buttonState_, info_, rTableInfo.GetBigBlind(), _inputController);
                    }
                    else
                    {
                        if (
                                rTableInfo.GetState() == _e_table_state_t.CO_STATE_BET_FIRST
                            )
                        {
                            _btnRight.SetMultiBB(gcKey_, rTableInfo.IsTour(), rTableInfo.GetClubNo(), rTableInfo.GetSINo(),
                           buttonIndex_, buttonState_, info_, rTableInfo.GetBigBlind(), _inputController);
                        }
                        else
                        {
                            _btnRight.SetMultiPot(gcKey_, rTableInfo.IsTour(), rTableInfo.GetClubNo(), rTableInfo.GetSINo(),
                           buttonIndex_, buttonState_, info_, rTableInfo.GetBigBlind(), _inputController);
                        }
                    }

                    // Raising is offered only when maxRaiseChip exceeds topStakes; for example,
                    // 500 against 500 gives 0, so the sliders and keypad are hidden.
                    bool is_active_raise_contolr = (0 < (info_.rSelect.maxRaiseChip - info_.topStakes)) ? true:false;
                    
                    if( is_active_raise_contolr == true )
                    {
                        if( null != _raiseControls )
                        {
                            _raiseControls.SetControl(rTableInfo.GetGCKey(), rTableInfo.IsTour(), clubNo,
                                               rTableInfo.GetSmallBlind(),
                                               rTableInfo.GetBigBlind(), buttonState_[buttonIndex_], info_);
                        }
                        
                        if( null != _raiseControls_pc )
                        {
                            _raiseControls_pc.SetControl(rTableInfo.GetGCKey(), rTableInfo.IsTour(), clubNo,
                                               rTableInfo.GetSmallBlind(),
                                               rTableInfo.GetBigBlind(), buttonState_[buttonIndex_], info_);
                        }
                    }

                    // Both slider variants are shown or hidden by the same flag, even when
                    // SetControl was skipped because raising is unavailable.
                    if ( null != _raiseControls )
                    {
                        _raiseControls.gameObject.SetActive(is_active_raise_contolr);
                    }
                    
                    if( null != _raiseControls_pc )
                    {
                        _raiseControls_pc.gameObject.SetActive( is_active_raise_contolr );
                    }    
                    
                    if ( null != _ctrlKeypad )
                    {
                        if ( is_active_raise_contolr == true )
                        {
                            // With the chips-in-BB setting, both keypad bounds are converted to
                            // big-blind units, multiplied by the club-chip-to-USD exchange value
                            // and truncated to long. Otherwise the raw chip amounts are passed.
                            if(LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
                            {
                                long minValue = (long)(GlobalFunction.GetExchangeValue(_e_currency.club_chip, _e_currency_symbol.USD) * GlobalFunction.GetChipInBB(rTableInfo.GetBigBlind(), GetMinMoney(buttonState_[buttonIndex_], info_)));
                                long maxValue = (long)(GlobalFunction.GetExchangeValue(_e_currency.club_chip, _e_currency_symbol.USD) * GlobalFunction.GetChipInBB(rTableInfo.GetBigBlind(), info_.rSelect.maxRaiseChip));

                                _ctrlKeypad.SetData(gcKey_, rTableInfo.GetClubNo(), rTableInfo.IsTour(), buttonState_[buttonIndex_], rTableInfo.GetBigBlind(), minValue, maxValue, _inputController);
                            }
                            else
                                _ctrlKeypad.SetData(gcKey_, rTableInfo.GetClubNo(), rTableInfo.IsTour(), buttonState_[buttonIndex_],
                                                    rTableInfo.GetBigBlind(), GetMinMoney(buttonState_[buttonIndex_], info_), info_.rSelect.maxRaiseChip, _inputController);

                            // The keypad starts collapsed; OnClickKeypadButton opens it.
                            _ctrlKeypad.ShowKeyPad(false);
                        }

                        _ctrlKeypad.gameObject.SetActive( is_active_raise_contolr );
                    }
                    break;
            }
        }


        /// <summary>
        /// A bet returns betChip, a raise or all-in raise returns raiseChip, and any other action
        /// returns 0.
        /// </summary>
        public long GetMinMoney(_e_select_flag buttonState_,
            gcs_co.P_Select_CMD info_)
        {
            if (_e_select_flag.CO_BTN_BET == buttonState_)
            {
                return info_.rSelect.betChip;
            }
            else if (_e_select_flag.CO_BTN_RAISE == buttonState_ || _e_select_flag.CO_BTN_ALLIN_RAISE == buttonState_)
            {
                return info_.rSelect.raiseChip;
            }
            return 0;
        }
        #endregion
        #endregion

        #region Keypad
        //true 면 모든 actionbutton 끔, spr bar 하나만 띄움
        //false 면 SetData 때 받은 플래그에 따라 다시 Set해줌
        public void ShowRaiseController(bool show_)
        {
            if (show_)
            {
                // The raise controls are left in their current state here, so only the slider
                // stays on screen.
                _btnFold.gameObject.SetActive(false);
                _btnCheck.gameObject.SetActive(false);
                _btnCall.gameObject.SetActive(false);
                _btnRight.gameObject.SetActive(false);
                if(null != _ctrlKeypad )
                {
                    _ctrlKeypad.gameObject.SetActive(false);
                }
            }
            else
            {
                // Closing rebuilds the whole bar from the table's current command; if the table
                // info is gone, the buttons stay hidden.
                TableInfo rTableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_inputController.GetGCKey());
                if (rTableInfo != null)
                {
                    Reset(rTableInfo);
                }
            }
        }

        /// <summary>
        /// Does nothing when no keypad is assigned.
        /// </summary>
        public void ShowKeypadController(bool show_)
        {
            if (null == _ctrlKeypad)
            {
                return;
            }

            // On close, Reset runs Set, which hides the keypad object again and then reconfigures
            // it collapsed in slot 2.
            _ctrlKeypad.ShowKeyPad(show_);

            if (show_)
            {
                _btnFold.gameObject.SetActive(false);
                _btnCheck.gameObject.SetActive(false);
                _btnCall.gameObject.SetActive(false);
                _btnRight.gameObject.SetActive(false);

                if ( null != _raiseControls )
                {
                    _raiseControls.gameObject.SetActive(false);
                }

                if ( null != _raiseControls_pc )
                {
                    _raiseControls_pc.gameObject.SetActive(false);
                }
            }
            else
            {
                TableInfo rTableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_inputController.GetGCKey());
                if (rTableInfo != null)
                {
                    Reset(rTableInfo);
                }
            }
        }
        #endregion
        /// <summary>
        /// Only the slider and keypad widgets are null-checked; the four button fields must be
        /// assigned.
        /// </summary>
        public void hideAllButtons()
        {
            _btnFold.gameObject.SetActive(false);
            _btnCheck.gameObject.SetActive(false);
            _btnCall.gameObject.SetActive(false);
            _btnRight.gameObject.SetActive(false);
            if ( null != _raiseControls )
            {
                _raiseControls.gameObject.SetActive(false);
            }
            if( null != _raiseControls_pc )
            {
                _raiseControls_pc.gameObject.SetActive(false);
            }
            if ( null != _ctrlKeypad )
            {
                _ctrlKeypad.gameObject.SetActive(false);
            }
        }

        public void OnClickKeypadButton(bool show_)
        {
            ShowKeypadController(show_);
        }
    }
}
