/*
 * Draws a countdown ring on the open button. InitTimer stores the timer and its deadline, and
 * LateUpdate then redraws the ring every frame until OnDisable clears the timer. Above half time
 * remaining, the first image shows; otherwise the second one does. The visible image's fill equals
 * the remaining fraction. OnTimeOver fires on every redraw where the fraction is zero or less.
 */
namespace RALVEREL
{
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.Events;

	public class GGSqueezeOpenBtn : MonoBehaviour
    {
		[SerializeField]
		Image[] _img_timers;
		[SerializeField]
		Text _text_open;

		public UnityEvent OnTimeOver;

		System.DateTime _sv_timer;
		gcs_base._s_timer _timer;

		void Start()
		{
			ResetTimer();
		}

		void ResetTimer()
		{
			_img_timers[0].gameObject.SetActive(true);
			_img_timers[1].gameObject.SetActive(false);

			_img_timers[0].fillAmount = 1.0f;
		}

		void OnEnable()
        {
			ResetTimer();
		}

		void OnDisable()
        {
			// Clearing the timer stops the LateUpdate redraws; after the object is re-enabled,
			// InitTimer must be called again.
			_timer = null;
        }

		public void InitTimer(gcs_base._s_timer timer_)
        {
			_timer = timer_;
			_sv_timer = GlobalTimeManager.GetSVDeadLine(timer_);

			SetCurImage();
		}

		void SetCurImage()
        {
			bool isRed = true;
			float percents = GlobalTimeManager.GetRemainPercents(_sv_timer, _timer.remain_secs);

			// For example, 0.6 shows the first image filled to 0.6, and 0.4 shows the second image
			// filled to 0.4.
			if (0.5f < percents)
				isRed = false;

			if (!isRed != _img_timers[0].gameObject.activeSelf)
				_img_timers[0].gameObject.SetActive(!isRed);

			if (isRed != _img_timers[1].gameObject.activeSelf)
				_img_timers[1].gameObject.SetActive(isRed);

			_img_timers[(isRed ? 1 : 0)].fillAmount = percents;

			if ((0 >= percents) && null != OnTimeOver)
            {
				OnTimeOver.Invoke();
            }
		}

		void LateUpdate()
        {
			if (null == _timer) return;

			SetCurImage();
		}

		public void OnButtonNormal()
        {
			_text_open.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, 16);
		}

		public void OnButtonHighted()
        {
			_text_open.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, 16);
		}

		/// <summary>
		/// Pressing lowers the label to y -1; the normal and highlighted states restore it to y 16.
		/// </summary>
		public void OnButtonPressed()
        {
			_text_open.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.5f, -1);
		}
	}
}
