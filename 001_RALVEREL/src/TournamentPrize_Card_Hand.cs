/*
 * Draws one poker hand into a fixed row of card images. The first cardCount slots show the given
 * cards, or card backs where the list runs short; the remaining slots are hidden, and the row
 * spacing is chosen by card count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TournamentPrize_Card_Hand : MonoBehaviour
	{
		[SerializeField]
		private Image[] _card_image = null;
		[SerializeField]
		private float[] _space = null;
		[SerializeField]
		private HorizontalLayoutGroup _horizontalLayout = null;

		public void SetCardHand( int cardCount, List<ushort> card_, CardDefine.Category category )
		{
			for( int i = 0; i < _card_image.Length; ++i )
			{
				if( cardCount <= i )
					_card_image[ i ].gameObject.SetActive( false );
				else
				{
					if( !_card_image[ i ].gameObject.activeSelf )
						_card_image[ i ].gameObject.SetActive( true );

					CardDefine.Number cardNumber = CardDefine.Number.Back;
					CardDefine.Suit cardsSuit = CardDefine.Suit.Back;

					if( card_.Count > i )
					{
						cardNumber = CardDefine.GetCardNumber( card_[ i ] );
						cardsSuit = CardDefine.GetCardSuit( card_[ i ] );
					}

					// A Back number, which is also the default for a missing card, selects the
					// back image instead of a face.
					_card_image[ i ].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(
						 CardDefine.Number.Back == cardNumber ?
						 CardDefine.GetCardBackImageFileName() : CardDefine.GetCardFrontImageFileName( cardsSuit, cardNumber, category ) );
				}
			}
			// _space is indexed from two cards: 2 cards use _space[0], 4 use _space[2] and 6 use
			// _space[4], so it needs cardCount - 1 entries.
			_horizontalLayout.spacing = _space[ cardCount - 2 ];
		}
	}
}
