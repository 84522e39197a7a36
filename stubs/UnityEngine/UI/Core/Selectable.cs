// Stand-in for UnityEngine.UI.Selectable, ColorBlock and Button: pointer/selection state, color-tint transitions, clicks.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [Serializable]
    public struct ColorBlock : IEquatable<ColorBlock>
    {
        public Color normalColor;
        public Color highlightedColor;
        public Color pressedColor;
        public Color selectedColor;
        public Color disabledColor;
        public float colorMultiplier;
        public float fadeDuration;

        public static ColorBlock defaultColorBlock => new ColorBlock
        {
            normalColor = new Color32(255, 255, 255, 255),
            highlightedColor = new Color32(245, 245, 245, 255),
            pressedColor = new Color32(200, 200, 200, 255),
            selectedColor = new Color32(245, 245, 245, 255),
            disabledColor = new Color32(200, 200, 200, 128),
            colorMultiplier = 1.0f,
            fadeDuration = 0.1f
        };

        public bool Equals(ColorBlock other) =>
            normalColor == other.normalColor && highlightedColor == other.highlightedColor && pressedColor == other.pressedColor &&
            selectedColor == other.selectedColor && disabledColor == other.disabledColor &&
            colorMultiplier == other.colorMultiplier && fadeDuration == other.fadeDuration;

        public override bool Equals(object obj) => obj is ColorBlock other && Equals(other);
        public override int GetHashCode() => normalColor.GetHashCode() ^ pressedColor.GetHashCode();
        public static bool operator ==(ColorBlock a, ColorBlock b) => a.Equals(b);
        public static bool operator !=(ColorBlock a, ColorBlock b) => !a.Equals(b);
    }

    public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler,
        ISelectHandler, IDeselectHandler
    {
        public enum Transition { None, ColorTint, SpriteSwap, Animation }

        protected enum SelectionState { Normal, Highlighted, Pressed, Selected, Disabled }

        [SerializeField] private Transition m_Transition = Transition.ColorTint;
        [SerializeField] private ColorBlock m_Colors = ColorBlock.defaultColorBlock;
        [SerializeField] private bool m_Interactable = true;
        [SerializeField] private Graphic m_TargetGraphic;

        private bool isPointerInside;
        private bool isPointerDown;
        private bool hasSelection;

        protected Selectable() { }

        public Transition transition { get => m_Transition; set { m_Transition = value; OnSetProperty(); } }
        public ColorBlock colors { get => m_Colors; set { m_Colors = value; OnSetProperty(); } }
        public Graphic targetGraphic { get => m_TargetGraphic; set { m_TargetGraphic = value; OnSetProperty(); } }
        public Image image { get => m_TargetGraphic as Image; set => m_TargetGraphic = value; }

        public bool interactable
        {
            get => m_Interactable;
            set
            {
                if (m_Interactable == value) return;
                m_Interactable = value;
                EventSystem es = EventSystem.currentOrNull;
                if (!m_Interactable && es != null && es.currentSelectedGameObject == gameObject)
                    es.SetSelectedGameObject(null);
                OnSetProperty();
            }
        }

        // A parent CanvasGroup that is not interactable blocks interaction, up to one that ignores its parents.
        public virtual bool IsInteractable()
        {
            // Computed on every call by walking up the parents. Unity instead caches the
            // canvas-group result and refreshes it only when canvas groups change, so here a group
            // change takes effect at once.
            if (!m_Interactable) return false;
            for (Transform t = transform; t != null; t = t.parent)
            {
                foreach (CanvasGroup g in t.GetComponents<CanvasGroup>())
                {
                    if (!g.enabled) continue;
                    if (!g.interactable) return false;
                    if (g.ignoreParentGroups) return true;
                }
            }
            return true;
        }

        protected SelectionState currentSelectionState
        {
            get
            {
                if (!IsInteractable()) return SelectionState.Disabled;
                if (isPointerDown) return SelectionState.Pressed;
                if (hasSelection) return SelectionState.Selected;
                if (isPointerInside) return SelectionState.Highlighted;
                return SelectionState.Normal;
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            EventSystem es = EventSystem.currentOrNull;
            if (es != null && es.currentSelectedGameObject == gameObject) hasSelection = true;
            isPointerDown = false;
            DoStateTransition(currentSelectionState, true);
        }

        protected override void OnDisable()
        {
            InstantClearState();
            base.OnDisable();
        }

        protected virtual void InstantClearState()
        {
            isPointerInside = false;
            isPointerDown = false;
            hasSelection = false;
            if (m_Transition == Transition.ColorTint) StartColorTween(Color.white, true);
        }

        private void OnSetProperty() => DoStateTransition(currentSelectionState, false);

        protected void EvaluateAndTransitionToSelectionState()
        {
            if (!IsActive() || !IsInteractable()) return;
            DoStateTransition(currentSelectionState, false);
        }

        protected virtual void DoStateTransition(SelectionState state, bool instant)
        {
            if (!gameObject.activeInHierarchy) return;
            // SpriteSwap and Animation change nothing on screen in this stub. Unity swaps the
            // target image's sprite or sets an animator trigger for them.
            if (m_Transition != Transition.ColorTint) return;
            Color tint;
            switch (state)
            {
                case SelectionState.Highlighted: tint = m_Colors.highlightedColor; break;
                case SelectionState.Pressed: tint = m_Colors.pressedColor; break;
                case SelectionState.Selected: tint = m_Colors.selectedColor; break;
                case SelectionState.Disabled: tint = m_Colors.disabledColor; break;
                default: tint = m_Colors.normalColor; break;
            }
            StartColorTween(tint * m_Colors.colorMultiplier, instant);
        }

        private void StartColorTween(Color targetColor, bool instant)
        {
            if (m_TargetGraphic == null) return;
            m_TargetGraphic.CrossFadeColor(targetColor, instant ? 0f : m_Colors.fadeDuration, true, true);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            // This selects whenever the selectable is interactable. Unity also skips selecting
            // when the navigation mode is None or there is no current EventSystem.
            if (IsInteractable()) EventSystem.current.SetSelectedGameObject(gameObject, eventData);
            isPointerDown = true;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            isPointerDown = false;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnPointerEnter(PointerEventData eventData)
        {
            isPointerInside = true;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnPointerExit(PointerEventData eventData)
        {
            isPointerInside = false;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnSelect(BaseEventData eventData)
        {
            hasSelection = true;
            EvaluateAndTransitionToSelectionState();
        }

        public virtual void OnDeselect(BaseEventData eventData)
        {
            hasSelection = false;
            EvaluateAndTransitionToSelectionState();
        }

        // Automatic navigation down: of the active, interactable selectables below this one's bottom edge, the one
        // lying most nearly straight below and nearest.
        public virtual Selectable FindSelectableOnDown()
        {
            // The direction is always straight down in world space and no navigation settings are
            // read. Unity rotates the direction by the transform, returns the explicit target in
            // Explicit mode and skips selectables whose navigation is None.
            Vector3 dir = Vector3.down;
            var rt = transform as RectTransform;
            Vector3 from = rt != null ? transform.TransformPoint(new Vector3(rt.rect.center.x, rt.rect.yMin, 0f)) : transform.position;
            Selectable best = null;
            float bestScore = 0f;
            foreach (Selectable sel in FindObjectsOfType<Selectable>())
            {
                if (sel == this || !sel.IsActive() || !sel.IsInteractable()) continue;
                var selRect = sel.transform as RectTransform;
                Vector3 to = selRect != null ? sel.transform.TransformPoint(selRect.rect.center) : sel.transform.position;
                Vector3 v = to - from;
                float along = Vector3.Dot(dir, v);
                if (along <= 0f) continue;
                float score = along / v.sqrMagnitude;
                if (score > bestScore) { bestScore = score; best = sel; }
            }
            return best;
        }

        public virtual void Select()
        {
            // Unity's Select returns quietly when EventSystem.current is null; here es is used
            // without that check.
            EventSystem es = EventSystem.current;
            if (es.alreadySelecting) return;
            es.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable]
        public class ButtonClickedEvent : UnityEvent { }

        [SerializeField] private ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        protected Button() { }

        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        private void Press()
        {
            if (!IsActive() || !IsInteractable()) return;
            m_OnClick.Invoke();
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            Press();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            Press();
            if (!IsActive() || !IsInteractable()) return;
            DoStateTransition(SelectionState.Pressed, false);
            // The pressed tint is replaced at once by the current state. Unity waits the fade
            // duration in a coroutine before going back.
            DoStateTransition(currentSelectionState, false);
        }
    }
}
