using System;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
using Util;

namespace RALVEREL
{
	public class CBConnectorPopup : BasePopupMonoBehaviour
	{
		[Serializable]
		public class UserData
		{
			public string uid { get; set; }
		}

		private UniWebView _webview;

		[SerializeField]
		private GameObject _webview_controller;

		private long _gc_key = -1;


		protected CBConnectorPopup() : base(PopupController.PopupType.User_Nft_Coinbase_WebView)
		{
		}

		public override long onGetGCKey()
		{
			return _gc_key;
		}

		

		public override bool ShowPopup()
		{
			var rt = transform.GetComponent<RectTransform>();
			if (null != rt)
			{
				rt.SetOffsets(0, 0, 0, 0);
			}

			Set_Signal_Manager( true );


			_webview = _webview_controller.AddComponent<UniWebView>();

			SetWebviewSize();

			_webview.Load(_vParam.GetString("url"));
			_webview.Show();

			_webview.OnShouldClose += delegate (UniWebView view)
			{
				OnClickClose();
				return true;
			};




			return true;
		}

		public override void ClosePopup(bool auto_close_ = false)
		{
			Set_Signal_Manager( false );


			base.ClosePopup(auto_close_);
		}

		#region Signal
		/// <summary>
		/// 시그널 설정
		/// </summary>
		private void Set_Signal_Manager( bool init_ )
		{
			FSSignalService.Connect( init_, FSSignalKeys.NoticeAppPaused, OnSignal_notice_app_paused );			
		}

		private void OnSignal_notice_app_paused( HSVariant vParam )
		{
#if UNITY_EDITOR
#else
			if ( vParam.GetBool("puase") == true)
				return;

			if ( true == App.IsPc() )
				return;


			try
			{
				if (_webview.Url.Contains(".app.link/"))
				{
					OnClickClose();
				}
			}
			catch (Exception e)
			{
				HSDebug.ErrLog("CBConnectorPopup.UrlChanged_callback", e.Message);
			}
#endif
		}
		#endregion Signal

		private void WebViewOnUrlChanged()
		{
			try
            {
				if (!_webview.Url.Contains("nft_res"))
				{
					return;
				}

                var status = ParseStatus(_webview.Url);

                switch (status)
                {
					case "CANCELLED":
						break;

					case "PROCESSING":
						break;

					case "PENDING":
						break;

					case "PROCESSED":
						break;
                }
                
				OnClickClose();
            }
			catch (Exception e)
			{
				HSDebug.ErrLog("CBConnectorPopup.UrlChanged_callback", e.Message);
				ClosePopup();
			}
		}

		private string ParseStatus(string url)
        {
			var keyword = "status=";
			var start = url.IndexOf(keyword);
			if (start < 0)
				return string.Empty;

			return url.Remove(0, start + keyword.Length);
        }

		private void SetWebviewSize()
		{
			if (null == _webview)
				return;

			_webview.Frame = new Rect(
				Screen.safeArea.x,
				Screen.safeArea.y,
				Screen.safeArea.width,
				Screen.safeArea.height);
		}

        void Update()
        {
			SetWebviewSize();
			WebViewOnUrlChanged();
		}

        public override void OnClickClose()
        {
			ClosePopup();
        }
    }
}
