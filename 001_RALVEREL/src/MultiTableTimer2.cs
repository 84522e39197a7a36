/*
 * Plays a slider animation as a multi-table turn timer, tints it by timer type and flashes a turn
 * notice when a fresh timer starts. Disabling the object resets the type, so the next PlayTimer
 * restarts the animation.
 */
namespace RALVEREL
{

	using MPUIKIT;
	using System.Collections;
	using UnityEngine;
	public class MultiTableTimer2 : MonoBehaviour 
	{
		[SerializeField] private Animation _animation;
		[SerializeField] private MPImage _sliderImage;
		[SerializeField] private GameObject _turnNoticeGo;

		private _e_time _timeType;
		private AnimationState _animationState;

		private void Awake() 
		{
			_animationState = _animation["TimeSlider"];
		}

		private void OnDisable() 
		{
			_timeType = _e_time.none;
		}

		public void PlayTimer(gcs_base._s_timer timer_, _e_time type_)
		{
			if(!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
				// Cancels any notice coroutine left from an earlier activation before a new one
				// may start.
				StopAllCoroutines(); 
				if(timer_.total_secs == timer_.remain_secs)
				{
					StartCoroutine(ShowTurnNotice(5));
				}
			}

			ColorTableObject.GradientColor ColorType = _e_time.turn_time_bank == type_
				? ColorTableObject.GradientColor.TimeBankSlider
				: ColorTableObject.GradientColor.TimeSlider;
			_sliderImage.GradientEffect = ModuleGameType.ToGradientEffect(ColorType);

			if(_timeType != type_)
			{
				var totalSecs = GlobalTimeManager.GetSVRemainSecsByTimer(timer_) ;
				// Speed scales with the server's remaining seconds: 20 s gives 0.2, so four
				// seconds of clip stretch over the whole 20.
				_animationState.speed = 4.0f / totalSecs;

				_animation.Rewind();
				_animation.Play();

				_timeType = type_;
			}		
		}

		private IEnumerator ShowTurnNotice(int sec)
		{
			_turnNoticeGo.SetActive(true);
			yield return new WaitForSeconds(sec);
			_turnNoticeGo.SetActive(false);
		}
	}
}
