/*
 * Holds Inspector-assigned references to the widgets of a club member detail view;
 * LobbyClubMemberDetailPanel wires its buttons in Start and fills its texts from server data. The
 * panel skips the Text fields, the avatar and the alias-note object when they are unassigned, but
 * it uses the buttons, input fields, toggle group, role, removal and club-name objects and the
 * management group without any check.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailHolder : MonoBehaviour
    {
        [SerializeField] public Button _traceButton;
        [SerializeField] public Button _sendMemberShipButton;
        [SerializeField] public Text _tracePlayerCountText;
        [SerializeField] public UIAvatar _avatarUi;
        [SerializeField] public Text _playerNicknameText;
        [SerializeField] public Text _playerIDText;
        [SerializeField] public Text _playerLastLoginText;
        [SerializeField] public Text _playerClubBalanceText;
        [SerializeField] public Text _playerClubChipText;
        [SerializeField] public Text _customText;
        [SerializeField] public Text _statHandsText;
        [SerializeField] public Text _statRakeText;
        [SerializeField] public Text _statWinOrLossText;
        [SerializeField] public Text _statSentOutText;
        [SerializeField] public Text _statClaimBackText;
        [SerializeField] public Button _removalButton;
        [SerializeField] public GameObject _aliasNote;
        [SerializeField] public InputField _aliasInputField;
        [SerializeField] public InputField _noteInputField;
        /// <summary>
        /// Start wires index 0 to overall stats, 1 to the past seven days and 2 to a custom range,
        /// so at least three entries are required.
        /// </summary>
        [SerializeField] public Button[] _gameStatButtons;
        [SerializeField] public GGToggleGroup _statToggle;

        [SerializeField] public GameObject _clubNameObj;
        [SerializeField] public Text _clubNameText;
        [Space(10)]
        [SerializeField] public GameObject _removalPlayerButtonObj;
        
        [Space(10)]
        [SerializeField] public GameObject _roleObj;
        /// <summary>
        /// Being public, Unity still serializes this field even though it has no SerializeField
        /// attribute.
        /// </summary>
        public Button _roleFilterButton;

        [Space(10)]
        [SerializeField] public LobbyClubMemberManagementGroup _manageGroup;

    }
}
