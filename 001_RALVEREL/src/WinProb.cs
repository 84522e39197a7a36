/*
 * Displays win probabilities for valid entries only. One valid entry uses the single text, two or
 * more fill the multi texts in order, and with none everything stays hidden.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class WinProb : MonoBehaviour
	{
		[Header("Single")]
		[SerializeField] private GameObject _singleTextObj;

		[SerializeField] private Text _singleText;

		[Header("Multi")]
		[SerializeField] private GameObject[] _objs;

		[SerializeField] private Text[] _texts;

		public void Display(PlayerWinProb[] winProbs)
		{
			if(winProbs == null)
			{
				return ;
			}
			var validWinProbs = winProbs.Where(x => x.isValidWinProb).ToList();
			
			_singleTextObj.SetActive(false);
			foreach(var item in _objs)
			{
				item.SetActive(false);
			}
			if(validWinProbs.Count == 0)
			{	
				return;
			}
			if(validWinProbs.Count == 1)
			{
				if(_singleTextObj.IsAssigned() && _singleText.IsAssigned())
				{
					_singleTextObj.SetActive(true);
					SetText(_singleText, validWinProbs[0]);
				}
				return ;
			}

			// Entries beyond the text count are dropped. _objs is indexed in step with _texts.
			for(int i = 0, count = Math.Min(_texts.Length, validWinProbs.Count); i < count; ++i)
			{
				if(_objs[i].IsAssigned() && _texts[i].IsAssigned())
				{
					_objs[i].SetActive(true);
					SetText(_texts[i], validWinProbs[i]);
				}
			}
		}

		private void SetText(Text text, PlayerWinProb winProb)
		{
			// winProb10k is in hundredths of a percent, so 1234 shows as 12.34%.
			text.text = $"{((float)winProb.winProb10k / 100).ToString()}%";
			// The colour follows the equity type, and any other type shows white.
			switch(winProb.type)
			{
				case EEquityType.Win :
				text.color = Theme.Color.EQUITY_WIN_COLOR;
				break ;

				case EEquityType.Loss :
				text.color = Theme.Color.EQUITY_LOSS_COLOR;
				break ;

				case EEquityType.Tie :
				text.color = Theme.Color.EQUITY_TIE_COLOR;
				break ;

				default :
				text.color = Color.white;
				break ;
			}
		}
		//==============================================================================
	}
}
