/*
 * Connects a UIKeyPad to the bet or raise action. SetData stores the table key, club, limits and
 * the flag that picks the Enter label. ShowKeyPad swaps the original buttons for the keypad and
 * seeds it from those stored fields, so SetData must run first or the defaults are used. The
 * keypad's callbacks update the preview text and submit the chosen amount. The preview is also
 * rebuilt whenever the DisplayChipBB signal fires; that signal is connected in OnEnable and
 * disconnected in OnDisable.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class KeyPadController : MonoBehaviour
    {
        private int _club_no = -1;
        [SerializeField] private GameObject _goOriginBtn = null;
        [SerializeField] private UIKeyPad _keypad = null;
        [SerializeField] private Text _key_pad_viewer = null;
        [SerializeField] private Text _keypad_enter_text = null;

        private long _gcKey = 0;
        private NHPLOInputController _inputController;
        private bool _is_tour = false;
        /// <summary>
        /// CO_BTN_BET selects the bet label, and any other flag selects the raise label. The same
        /// value is sent as the select flag on Enter.
        /// </summary>
        private _e_select_flag _flag = _e_select_flag.CO_BTN_BET;
        private long _bb = 0;
        private long _minMoney = 0;
        private long _maxMoney = 0;
        private string _currentValue;

        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        private void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        /// <summary>
        /// The same Connect call subscribes when passed true and unsubscribes when passed false.
        /// </summary>
        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.DisplayChipBB, callback_signalDisplayChipBB);
        }

        private void callback_signalDisplayChipBB(HSVariant vParam)
        {
            UpdateKeyPadViewer();
        }

        public void SetData(long gcKey_, int club_no_, bool isTour_, _e_select_flag flag_, long bb_, long minMoney_, long maxMoney_, NHPLOInputController inputController_)
        {
            _gcKey = gcKey_;
            _club_no = club_no_;
            _is_tour = isTour_;
            _flag = flag_;
            _bb = bb_;
            _minMoney = minMoney_;
            _maxMoney = maxMoney_;
            _keypad_enter_text.text = _e_select_flag.CO_BTN_BET == flag_ ?
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_bet") :
                LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_action_raise");

            _inputController = inputController_;
        }

        private void callback_OnChangeValue(string value_)
        {
            _currentValue = value_;
            UpdateKeyPadViewer();
        }

        /// <summary>
        /// In BB mode the value is formatted by GlobalFunction.AddInGameBB. Otherwise it is
        /// prefixed with the club or tour chip symbol for the club's currency.
        /// </summary>
        private void UpdateKeyPadViewer()
        {
            if (LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
            {
                _key_pad_viewer.text = GlobalFunction.AddInGameBB(_currentValue, _key_pad_viewer).Trim();
            }
            else
            {
                _key_pad_viewer.text = $"{GlobalFunction.GetSymbolString(_is_tour == false ? _e_currency.club_chip : _e_currency.tour_chip, LazySingleton<ClubManager>.Instance.get_club_currency(_club_no))}{_currentValue}";
            }
        }

        /// <summary>
        /// An amount is sent only while the table has a pending select command. Clearing that
        /// command makes a second Enter do nothing until a new command arrives.
        /// </summary>
        private void callback_OnClickEnter(long value_)
        {
            var tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
            if (tableInfo == null)
                return;

            if (tableInfo.GetSelectCmd() != null)
            {
                if (LazySingleton<SystemManager>.Instance.Setting.IsChipsInBB())
                {
                    // In BB display mode the typed value is scaled by the big blind and the club
                    // chip to USD exchange value, then rounded to the nearest whole amount.
                    value_ = (long)Math.Round(_bb * ((double)value_ / GlobalFunction.GetExchangeValue(_e_currency.club_chip, _e_currency_symbol.USD)));
                }

                // Sends the command state, the flag and the amount, together with the time bank
                // seconds already used.
                LazySingleton<SocketManager>.Instance.Sender.game_P_Select_REQ(_gcKey, (uint)tableInfo.GetCmdState(), _e_bet_action.Normal, (uint)_flag, value_, tableInfo.GetUsedTimeBankSecs());
                tableInfo.SetSelectCmd(null);

                HSDebug.IsTrue(null != _inputController, "ActionButton_test", "null == _inputController");
                if (null != _inputController)
                {
                    // Hides the action controls after the choice is sent.
                    _inputController.SetControls(InputController.None);
                }
            }
        }

        /// <summary>
        /// The keypad always starts at the minimum amount. SetData is called on it even when the
        /// keypad is being hidden.
        /// </summary>
        public void ShowKeyPad(bool show_)
        {
            _goOriginBtn.gameObject.SetActive(!show_);
            _keypad.gameObject.SetActive(show_);

            long keypad_first_value = _minMoney;

            _keypad.SetData(true,
                            _is_tour == false ? _e_currency.club_chip : _e_currency.tour_chip,
                            LazySingleton<ClubManager>.Instance.get_club_currency(_club_no),
                            keypad_first_value,
                            _minMoney,
                            _maxMoney,
                            callback_OnChangeValue,
                            callback_OnClickEnter);
        }
    }
}
