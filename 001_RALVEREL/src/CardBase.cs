/*
 * A UI card component that stores one card's value, suit, number and category and draws it on a
 * single large image. SetCard decodes the value through CardDefine, and Show activates the object,
 * applies angle and scale, optionally moves to another transform, sizes the image and picks the
 * front or back sprite. ClearStageEnd hides the card, stops its tweens and resets the image and
 * card data. Sprites come from the shared atlas manager singleton.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	using Util;

	public class CardBase : UIMonoBehaviour
	{
		[SerializeField] protected Image _imageLargeCard;

		[SerializeField] protected bool _is_seat_card;

		[SerializeField] protected float _posYDefault;
		[SerializeField] protected float _posYHighlighted = 10;

		protected int _cardIndex = -1;

		protected ushort _cardValue;
		protected CardDefine.Suit _suit = CardDefine.Suit.None;
		protected CardDefine.Number _number = CardDefine.Number.None;
		protected CardDefine.Category _category = CardDefine.Category.Basic;
		
		public bool IsBackCard()
		{
			// A card counts as a back card only when both number and suit decode to Back.
			return CardDefine.Number.Back == _number
				&& CardDefine.Suit.Back == _suit;
		}

		public virtual void ClearStageEnd()
		{
			gameObject.SetActive(false);

			// Tweens are killed before the color, position and rotation reset, so a running tween
			// cannot overwrite the reset values.
			_imageLargeCard.DOKill();
			_imageLargeCard.transform.DOKill();
			_imageLargeCard.color = Color.white;
			_imageLargeCard.transform.localPosition = Vector3.zero;
			_imageLargeCard.transform.localRotation = Quaternion.Euler(Vector3.zero);

			_cardIndex = -1;
			_cardValue = 52;
			_suit = CardDefine.Suit.None;
			_number = CardDefine.Number.None;
			_category = CardDefine.Category.Basic;
		}

		/// <summary>
		/// Only stores data; the sprite changes when UpdateSprite_Front, UpdateSprite_Back or Show
		/// runs afterward.
		/// </summary>
		public void SetCard(int cardIndex_, ushort cardValue_, CardDefine.Category category)
		{
			_cardIndex = cardIndex_;
			_cardValue = cardValue_;
			_number = CardDefine.GetCardNumber(cardValue_);
			_suit = CardDefine.GetCardSuit(cardValue_);
			_category = category;
		}

		public void SetColor(CardDefine.ColorType colorType)
		{
			// Returns unchanged when no image is assigned; every color type other than Grey gives
			// white.
			if (!_imageLargeCard.IsAssigned())
			{
				return;
			}
			if (CardDefine.ColorType.Grey == colorType)
			{
				_imageLargeCard.color = CardDefine.ColorGreyScale;
				return;
			}
			_imageLargeCard.color = Color.white;
		}

		public void UpdateSprite_Front()
		{
			// The sprite name is built from the stored suit, number and category, so SetCard must
			// run first.
			_imageLargeCard.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(CardDefine.GetCardFrontImageFileName(_suit, _number, _category));
		}

		public void UpdateSprite_Back()
		{
			_imageLargeCard.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite("back");
		}
		public void Hide()
		{
			gameObject.SetActive(false);
		}

		public virtual void Show(bool showBack_, Vector3 angle_, Vector3 scale_, Transform tranform_ = null)
		{
			gameObject.SetActive(true);
			_imageLargeCard.transform.localEulerAngles = angle_;
			gameObject.transform.localScale = scale_;

			// With no transform the size stays 62 by 85; with one, the card takes its position but
			// keeps its own z, and the size becomes this object's sizeDelta.
			Vector2 size = new Vector2(62f, 85f);
			if (null != tranform_)
			{
				var position = tranform_.position;
				position.z = transform.position.z;
				transform.position = position;
				size = rectTransform.sizeDelta;
			}
			
			if (_is_seat_card)
			{
				_imageLargeCard.rectTransform.sizeDelta = size;
			}
            else
            {
				_imageLargeCard.rectTransform.sizeDelta = rectTransform.rect.size;
			}

			// showBack_ forces the back even for a face card, while back-card data always shows
			// the back.
			if (showBack_ || IsBackCard())
			{
				UpdateSprite_Back();
			}
			else
			{
				UpdateSprite_Front();
			}
		}
	}
}
