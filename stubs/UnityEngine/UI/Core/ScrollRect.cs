// Stand-in for UnityEngine.UI.ScrollRect: content position against the viewport (normalized positions), dragging,
// value-changed events in LateUpdate. Bounds are taken in the viewport's space, content being its child, unscaled.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler, IScrollHandler
    {
        [Serializable]
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        [SerializeField] private RectTransform m_Content;
        [SerializeField] private bool m_Horizontal = true;
        [SerializeField] private bool m_Vertical = true;
        [SerializeField] private float m_ScrollSensitivity = 1.0f;
        [SerializeField] private RectTransform m_Viewport;
        [SerializeField] private ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        private Vector2 m_PointerStartCursor;
        private Vector2 m_ContentStartPosition;
        private bool m_Dragging;
        private Vector2 m_Velocity;
        private Vector2 m_PrevPosition;
        private bool m_HasPrev;

        protected ScrollRect() { }

        public RectTransform content { get => m_Content; set => m_Content = value; }
        public bool horizontal { get => m_Horizontal; set => m_Horizontal = value; }
        public bool vertical { get => m_Vertical; set => m_Vertical = value; }
        public RectTransform viewport { get => m_Viewport; set => m_Viewport = value; }
        public ScrollRectEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }
        public Vector2 velocity { get => m_Velocity; set => m_Velocity = value; }

        protected RectTransform viewRect => m_Viewport != null ? m_Viewport : (RectTransform)transform;

        // Content rect in the viewport's space: its local position plus its own rect.
        private void GetBounds(int axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize)
        {
            Rect view = viewRect.rect;
            viewMin = axis == 0 ? view.xMin : view.yMin;
            viewSize = axis == 0 ? view.width : view.height;
            if (m_Content == null) { contentMin = viewMin; contentSize = viewSize; return; }
            Rect c = m_Content.rect;
            Vector3 p = m_Content.localPosition;
            contentMin = axis == 0 ? p.x + c.xMin : p.y + c.yMin;
            contentSize = axis == 0 ? c.width : c.height;
        }

        private float GetNormalizedPosition(int axis)
        {
            GetBounds(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize);
            if (contentSize <= viewSize) return viewMin > contentMin ? 1 : 0;
            return (viewMin - contentMin) / (contentSize - viewSize);
        }

        protected virtual void SetNormalizedPosition(float value, int axis)
        {
            if (m_Content == null) return;
            GetBounds(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize);
            float hiddenLength = contentSize - viewSize;
            float newMin = viewMin - value * hiddenLength;
            Vector3 local = m_Content.localPosition;
            float offset = newMin - contentMin;
            if (Mathf.Abs(offset) > 0.01f)
            {
                if (axis == 0) local.x += offset; else local.y += offset;
                m_Content.localPosition = local;
                m_Velocity[axis] = 0;
            }
        }

        public float horizontalNormalizedPosition
        {
            get => GetNormalizedPosition(0);
            set => SetNormalizedPosition(value, 0);
        }

        public float verticalNormalizedPosition
        {
            get => GetNormalizedPosition(1);
            set => SetNormalizedPosition(value, 1);
        }

        public Vector2 normalizedPosition
        {
            get => new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition);
            set
            {
                SetNormalizedPosition(value.x, 0);
                SetNormalizedPosition(value.y, 1);
            }
        }

        public virtual void StopMovement() => m_Velocity = Vector2.zero;

        protected override void OnEnable()
        {
            base.OnEnable();
            m_HasPrev = false;
        }

        protected override void OnDisable()
        {
            m_Dragging = false;
            m_Velocity = Vector2.zero;
            base.OnDisable();
        }

        public override bool IsActive() => base.IsActive() && m_Content != null;

        // A moved content reports its new normalized position once per frame.
        protected virtual void LateUpdate()
        {
            // No inertia or elastic snap-back here, unlike Unity, which keeps moving the content
            // by its velocity after a drag; in this stub velocity is only stored and zeroed.
            if (m_Content == null) return;
            Vector2 pos = m_Content.anchoredPosition;
            if (m_HasPrev && pos == m_PrevPosition) return;
            bool first = !m_HasPrev;
            m_HasPrev = true;
            m_PrevPosition = pos;
            if (!first) m_OnValueChanged.Invoke(normalizedPosition);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Velocity = Vector2.zero;
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            m_PointerStartCursor = eventData.position;
            m_ContentStartPosition = m_Content.anchoredPosition;
            m_Dragging = true;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive()) return;
            // The raw screen delta moves the content, unlike Unity, which converts both pointer
            // positions into the viewport's local space and limits the content by the movement
            // type.
            Vector2 offset = eventData.position - m_PointerStartCursor;
            Vector2 position = m_ContentStartPosition + offset;
            if (!m_Horizontal) position.x = m_Content.anchoredPosition.x;
            if (!m_Vertical) position.y = m_Content.anchoredPosition.y;
            m_Content.anchoredPosition = position;
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            m_Dragging = false;
        }

        public virtual void OnScroll(PointerEventData data)
        {
            if (!IsActive()) return;
            Vector2 delta = data.scrollDelta;
            delta.y *= -1;
            if (m_Vertical && !m_Horizontal && Mathf.Abs(delta.x) > Mathf.Abs(delta.y)) delta.y = delta.x;
            if (m_Horizontal && !m_Vertical && Mathf.Abs(delta.y) > Mathf.Abs(delta.x)) delta.x = delta.y;
            if (!m_Horizontal) delta.x = 0;
            if (!m_Vertical) delta.y = 0;
            // Added with no clamping to the content bounds, unlike Unity with a clamped movement
            // type.
            m_Content.anchoredPosition += delta * m_ScrollSensitivity;
        }
    }
}
