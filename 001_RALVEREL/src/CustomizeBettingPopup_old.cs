/*
 * Customize-betting popup in which opening and normal bet panels are edited through one shared
 * keypad. OnClick records which panel and index are being edited, raises the body and opens the
 * keypad with three callbacks. input_changed, input_complete and input_canceled route to the
 * normal panel when _is_integer is true and to the opening panel otherwise. OnClickConfirm saves
 * both panels and the nearest-blind toggle before closing.
 */
namespace RALVEREL
{
    using UnityEngine;
    using UnityEngine.UI;
    using Localization;

    public class CustomizeBettingPopup_old : BasePopupMonoBehaviour
    {
        [SerializeField] private OpeningBetPanel _opening_bet_panel = null;
        [SerializeField] private NormalBetPanel _normal_bet_panel = null;
        [SerializeField] private RectTransform _body_obj = null;
        [SerializeField] private UISimpleKeyPad_CustomizeBetting _keypad_obj = null;
        [SerializeField] private Toggle _nearest_blind_toggle = null;

        /// <summary>
        /// _is_integer and _keypad_index describe the entry being edited; OnClick sets them and
        /// every keypad callback reads them.
        /// </summary>
        private bool _is_integer = false;
        private int _keypad_index = -1;

        public CustomizeBettingPopup_old() : base(PopupController.PopupType.CustomBettingPopup) { }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            RectTransform rt = transform.GetComponent<RectTransform>();
            if (null != (object)rt)
                UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);

            _opening_bet_panel.InitialSetting();
            _normal_bet_panel.InitialSetting();
            // Same key and same inverted meaning as CustomizeBettingPopup: a stored 0 means on.
            _nearest_blind_toggle.isOn = 0 == PlayerPrefs.GetInt("custom_bet_nearest_blind", 0) ? true : false;

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {            
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            // The keypad is closed before the popup whenever it is still open.
            if (_keypad_obj.isActiveAndEnabled)
            {
                _keypad_obj.Close();
            }

            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

            ClosePopup();
        }

        public void OnClickConfirm()
        {
            // Both panels are saved through the same method name before the toggle is stored.
            _opening_bet_panel.SaveCustomOpeningData();
            _normal_bet_panel.SaveCustomOpeningData();
            // Saves 0 when the toggle is on and 1 when it is off.
            PlayerPrefs.SetInt("custom_bet_nearest_blind", _nearest_blind_toggle.isOn ? 0 : 1);

            ClosePopup();
        }

        public void OnClick(bool is_integer_, int idx_)
        {
            // Only one entry can be edited at a time, so clicks while the keypad is open are
            // ignored.
            if (_keypad_obj.isActiveAndEnabled)
            {
                return;
            }

            _is_integer = is_integer_;
            _keypad_index = idx_;

            // Raises the body by 160 while the keypad is shown; input_complete and input_canceled
            // move it back to 0.
            _body_obj.anchoredPosition = new Vector2(0, 160);
            _keypad_obj.Show_Integer_or_decimal(is_integer_ ? 3 : 4, is_integer_, input_changed, input_canceled, input_complete);

            if (_is_integer)
            {
                _normal_bet_panel.SelctObject(idx_, true);
            }
            else
            {
                _opening_bet_panel.SelctObject(idx_, true);
            }
        }

        void input_complete()
        {
            _body_obj.anchoredPosition = new Vector2(0, 0);

            if (_is_integer)
            {
                _normal_bet_panel.SelctObject(_keypad_index, false);
            }
            else
            {
                // Only opening entries are validated on completion; normal entries are just
                // deselected.
                _opening_bet_panel.ValidateData(_keypad_index);
                _opening_bet_panel.SelctObject(_keypad_index, false);
            }
        }

        /// <summary>
        /// Receives the keypad text on every change and writes it into the entry being edited.
        /// </summary>
        void input_changed(string ids_)
        {
            if (_is_integer)
            {
                _normal_bet_panel.updateData(_keypad_index, ids_);
            }
            else
            {
                _opening_bet_panel.updateData(_keypad_index, ids_);
            }
        }

        /// <summary>
        /// The panel reverts the entry before the entry is deselected and the body lowered.
        /// </summary>
        void input_canceled()
        {
            if (_is_integer)
            {
                _normal_bet_panel.CancelKeyPad(_keypad_index);
            }
            else
            {
                _opening_bet_panel.CancelKeyPad(_keypad_index);
            }


            if (_is_integer)
            {
                _normal_bet_panel.SelctObject(_keypad_index, false);
            }
            else
            {
                _opening_bet_panel.SelctObject(_keypad_index, false);
            }

            _body_obj.anchoredPosition = new Vector2(0, 0);
        }


    }
}
