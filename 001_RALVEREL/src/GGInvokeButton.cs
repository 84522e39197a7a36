using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A simple utility component that allows programmatic invocation of a Button's click event.
/// </summary>
public class GGInvokeButton : MonoBehaviour {
    [SerializeField]
    private Button _button;

    private void Awake() {
    }

    /// <summary>
    /// Programmatically invokes the button's onClick event if a button is assigned.
    /// </summary>
    public void Invoke() {
        // Does nothing when no button is assigned.
        if (_button != null && _button.onClick != null) {
            _button.onClick.Invoke();
        }
    }
}
