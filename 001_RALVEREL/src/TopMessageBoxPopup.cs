/*
 * Shows a top-anchored message box with either an OK button or a Yes/No pair, configured from
 * _vParam keys in ShowPopup. A button press stores its answer in _returnCode and starts a
 * coroutine that plays the exit animation before calling ClosePopup. ClosePopup passes the answer
 * and any callback_data to the callback that ShowPopup stored. It then clears both, so one show
 * yields at most one callback.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TopMessageBoxPopup : BasePopupMonoBehaviour
	{
		[SerializeField] private GameObject _goOK;
		[SerializeField] private GameObject _goYESNO;

		[SerializeField] private Text _title_text;
		[SerializeField] private Text _msg_text;
		[SerializeField] private Text _ok_text;
		[SerializeField] private Text _yes_text;
		[SerializeField] private Text _no_text;

		private E_MESSAGEBOX_TYPE _type;
		private OnCloseMessageBox _closeMessageBox;
		private E_BUTTON_TYPE _returnCode = E_BUTTON_TYPE.Unknown;

		public TopMessageBoxPopup()
			: base(PopupController.PopupType.TopMessgeBox)
		{ }

		public override long onGetGCKey()
		{
			return 0L;
		}

		public override bool ShowPopup()
		{
			PageController page_ = FSMonoSingleton<GameUIManager>.Instance.GetPageUI();
			if (page_ != null)
			{
				bool isLobbyLayout_ = page_.ISLobbyLayoutActive();
				var displayInfoTable_ = FSMonoSingleton<DataManager>.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
				if (displayInfoTable_ != null)
				{
					RectTransform rectTransform_ = transform.GetComponent<RectTransform>();
					// Outside the lobby layout, the second offset becomes the negative multi-tab
					// height from the DisplayInfo table; in the lobby layout it stays 0.
					if (rectTransform_ != null)
						UIUtil.SetOffsets(rectTransform_, 0, isLobbyLayout_ ? 0 : -displayInfoTable_._multi_tab_height, 0, 0);
				}
			}

			// Both button groups are hidden before validation, so a show that returns false leaves
			// no buttons visible.
			Initialized();

			if (_vParam == null)
			{
				HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam is null");
				return false;
			}

			if (_vParam.IsExistKey("Type") == false)
			{
				HSDebug.ErrLog("MessageBoxPopup", "ShowPopup - _vParam.IsExistKey(Type) is false");
				return false;
			}


			TourNo = _vParam.GetInt("tour_no");

			// Type is cast from a stored object, and ShowButton enables only the group for OK or
			// YESNO.
			_type = (E_MESSAGEBOX_TYPE)_vParam.GetObject("Type");
			UIUtil.SetTextWithEllipsis(_title_text, _vParam.GetString("title"));
			string msg = _vParam.GetString("message");
			if (E_MESSAGEBOX_TYPE.OK == _type)
			{
				// Labels come from btn_ok and btn_cancel in _vParam when present, otherwise from
				// localized defaults.
				_ok_text.text = _vParam.IsExistKey("btn_ok") ? _vParam.GetString("btn_ok") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm");
			}
			else
			{
				// Any type other than OK labels the Yes/No pair here.
				_yes_text.text = _vParam.IsExistKey("btn_ok") ? _vParam.GetString("btn_ok") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm");
				_no_text.text = _vParam.IsExistKey("btn_cancel") ? _vParam.GetString("btn_cancel") : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel");
			}

			SetContents(msg);

			var cb = (OnCloseMessageBox)_vParam.GetObject("callback");
			_closeMessageBox = cb;

			ShowButton();
			
			return true;
		}

		void SetContents(string msg_)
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
			
			// Runs after base.ClosePopup and passes Unknown if the popup closed without Yes or No
			// being pressed.
			if (_closeMessageBox != null)
				_closeMessageBox(_returnCode, _vParam.IsExistKey("callback_data") ? _vParam.GetObject("callback_data") : null);
			
			// Reset so the next show of this popup starts without the previous answer or callback.
			_returnCode = E_BUTTON_TYPE.Unknown;
			_closeMessageBox = null;
		}

		void Initialized()
		{
			if (null != _goOK)
				_goOK.SetActive(false);

			if (null != _goYESNO)
				_goYESNO.SetActive(false);
		}

		void ShowButton()
		{
			switch (_type)
			{
				case E_MESSAGEBOX_TYPE.OK: if (null != _goOK) _goOK.SetActive(true); break;

				case E_MESSAGEBOX_TYPE.YESNO: if (null != _goYESNO) _goYESNO.SetActive(true); break;
			}
		}

		private IEnumerator ClosePopupRoutine()
		{
			// Without a TopPopupOpenAnimator, the popup closes at once.
			TopPopupOpenAnimator popupAnimator = gameObject.GetComponent<TopPopupOpenAnimator>();
			if (popupAnimator != null)
			{
				yield return StartCoroutine(popupAnimator.MoveOutBottomScreen());
			}

			ClosePopup();
		}
		
		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			
			StartCoroutine(ClosePopupRoutine());
		}

		public void OnClickYES()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            
			// Set before the close routine starts, so ClosePopup reports Yes to the callback.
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
