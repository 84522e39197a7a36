/*
 * Replaces InputField key handling so that a key press which finishes editing raises
 * onKeyboardDone, ends editing and clears the EventSystem selection. A field with _tab_order of
 * zero or more registers with PCTabManager while enabled in play mode and reports its selection to
 * it; the default of -1 keeps the field out of tab order.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Serialization;
using RALVEREL;


/// <summary>
/// A custom InputField that fires a KeyboardDone event when a key press finishes editing, and supports PCTabManager tab ordering.
/// </summary>
public class GGSubmitInputField : InputField {
    [SerializeField]
    private KeyboardDoneEvent m_keyboardDone = new KeyboardDoneEvent();

    private Event m_ProcessingEvent = new Event();

    public int _tab_order = -1;

    public KeyboardDoneEvent onKeyboardDone {
        get { return m_keyboardDone; }
        set { m_keyboardDone = value; }
    }

    [Serializable]
    public class KeyboardDoneEvent : UnityEvent { }

    public override void OnUpdateSelected(BaseEventData eventData) {
        if (!isFocused)
            return;

        bool consumedEvent = false;
        // Drains queued IMGUI events; after a finishing key the loop breaks and leaves the rest in
        // the queue.
        while (Event.PopEvent(m_ProcessingEvent)) {
            if (m_ProcessingEvent.rawType == EventType.KeyDown) {
                consumedEvent = true;
                if (KeyPressed(m_ProcessingEvent) == EditState.Finish) {
                    m_keyboardDone.Invoke();

                    DeactivateInputField();
                    UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
                    break;
                }
            }

            // Runs for every popped event, so a select-all command is handled alongside normal key
            // presses.
            switch (m_ProcessingEvent.type) {
                case EventType.ValidateCommand: 
                case EventType.ExecuteCommand: {
                        if (m_ProcessingEvent.commandName == "SelectAll") {
                            SelectAll();
                            consumedEvent = true;
                        }
                        break;
                    }
            }
        }

        if (consumedEvent)
            UpdateLabel();

        // The event data is marked used whenever the field is focused, whether or not anything was
        // consumed.
        eventData.Use();
    }

    public override void OnSelect(BaseEventData eventData) {
        base.OnSelect(eventData);

        if(0 <= _tab_order) {
            FSMonoSingleton<PCTabManager>.Instance.Selected(_tab_order, this);
        }
    }

    protected override void OnEnable() {
        base.OnEnable();

        if (!Application.isPlaying)
            return;

        // Add here and Del in OnDisable are paired under the same play-mode and _tab_order checks.
        if (0 <= _tab_order) {
            FSMonoSingleton<PCTabManager>.Instance.Add(_tab_order, this);
        }
    }

    protected override void OnDisable() {
        base.OnDisable();

        if (!Application.isPlaying)
            return;

        if (0 <= _tab_order) {
            FSMonoSingleton<PCTabManager>.Instance.Del(_tab_order, this);
        }
    }
}
