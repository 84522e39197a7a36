/*
 * Holds the seat position markers for one seat ring type, with indexed and array access. It can
 * scale the markers' positions or load a layout type into each of them.
 */
using UnityEngine;

namespace RALVEREL
{
    public class SeatLocationGroup : UIMonoBehaviour
    {
        [SerializeField]
        public DataManager.SeatRingType RingType;

        [SerializeField]
        private SeatLocation[] _settings;
        public SeatLocation this[int i] { get { return _settings[i]; } }

        public SeatLocation[] All { get { return _settings; } }
        public int Length { get { return _settings.Length; } }


        /// <summary>
        /// Multiplies each marker's local x and y by scale and sets z to 0. Calls compound: scaling
        /// by 2 twice moves markers to 4 times their start.
        /// </summary>
        public void UpdateScale(float scale)
        {
            foreach (var item in _settings)
            {
                item.transform.localPosition = new Vector3(item.transform.localPosition.x * scale, item.transform.localPosition.y * scale);
            }
        }

        public void Load(SeatLocationType type)
        {
            foreach (var item in _settings)
                item.Load(type);
        }
    }
}
