/*
 * Holds the Inspector-assigned widgets of one club member entry: avatar, nickname, id, chip icon
 * and amount, permission and restrict markers, and six info bubbles in two groups. Other code
 * reaches the widgets through the read-only properties and fills them. Clear puts every widget
 * back to an empty, hidden state so the entry can be reused without showing old data.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace RALVEREL
{
    public class ClubMemberBasic : UIMonoBehaviour
    {
        [SerializeField]
        private UIAvatar _uiAvatar;
        [SerializeField]
        private Text _textNickname;
        [SerializeField]
        private Text _textId;

        [SerializeField]
        private GameObject _chipIconObj;
        [SerializeField]
        private Text _textChip;

        [Header("Restrict")]
        [SerializeField]
        private GameObject _permissionObj;
        [SerializeField]
        private GameObject _restrictObj;

        [Header("Info")]
        [SerializeField]
        private ClubMemberInfoBubble _info1SuperAgent;
        [SerializeField]
        private ClubMemberInfoBubble _info1Agent;
        [SerializeField]
        private ClubMemberInfoBubble _info1Club;
        [SerializeField]
        private ClubMemberInfoBubble _info2Alias;
        [SerializeField]
        private ClubMemberInfoBubble _info2SuperAgent;
        [SerializeField]
        private ClubMemberInfoBubble _info2Agent;

        /// <summary>
        /// These getters have no setters, so callers can change what a widget shows but cannot swap
        /// the widget itself.
        /// </summary>
        public UIAvatar UIAvatar => _uiAvatar;
        public Text TextNickname => _textNickname;
        public Text TextId => _textId;
        public GameObject ChipIconObj => _chipIconObj;
        public Text TextChip => _textChip;
        public GameObject PermissionObj => _permissionObj;
        public GameObject RestrictObj => _restrictObj;
        public ClubMemberInfoBubble Info1SuperAgent => _info1SuperAgent;
        public ClubMemberInfoBubble Info1Agent => _info1Agent;
        public ClubMemberInfoBubble Info1Club => _info1Club;
        public ClubMemberInfoBubble Info2Alias => _info2Alias;
        public ClubMemberInfoBubble Info2SuperAgent => _info2SuperAgent;
        public ClubMemberInfoBubble Info2Agent => _info2Agent;

        /// <summary>
        /// Needs every serialized reference assigned, or the first missing one throws. Texts are
        /// emptied, while the chip icon, permission and restrict objects are hidden. Each bubble's
        /// own Clear also hides that bubble.
        /// </summary>
        public void Clear()
        {
            _uiAvatar.Clear();
            _textNickname.text = string.Empty;
            _textId.text = string.Empty;
            _chipIconObj.SetActive(false);
            _textChip.text = string.Empty;
            _permissionObj.SetActive(false);
            _restrictObj.SetActive(false);
            _info1SuperAgent.Clear();
            _info1Agent.Clear();
            _info1Club.Clear();
            _info2Alias.Clear();
            _info2SuperAgent.Clear();
            _info2Agent.Clear();
        }
    }
}
