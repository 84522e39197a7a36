/*
 * Shows a countdown as a radial fill and a seconds label, refreshed every FixedUpdate.
 * PlayFillCircleTimer sets the deadline only while the object is inactive, so calls made while it
 * runs change only the total.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
public class FillCircleTimer : MonoBehaviour
{
	[SerializeField] private Image  _imageRadialSlider	= null;
	[SerializeField] private Text   _textLeftTime		= null;
	[SerializeField] private GameObject _goTurnNotice	= null;

	DateTime	_sv_time_end			= DateTime.Now;
	ushort		_total_secs				= 0;
	DateTime	_notice_show_end;

    public void PlayFillCircleTimer(gcs_base._s_timer timer_) 
	{
		_total_secs = timer_.total_secs;

		if (false == gameObject.activeSelf)
		{
			gameObject.SetActive(true );

			_sv_time_end = DateTime.Now;
			// Deadline = now + the server's remaining seconds + 400 ms.
			_sv_time_end = _sv_time_end.AddSeconds(GlobalTimeManager.GetSVRemainSecsByTimer(timer_));
			_sv_time_end = _sv_time_end.AddMilliseconds(400);

			// Full remaining time marks a fresh turn, so the notice shows for 5 seconds until
			// DpTimer hides it.
			if (timer_.total_secs == timer_.remain_secs)
			{
				_goTurnNotice.SetActive(true);
				_notice_show_end = DateTime.Now.AddSeconds(5);
			}
        }
        DpTimer();
    }
    private int get_remain_secs()
    {
		int secs = GlobalTimeManager.GetSVRemainSecs(DateTime.Now, _sv_time_end);

		// Clamped to the total, so 15 left of 30 gives a fill of 0.5 in UpdateGauge.
		return Math.Min(secs, _total_secs);
	}
    private void DpTimer()
    {
		if (_goTurnNotice.activeSelf && DateTime.Now >= _notice_show_end)
		{
			_goTurnNotice.SetActive(false);
		}

		UpdateGauge();
		UpdateLeftTimeText();
    }
    private void FixedUpdate()
    {
		DpTimer();
    }

    private void UpdateGauge()
	{
		float fTime = get_remain_secs();
		
		float rate	= fTime / _total_secs;
		_imageRadialSlider.fillAmount = rate;
	}

	private void UpdateLeftTimeText() 
	{
		var display_integer	= get_remain_secs();

		if (_textLeftTime != null) 
		{
			_textLeftTime.text	= display_integer.ToString();
		}
	}
}
}
