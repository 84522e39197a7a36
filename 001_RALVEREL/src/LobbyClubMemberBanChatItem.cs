/*
 * Represents one selectable chat-ban duration in a list. Awake writes the serialized period's
 * label into every assigned Text. SetSelect records the choice and shows one of two object groups,
 * so the owning popup can read IsSelected and Period.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL {
    public class LobbyClubMemberBanChatItem : UIMonoBehaviour {
        [SerializeField] _e_chat_block_period _period;
        [SerializeField] Text[] _contents;
        [SerializeField] GameObjectGroup _onGroup;
        [SerializeField] GameObjectGroup _offGroup;
        [SerializeField] Button _button;
        
        bool _isSelected;
        
        public _e_chat_block_period Period   => _period;
        public Button Button                 => _button;
        public bool IsSelected               => _isSelected;

        void Awake()
        {
            foreach (var text in _contents)
            {
                text.text = ModuleClub.GetString_ChatBlockPeriod( _period );
            }
        }
        
        /// <summary>
        /// Selected shows _onGroup and hides _offGroup; deselected does the opposite.
        /// </summary>
        public void SetSelect(bool select)
        {
            _isSelected = select;
            _onGroup.SetActiveAll(select);
            _offGroup.SetActiveAll(!select);
        }
    }
}
