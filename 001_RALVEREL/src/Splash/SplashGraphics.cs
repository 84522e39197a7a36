/*
 * Holds the splash camera, lights and raw image, and switches them together by reference count.
 * Each OnUseStart turns them on, and only the OnUseEnd that brings the count to zero turns them
 * off. The camera renders into a render texture that the raw image displays. That texture is sized
 * to the raw image's rect at Start, then rebuilt by a coroutine polling once a second whenever the
 * graphics are in use and the rect has changed by more than a pixel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시에서 사용할 그래픽 요소들이 모여있는 컴포넌트
	/// </summary>
	public class SplashGraphics : MonoBehaviour
	{
		public static SplashGraphics FindThis()
		{
			return FindObjectOfType<SplashGraphics>();
		}

		[SerializeField]
		private SplashCamera _splashCamera;
		[SerializeField]
		private SplashLight[] _splashLights;
		[SerializeField]
		private SplashRawImage _splashRawImage;
		[ReadOnly]
		[SerializeField]
		private int _referenceCount;

		private SplashRenderTexture _splashRenderTexture;

		private List<ISplashGraphic> _graphics = new List<ISplashGraphic>();
		private Vector2 _cachedRectSize;
		private WaitForSeconds _waitForSecondsCache = new WaitForSeconds(1);

		public Camera Cam => _splashCamera.Cam;

		private void Start()
		{
			UpdateRenderTexture();
		}

		public void OnUseStart()
		{
			_referenceCount++;

			OnGraphics();
		}

		public void OnUseEnd()
		{
			// Clamped at zero so an extra OnUseEnd cannot push the count negative and swallow a
			// later OnUseStart.
			_referenceCount = Math.Max(0, _referenceCount - 1);

			if (_referenceCount > 0)
			{
				return;
			}

			OffGraphics();
		}

		private void OnGraphics()
		{
			_splashCamera.On();

			foreach (var splashLight in _splashLights)
			{
				splashLight.On();
			}
			_splashRawImage.On();
		}

		private void OffGraphics()
		{
			_splashCamera.Off();

			foreach (var light in _splashLights)
			{
				light.Off();
			}
			_splashRawImage.Off();
		}

		private void UpdateRenderTexture()
		{
			var rect = _splashRawImage.RectTransform.rect;

			_cachedRectSize.x = rect.width;
			_cachedRectSize.y = rect.height;

			var oldRenderTexture = _splashRenderTexture;

			// The size is truncated to whole pixels, so 1079.6 becomes 1079. The old texture is
			// disposed only after both the camera and the image point at the new one.
			_splashRenderTexture = new SplashRenderTexture((int)_cachedRectSize.x, (int)_cachedRectSize.y);

			_splashCamera.SetRenderTexture(_splashRenderTexture.Tex);
			_splashRawImage.SetRenderTexture(_splashRenderTexture.Tex);

			if (oldRenderTexture == null)
			{
				return;
			}
			oldRenderTexture.Dispose();
		}

		private void OnEnable()
		{
			StartCoroutine(CheckSizeEnumerate());
		}

		private IEnumerator CheckSizeEnumerate()
		{
			while (enabled)
			{
				// Waits without resizing while nothing uses the graphics or the raw image has not
				// yet cached its component in Awake.
				if (_referenceCount <= 0
					|| !_splashRawImage.Awaked)
				{
					yield return _waitForSecondsCache;
					continue;
				}

				// A one-pixel tolerance keeps fractional layout changes from rebuilding the
				// texture.
				if (Math.Abs(_cachedRectSize.x - _splashRawImage.RectTransform.rect.width) > 1
					|| Math.Abs(_cachedRectSize.y - _splashRawImage.RectTransform.rect.height) > 1)
				{
					UpdateRenderTexture();
				}

				yield return _waitForSecondsCache;
			}
		}

		private void OnDestroy()
		{
			if (_splashRenderTexture != null)
			{
				_splashRenderTexture.Dispose();
			}
		}
	}
}
