/*
 * Shows one run-type object for a run icon, and a value divided by 100 as colored text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class UIVpip : MonoBehaviour
	{
		#region member vars
		[SerializeField] private GameObject[] _goRunTypes = default;
		[SerializeField] private Text _vpip_text = default;
		#endregion

		public void SetActive(bool isActive)
		{
			gameObject.SetActive(isActive);
		}

		public void UpdateUI_RunInfo(_e_run_icon_t runIcon)
		{
			// Subtracting 1 maps run type 1 to index 0; a run type of 0 matches no index, hiding
			// every object.
			int idxRunType = (int)ModulePlayer.GetRunType(runIcon) - 1;
			int ea = _goRunTypes.Length;
			for (int i = 0; i < ea; ++i)
			{
				_goRunTypes[i].SetActive(idxRunType == i);
			}
		}

		public void UpdateUI_VpipBps(bool applyState, int restrictionBps, int currentBps, int handCount)
		{
			// Integer division truncates, so 2550 displays "25".
			_vpip_text.text = (currentBps / 100).ToString();
			_vpip_text.color = applyState ?
				ModulePlayer.ToColor(ModulePlayer.GetVpipRestrictionType(restrictionBps, currentBps, handCount)) : 
				ModulePlayer.ToColor(_e_vpip_restriction_type.none);
		}
	}
}
