/*
 * Holds the layout anchors of a table. Initialize loads the seat location table for the game type,
 * selects the group for the ring type and scales it. Seat lookups by display index or by the Mine
 * flag read from that group, which only Initialize sets.
 */
using System.Linq;
using UnityEngine;

namespace RALVEREL
{
    public class LocationContainer : MonoBehaviour
    {
        [SerializeField] private SeatLocationTable _seatLocationTable;
        [SerializeField] private PotLocation _potLocation;
        [SerializeField] private RectTransform _cardDealingStart;
        private          SeatLocationGroup _seatSeatGroup;

        public SeatLocationGroup SeatGroup => _seatSeatGroup;
        public PotLocation Pot => _potLocation;

        /// <summary>
        /// 카드 애니메이션 시작지점.
        /// </summary>
        public RectTransform CardDealingStart => _cardDealingStart;
        
        public void Initialize(DataManager.SeatRingType ringType, _e_game gameType, float seatScale)
        {
            _seatLocationTable.Load(ModuleGameType.ToSeatLocationType(gameType));
            _seatSeatGroup = _seatLocationTable.SelectGroup(ringType);
            _seatSeatGroup.UpdateScale(seatScale);
        }

        /// <summary>
        /// displayIndex에 해당하는 좌석정보 획득
        /// </summary>
        public SeatLocation GetSeatLocation(int displayIndex)
        {
            return _seatSeatGroup[displayIndex];
        }
        
        /// <summary>
        /// 나(mine flag true인)에 해당하는 좌석 정보 획득
        /// </summary>
        public SeatLocation GetMyLocation()
        {
            // First throws InvalidOperationException when no seat in the group has Mine set.
            return _seatSeatGroup.All.First(x => x.Mine);
        }
    }
}
