/*
 * Runs the startup asset-bundle update screen, which has three views: a listing view with an
 * animated "checking" label, a download view with byte progress, and a failure view. ShowPopup
 * starts the brand-info fetch without awaiting it and starts the UpdateCheckSlider coroutine,
 * keeping its handle so it can be stopped later. OnDownloadStart stops the animation and switches
 * to the download view, whose texts and slider are then filled by DownloadData.
 * OnUpdateCheckFailed restarts the coroutine in failed mode, so on its next tick it closes the
 * popup and loads the Login scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class AssetBundleDownloadPopup : BasePopupMonoBehaviour
	{
		[SerializeField]
		private GameObject _GetList_Area_Obj;

		[SerializeField]
		private GameObject _DownLoad_Area_Obj;

		[SerializeField]
		private GameObject _Failed_Area_Obj;

		[SerializeField]
		private Text	_get_list_text	= null;

		[SerializeField]
		private Slider _assetbundle_download_slider;

		[SerializeField]
		private Text		_top_text		= null;

		[SerializeField]
		private Text		_bottom_text	= null;

		/// <summary>
		/// Counts the one-second ticks of UpdateCheckSlider. It decides how many dots to show or,
		/// once the check has failed, when to leave.
		/// </summary>
		private int _update_list_timer = 0;

		private bool _failed_yn = false;

		private Coroutine _update_check_coroutine = null;

		public AssetBundleDownloadPopup()
			: base(PopupController.PopupType.AssetBundle_Download_Popup)
		{
		}

		public override long onGetGCKey()
		{
			return 0;
		}

		public override bool ShowPopup()
		{
			base.ShowPopup();

			RectTransform rT = transform.GetComponent<RectTransform>();
			if (rT != null)
			{
				// Zero offsets stretch the popup over its whole parent.
				UIUtil.SetOffsets(rT, 0, 0, 0, 0);
			}

			_GetList_Area_Obj.SetActive(true);
			_DownLoad_Area_Obj.SetActive(false);
			_Failed_Area_Obj.SetActive(false);

			_get_list_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_update_check");

			// validation check start
			FSMonoSingleton<AssetBundleManager>.Instance.GetBrandInfoListAsync(false).Forget();

			_update_check_coroutine = StartCoroutine(UpdateCheckSlider());

			return true;
		}

		private void StopUpdateCheckSlider()
		{
			if (_update_check_coroutine != null)
			{
				StopCoroutine(_update_check_coroutine);
				_update_check_coroutine = null;
			}
		}

		private IEnumerator UpdateCheckSlider()
		{
			string msg = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_update_check");

			while (true)
			{
				yield return new WaitForSeconds(1.0f);

				// The counter is raised before it is tested, so the ticks run 1 ".", 2 "..", 3
				// "..." and then reset to 0. The next tick shows "." again.
				_update_list_timer++;

				if (_failed_yn == false)
				{
					if (_update_list_timer == 0)
					{
						_get_list_text.text = msg;
					}
					else if (_update_list_timer == 1)
					{
						_get_list_text.text = msg + ".";
					}
					else if (_update_list_timer == 2)
					{
						_get_list_text.text = msg + "..";
					}
					else
					{
						_get_list_text.text = msg + "...";
						_update_list_timer = 0;
					}
				}
				else
				{
					// OnUpdateCheckFailed resets the counter to 0, so the first tick after a
					// failure reaches 1 and leaves for Login.
					if (1 <= _update_list_timer)
					{
						ClosePopup();

						LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Login);
					}
				}
			}
		}

		public void OnUpdateCheckFailed()
		{
			StopUpdateCheckSlider();
			// Restarting before the flag is set does no harm, because the coroutine waits a full
			// second before it reads _failed_yn.
			_update_check_coroutine = StartCoroutine(UpdateCheckSlider());
			_failed_yn = true;
			_update_list_timer = 0;

			_GetList_Area_Obj.SetActive(false);
			_DownLoad_Area_Obj.SetActive(false);
			_Failed_Area_Obj.SetActive(true);
		}

		public void OnDownloadStart()
		{
			StopUpdateCheckSlider();

			_GetList_Area_Obj.SetActive( false );
			_DownLoad_Area_Obj.SetActive(true);
			_Failed_Area_Obj.SetActive(false);
		}

		public void DownloadData( int count_, long down_size_, long full_size_ )
		{
			// The count shown is the total number of bundles minus count_.
			_top_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_download_info"), FSMonoSingleton<AssetBundleManager>.Instance.Bundles.Count - count_);

			if( down_size_ <= 0 )
			{
				_bottom_text.text = string.Format("(0 MB / {0:F2} MB)", byteToMB(full_size_) );
			}
			else
			{
				_bottom_text.text = string.Format("({0:F2} MB / {1:F2} MB)", byteToMB(down_size_), byteToMB(full_size_)  );
			}

			// Example: 52428800 of 104857600 bytes shows "(50.00 MB / 100.00 MB)" and sets the
			// slider to 0.5.
			_assetbundle_download_slider.value = (byteToMB(down_size_) / byteToMB(full_size_));


		}

		public void DownloadDataInit()
		{
			_bottom_text.text = "";
			_assetbundle_download_slider.value = 0;
		}

		public float byteToMB(long file_size_)
		{
			// Divides in decimal by 1048576 and then narrows to float, so 1572864 bytes gives 1.5.
			return (float)((decimal)file_size_ / (1024 * 1024));
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			if (gameObject == null)
			{
				HSDebug.ErrLog("BuyInPopup", "ClosePopup - gameObject is null");
				return;
			}

			base.ClosePopup(auto_close_);
		}

		public void OnClosePopup()
		{
			ClosePopup(false);
		}

		public override void OnClickClose()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
			ClosePopup(false);
		}

		public void OnClickFail_OK()
		{
			// Quits the application instead of retrying.
			App.ApplicationQuit();
			return;
		}
	}
}
