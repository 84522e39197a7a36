using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class GGSliderCircle : MonoBehaviour
	{
		[SerializeField]
		private Image           _imageRadialSlider;      // Radial 으로 차오르거나 내려갈 Image
		[SerializeField]
		private RectTransform   _rtEndBall;
		[SerializeField]
		private RectTransform   _rtEndBallBG;

		public void UpdateDisp(float amount_)
		{
			// NaN 일 때 처리
			if (float.IsNaN(amount_) == true)
			{
				amount_ = 0f;
			}

			// Clamps to the range 0 to 1. NaN has already been set to 0 above.
			if (0.0f > amount_)
			{
				_imageRadialSlider.fillAmount = 0f;
			}
			else if (1.0f < amount_)
			{
				_imageRadialSlider.fillAmount = 1f;
			}
			else
			{
				_imageRadialSlider.fillAmount = amount_;
			}

			// 점수 0은 fill 씨가 눈에 보인다.
			if (0.0f != _imageRadialSlider.fillAmount)
			{
				float circle_rotate_value = _imageRadialSlider.fillAmount * 360f;

				// 포물선운동 하는 것처럼 보이기 위해 기준의 0도 점을 반대로 한다.
				if (null != _rtEndBall)
				{ 
					// The ball turns the opposite way in world space while its background turns
					// forward in local space. For example, a fill of 0.25 gives -90 and 90
					// degrees.
					_rtEndBall.eulerAngles = new Vector3(0f, 0f, -circle_rotate_value);
				}

				if (null != _rtEndBallBG)
				{
					_rtEndBallBG.localEulerAngles = new Vector3(0f, 0f, circle_rotate_value);
				}
			}
		}
	}
}
