/*
 * In-game message box with a title, a message and one or two buttons. ShowPopup checks the popup
 * parameters, fills the texts with localized defaults for missing button labels, keeps the
 * caller's callback and shows the cancel button only for YESNO. Confirm and close record Yes or
 * No, and ClosePopup passes that code and the optional "callback_data" to the callback, then
 * resets both for the next use.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class InGameMessageBoxPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField] private Text _title_text = null;
        [SerializeField] private Text _msg_text = null;
        [SerializeField] private Text _yes_text = null;
        [SerializeField] private Text _no_text = null;

        /// <summary>
        /// Result passed to the callback; stays Unknown if the popup closes without going through
        /// either button handler.
        /// </summary>
        private E_BUTTON_TYPE _returnCode = E_BUTTON_TYPE.Unknown;
        private E_MESSAGEBOX_TYPE _type;
        private OnCloseMessageBox _closeMessageBox = null;

        public InGameMessageBoxPopup() : base(PopupController.PopupType.InGameMessageBox)
        {

        }
        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            if (base.gameObject == null)
            {
                return false;
            }

            if (_vParam == null)
            {
                HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam is null");
                return false;
            }

            // "Type" is required because it decides the buttons; without it the popup aborts
            // before base.ShowPopup runs.
            if (!_vParam.IsExistKey("Type"))
            {
                HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam.IsExistKey(Type) is false");
                return false;
            }

            base.ShowPopup();

            _type = (E_MESSAGEBOX_TYPE)_vParam.GetObject("Type");
            _title_text.text = _vParam.GetString("title");
            SetContents(_vParam.GetString("message"));
            _yes_text.text = _vParam.IsExistKey("btn_ok") ? _vParam.GetString("btn_ok") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm");
            // OK boxes keep whatever cancel label was there; other types get one, though
            // ShowButton shows the cancel button only for YESNO.
            if (E_MESSAGEBOX_TYPE.OK != _type)
            {
                _no_text.text = _vParam.IsExistKey("btn_cancel") ? _vParam.GetString("btn_cancel") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel");
            }
            // A null callback leaves _closeMessageBox null, and ClosePopup then skips the call.
            _closeMessageBox = (OnCloseMessageBox)_vParam.GetObject("callback");
            ShowButton();
            return true;
        }
        private void SetContents(string msg_)
        {
            _msg_text.text = msg_;
        }
        public override void ClosePopup(bool auto_close_ = false)
        {
            if (gameObject == null)
            {
                HSDebug.ErrLog("TestInstantiatePopup", "ClosePopup - gameObject is null");
                return;
            }

            base.ClosePopup(auto_close_);

            if (_closeMessageBox != null)
            {
                // The callback runs after base.ClosePopup and receives null when "callback_data"
                // is absent.
                _closeMessageBox(_returnCode, _vParam.IsExistKey("callback_data") ? _vParam.GetObject("callback_data") : null);
            }

            // Reset so a reused instance starts at Unknown and does not call an earlier caller's
            // callback.
            _returnCode = E_BUTTON_TYPE.Unknown;
            _closeMessageBox = null;
        }

        private void ShowButton()
        {
            _cancelButton.gameObject.SetActive(_type == E_MESSAGEBOX_TYPE.YESNO);
        }
        protected override void OnClickConfirm()
        {
            // Confirm records Yes and then closes through base.OnClickClose, not
            // base.OnClickConfirm.
            _returnCode = E_BUTTON_TYPE.Yes;
            base.OnClickClose();
        }
        public override void OnClickClose()
        {
            _returnCode = E_BUTTON_TYPE.No;
            base.OnClickClose();
        }
    }
}
