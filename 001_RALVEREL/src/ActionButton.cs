/*
 * Drives one betting-action button on a poker table view. SetButton stores the table key, the slot
 * index, that slot's select flag and the chip amount, then DisplayButton writes the localized
 * action label, the percent text and the background sprite. DisplayChipBB formats the chip text
 * against the table's big blind. It re-runs whenever the DisplayChipBB signal fires, which is
 * connected only while the component is enabled, and whenever SetMoney changes the amount. OnClick
 * routes through ActButton to SendActionSelect, which sends the select request and clears the
 * table's pending select command, then reports to the input controller. OnClickFreeSize only
 * pushes the current amount into the raise controls.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ActionButton : MonoBehaviour
    {
        [SerializeField] Text _textAction;
        [SerializeField] Text _textBetBalance;
        [SerializeField] Text _textPercent;
        [SerializeField] RaiseControls_PC _raise_controls;

        /// <summary>
        /// Key used to look up the TableInfo on every display and send; nothing is cached between
        /// calls, so a table that disappears makes each of those calls fall back or bail out.
        /// </summary>
        long _gcKey;
        bool _isTour;
        /// <summary>
        /// Club number and slot index stay at -1 until SetButton runs. Slot 1 is special-cased for
        /// all-in flags, both in the amount chosen and in the label.
        /// </summary>
        int _club_no = (-1);
        int _btnIdx = (-1);
        /// <summary>
        /// Chip amount sent with bet, call, raise and all-in requests, and shown in the chip text.
        /// It is set by SetButton and replaced by SetMoney.
        /// </summary>
        long _money;
        /// <summary>
        /// Reset to Normal by every SetButton and switched to Slider by SetMoney. Only the bet and
        /// raise clicks send this value; every other flag sends Normal.
        /// </summary>
        _e_bet_action _raise_action = _e_bet_action.Normal;

        NHPLOInputController _inputController;
        _e_select_flag _buttonState;

        /// <summary>
        /// True when any slot in the current button set is a check button. It turns this slot's
        /// fold into a check-fold, both in the label and in the flag that is sent.
        /// </summary>
        bool _check_fold_yn;
        /// <summary>
        /// When set, the bet, raise and all-in displays show the max label in the percent text and
        /// use the max-raise background sprite.
        /// </summary>
        bool _max_bet_set;
        [SerializeField] Image _max_bg_image;

        /// <summary>
        /// Connecting here and disconnecting in OnDisable keeps inactive buttons from refreshing
        /// their chip text on the signal.
        /// </summary>
        void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// The same call serves both directions. The flag is passed straight through, true from
        /// OnEnable and false from OnDisable.
        /// </summary>
        void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.DisplayChipBB, new FSSignal.Listen(callback_signalDisplayChipBB));
        }

        void callback_signalDisplayChipBB(HSVariant vParam)
        {
            DisplayChipBB();
        }

        /// <summary>
        /// A null info_ returns at once and leaves every field from the previous call in place.
        /// btnIdx_ must be a valid index into buttonState_, or the lookups below throw.
        /// </summary>
        public void SetButton(bool isTour_, long gcKey_, int club_no_, gcs_co.P_Select_CMD info_, int btnIdx_, _e_select_flag[] buttonState_,
       NHPLOInputController inputController_, bool chipChanged_ = false, long betOrRaise_ = 0, IInGameChipDispData percent_ = null, bool max_bet_set_=false)
        {
            if (null == info_)
                return;

            _gcKey = gcKey_;
            _isTour = isTour_;
            _club_no = club_no_;
            _btnIdx = btnIdx_;

            _max_bet_set = max_bet_set_;

            // Cleared on each setup so a slider-driven action from an earlier turn does not carry
            // over.
            _raise_action = _e_bet_action.Normal;
            // The amount depends on the flag. Example with betChip 200 and betOrRaise_ 1000: a
            // call slot gets 200, an all-in in slot 1 gets 200, and an all-in in any other slot,
            // or a bet or raise slot, gets 1000.
            if (_e_select_flag.CO_BTN_CALL == buttonState_[btnIdx_])
            {
                _money = info_.rSelect.betChip;
            }
            else if (_e_select_flag.CO_BTN_ALLIN == buttonState_[btnIdx_] ||
              _e_select_flag.CO_BTN_ALLIN_RAISE == buttonState_[btnIdx_])
            {
                _money = (1 == btnIdx_) ? info_.rSelect.betChip : betOrRaise_;
            }
            else
            {
                _money = betOrRaise_;
            }
            _inputController = inputController_;
            _buttonState = buttonState_[btnIdx_];

            // Scans the whole set rather than this slot alone, because check-fold depends on
            // whether a sibling button offers check.
            _check_fold_yn = HasCheckBtn(buttonState_);

            DisplayButton(chipChanged_, info_.curBets, percent_, buttonState_);
        }

        bool HasCheckBtn(_e_select_flag[] buttonState_)
        {
            for (int ii = 0; ii < buttonState_.Length; ii++)
            {
                if (_e_select_flag.CO_BTN_CHECK == buttonState_[ii])
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Leaves the visibility unchanged when there is no text component. It clears the text
        /// without hiding it when the table is missing.
        /// </summary>
        void DisplayChipBB()
        {
            if (null == _textBetBalance)
                return;

            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
            if (null == tableInfo)
            {
                _textBetBalance.text = null;
                return;
            }

            // Bet, call, raise and both all-in flags show the amount formatted against the table's
            // big blind. Every other flag, such as fold or check, falls to the final branch and
            // hides the text.
            bool displayRet = true;
            if (_buttonState == _e_select_flag.CO_BTN_BET)
            {
                _textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance, true);
            }
            else if (_buttonState == _e_select_flag.CO_BTN_CALL)
            {
                _textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance, true);
            }
            else if (_buttonState == _e_select_flag.CO_BTN_RAISE)
            {
                _textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance, true);
            }
            else if (_buttonState == _e_select_flag.CO_BTN_ALLIN || _buttonState == _e_select_flag.CO_BTN_ALLIN_RAISE)
            {
                if (1 == _btnIdx)
                {
                    _textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance, true);
                }
                else
                {
                    _textBetBalance.text = GlobalFunction.DisplayGameBBChip(_isTour, _club_no, tableInfo.GetBigBlind(), _money, _textBetBalance, true);
                }
            }
            else
            {
                displayRet = false;
            }
            _textBetBalance.gameObject.SetActive(displayRet);
        }

        /// <summary>
        /// A slider update marks the action as Slider, and only SetButton sets it back to Normal.
        /// The chip text refreshes at once with the new amount.
        /// </summary>
        public void SetMoney(long money_, bool slier_yn_)
        {
            if (slier_yn_)
            {
                _raise_action = _e_bet_action.Slider;
            }

            _money = money_;

            DisplayChipBB();
        }

        /// <summary>
        /// Returns without touching any text when the table is gone. Otherwise it refreshes the
        /// chip text first and then picks the label by flag.
        /// </summary>
        void DisplayButton(bool chipChanged_, long cur_bets_, IInGameChipDispData data_, _e_select_flag[] buttonState_)   // _money : Check == 0, Bet & Raise & AllIn == Many
        {
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
            if (null == tableInfo)
                return;

            // 페이지 변경 후 갱신..
            DisplayChipBB();

            switch (_buttonState)
            {
                case _e_select_flag.CO_BTN_ANTE:
                case _e_select_flag.CO_BTN_SMALL:
                case _e_select_flag.CO_BTN_BIG:
                case _e_select_flag.CO_BTN_POST:
                case _e_select_flag.CO_BTN_DEAD:
                case _e_select_flag.CO_BTN_BRINGIN: break;
                case _e_select_flag.CO_BTN_CHECK:
                    if (null != _textAction)
                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, GlobalFunction.DisplayActionText(_isTour, _club_no, 0, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_check")));
                    break;
                case _e_select_flag.CO_BTN_BET:
                    // With chipChanged_ set and no max flag, the label becomes the max text in the
                    // max colour. With both set, it reads bet. Without chipChanged_, it reads bet
                    // in the normal colour whatever the max flag is.
                    if (chipChanged_) //빨간색
                    {
                        if(_max_bet_set)
                        {
                            if(null != _textAction)
                                _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_bet"));
                        }
                        else
                        {
                        if (null != _textAction)
                            _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_max"));
                        }
                    }
                    else //노란색
                    {
                        if (null != _textAction)
                            _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_bet"));
                    }
                    // data_ supplies the percent string here whenever the max flag is off and a
                    // percent text exists.
                    if (null != _textPercent)
                        _textPercent.text = _max_bet_set ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_max") : data_.GetString(_textPercent, true, false);
                    if (_max_bg_image != null)
                        _max_bg_image.sprite = !_max_bet_set ? FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_Btn_RaiseInner") : FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_Btn_MaxRaiseInner");
                    break;
                case _e_select_flag.CO_BTN_CALL:
                    if (null != _textAction)
                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_call"));
                    break;
                // Follows the same label choice as bet, but with the raise text.
                case _e_select_flag.CO_BTN_RAISE:
                    if (chipChanged_) //빨간색
                    {
                        if (_max_bet_set)
                        {
                            if (null != _textAction)
                                _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_raise"));
                        }
                        else
                        {
                        if (null != _textAction)
                            _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_max"));
                        }
                    }
                    else //노란색
                    {
                        if (null != _textAction)
                            _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_raise"));
                    }
                    if (null != _textPercent)
                        _textPercent.text = _max_bet_set ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_max") : data_.GetString(_textPercent, true, false);
                    if(_max_bg_image != null)
                        _max_bg_image.sprite = !_max_bet_set ? FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_Btn_RaiseInner") : FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_Btn_MaxRaiseInner");
                    break;
                // Example: if a sibling slot is check, the label reads check-fold, and ActButton
                // sends a check instead of a fold.
                case _e_select_flag.CO_BTN_FOLD:
                    if (null != _textAction)
                    {
                        //체크 가능시 체크폴드
                        string text_ = String.Empty;
                        if (false == _check_fold_yn)
                        {
                            text_ = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_fold");
                        }
                        else
                        {
                            text_ = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_checkfold");
                        }
                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, GlobalFunction.DisplayActionText(_isTour, _club_no, 0, text_));
                    }
                    break;
                case _e_select_flag.CO_BTN_ALLIN:
                case _e_select_flag.CO_BTN_ALLIN_RAISE:
                    // An all-in in slot 1 is labelled as a call. In other slots the label follows
                    // the bet rules when the current bets are 0 and the raise rules otherwise, so
                    // cur_bets_ 0 without chipChanged_ reads bet.
                    if (1 == _btnIdx)
                    {
                        if (null != _textAction)
                            _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_call"));
                    }
                    else
                    {
                        if (0 == cur_bets_)
                        {
                            if (chipChanged_) //빨간색
                            {
                                if (_max_bet_set)
                                {
                                    if (null != _textAction)
                                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_bet"));
                                }
                                else
                                {
                                if (null != _textAction)
                                    _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_max"));
                                }
                            }
                            else //노란색
                            {
                                if (null != _textAction)
                                    _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_bet"));
                            }
                        }
                        else
                        {
                            if (chipChanged_) //빨간색
                            {
                                if (_max_bet_set)
                                {
                                    if (null != _textAction)
                                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_raise"));
                                }
                                else
                                {
                                if (null != _textAction)
                                    _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_MAX, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_max"));
                                }
                            }
                            else //노란색
                            {
                                if (null != _textAction)
                                    _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_raise"));
                            }
                        }

                        // 텍스트
                        if (null != _textPercent)
                            _textPercent.text = _max_bet_set ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_max") : data_.GetString(_textPercent, true, false);
                        if (_max_bg_image != null)
                            _max_bg_image.sprite = !_max_bet_set ? FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_Btn_RaiseInner") : FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", "ggi_Btn_MaxRaiseInner");
                    }
                    break;
                // These three flags use fixed English text rather than localization keys, and
                // ActButton sends nothing for them.
                case _e_select_flag.CO_BTN_SHOWCARDS:
                    if (null != _textAction)
                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, "Show Cards");
                    break;
                case _e_select_flag.CO_BTN_YOULOSTMUCK:
                    if (null != _textAction)
                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, "Lost Muck");
                    break;
                case _e_select_flag.CO_BTN_YOUWONDONTSHOW:
                    if (null != _textAction)
                        _textAction.text = string.Format("<color={0}>{1}</color>", Theme.Color.COLOR_BETTING_ACTION_NORMAL, "Don't Cards");
                    break;
                case _e_select_flag.CO_BTN_SITOUT:
                case _e_select_flag.CO_BTN_WAITFORBB: break;
            }
        }

        /// <summary>
        /// Sends only while the table holds a pending select command, then clears it. A second
        /// click before the next command therefore returns false and sends nothing. The flag is
        /// cast to uint, and the table's command state and used time-bank seconds go with the
        /// request.
        /// </summary>
        public bool SendActionSelect(_e_bet_action action_, _e_select_flag selectFlag_, long betChip_ = 0)
        {
            TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
            if (null != tableInfo && null != tableInfo.GetSelectCmd())
            {
                LazySingleton<SocketManager>.Instance.Sender.game_P_Select_REQ(_gcKey, (uint)tableInfo.GetCmdState(), action_, (uint)selectFlag_, betChip_, tableInfo.GetUsedTimeBankSecs());
                tableInfo.SetSelectCmd(null);
                return true;
            }

            return false;
        }

        void ActButton()
        {
            // Starts true and turns false only when a request was actually sent. Flags that send
            // nothing, and sends refused for want of a pending command, keep it true.
            bool stopClicking_ = true;
            switch (_buttonState)
            {
                case _e_select_flag.CO_BTN_ANTE:
                case _e_select_flag.CO_BTN_SMALL:
                case _e_select_flag.CO_BTN_BIG:
                case _e_select_flag.CO_BTN_POST:
                case _e_select_flag.CO_BTN_DEAD:
                case _e_select_flag.CO_BTN_BRINGIN: break;
                case _e_select_flag.CO_BTN_CHECK:
                    if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_CHECK))
                        stopClicking_ = false;
                    break;
                // Bet and raise carry the stored action, Normal or Slider, together with _money.
                case _e_select_flag.CO_BTN_BET:
                    LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
                    if (SendActionSelect(_raise_action, _e_select_flag.CO_BTN_BET, _money))
                        stopClicking_ = false;
                    break;
                case _e_select_flag.CO_BTN_CALL:
                    if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_CALL, _money))
                        stopClicking_ = false;
                    break;
                case _e_select_flag.CO_BTN_RAISE:
                    LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
                    if (SendActionSelect(_raise_action, _e_select_flag.CO_BTN_RAISE, _money))
                        stopClicking_ = false;
                    break;
                // Sends the check flag instead of fold when a check is available, matching the
                // check-fold label.
                case _e_select_flag.CO_BTN_FOLD:
                    if (SendActionSelect(_e_bet_action.Normal, (false == _check_fold_yn) ? _e_select_flag.CO_BTN_FOLD : _e_select_flag.CO_BTN_CHECK))
                        stopClicking_ = false;
                    break;
                case _e_select_flag.CO_BTN_ALLIN:
                    if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_ALLIN, _money))
                        stopClicking_ = false;
                    break;
                case _e_select_flag.CO_BTN_ALLIN_RAISE:
                    if (SendActionSelect(_e_bet_action.Normal, _e_select_flag.CO_BTN_ALLIN_RAISE, _money))
                        stopClicking_ = false;
                    break;
                case _e_select_flag.CO_BTN_SHOWCARDS:
                    break;
                case _e_select_flag.CO_BTN_YOULOSTMUCK:
                    break;
                case _e_select_flag.CO_BTN_YOUWONDONTSHOW:
                    break;
                case _e_select_flag.CO_BTN_SITOUT:
                case _e_select_flag.CO_BTN_WAITFORBB: break;
            }

            // The controller is always told to return to no input after a click, with
            // stopClicking_ telling it whether the click led to a send.
            HSDebug.IsTrue(null != _inputController, "ActionButton_test", "null == _inputController");
            if (null != _inputController)
                _inputController.SetControls(InputController.None, stopClicking_);
        }

        // on_click
        public void OnClick()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            ActButton();
        }

        /// <summary>
        /// Plays the click sound and shows the stored amount in the raise controls, passing false.
        /// It sends nothing and leaves the table's pending command untouched.
        /// </summary>
        public void OnClickFreeSize()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            if (null != _raise_controls)
                _raise_controls.DisplayAmount(_money, false);
        }
    }
}
