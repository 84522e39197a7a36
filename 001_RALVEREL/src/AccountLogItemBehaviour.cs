/*
 * Unity UI component for one list entry, holding a favourite-star text and an id text; both of its
 * click handlers contain no statements.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class AccountLogItemBehaviour : MonoBehaviour
	{
		[SerializeField] Text _favoriteStar;
		[SerializeField] Text _id;

		public void OnClickFavorite()
		{
		}

		public void OnClickSelf()
		{
		}
	}
}
