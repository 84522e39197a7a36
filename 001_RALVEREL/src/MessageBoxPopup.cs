/*
 * Shows a modal message box configured from the popup's `_vParam`. `Type` picks the OK or the
 * yes/no button group, and `ShowPopup` reads the title, message, button labels, box height and
 * close callback. `OnClickYES` and `OnClickNO` record a result code and close. `ClosePopup` passes
 * that code and any `callback_data` to the callback, and may also close an open club create-game
 * popup. It then clears both, so a later close with no click reports Unknown and calls nothing.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;
namespace RALVEREL
{
    public class MessageBoxPopup : CenterHorizonPopupMonoBehaviour
    {
        [SerializeField]
        private GameObject _goOK;
        [SerializeField]
        private GameObject _goYESNO;
        [SerializeField]
        private Text _title_text;
        [SerializeField]
        private Text _msg_text;
        [SerializeField]
        private Text _ok_text;
        [SerializeField]
        private Text _yes_text;
        [SerializeField]
        private Text _no_text;
        [SerializeField]
        private GameObject _bg_obj;
        private E_MESSAGEBOX_TYPE _type;
        /// <summary>
        /// Result handed to the callback; it stays Unknown for closes that don't come from Yes or
        /// No, such as `PacketReceiveClose`.
        /// </summary>
        private E_BUTTON_TYPE _returnCode = E_BUTTON_TYPE.Unknown;
        private OnCloseMessageBox _closeMessageBox;
        /// <summary>
        /// Read from `templete_del`; when false and a callback is set, closing also closes the
        /// create-game popup.
        /// </summary>
        private bool _club_game_templete_del;
        /// <summary>
        /// Set from `is_pk_receive_close`; lets `PacketReceiveClose` dismiss the box.
        /// </summary>
        private bool _is_pk_receive_close;
        public MessageBoxPopup() : base(PopupController.PopupType.MessageBox)
        {
        }
        public override long onGetGCKey()
        {
            return 0;
        }
        public override bool ShowPopup()
        {
            base.ShowPopup();
            if (gameObject == null)
            {
                return false;
            }
            gameObject.SetActive(true);
            // Both button groups are hidden before validation, so an early false return leaves no
            // buttons visible.
            this.Initialized();
            if (_vParam == null)
            {
                HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam is null");
                return false;
            }
            // `Type` is required; without it the method returns false before any text or callback
            // is set.
            if (_vParam.IsExistKey("Type") == false)
            {
                HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam.IsExistKey(Type) is false");
                return false;
            }
            _type = (E_MESSAGEBOX_TYPE)_vParam.GetObject("Type");
            if (_vParam.IsExistKey("PopupType_Sub"))
            {
                PopupType_Sub = (PopupController.PopupType)_vParam.GetInt("PopupType_Sub");
            }
            _title_text.text = _vParam.GetString("title");
            string msgKey = _vParam.GetString("message");
            _club_game_templete_del = _vParam.GetBool("templete_del");
            _is_pk_receive_close = _vParam.GetBool("is_pk_receive_close");
            E_MESSAGEBOX_Size size = (E_MESSAGEBOX_Size)_vParam.GetInt("size");
            // Only the height changes, to 869 for Small and 1249 for any other size value, while
            // the width is kept.
            _bg_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(_bg_obj.GetComponent<RectTransform>().sizeDelta.x, size == E_MESSAGEBOX_Size.Small ? 869 : 1249);
            // 버튼에 문구 넣어주기
            if (E_MESSAGEBOX_TYPE.OK == _type)
            {
                // A supplied label overrides the localized default; every non-OK type takes the
                // yes/no label branch.
                _ok_text.text = !_vParam.IsExistKey("btn_ok") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm") : _vParam.GetString("btn_ok");
            }
            else
            {
                _yes_text.text = !_vParam.IsExistKey("btn_ok") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm") : _vParam.GetString("btn_ok");
                _no_text.text = !_vParam.IsExistKey("btn_cancel") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel") : _vParam.GetString("btn_cancel");
            }

            // 메시지
            SetContents(msgKey);
            // The callback may be absent; `ClosePopup` then skips both the callback and the
            // create-game close.
            OnCloseMessageBox closeMessageBox = (OnCloseMessageBox)_vParam.GetObject("callback");
            _closeMessageBox = closeMessageBox;
            // 팝업 버튼 표시 여부
            ShowButton();

            return true;
        }

        private void SetContents(string msg_)
        {
            _msg_text.text = StringExtension.ParceNewLine(msg_);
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
                // The callback runs after `base.ClosePopup` and gets null data when no
                // `callback_data` key was supplied.
                _closeMessageBox(_returnCode, _vParam.IsExistKey("callback_data") ? _vParam.GetObject("callback_data"):null);

                if (_club_game_templete_del == false)
                {
                    Lobby_Create_Game_Popup create_club_game_popup_inst = (Lobby_Create_Game_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame);
                    if (null != create_club_game_popup_inst)
                    {
                        create_club_game_popup_inst.ClosePopup(false);
                    }
                }
            }
            // Cleared on every close so that a reused popup starts with no result and no callback.
            _returnCode = E_BUTTON_TYPE.Unknown;
            _closeMessageBox = null;
        }
        private void Initialized()
        {
            if (_goOK != null)
            {
                _goOK.SetActive(false);
            }
            if (_goYESNO != null)
            {
                _goYESNO.SetActive(false);
            }
        }
        private void ShowButton()
        {
            switch (_type)
            {
                case E_MESSAGEBOX_TYPE.OK:
                    {
                        if (_goOK != null)
                        {
                            _goOK.SetActive(true);
                        }
                    }
                    break;
                case E_MESSAGEBOX_TYPE.YESNO:
                    {
                        if (_goYESNO != null)
                        {
                            _goYESNO.SetActive(true);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        public void PacketReceiveClose()
        {
            // Closes only when the opener asked for it; the result stays Unknown.
            if (_is_pk_receive_close)
            {
                ClosePopup(false);
            }
        }

        public void OnClickYES()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            this._returnCode = E_BUTTON_TYPE.Yes;
            this.ClosePopup(false);
        }

        public void OnClickNO()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            this._returnCode = E_BUTTON_TYPE.No;
            this.ClosePopup(false);
        }
    }
}
