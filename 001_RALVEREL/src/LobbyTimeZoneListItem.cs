/*
 * One selectable row of the time zone list. Disp writes the formatted UTC offset into every text
 * in _utcTexts. SetSelected records the state and swaps the on and off objects, so exactly one of
 * them is active.
 */
using MPUIKIT;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
    public class LobbyTimeZoneListItem : UIMonoBehaviour
    {
        [SerializeField] private TorlaNia _button;
        public bool IsSelected { get; private set; }

        [SerializeField] private Text[] _utcTexts;
        [SerializeField] private GameObject _onObj, _offObj;

        public TorlaNia Button => _button;

        public void SetSelected(bool isSelected)
        {
            IsSelected = isSelected;
            _offObj.SetActive(!isSelected);
            _onObj.SetActive(isSelected);
        }

        public void Disp(short time_zone_minute)
        {
            foreach (var item in _utcTexts)
            {
                item.text = GlobalTimeManager.ToString_TimeZoneUTC(time_zone_minute);
            }
        }
    }
}
