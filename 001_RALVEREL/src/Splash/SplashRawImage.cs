/*
 * Raw image that shows the splash render texture. It stays fully transparent from Awake until a
 * texture is assigned, then is tinted white so the texture shows in its own colours.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시 그래픽을 출력하는 Raw Image
	/// </summary>
	[RequireComponent(typeof(RawImage))]
	public class SplashRawImage : SplashGraphic<RawImage>, IDisplayRenderTexture
	{
		public RectTransform RectTransform => _component.rectTransform;

		protected override void Awake()
		{
			base.Awake();

			_component.color = Color.clear;
		}

		public void SetRenderTexture(RenderTexture renderTexture)
		{
			_component.texture = renderTexture;

			_component.color = Color.white;
		}
	}
}
