/*
 * One row of the member permission list, made of a label and a toggle. The toggle's selected state
 * is the inverse of the row's disabled flag, so Initialize with disabled true leaves the toggle
 * off and IsDisabled then returns true. Start forwards toggle changes through OnValueChanged.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class LobbyClubMemberPermissionItem : UIMonoBehaviour
    {
        [SerializeField] Text _contentText;

        [SerializeField] ToggleEffect2 _toggle;

        [Space]
        [SerializeField] UnityEvent<bool> _onValueChanged;
        public UnityEvent<bool> OnValueChanged { get { return _onValueChanged; } }

        void Start()
        {
            _toggle.SetSelectChangeCallback((flag) =>
            {
                OnValueChanged?.Invoke(flag);
            });
        }

        public void Initialize(int index, string contentString, bool disabled)
        {
            _contentText.text = contentString;
            _toggle.SetSelect(!disabled);
        }

        public bool IsDisabled()
        {
            return !_toggle.IsSelected();
        }
    }
}
