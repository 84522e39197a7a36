/*
 * Serialized references for the restrict-access panel, grouped into the ring section, the
 * tournament section with its MTT freeroll toggle, and the shared confirm button. ItemList builds
 * a new array of the seven game items on each access. The panel turns that array into its
 * dictionary keyed by each item's game key.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubRestrictAccessPanelViewHolder : MonoBehaviour
    {
        [Header("Ring")]
        [SerializeField] public Button ButtonGuideRing;
        [SerializeField] public Button ButtonResetRing;
        [SerializeField] public Button ButtonRestrictAllRing;

        [Space]
        [SerializeField] public LobbyClubRestrictAccessItem Nlh;
        [SerializeField] public LobbyClubRestrictAccessItem Plo;
        [SerializeField] public LobbyClubRestrictAccessItem Plo5;
        [SerializeField] public LobbyClubRestrictAccessItem Plo6;
        [SerializeField] public LobbyClubRestrictAccessItem Sho;

        [Header("Tournament")]
        [SerializeField] public Button ButtonGuideTour;
        [SerializeField] public Button ButtonResetTour;
        [SerializeField] public Button ButtonRestrictAllTour;

        [Space]
        [SerializeField] public LobbyClubRestrictAccessItem Mtt;
        [SerializeField] public ToggleEffect2 ToggleMttFreeRole;
        [SerializeField] public LobbyClubRestrictAccessItem Sng;

        [Space]
        [SerializeField] public Button ButtonConfirm;

        /// <summary>
        /// A game item added to the holder must also be added here, or the panel will not track it
        /// in _itemDict.
        /// </summary>
        public LobbyClubRestrictAccessItem[] ItemList { get { return new LobbyClubRestrictAccessItem[] { Nlh, Plo, Plo5, Plo6, Sho, Mtt, Sng }; } }
    }
}
