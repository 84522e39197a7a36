using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    /// <summary>
    /// Eye toggle of a password field: on hides the typed text (Password), off shows it
    /// (Standard).
    /// </summary>
    public class ToggleInputFieldContentType : MonoBehaviour
    {
        [SerializeField] private Toggle _toggle;
        [SerializeField] private InputField _inputField;

        void Awake()
        {
            if (_toggle == null) _toggle = GetComponent<Toggle>();
            if (_toggle != null) _toggle.onValueChanged.AddListener(Apply);
        }

        /// <summary>Back to hidden text.</summary>
        public void On()
        {
            if (_toggle != null) _toggle.isOn = true;
            Apply(true);
        }

        void Apply(bool hidden_)
        {
            if (_inputField == null) return;
            _inputField.contentType = hidden_ ? InputField.ContentType.Password : InputField.ContentType.Standard;
            _inputField.ForceLabelUpdate();
        }
    }
}
