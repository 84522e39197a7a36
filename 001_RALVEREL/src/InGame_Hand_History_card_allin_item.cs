/*
 * Shows all-in hole cards with win probabilities, switching between a single-board panel and a
 * double-board panel with different heights. Each probability pair carries display text and a
 * result code that maps to a theme color.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using RALVEREL;

public class InGame_Hand_History_card_allin_item : UIMonoBehaviour
{
	[SerializeField] private Image[] _cards_img;

	[Header("Single Board")]
	[SerializeField] private GameObject _probObj;
	[SerializeField] private Text _prob_text;
	[SerializeField] private float sizeSingle;

	[Header("Double Board")]
	[SerializeField] private GameObject _probDBObj;
	[SerializeField] private Text[] _prob_db_texts;
	[SerializeField] private float sizeDouble;

	public void ShowInfo(List<ushort> cards, List<Pair<string, int>> probs, bool doubleBoard)
	{
		UIUtil.SetSizeDeltaY(rectTransform, doubleBoard ? sizeDouble : sizeSingle);
		
		// Images beyond the card count are disabled, so fewer cards leave the trailing slots
		// empty.
		for (int i = 0; i < _cards_img.Length; ++i)
		{
			bool enable = false;
			if (i < cards.Count)
			{
				var card = new Card(cards[i]);
				_cards_img[i].sprite = SpriteAtlasUGUIManager.Instance.GetCardSprite(card.ToHHImageFileName());
				enable = true;
			}
			_cards_img[i].enabled = enable;
		}

		_probObj.SetActive(!doubleBoard);
		_probDBObj.SetActive(doubleBoard);

		if(doubleBoard)
		{
			// One text per probability pair, so probs must not outnumber _prob_db_texts.
			for (int i = 0, len = probs.Count; i < len; ++i)
			{
				_prob_db_texts[i].text = probs[i].First;
				_prob_db_texts[i].color = GetProbColor(probs[i].Second);
			}
		}
		else
		{
			// A single board reads only the first pair, so probs needs at least one entry.
			_prob_text.text = probs[0].First;
			_prob_text.color = GetProbColor(probs[0].Second);
		}
	}

	private Color GetProbColor(int winType)
	{
		switch (winType)
		{
			// Unknown result codes fall through to the draw color.
			default:
			case (int)RALVEREL.ePositiveNegativeDraw.Draw:
                return Theme.SOColor.HandHistoryDraw;

			case (int)RALVEREL.ePositiveNegativeDraw.Positive:
                return Theme.SOColor.HandHistoryPlus;

			case (int)RALVEREL.ePositiveNegativeDraw.Negative:
                return Theme.SOColor.HandHistoryMinus;
		}
	}
}
