/*
 * Shows a modal message box with either a single confirm button or a yes/no pair, configured from
 * the _vParam set passed in by the popup system. ShowPopup reads the required "Type" entry, then
 * the title, message, size, optional button labels and an optional close callback, and finally
 * turns on the matching button group. The button handlers record which choice was made and then
 * close. ClosePopup reports that choice and any "callback_data" to the callback, then resets so a
 * reused instance starts clean; a close through OnClickClose reports Unknown.
 */
using DG.Tweening;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	/// <summary>
	/// 메세지 팝업을 보여줍니다. Normal / YesNo 구분됩니다.
	/// </summary>
	public class Message_Box_S_Popup : BasePopupMonoBehaviour
	{
		[SerializeField]
		GameObject _goOK = null;
		[SerializeField]
		GameObject _goYESNO = null;

		[SerializeField]
		Text _title_text = null;
		[SerializeField]
		Text _msg_text = null;
		[SerializeField]
		Text _ok_text = null;
		[SerializeField]
		Text _yes_text = null;
		[SerializeField]
		Text _no_text = null;

		[SerializeField]
		GameObject _bg_obj = null;
		[SerializeField]
		GameObject _content_obj = null;

		/// <summary>
		/// Button layout chosen in ShowPopup and read by ShowButton, so it must be set before
		/// ShowButton runs.
		/// </summary>
		E_MESSAGEBOX_TYPE _type;
		OnCloseMessageBox _closeMessageBox;
		/// <summary>
		/// Result handed to the callback; it stays Unknown unless Yes or No was pressed and is
		/// reset after every close.
		/// </summary>
		private E_BUTTON_TYPE _returnCode = E_BUTTON_TYPE.Unknown;

		/// <summary>
		/// Subtracted from the background height to size the content area, e.g. Small gives 912 -
		/// 100 = 812.
		/// </summary>
		float _title_bg_margin = 100.0f;
		public Message_Box_S_Popup() : base(PopupController.PopupType.MessageBox) { }

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			var rt = transform.GetComponent<RectTransform>();
			if (null != rt)
			{
				UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
			}

			if (null == gameObject)
			{
				return false;
			}

			gameObject.SetActive(true);

			// Both button groups are hidden first so ShowButton only turns on the one matching
			// _type; any other type leaves both hidden.
			Initialized();

			if (null == _vParam)
			{
				HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam is null");
				return false;
			}

			// Without "Type" no layout can be chosen, so the show fails even though the object was
			// already activated above.
			if (false == _vParam.IsExistKey("Type"))
			{
				HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam.IsExistKey(Type) is false");
				return false;
			}

			_type = (E_MESSAGEBOX_TYPE)_vParam.GetObject("Type");

			if (_vParam.IsExistKey("PopupType_Sub"))
				PopupType_Sub = (PopupController.PopupType)_vParam.GetInt("PopupType_Sub");

			_title_text.text = _vParam.GetString("title");

			var msg = _vParam.GetString("message");

			// Any size other than Small gets the tall layout: 1249 for the background and 1149 for
			// the content, versus 912 and 812 for Small.
			var size = (E_MESSAGEBOX_Size)_vParam.GetInt("size");
			_bg_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(_bg_obj.GetComponent<RectTransform>().sizeDelta.x, size == E_MESSAGEBOX_Size.Small ? 912 : 1249);
			_content_obj.GetComponent<RectTransform>().sizeDelta = new Vector2(_bg_obj.GetComponent<RectTransform>().sizeDelta.x, size == E_MESSAGEBOX_Size.Small ? 912 - _title_bg_margin : 1249 - _title_bg_margin);

			if (E_MESSAGEBOX_TYPE.OK == _type)
			{
				// Labels fall back to localized defaults when the caller gives none; the OK button
				// and the Yes button read the same "btn_ok" key.
				_ok_text.text = false == _vParam.IsExistKey("btn_ok") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm") : _vParam.GetString("btn_ok");
			}
			else
			{
				_yes_text.text = false == _vParam.IsExistKey("btn_ok") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm") : _vParam.GetString("btn_ok");
				_no_text.text = false == _vParam.IsExistKey("btn_cancel") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel") : _vParam.GetString("btn_cancel");
			}

			SetContents(msg);

			// The callback is optional, and ClosePopup invokes it only when it is not null.
			OnCloseMessageBox closeMessageBox = (OnCloseMessageBox)_vParam.GetObject("callback");

			_closeMessageBox = closeMessageBox;

			ShowButton();

			return true;
		}

		private void SetContents(string msg_)
		{
			_msg_text.text = msg_;
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			if (null == gameObject)
			{
				HSDebug.ErrLog("TestInstantiatePopup", "ClosePopup - gameObject is null");
				return;
			}
		
			// The base close runs first, then the callback receives the stored return code.
			base.ClosePopup(auto_close_);

			if (null != _closeMessageBox)
			{
				_closeMessageBox(_returnCode, (_vParam.IsExistKey("callback_data") ? _vParam.GetObject("callback_data") : null));
				// Whenever a callback was present, an open ClubCreateGame popup found under key -1
				// is also closed after the callback returns.
				Lobby_Create_Game_Popup popup = (Lobby_Create_Game_Popup)FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame, -1);
				if (null != popup)
				{
					popup.ClosePopup();
				}
			}

			// Reset so a reused instance neither reports the previous choice nor calls an old
			// callback.
			_returnCode = E_BUTTON_TYPE.Unknown;
			_closeMessageBox = null;
		}

		private void Initialized()
		{
			if (null != _goOK) _goOK.SetActive(false);
			if (null != _goYESNO) _goYESNO.SetActive(false);
		}

		private void ShowButton()
		{
			switch (_type)
			{
				case E_MESSAGEBOX_TYPE.OK:
					if (null != _goOK) _goOK.SetActive(true);
					break;
				case E_MESSAGEBOX_TYPE.YESNO:
					if (null != _goYESNO) _goYESNO.SetActive(true);
					break;
				default:
					break;
			}
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			ClosePopup();
		}

		public void OnClickYES()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			// The choice is stored before closing because ClosePopup reads it when invoking the
			// callback.
			_returnCode = E_BUTTON_TYPE.Yes;
			ClosePopup();
		}

		public void OnClickNO()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			_returnCode = E_BUTTON_TYPE.No;
			ClosePopup();
		}
	}
}
