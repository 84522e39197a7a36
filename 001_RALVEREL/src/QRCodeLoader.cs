/*
 * Loads a QR texture once per loader, trying memory first, then a base64 JPG stored in
 * PlayerPrefs, then the injected load action when the stored URL differs or no image is stored.
 * Either path recolors the texture with the dark and bright colors, sets point filtering and
 * caches the wrapped QRCode for later calls.
 */
using System;
using UnityEngine;


namespace RALVEREL
{
	// QR 코드 로더
	public class QRCodeLoader
	{
		#region Field

		/// <summary>
		/// Used as width and height of the texture created before LoadImage, which resizes it to
		/// the decoded image.
		/// </summary>
		private const int DefaultSize = 24 * 24;

		private int _size;
		private string _url;
		private string _urlKey;
		private string _base64StringKey;
		private Color _colorDark;
		private Color _colorBright;
		private Action<string, QRCodeEncodeController.QREncodeFinished> _loadAction;

		private QRCode _qrCodeCache;

		#endregion

		#region Constructor

		public QRCodeLoader(string url, string urlKey, string base64StringKey, Action<string, QRCodeEncodeController.QREncodeFinished> loadAction, int size = DefaultSize)
		{
			Construct(url, urlKey, base64StringKey, loadAction, Color.black, Color.white, size);
		}

		public QRCodeLoader(string url, string urlKey, string base64StringKey, Action<string, QRCodeEncodeController.QREncodeFinished> loadAction, Color colorDark, Color colorBright, int size = DefaultSize)
		{
			Construct(url, urlKey, base64StringKey, loadAction, colorDark, colorBright, size);
		}

		private void Construct(string url, string urlKey, string base64StringKey, Action<string, QRCodeEncodeController.QREncodeFinished> loadAction, Color colorDark, Color colorBright, int size)
		{
			// Blank URL or keys, or a null load action, throw ArgumentException; colors and size
			// are not checked.
			if (string.IsNullOrWhiteSpace(url)
				|| string.IsNullOrWhiteSpace(urlKey)
				|| string.IsNullOrWhiteSpace(base64StringKey)
				|| loadAction == null)
			{
				throw new System.ArgumentException();
			}

			_url = url;
			_urlKey = urlKey;
			_base64StringKey = base64StringKey;
			_loadAction = loadAction;
			_colorDark = colorDark;
			_colorBright = colorBright;

			_size = size;
		}

		#endregion

		#region Public

		public void Load(Action<QRCode> onLoad)
		{
			if (_qrCodeCache != null)
			{
				onLoad?.Invoke(_qrCodeCache);
				return;
			}

			string cachedUrl = PlayerPrefs.GetString(_urlKey, string.Empty);
			string cachedBase64String = PlayerPrefs.GetString(_base64StringKey, string.Empty);

			// Fetches anew when the stored URL differs from this one or no image was stored; e.g.
			// a changed URL refetches even if an image exists.
			bool isLoadFromUrl = !string.Equals(cachedUrl, _url) || string.IsNullOrWhiteSpace(cachedBase64String);

			if (isLoadFromUrl)
			{
				_loadAction(_url, tex =>
				{
					PlayerPrefs.SetString(_urlKey, _url);
					// Stores the JPG before recoloring, so the cached image is the raw loaded one;
					// the base64 key is formatted with the current user number.
					PlayerPrefs.SetString(string.Format(_base64StringKey, FSMonoSingleton<AccountManager>.Instance.GetUserNo()), Convert.ToBase64String(tex.EncodeToJPG(100)));
					Texture2DUtils.ClassifyColorsByTwo(tex, _colorDark, _colorBright);
					// Point filtering keeps module edges sharp when scaled.
					tex.filterMode = FilterMode.Point;
					_qrCodeCache = new QRCode(tex);
					onLoad?.Invoke(_qrCodeCache);
				});
			}
			else
			{
				Texture2D tex = new Texture2D(_size, _size, TextureFormat.ARGB32, false);
				tex.LoadImage(Convert.FromBase64String(cachedBase64String));
				Texture2DUtils.ClassifyColorsByTwo(tex, _colorDark, _colorBright);
				tex.filterMode = FilterMode.Point;
				_qrCodeCache = new QRCode(tex);
				onLoad?.Invoke(_qrCodeCache);
			}
		}
		#endregion
	}
}
