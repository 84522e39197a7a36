/*
 * Wraps the Unity InputField to strip characters matched by a fixed pattern from the text and to
 * drive focus visuals. Awake hooks onValueChanged to the filter, clears the EventSystem selection
 * on submit, and looks up named children for a focus background, a delete button that it hides,
 * and an icon. LateUpdate then keeps the background and icon in step with focus every frame during
 * play.
 */
using System.Text.RegularExpressions;
using Util;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


/// <summary>
/// A custom input field component with text change filtering and auto-complete support.
/// Extends Unity's built-in InputField.
/// </summary>
public class GGInputField : InputField {
    private static readonly Regex emoziRegex = new Regex(@"(\u00a9|\u00ae|\ud83c[\ud000-\udfff]|\ud83d[\ud000-\udfff]|\ud83e[\ud000-\udfff])");

    [SerializeField]
    private bool _isEmoji = true;

    Transform _selected_bg = null;
    Transform _cancel_tr = null;
    Transform _icon_tr = null;

    protected override void Awake() {
        base.Awake();

        this.onValueChanged.AddListener((string data) => { this.OnTextChanged(data); });

        this.onSubmit.AddListener((string data) => {
            try {
                // The catch swallows any exception, for example when there is no current
                // EventSystem.
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
            }
            catch { }
        });

        _selected_bg = this.transform.Find("selected_bg");

        if (!_selected_bg.IsAssigned())
            _selected_bg = this.transform.Find("selected_icn");

        _cancel_tr = this.transform.Find("btn_delete");
        _icon_tr = this.transform.Find("unselected_bg/icon");

        if(_cancel_tr.IsAssigned())
            _cancel_tr.gameObject.SetActive(false);
    }

    public override void OnSelect(BaseEventData eventData) {
        base.OnSelect(eventData);
    }

    public override void OnDeselect(BaseEventData eventData) {
        base.OnDeselect(eventData);
    }

    //////////////////////////////////////////////////////////////////////////
    /// Event handlers

    public void OnTextChanged(string text_) {
        if (_isEmoji) {
            // When _isEmoji is true, the text is written back with all matches removed; the
            // rewritten text no longer matches, so any second pass through here changes nothing.
            if (emoziRegex.IsMatch(text_)) {
                this.text = emoziRegex.Replace(text_, string.Empty);
            }
        }
    }

    public void OnClearText() {
        this.text = "";
        // The change event is raised explicitly and the field is reactivated so focus stays in it
        // after clearing.
        this.onValueChanged?.Invoke(this.text);

        ActivateInputField();
    }

    // Deactivate InputField
    public void Deactivate(bool doClearText_) {
        if (doClearText_) {
            this.text = string.Empty;
            this.onValueChanged?.Invoke(this.text);
        }

        if (this.isFocused)
            this.DeactivateInputField();
    }

    protected override void LateUpdate() {
        base.LateUpdate();

        if (!Application.isPlaying)
            return;

        bool is_focused = this.isFocused;

        if (null != _selected_bg) {
            if (is_focused != _selected_bg.gameObject.activeSelf) {
                _selected_bg?.gameObject.SetActive(is_focused);
            }
        }

        if(null != _icon_tr) {
            bool icon_active = true;

            // The icon is visible unless the field is focused and holds text: focused and empty
            // shows it, focused with "a" hides it, unfocused always shows it.
            if (is_focused)
                icon_active = text.Length > 0 ? false : true;

            _icon_tr.gameObject.SetActive(icon_active);
        }
    }
}
