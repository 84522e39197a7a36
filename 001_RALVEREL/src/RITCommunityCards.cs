/*
 * Groups a serialized array of card views. Clear, grey and highlight calls are forwarded to every
 * card, and the DOTweenAnimation on this object is rewound or played by id. DoHighlight offsets
 * each card index by holdCardCount to match it against the given positions.
 */
using System.Collections.Generic;

using DG.Tweening;

using UnityEngine;

namespace RALVEREL
{
	public class RITCommunityCards : UIMonoBehaviour
	{
		[SerializeField]
		private RITCommunityCard[] _cards;

		public RITCommunityCard[] Cards
		{
			get
			{
				return _cards;
			}
		}

		private DOTweenAnimation _doTweenAnimation;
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
			foreach (var card in _cards)
			{
				card.Clear();
			}

			gameObject.SetActive(false);

			DoTweenAnimation.DORewind();
		}

		public void SetGreyColorAll(bool isGrey)
		{
			foreach (var card in _cards)
			{
				card.SetGreyColor(isGrey);
			}
		}

		public void ClearHighlight()
		{
			foreach (var card in _cards)
			{
				card.ClearHighlight();
			}
		}

		/// <summary>
		/// Example: holdCardCount 2 and cardPoses {2, 4} select cards 0 and 2, which move to the
		/// highlighted Y. The rest are greyed and moved to the default Y. An empty cardPoses greys
		/// every card.
		/// </summary>
		public void DoHighlight(int holdCardCount, List<byte> cardPoses)
		{
			var isSelect = false;

			for (int i = 0, max = _cards.Length; i < max; i++)
			{
				// The flag is reset for each card so one match does not carry over to later cards.
				isSelect = false;

				foreach (var pos in cardPoses)
				{
					if (pos == i + holdCardCount)
					{
						isSelect = true;
					}
				}

				// isMove is always true here, so every card gets a move tween.
				_cards[i].DoHighlight(isSelect, true);
			}
		}

		public void DOPlayById(string id)
		{
			DoTweenAnimation.DOPlayById(id);
		}
	}
}
