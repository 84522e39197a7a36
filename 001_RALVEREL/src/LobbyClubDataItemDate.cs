/*
 * Shows the date of a date-header row in the club data list, leaving the text unchanged for a null
 * model.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubDataItemDate : MonoBehaviour
	{
		[SerializeField] private Text _mainDateText;

		public void SetDisp(LobbyClubDataScroll.ModelData modelData)
		{
			if (modelData == null)
			{
				return;
			}
			
			_mainDateText.text = modelData.date;
		}
	}
}
