/*
 * Horizontal scroll rect whose arrow buttons tween it to either end with DOTween, and which hides
 * each button when the view is near that end.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL.Splash
{
	/// <summary>
	/// DOTween에서 스크롤 할수 있는 Scroll Rect 입니다.
	/// 가로 스크롤만을 지원합니다.
	/// </summary>
	public class TweenableScrollRect_Horizontal : ScrollRect
	{
		[SerializeField]
		private float buttonVisibleThreshold = 0.1f;

		[SerializeField]
		private Button buttonToLeft, buttonToRight;

		protected override void Awake()
		{
			base.Awake();

			buttonToLeft.onClick.AddListener(OnClickButtonLeft);
			buttonToRight.onClick.AddListener(OnClickButtonRight);

			onValueChanged.AddListener(OnValueChanged);
		}

		protected override void Start()
		{
			base.Start();

			// Invoking once at start sets the buttons for the initial position before any
			// scrolling happens.
			onValueChanged?.Invoke(normalizedPosition);
		}

		private void OnClickButtonLeft()
		{
			this.DOHorizontalNormalizedPos(0, 0.2f);
		}

		private void OnClickButtonRight()
		{
			this.DOHorizontalNormalizedPos(1, 0.2f);
		}

		public override void OnBeginDrag(PointerEventData eventData)
		{
			base.OnBeginDrag(eventData);

			// A running button tween is killed so it does not fight the user's drag.
			this.DOKill();
		}

		protected override void OnDisable()
		{
			base.OnDisable();

			this.DOKill();
		}

		private void OnValueChanged(Vector2 vector2)
		{
			// With the default threshold of 0.1, x = 0.05 hides the left button and shows the
			// right one, and x = 0.5 shows both. At x = 0.95 the left button shows and the right
			// one hides. The activeSelf checks avoid redundant SetActive calls.
			if (vector2.x < buttonVisibleThreshold)
			{
				if (buttonToLeft.gameObject.activeSelf)
				{
					buttonToLeft.gameObject.SetActive(false);
				}
			}
			else
			{
				if (!buttonToLeft.gameObject.activeSelf)
				{
					buttonToLeft.gameObject.SetActive(true);
				}
			}
			if (vector2.x > 1 - buttonVisibleThreshold)
			{
				if (buttonToRight.gameObject.activeSelf)
				{
					buttonToRight.gameObject.SetActive(false);
				}
			}
			else
			{
				if (!buttonToRight.gameObject.activeSelf)
				{
					buttonToRight.gameObject.SetActive(true);
				}
			}
		}
	}
}
