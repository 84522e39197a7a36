/*
 * Shows one open-tournament entry in one of two SatelliteItem views, picked by
 * GlobalTourManager.IsNormalBrandPrefab, and hides the other.
 */
using UnityEngine;

namespace RALVEREL
{
	public class SatelliteItemMain : MonoBehaviour
	{
		[SerializeField]
		private SatelliteItem _normal;
		
		[SerializeField]
		private SatelliteItem _venue;

		private void Awake()
		{
		}

		void OnEnable()
		{	}

		public void SetDisp(int idx_, lcs._s_open_tour_info data_)
		{
			var isNormalBrand = GlobalTourManager.IsNormalBrandPrefab(data_);
			
			if (data_ == null)
			{
				return;
			}

			_normal.SetActive(isNormalBrand);
			_venue.SetActive(!isNormalBrand);

			// Only the visible view receives data and redraws.
			if (isNormalBrand)
			{
				_normal.SetData(data_);
				_normal.SetDisp();
			}
			else
			{
				_venue.SetData(data_);
				_venue.SetDisp();
			}
		}
	}
}
