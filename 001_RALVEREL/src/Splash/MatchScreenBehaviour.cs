/*
 * Resizes the object's transform so its sprite fits the given camera's view. The scale math is
 * handed to Util according to the chosen match mode and ratio. Match has to be called from
 * outside, since nothing in this class calls it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 지정된 카메라에 스프라이트를 스크린의 사이즈에 맞추는 컴포넌트
	/// </summary>
	public class MatchScreenBehaviour : MonoBehaviour
	{
		[SerializeField]
		private SpriteRenderer spriteRenderer;
		[SerializeField]
		private EMatchSizeType matchScreenType = EMatchSizeType.Bigger;
		[SerializeField]
		private float ratio = 1;

		public void Match(Camera renderCamera)
		{
			// Each branch replaces localScale outright. The Util helpers divide out the parent's
			// share of the scale, so the result depends on the parent's scale rather than on any
			// scale already applied. A mode with no case leaves the scale untouched.
			switch (matchScreenType)
			{
				case EMatchSizeType.Width:
					transform.localScale = Util.GetScaleMatchWithScreenWidth(transform, spriteRenderer.sprite, renderCamera, ratio);
					break;
				case EMatchSizeType.Height:
					transform.localScale = Util.GetScaleMatchWithScreenHeight(transform, spriteRenderer.sprite, renderCamera, ratio);
					break;
				case EMatchSizeType.Bigger:
					transform.localScale = Util.GetScaleMatchWithScreenBigger(transform, spriteRenderer.sprite, renderCamera, ratio);
					break;
				case EMatchSizeType.Smaller:
					transform.localScale = Util.GetScaleMatchWithScreenSmaller(transform, spriteRenderer.sprite, renderCamera, ratio);
					break;
				case EMatchSizeType.Both:
					transform.localScale = Util.GetScaleMatchWithScreenSize(transform, spriteRenderer.sprite, renderCamera, ratio);
					break;
				case EMatchSizeType.Preferred:
					transform.localScale = Util.GetScaleMatchWithScreenPreferred(transform, spriteRenderer.sprite, renderCamera, ratio);
					break;
			}
		}
	}
}
