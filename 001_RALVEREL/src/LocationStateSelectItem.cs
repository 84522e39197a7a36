/*
 * Shows one state row in a location list and marks it when its name equals the account manager's
 * selected subdivision. Clicking the row stores that name as the selected subdivision, clears the
 * state code, and asks the owning scroll to redraw so every row's marker updates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LocationStateSelectItem : MonoBehaviour
	{
		[SerializeField]
		Text _state_name_text = null;
		[SerializeField]
		GameObject _select_obj = null;

		LocationStateSelectScroll _scroll = null;
		string _state_name = "";
		public void SetDisp(LocationStateSelectScroll scroll_, string state_name_)
		{
			_scroll = scroll_;
			_state_name = state_name_;
			_state_name_text.text = state_name_;
			_select_obj.SetActive(RALVEREL.FSMonoSingleton<AccountManager>.Instance.GetSelectCountrySubdivision().Equals(state_name_));
		}

		public void OnClickSelctState()
		{
			RALVEREL.FSMonoSingleton<AccountManager>.Instance.SetSelectCountrySubdivisionCode(_state_name);
			RALVEREL.FSMonoSingleton<AccountManager>.Instance.SetSelectCountryStateCode("");
			// Requires SetDisp to have run first, since _scroll is null until then.
			_scroll.UpdateItems();
		}
	}
}
