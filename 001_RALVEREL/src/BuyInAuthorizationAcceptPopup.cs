/*
 * Yes/No confirmation popup for a tournament buy-in. ShowPopup reads the title, message, tour_no,
 * optional button labels and a callback from _vParam. The Yes and No handlers set _returnCode and
 * close; ClosePopup then reports that code to the callback and clears both. Closing by any other
 * path reports Unknown.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class BuyInAuthorizationAcceptPopup : CenterHorizonPopupMonoBehaviour
	{
		[SerializeField]
		private Text _title_text;

		[SerializeField]
		private Text _msg_text;
	
		[SerializeField]
		private Text _yes_text;

		[SerializeField]
		private Text _no_text;

		private OnCloseMessageBox _closeMessageBox;
		private E_BUTTON_TYPE _returnCode = E_BUTTON_TYPE.Unknown;
		/// <summary>
		/// Read from tour_no in ShowPopup and returned by GetTourNo.
		/// </summary>
		private int _tour_no;
		public BuyInAuthorizationAcceptPopup() : base(PopupController.PopupType.Tournament_BuyInAuthorizationAccept)
		{
		}

		public override long onGetGCKey()
		{
			return 0;
		}
		public int GetTourNo() { return _tour_no; }
		protected override void Start()
		{			
			_confirmButton.onClick.AddListener(OnClickYES);
			_cancelButton.onClick.AddListener(OnClickNO);
		}		

		public override bool ShowPopup()
		{
			base.ShowPopup();

			// Long titles are cut with an ellipsis to fit the text.
			UIUtil.SetTextWithEllipsis(_title_text, _vParam.GetString("title"));

			string msg = _vParam.GetString("message");

			_tour_no = _vParam.GetInt("tour_no");

			// Button labels fall back to localized defaults when the caller passes none.
			_yes_text.text = _vParam.IsExistKey( "btn_ok" ) ? _vParam.GetString( "btn_ok" ) : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_confirm");
			_no_text.text = _vParam.IsExistKey( "btn_cancel" ) ? _vParam.GetString( "btn_cancel" ) : LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_cancel");
			SetContents(msg);

			_closeMessageBox = (OnCloseMessageBox)_vParam.GetObject("callback");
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

			// The callback runs after the base close and is then cleared, so a second close does
			// not call it again.
			if (_closeMessageBox != null)
			{
				_closeMessageBox(_returnCode, null);
			}

			_returnCode = E_BUTTON_TYPE.Unknown;
			_closeMessageBox = null;
		}

		public void OnClickYES()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

			_returnCode = E_BUTTON_TYPE.Yes;
			ClosePopup(false);
		}

		public void OnClickNO()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);

			_returnCode = E_BUTTON_TYPE.No;
			ClosePopup(false);
		}
	}
}
