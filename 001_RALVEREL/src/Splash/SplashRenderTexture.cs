/*
 * Owns one 2D ARGB32 render texture with a 16-bit depth buffer, point filtering and no mipmaps,
 * sized in whole pixels. Dispose releases it and leaves Tex null.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

namespace RALVEREL.Splash
{
	public class SplashRenderTexture : IDisposable
	{
		public RenderTexture Tex;

		public SplashRenderTexture(int width, int height)
		{
			Tex = new RenderTexture(width, height, 16, RenderTextureFormat.ARGB32)
			{
				filterMode = FilterMode.Point,
				wrapMode = TextureWrapMode.Clamp,
				dimension = TextureDimension.Tex2D,
				useMipMap = false,
				autoGenerateMips = false,
			};
		}
		public void Dispose()
		{
			Tex.Release();
			Tex.DiscardContents();
			Tex = null;
		}
	}
}
