/*
 * Stores per-layout transform snapshots for a seat and applies them. LocationCache holds one local
 * position, scale and rotation. LocationCacheGroup holds one cache per seat element, and
 * LocationCacheTable maps each SeatLocationType to a group. SeatLocation.Load looks up the group
 * for a type and writes each cache onto the seat root and its child RectTransforms, so switching
 * layout type repositions every element together.
 */
using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Location 캐시 클래스
    /// </summary>
    [System.Serializable]
    public class LocationCache
    {
        [SerializeField]
        public Vector3    _localPosition  = Vector3.zero;
        /// <summary>
        /// The default scale is zero, so loading a cache that was never filled shrinks its target
        /// to nothing.
        /// </summary>
        [SerializeField]
        public Vector3    _localScale     = Vector3.zero;
        [SerializeField]
        public Quaternion _localRotation  = Quaternion.identity;

        /// <summary>
        /// Overwrites all three local values of the target.
        /// </summary>
        public void Load(Transform rectTransform)
        {
            rectTransform.localPosition = _localPosition;
            rectTransform.localScale    = _localScale;
            rectTransform.localRotation = _localRotation;
        }
    }
    
    [System.Serializable]
    public class LocationCacheGroup
    {
        [SerializeField]
        public LocationCache Root  = new LocationCache();
        [SerializeField]
        public LocationCache PlayerSeat  = new LocationCache();
        [SerializeField]
        public LocationCache ChatEmoji = new LocationCache();
        [SerializeField, Space]
        public LocationCache DealerMark = new LocationCache();
        [SerializeField, Space]
        public LocationCache BettingChip = new LocationCache();
        [SerializeField]
        public LocationCache GainChip = new LocationCache();
        [SerializeField, Space]
        public LocationCache ToolTip = new LocationCache();
        [SerializeField, Space]
        public LocationCache StraddleBubble = new LocationCache();
        [SerializeField]
        public LocationCache StraddleLabel = new LocationCache();
    }
    
    [System.Serializable]
    public class LocationCacheTable
    {
        [System.Serializable]
        public class TableItem
        {
            public SeatLocationType _locationType;
            public LocationCacheGroup LocationCache;
        }

        [SerializeField]
        private System.Collections.Generic.List<TableItem> _items;
        /// <summary>
        /// Linear search by type. On a miss, a new empty group is added to _items and returned, so
        /// reading an unknown type grows the list.
        /// </summary>
        public LocationCacheGroup this[SeatLocationType type]
        {
            get
            {
                foreach (var item in _items)
                {
                    if (item._locationType == type)
                        return item.LocationCache;
                }

                var newItem = new TableItem()
                {
                    _locationType = type,
                    LocationCache = new LocationCacheGroup()
                };
                _items.Add(newItem);
                return newItem.LocationCache;
            }
        }
    }
    
    public class SeatLocation : MonoBehaviour
    {
        [SerializeField]
        public bool Mine;

        [SerializeField]
        private LocationCacheTable _cacheTable;
        
        /// <summary>
        /// The direction fields are not changed by Load.
        /// </summary>
        [Header("Direction"), SerializeField]
        public SeatDirection StraddleLabelDir;
        [SerializeField]
        public SeatDirection StraddleBubbleDir;
        
        [Header("Position"), SerializeField]
        public RectTransform PlayerSeat;
        [SerializeField]
        public RectTransform ChatEmoji;
        [SerializeField, Space]
        public RectTransform DealerMark;
        [SerializeField, Space]
        public RectTransform BettingChip;
        [SerializeField]
        public RectTransform GainChip;
        [SerializeField, Space]
        public RectTransform ToolTip;
        [SerializeField, Space]
        public RectTransform StraddleBubble;
        [SerializeField]
        public RectTransform StraddleLabel;

        /// <summary>
        /// The root is loaded first, then each child element from the same group.
        /// </summary>
        public void Load(SeatLocationType type)
        {
            var cache = _cacheTable[type];
            cache.Root.Load(transform);
            
            cache.PlayerSeat.Load(PlayerSeat);
            cache.ChatEmoji.Load(ChatEmoji);
            
            cache.DealerMark.Load(DealerMark);
            cache.BettingChip.Load(BettingChip);
            cache.GainChip.Load(GainChip);

            cache.ToolTip.Load(ToolTip);
            
            cache.StraddleBubble.Load(StraddleBubble);
            cache.StraddleLabel.Load(StraddleLabel);
        }
    }
}
