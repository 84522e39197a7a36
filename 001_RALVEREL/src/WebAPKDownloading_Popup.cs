/*
 * Displays download progress as a slider and percentage text, stretched over its parent with zero
 * offsets. It checks for the Escape key each frame and hands back navigation to the scene system.
 * It also provides a message-box callback that quits the app when the answer is Yes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class WebAPKDownloading_Popup : BasePopupMonoBehaviour
    {
		#region Variables - SerializeField

		[SerializeField]
		private Slider _download_slider = null;
		[SerializeField]
		private Text _download_per_text = null;

		#endregion

		public WebAPKDownloading_Popup() : base(PopupController.PopupType.WebAPKDownloading_Popup) { }

		public override long onGetGCKey()
		{
			return 0;
		}

		public void Update()
		{
			// The back key goes to the scene system instead of closing this popup directly.
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				LazySingleton<SceneSystem>.Instance.ProcessBackSpace();
			}
		}

		public override bool ShowPopup()
		{
			var rt = transform.GetComponent<RectTransform>();

			if (null != rt)
			{
				UIUtil.SetOffsets(rt, 0f, 0f, 0f, 0f);
			}
			return true;
		}

		public void OnCloseQuitMessageBox(E_BUTTON_TYPE returnCode, object callback_data_)
		{
			if (returnCode == E_BUTTON_TYPE.Yes)
			{
				App.ApplicationQuit();
			}
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			ClosePopup();
		}
		/// <summary>
		/// The percent is written unchanged to both controls, e.g. 42 sets the slider to 42 and the
		/// text to "42%".
		/// </summary>
		public void SetDispLoading(int percent_)
		{
			_download_slider.value = percent_;
			_download_per_text.text = string.Format("{0}%", percent_);
		}
	}
}
