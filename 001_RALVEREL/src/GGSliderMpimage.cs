/*
 * Mirrors a slider onto an MPImage fill, setting fillAmount to value divided by maxValue on each
 * change.
 */
using MPUIKIT;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class GGSliderMpimage : UIMonoBehaviour
	{
		[SerializeField] private Slider _slider;
		[SerializeField] private MPImage _mpImage;

		private void Awake()
		{
			_slider.onValueChanged.AddListener(OnChangeValue);
		}

		private void OnChangeValue(float value)
		{
			_mpImage.fillAmount = _slider.value / _slider.maxValue;
		}
	}
}
