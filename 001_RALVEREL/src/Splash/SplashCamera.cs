/*
 * Camera that renders splash graphics into the render texture handed to it by SetRenderTexture,
 * and clears to a transparent colour.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시 그래픽용 카메라
	/// </summary>
	[RequireComponent(typeof(Camera))]
	public class SplashCamera : SplashGraphic<Camera>, IDisplayRenderTexture
	{
		public Camera Cam => _component;
		protected override void Awake()
		{
			base.Awake();

			// A transparent clear colour keeps the texture's empty areas see-through wherever the
			// raw image shows it.
			_component.clearFlags = CameraClearFlags.SolidColor;
			_component.backgroundColor = Color.clear;
		}

		public void SetRenderTexture(RenderTexture renderTexture)
		{
			_component.targetTexture = renderTexture;
		}

		public void ReleaseRenderTexture()
		{
			_component.targetTexture.Release();
			Off();
		}
	}
}
