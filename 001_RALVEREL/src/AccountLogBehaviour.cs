/*
 * Unity UI component that holds references to a selected-entry text, a dropdown object, an origin
 * object and a scroll view; its clear, repaint and click handlers contain no statements.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class AccountLogBehaviour : MonoBehaviour
	{
		[SerializeField] private Text _textSelected;
		[SerializeField] private GameObject _goDropdown;
		[SerializeField] private GameObject _origin;
		[SerializeField] private ScrollRect _scrollRect;

		public void ClearItem()
		{
		}

		public void Repaint()
		{
		}

		public void OnClickSelf()
		{
		}

		public void OnClickDropDown()
		{
		}
	}
}
