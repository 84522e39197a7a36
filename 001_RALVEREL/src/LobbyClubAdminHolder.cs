/*
 * Set of references for the club admin screen, filled in the inspector and shared by the admin
 * panel classes so they wire and update the same widgets. It has no logic. The groups are
 * navigation buttons, game type filter buttons, texts for the date and totals, and objects whose
 * visibility depends on role or game type.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubAdminHolder : MonoBehaviour
    {
        public Button _handHistoryButton = default;
        public Button _gameDataButton = default;
        public Button _membershipSendHistoryButton = default;
        public Button _careerButton = default;
        public Button _leaderboardButton = default;
        public Button _popupNoticeButton = default;
        public Button _clubMembershipButton = default;
        public Button _timeZoneButton = default;
        public Button _joinUnionButton = default;
        public Button _disbandClubButton = default;
        public Button _leaveClubButton = default;

        [Space(10)]

        public Button _allGameButton = default;
        public Button _nlhGameButton = default;
        public Button _ploGameButton = default;
        public Button _shoGameButton = default;
        public Button _sngGameButton = default;
        public Button _mttGameButton = default;

        [Space(10)]
        public Text _dateMainText = default;
        public Text _dateText = default;
        public Text _gameDataText = default;
        public Text _handDataText = default;
        public Text _feeDataText = default;
        public Text _insuranceDataText = default;
        public Text _overlayDataText = default;
        public Text _revenueDataText = default;
        public Text _leaderboardText = default;
        public Text _gameTitleText = default;

        [Space(10)]
        public GameObject _insuranceGo = default;
        public GameObject _overlayGo = default;
        public GameObject _revenueGo = default;
        public GameObject _leaderboardAlertGo = default;
        public GameObject _timeZoneGo = default;
    }
}
