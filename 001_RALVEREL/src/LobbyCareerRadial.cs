/*
 * Shows a win percentage as a radial fill, mapping 0 to 100 onto fillAmount 0 to 1, and rotates an
 * optional edge marker to the end of the fill.
 */
using UnityEngine;
using UnityEngine.UI;
namespace RALVEREL
{
    public class LobbyCareerRadial : MonoBehaviour
    {

        [SerializeField]
        private Image _imageRadialSlider;
        [SerializeField]
        private RectTransform _rtEdgeTimer;
        private          ushort _win_per = 0;
        private const float _max_per = 100;

        public void Win_Rate(ushort win_per_)
        {
            _win_per = win_per_;
            UpdateGauge();
        }
	
        private void RotateEdgeBall()
        {
            if (float.IsNaN(_imageRadialSlider.fillAmount))
                return;
		
            // A full fill gives 0°. For 25 %, fillAmount is 0.25, which gives -270° about Z.
            float fRot = (_imageRadialSlider.fillAmount - 1) * 360f;
		
            if (null != _rtEdgeTimer)
                _rtEdgeTimer.eulerAngles = new Vector3(0, 0, fRot);

        }

        private void UpdateGauge()
        {
            float percent = _win_per / _max_per;
            _imageRadialSlider.fillAmount = percent;
            RotateEdgeBall();
        }
    }
}
