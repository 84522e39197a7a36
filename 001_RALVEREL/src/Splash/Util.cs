/*
 * Static helpers that compute sprite scales to fit an orthographic camera's view, RectTransform
 * sizes to fit a Vector2, and in-place shuffles for lists and arrays. The screen helpers measure
 * the view through the viewport's top-right corner. The Bigger, Smaller and Preferred variants
 * only choose between the width fit and the height fit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL.Splash
{
	public static class Util
	{
		public static float GetScreenToWorldHeight(Camera camera)
		{
			// Doubles the world y of the viewport's top-right corner, which equals the visible
			// height when the camera is centred on y = 0.
			return camera.ViewportToWorldPoint(Vector2.one).y * 2;
		}

		public static float GetScreenToWorldWidth(Camera camera)
		{
			return camera.ViewportToWorldPoint(Vector2.one).x * 2;
		}

		public static Vector3 GetScaleMatchWithScreenBigger(Transform target, Sprite sprite, Camera orthographicCamera, float ratio = 1)
		{
			var point = orthographicCamera.ViewportToWorldPoint(Vector2.one);

			// When the corner's x exceeds its y, as in a landscape view, the width is matched;
			// square and portrait views match height.
			if (point.x > point.y)
			{
				return GetScaleMatchWithScreenWidth(target, sprite, orthographicCamera, ratio);
			}

			return GetScaleMatchWithScreenHeight(target, sprite, orthographicCamera, ratio);
		}

		public static Vector3 GetScaleMatchWithScreenSmaller(Transform target, Sprite sprite, Camera orthographicCamera, float ratio = 1)
		{
			var point = orthographicCamera.ViewportToWorldPoint(Vector2.one);

			if (point.x < point.y)
			{
				return GetScaleMatchWithScreenWidth(target, sprite, orthographicCamera, ratio);
			}

			return GetScaleMatchWithScreenHeight(target, sprite, orthographicCamera, ratio);
		}

		public static Vector3 GetScaleMatchWithScreenPreferred(Transform target, Sprite sprite, Camera orthographicCamera, float ratio = 1)
		{
			var worldWidth = GetScreenToWorldWidth(orthographicCamera);
			var worldHeight = GetScreenToWorldHeight(orthographicCamera);
			var spriteWidth = sprite.rect.width;
			var spriteHeight = sprite.rect.height;

			// Zero height in either the view or the sprite returns a zero scale before any aspect
			// ratio is taken.
			if (worldHeight == 0
				|| spriteHeight == 0)
			{
				return Vector3.zero;
			}

			var screenValue = MathExtensions.SafeDivide(worldWidth, worldHeight);
			var spriteValue = MathExtensions.SafeDivide(spriteWidth, spriteHeight);

			// A view wider in aspect than the sprite fits the width: a 16:9 view (1.78) with a
			// square sprite (1.0) matches width and overflows vertically. Otherwise the height is
			// fitted, so with ratio 1 the sprite covers the view on both axes.
			return screenValue > spriteValue
				? GetScaleMatchWithScreenWidth(target, sprite, orthographicCamera, ratio)
				: GetScaleMatchWithScreenHeight(target, sprite, orthographicCamera, ratio);
		}

		public static Vector3 GetScaleMatchWithScreenWidth(Transform target, Sprite sprite, Camera orthographicCamera, float ratio = 1)
		{
			// Target world width over sprite world width, multiplied by local over lossy scale to
			// cancel the parent's scale. For example, a 10-unit view at 100 pixels per unit with a
			// 500-pixel sprite and no parent scale gives 10 × 100 / 500 = 2. The uniform result
			// keeps the sprite's aspect.
			var width = target.localScale.x * GetScreenToWorldWidth(orthographicCamera) * sprite.pixelsPerUnit * ratio;
			var p0 = MathExtensions.SafeDivide(width, sprite.rect.width);
			var p1 = MathExtensions.SafeDivide(p0, target.lossyScale.x);

			return Vector3.one * p1;
		}

		public static Vector3 GetScaleMatchWithScreenHeight(Transform target, Sprite sprite, Camera orthographicCamera, float ratio = 1)
		{
			var height = target.localScale.y * GetScreenToWorldHeight(orthographicCamera) * sprite.pixelsPerUnit * ratio;
			var p0 = MathExtensions.SafeDivide(height, sprite.rect.height);
			var p1 = MathExtensions.SafeDivide(p0, target.lossyScale.y);

			return Vector3.one * p1;
		}

		public static Vector3 GetScaleMatchWithScreenSize(Transform target, Sprite sprite, Camera orthographicCamera, float ratio = 1)
		{
			var width = target.localScale.x * GetScreenToWorldWidth(orthographicCamera) * sprite.pixelsPerUnit * ratio;
			var height = target.localScale.y * GetScreenToWorldHeight(orthographicCamera) * sprite.pixelsPerUnit * ratio;

			// Each axis is fitted on its own, so the sprite fills the view exactly and may
			// stretch; z stays 1.
			var wScale = MathExtensions.SafeDivide(width, sprite.rect.width * target.lossyScale.x);
			var hScale = MathExtensions.SafeDivide(height, sprite.rect.height * target.lossyScale.y);

			return new Vector3(wScale, hScale, 1);
		}

		public static Vector2 GetSizeUIMatchWithVector2Width(RectTransform target, Vector2 vector2, float ratio = 1)
		{
			var size = target.sizeDelta;

			// Width becomes vector2.x and height follows the rect's current aspect, then ratio
			// scales both.
			return new Vector2(vector2.x, MathExtensions.SafeDivide(size.y * vector2.x, size.x)) * ratio;
		}

		public static Vector2 GetSizeUIMatchWithVector2Height(RectTransform target, Vector2 vector2, float ratio = 1)
		{
			var size = target.sizeDelta;

			return new Vector2(MathExtensions.SafeDivide(size.x * vector2.y, size.y), vector2.y) * ratio;
		}

		public static Vector2 GetSizeUIMatchWithVector2Bigger(RectTransform target, Vector2 vector2, float ratio = 1)
		{
			// Matches the larger component of vector2: a taller target fits height, otherwise
			// width is fitted.
			if (vector2.x < vector2.y)
			{
				return GetSizeUIMatchWithVector2Height(target, vector2, ratio);
			}

			return GetSizeUIMatchWithVector2Width(target, vector2, ratio);
		}

		public static Vector2 GetSizeUIMatchWithVector2Smaller(RectTransform target, Vector2 vector2, float ratio = 1)
		{
			if (vector2.x < vector2.y)
			{
				return GetSizeUIMatchWithVector2Width(target, vector2, ratio);
			}

			return GetSizeUIMatchWithVector2Height(target, vector2, ratio);
		}

		public static Vector2 GetSizeUIMatchWithVector2Both(RectTransform target, Vector2 vector2, float ratio = 1)
		{
			return vector2 * ratio;
		}

		/// <summary>
		/// 리스트 항목을 임의로 섞습니다.
		/// </summary>
		public static void Shuffle<T>(this List<T> list, int shuffleCount = 3)
		{
			var cnt = list.Count;

			// At least one pass is made; an empty collection does no swaps.
			shuffleCount = Math.Max(shuffleCount, 1);

			for (var a = 0; a < shuffleCount; a++)
			{
				for (var i = 0; i < cnt; i++)
				{
					// Each position swaps with a random index in [0, cnt), since the int
					// overload's upper bound is exclusive.
					var r = UnityEngine.Random.Range(0, cnt);

					if (r != i)
					{
						var tmp = list[r];
						list[r] = list[i];
						list[i] = tmp;
					}
				}
			}
		}

		/// <summary>
		/// 배열의 항목을 임의로 섞습니다.
		/// </summary>
		public static void Shuffle<T>(this T[] array, int shuffleCount = 3)
		{
			var cnt = array.Length;

			shuffleCount = Math.Max(shuffleCount, 1);

			for (var a = 0; a < shuffleCount; a++)
			{
				for (var i = 0; i < cnt; i++)
				{
					var r = UnityEngine.Random.Range(0, cnt);

					if (r != i)
					{
						var tmp = array[r];
						array[r] = array[i];
						array[i] = tmp;
					}
				}
			}
		}
	}
}
