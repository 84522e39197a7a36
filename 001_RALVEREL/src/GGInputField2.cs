/*
 * Wraps the Unity InputField so that selecting and deselecting rearrange named child visuals and
 * the text area. References left empty in the inspector are filled in Awake by looking up children
 * by name. On select, selected_bg and the delete button are hidden, the icon is shown, and the
 * text is right-aligned with a 40 unit right inset; on deselect, selected_bg returns, the delete
 * button shows only when there is text, the icon only when it is empty, and the text is
 * left-aligned with a 100 unit inset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Util;

/// <summary>
/// A custom input field component with placeholder/cancel button visual support.
/// Extends Unity's built-in InputField.
/// </summary>
public class GGInputField2 : InputField {
    [SerializeField]
    private Transform _selected_bg = null;

    [SerializeField]
    private Transform _text_tr = null;

    [SerializeField]
    public Transform _cancel_tr = null;

    [SerializeField]
    private Transform _icon_tr = null;

    protected override void Awake() {
        base.Awake();

        // Submitting clears the EventSystem selection; any exception, such as having no current
        // EventSystem, is swallowed.
        this.onSubmit.AddListener((string data) => {
            try {
                UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
            }
            catch { }
        });

        if (_text_tr.IsRealNull())
            _text_tr = this.transform.Find("Text");

        if (_selected_bg.IsRealNull())
            _selected_bg = this.transform.Find("selected_bg");

        if (_cancel_tr.IsRealNull())
            _cancel_tr = this.transform.Find("btn_delete");

        if (_icon_tr.IsRealNull())
            _icon_tr = this.transform.Find("unselected_bg/icon");
    }

    //////////////////////////////////////////////////////////////////////////
    /// Event handlers

    public void OnClearText() {
        this.text = "";
        // Raises onValueChanged explicitly after clearing; no child visuals are updated here.
        this.onValueChanged?.Invoke(this.text);
    }

    public override void OnSelect(BaseEventData eventData) {
        base.OnSelect(eventData);

        // When GiveBackIfAssigned yields null, the ?. skips that child instead of throwing.
        _selected_bg.GiveBackIfAssigned()?.gameObject.SetActive(false);
        _cancel_tr.GiveBackIfAssigned()?.gameObject.SetActive(false);
        _icon_tr.GiveBackIfAssigned()?.gameObject.SetActive(true);

        if(_text_tr.IsAssigned()) {
            _text_tr.GetComponent<RectTransform>().offsetMax = new Vector2(-40, _text_tr.GetComponent<RectTransform>().offsetMax.y);
            _text_tr.GetComponent<Text>().alignment = TextAnchor.MiddleRight;
        }
    }

    public override void OnDeselect(BaseEventData eventData) {
        base.OnDeselect(eventData);

        _selected_bg.GiveBackIfAssigned()?.gameObject.SetActive(true);
        _cancel_tr.GiveBackIfAssigned()?.gameObject.SetActive(text.Length > 0 ? true : false);
        _icon_tr.GiveBackIfAssigned()?.gameObject.SetActive(text.Length > 0 ? false : true);

        if (_text_tr.IsAssigned()) {
            _text_tr.GetComponent<RectTransform>().offsetMax = new Vector2(-100, _text_tr.GetComponent<RectTransform>().offsetMax.y);
            _text_tr.GetComponent<Text>().alignment = TextAnchor.MiddleLeft;
        }
    }
}
