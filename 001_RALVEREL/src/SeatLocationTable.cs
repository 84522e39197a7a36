/*
 * Switches among seat location groups by ring type and forwards layout loads to all groups.
 */
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    public class SeatLocationTable : MonoBehaviour
    {
        [SerializeField]
        public SeatLocationGroup[] Groups;


        /// <summary>
        /// Activates only the groups of the given ring type and returns the first one. First throws
        /// InvalidOperationException when none match.
        /// </summary>
        public SeatLocationGroup SelectGroup(DataManager.SeatRingType ringType)
        {
            foreach (var item in Groups)
                item.gameObject.SetActive(ringType == item.RingType);

            return Groups.First(x => x.RingType == ringType);
        }
        public void Load(SeatLocationType type)
        {
            foreach (var item in Groups)
                item.Load(type);
        }
    }
}
