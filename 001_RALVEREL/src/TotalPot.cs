/*
 * Shows the total pot text and places it at one of two serialized y positions, depending on
 * whether the board is doubled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class TotalPot : UIMonoBehaviour
	{
		[SerializeField] private Text _text = default;

		[SerializeField] private float _posYDefault = default;

		[SerializeField] private float _posYDoubleBoard = default;

		public void UpdatePosition(bool isDoubleBoard) {
			UIUtil.SetAnchoredPosY(rectTransform, isDoubleBoard ? _posYDoubleBoard : _posYDefault);
		}

		public void Show()
		{
			SetActive(true);
		}
		public void Hide()
		{
			SetActive(false);
		}

		public void SetText(IInGameChipDispData dispData)
		{
			// Formatting is left to dispData, with both flags passed as false.
			_text.text = dispData.GetString(_text, false, false);
		}


		public void Clear()
		{
			_text.text = string.Empty;
		}

	}
}
