/*
 * Drives one card image: it sets the sprite and colour, greys it out, and slides it on a
 * 0.2-second tween between two serialized Y offsets. Clear and ClearHighlight reset the image. The
 * DOTweenAnimation on the same object is fetched lazily, cached, rewound by Clear and played by
 * DoPlayMove.
 */
using DG.Tweening;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class RITCommunityCard : UIMonoBehaviour
	{
		[SerializeField]
		private Image _image;

		[SerializeField]
		private float _posYHighlighted;
		[SerializeField]
		private float _posYDefault;

		private DOTweenAnimation _doTweenAnimation;
		/// <summary>
		/// Calls GetComponent only while the cached field is null, so later reads reuse the found
		/// component.
		/// </summary>
		private DOTweenAnimation DoTweenAnimation
		{
			get
			{
				if (_doTweenAnimation == null)
				{
					_doTweenAnimation = GetComponent<DOTweenAnimation>();
				}

				return _doTweenAnimation;
			}
		}

		public void Clear()
		{
			// Running tweens on the transform are killed first so they cannot move the image away
			// from zero after the reset.
			_image.transform.DOKill();
			_image.transform.localPosition = Vector3.zero;
			_image.color = Color.white;

			gameObject.SetActive(false);

			DoTweenAnimation.DORewind();
		}

		public void SetGreyColor(bool isGrey)
		{
			_image.color = isGrey ? CardDefine.ColorGreyScale : Color.white;
		}

		public void ClearHighlight()
		{
			_image.transform.DOKill();
			_image.transform.localPosition = Vector3.zero;
			_image.color = Color.white;
		}

		public Tweener DoHighlight(bool isSelect, bool isMove)
		{
			// Returns null when activeSelf is false, so callers must accept a null Tweener.
			if (!activeSelf) return null;

			SetGreyColor(!isSelect);

			_image.DOKill();

			// Without movement the image snaps to zero and no tween is returned.
			if (!isMove)
			{
				_image.transform.localPosition = Vector3.zero;
				return null;
			}

			// A selected card moves to _posYHighlighted and any other card to _posYDefault.
			return _image.transform.DOLocalMoveY(isSelect ? _posYHighlighted : _posYDefault, 0.2f);
		}

		public void DoPlayMove()
		{
			DoTweenAnimation.DOPlay();
		}

		public void SetCard(Sprite sprite, Color color)
		{
			_image.sprite = sprite;
			_image.color = color;
		}
	}
}
