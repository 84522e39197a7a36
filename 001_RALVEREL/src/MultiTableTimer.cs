/*
 * Drives a countdown slider and a seconds label for a multi-table turn timer. PlayTimer fixes an
 * end time from the server's remaining seconds. FixedUpdate then refreshes the gauge, the text and
 * a short-lived turn notice through DpTimer until the object is disabled, which resets the timer
 * type to none and stops the updates.
 */
namespace RALVEREL
{
	using UnityEngine;
	using UnityEngine.UI;

	public class MultiTableTimer : MonoBehaviour 
	{
		[SerializeField] private Slider _slider;
		[SerializeField] private Image	_slider_img;
		[SerializeField] private Text	_textTime;
		[SerializeField] private GameObject _goTurnNotice;

		private float		_total_secs;
		private System.DateTime	_end_time;
		private System.DateTime _notice_show_end;

		_e_time _time_type;

		private void OnDisable() 
		{
			_time_type = _e_time.none;
		}

		public void PlayTimer(gcs_base._s_timer timer_, _e_time type_)
		{
			if(!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
				// A timer whose remaining seconds equal its total has just started, so the turn
				// notice shows for five seconds.
				if(timer_.total_secs == timer_.remain_secs)
				{
					_goTurnNotice.SetActive(true);
					_notice_show_end = System.DateTime.Now.AddSeconds( 5 );
				}
			}

			_slider_img.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("Load", type_ == _e_time.turn_time_bank ? "ggi_MultiGauge2" : "ggi_MultiGauge");

			// Repeated calls with the same type keep the running countdown; only a change of type
			// restarts it.
			if(_time_type != type_)
			{
				_total_secs = timer_.total_secs;
				_end_time = System.DateTime.Now.AddSeconds( GlobalTimeManager.GetSVRemainSecsByTimer(timer_) );
			}

			_time_type = type_;
			DpTimer(true);
		}

		void DpTimer(bool init_)
		{
			int v;

			v = GetRemainSecs();
			if(_goTurnNotice.activeSelf)
			{
				if(System.DateTime.Now >= _notice_show_end)
				{
					_goTurnNotice.SetActive(false);
				}
			}

			UpdateGauge();

			UpdateLeftTimeText(v);
		}

		private void FixedUpdate() 
		{
			if(_e_time.none == _time_type)
			{
				return;
			}

			DpTimer(false);
		}

		void UpdateGauge()
		{
			if(null == _slider)
			{
				return;
			}
					
			// Fraction of the total still left, clamped to 0..1: 15 s left of 30 gives 0.5.
			float remainRatio = (float)(_end_time - System.DateTime.Now).TotalMilliseconds / (_total_secs * 1000.0f);
			remainRatio = Mathf.Min(remainRatio, 1.0f);
			remainRatio = Mathf.Max(remainRatio, 0.0f);

			_slider.value = remainRatio;
		}

		int GetRemainSecs()
		{
			// Adding 999 ms rounds the remaining time up to whole seconds: 2.3 s left shows 3, and
			// 0 appears only once the end time has passed.
			System.DateTime adjustedEnd = _end_time.AddMilliseconds(999);

			if(adjustedEnd <= System.DateTime.Now)
			{
				return 0;
			}

			return (int)(adjustedEnd - System.DateTime.Now).TotalSeconds;
		}

		void UpdateLeftTimeText(int remain_secs_)
		{
			if(null == _textTime)
			{
				return;
			}
			_textTime.text = System.Convert.ToString(remain_secs_); 
		}	
	}
}
