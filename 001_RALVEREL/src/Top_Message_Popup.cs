/*
 * Shows a message box at the top of the screen with a confirm button and, for yes/no boxes, a
 * cancel button. It is set up from _vParam much like the centered message box. ShowPopup shifts
 * the panel by the multi-tab height when the lobby layout is not active. It then reads the
 * required "Type", the tour number, title, message, labels and optional callback. Closing runs an
 * optional slide-out animation first; ClosePopup then reports the stored choice to the callback
 * without extra data and resets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class Top_Message_Popup : BasePopupMonoBehaviour
	{
		[SerializeField]
		private GameObject _cancel_btn = null;

		[SerializeField]
		private Text _title_text = null;
		[SerializeField]
		private Text _msg_text = null;
		[SerializeField]
		private Text _yes_text = null;
		[SerializeField]
		private Text _no_text = null;

		private E_MESSAGEBOX_TYPE _type;
		private OnCloseMessageBox _closeMessageBox;
		private E_BUTTON_TYPE _returnCode = E_BUTTON_TYPE.Unknown;

		public Top_Message_Popup() : base(PopupController.PopupType.TopMessgeBox) { }

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			PageController page_ui = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();

			if (null != page_ui)
			{
				bool is_active = page_ui.ISLobbyLayoutActive();
				// The offset is applied only when both the page UI and the "DisplayInfo" table
				// exist; otherwise the current offsets stay.
				var _display_info = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
				if (_display_info != null)
				{
					var rt = transform.GetComponent<RectTransform>();
					if (null != rt)
					{
						// With the lobby layout active the offset is 0; otherwise it is minus the
						// multi-tab height.
						UIUtil.SetOffsets(rt, 0f, is_active ? 0 : -_display_info._multi_tab_height, 0f, 0f);
					}
				}
			}

			Initialized();

			if (null == _vParam)
			{
				HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam is null");
				return false;
			}

			if (false == _vParam.IsExistKey("Type"))
			{
				HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam.IsExistKey(Type) is false");
				return false;
			}

			TourNo = _vParam.GetInt("tour_no");
			_type = (E_MESSAGEBOX_TYPE)_vParam.GetObject("Type");
			// The title is shortened with an ellipsis when it does not fit; the message is set as
			// given.
			UIUtil.SetTextWithEllipsis(_title_text, _vParam.GetString("title"));
			var msg = _vParam.GetString("message");

			if (E_MESSAGEBOX_TYPE.OK == _type)
			{
				// The confirm label goes to the same Yes text in both layouts; only the yes/no
				// layout also sets the cancel label.
				_yes_text.text = false == _vParam.IsExistKey("btn_ok") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm") : _vParam.GetString("btn_ok");
			}
			else
			{
				_yes_text.text = false == _vParam.IsExistKey("btn_ok") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm") : _vParam.GetString("btn_ok");
				_no_text.text = false == _vParam.IsExistKey("btn_cancel") ? LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_cancel") : _vParam.GetString("btn_cancel");
			}

			SetContents(msg);

			OnCloseMessageBox closeMessageBox = (OnCloseMessageBox)_vParam.GetObject("callback");

			_closeMessageBox = closeMessageBox;

			ShowButton();

			return true;
		}

		private void SetContents(string msg_)
		{
			_msg_text.text = msg_;
		}

		private IEnumerator ClosePopupRoutine()
		{
			// The animation is optional; without a TopPopupOpenAnimator the popup closes at once.
			var anim = this.gameObject.GetComponent<TopPopupOpenAnimator>();
			if (null != anim)
				yield return StartCoroutine(anim.MoveOutBottomScreen());
			ClosePopup();
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			if (null == gameObject)
			{
				HSDebug.ErrLog("TestInstantiatePopup", "ClosePopup - gameObject is null");
				return;
			}
		
			base.ClosePopup(auto_close_);

			if (null != _closeMessageBox)
			{
				// Unlike the centered message box, no callback data is passed.
				_closeMessageBox(_returnCode, null);
			}

			_returnCode = E_BUTTON_TYPE.Unknown;
			_closeMessageBox = null;
		}

		private void Initialized()
		{
			// The cancel button is hidden first so that only the yes/no layout shows it again.
			if (null != _cancel_btn) _cancel_btn.SetActive(false);
		}

		private void ShowButton()
		{
			switch (_type)
			{
				case E_MESSAGEBOX_TYPE.OK:
					if (null != _cancel_btn) _cancel_btn.SetActive(false);
					break;
				case E_MESSAGEBOX_TYPE.YESNO:
					if (null != _cancel_btn) _cancel_btn.SetActive(true);
					break;
				default:
					break;
			}
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			// Goes through the coroutine so the slide-out finishes before ClosePopup reports the
			// choice.
			StartCoroutine(ClosePopupRoutine());
		}

		public void OnClickYES()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			// The choice is stored before the close routine starts, because ClosePopup reads it
			// after the animation.
			_returnCode = E_BUTTON_TYPE.Yes;
			OnClickClose();
		}

		public void OnClickNO()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			_returnCode = E_BUTTON_TYPE.No;
			OnClickClose();
		}
	}

}
