/*
 * Resizes a RectTransform toward a given Vector2 by the chosen match mode, then scales the result
 * by ratio. Every mode except Both keeps the rect's current aspect ratio.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// RectTransform의 크기를 지정된 Vector2에 맞추는 컴포넌트
	/// </summary>
	public class UIMatchVector2Behaviour : MonoBehaviour
	{
		[SerializeField]
		private RectTransform rectTransform;
		[SerializeField]
		private EMatchSizeType matchCanvasType = EMatchSizeType.Bigger;
		[SerializeField]
		private float ratio = 1;

		public void Match(Vector2 vector2)
		{
			// Example with a 200×100 rect and (400, 300): Width gives 400×200 and Height gives
			// 600×300. Bigger picks Width here because x is not less than y.
			switch (matchCanvasType)
			{
				case EMatchSizeType.Width:
					rectTransform.sizeDelta = Util.GetSizeUIMatchWithVector2Width(rectTransform, vector2, ratio);
					break;
				case EMatchSizeType.Height:
					rectTransform.sizeDelta = Util.GetSizeUIMatchWithVector2Height(rectTransform, vector2, ratio);
					break;
				case EMatchSizeType.Bigger:
					rectTransform.sizeDelta = Util.GetSizeUIMatchWithVector2Bigger(rectTransform, vector2, ratio);
					break;
				case EMatchSizeType.Smaller:
					rectTransform.sizeDelta = Util.GetSizeUIMatchWithVector2Smaller(rectTransform, vector2, ratio);
					break;
				case EMatchSizeType.Both:
					rectTransform.sizeDelta = Util.GetSizeUIMatchWithVector2Both(rectTransform, vector2, ratio);
					break;
			}
		}
	}
}
