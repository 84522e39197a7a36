// Stand-in for UnityEngine.Transform and RectTransform: hierarchy, local/world placement, UI rect layout.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        private Vector3 m_LocalPosition;

        internal Transform() { }

        // RectTransform keeps its position as anchoredPosition; plain transforms keep it as is.
        internal virtual Vector3 GetLocalPosition() => m_LocalPosition;
        internal virtual void SetLocalPosition(Vector3 value) => m_LocalPosition = value;

        // ---- hierarchy ----
        public Transform parent
        {
            get => m_Parent;
            set => SetParent(value, true);
        }

        public Transform root
        {
            get { Transform t = this; while (t.m_Parent != null) t = t.m_Parent; return t; }
        }

        public int childCount => m_Children.Count;

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= m_Children.Count) throw new UnityException("Transform child out of bounds");
            return m_Children[index];
        }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_Parent) return;
            for (Transform t = p; t != null; t = t.m_Parent)
                if (t == this) { Debug.LogError("SetParent: the new parent is a child of " + name); return; }
            GameObject go = m_GameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 worldPos = position;
            Quaternion worldRot = rotation;
            Vector3 worldScale = lossyScale;

            Transform oldParent = m_Parent;
            m_Parent?.m_Children.Remove(this);
            m_Parent = p;
            p?.m_Children.Add(this);

            if (worldPositionStays)
            {
                rotation = worldRot;
                Vector3 ps = p != null ? p.lossyScale : Vector3.one;
                m_LocalScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
                position = worldPos;
            }

            Runtime.HierarchyActiveChanged(go, wasActive);
            Runtime.SendToObject(go, "OnTransformParentChanged");
            if (oldParent != null) Runtime.SendToObject(oldParent.m_GameObject, "OnTransformChildrenChanged");
            if (p != null) Runtime.SendToObject(p.m_GameObject, "OnTransformChildrenChanged");
        }

        private static float Div(float a, float b) => b == 0f ? a : a / b;

        public Transform Find(string n)
        {
            if (n == null) return null;
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = t.FindDirect(part);
                if (next == null)
                {
                    // Under a blank object, a missing name is created as a new child instead of
                    // failing, whereas Unity's Find returns null whenever a named child is absent.
                    if (!t.m_GameObject.m_Blank) return null;
                    next = Runtime.MakeBlankChild(t, part).m_Transform;
                }
                t = next;
            }
            return t;
        }

        internal Transform FindDirect(string n)
        {
            foreach (Transform c in m_Children)
                if (c.m_GameObject.name == n) return c;
            return null;
        }

        /// <summary>
        /// A root transform gives 0 here, whereas Unity gives its index among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() => m_Parent != null ? m_Parent.m_Children.IndexOf(this) : 0;

        public void SetSiblingIndex(int index)
        {
            // A root transform is left where it is, whereas Unity reorders it among the scene's
            // root objects.
            if (m_Parent == null) return;
            List<Transform> list = m_Parent.m_Children;
            list.Remove(this);
            list.Insert(Math.Max(0, Math.Min(index, list.Count)), this);
            Runtime.SendToObject(m_Parent.m_GameObject, "OnTransformChildrenChanged");
        }

        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        public IEnumerator GetEnumerator() => m_Children.ToArray().GetEnumerator();

        // ---- placement ----
        public Vector3 localPosition
        {
            get => GetLocalPosition();
            set => SetLocalPosition(value);
        }

        public Quaternion localRotation
        {
            get => m_LocalRotation;
            set => m_LocalRotation = value;
        }

        public Vector3 localScale
        {
            get => m_LocalScale;
            set => m_LocalScale = value;
        }

        public Vector3 localEulerAngles
        {
            get => m_LocalRotation.eulerAngles;
            set => m_LocalRotation = Quaternion.Euler(value);
        }

        public Quaternion rotation
        {
            get => m_Parent != null ? m_Parent.rotation * m_LocalRotation : m_LocalRotation;
            set => m_LocalRotation = m_Parent != null ? Quaternion.Inverse(m_Parent.rotation) * value : value;
        }

        public Vector3 eulerAngles
        {
            get => rotation.eulerAngles;
            set => rotation = Quaternion.Euler(value);
        }

        public Vector3 lossyScale => m_Parent != null ? Vector3.Scale(m_Parent.lossyScale, m_LocalScale) : m_LocalScale;

        public Vector3 position
        {
            get => m_Parent != null ? m_Parent.TransformPoint(GetLocalPosition()) : GetLocalPosition();
            set => SetLocalPosition(m_Parent != null ? m_Parent.InverseTransformPoint(value) : value);
        }

        public Vector3 TransformPoint(Vector3 p) => TransformPoint(p.x, p.y, p.z);

        public Vector3 TransformPoint(float x, float y, float z)
        {
            // World placement multiplies the world rotation by lossyScale, so under a rotated,
            // non-uniformly scaled parent a point gets no skew; Unity composes full matrices and
            // keeps that shear.
            Vector3 local = rotation * Vector3.Scale(lossyScale, new Vector3(x, y, z));
            return local + position;
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 d = Quaternion.Inverse(rotation) * (p - position);
            Vector3 s = lossyScale;
            return new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = (worldPosition - position).normalized;
            if (dir.sqrMagnitude == 0f) return;
            float yaw = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
            float pitch = -(float)Math.Asin(Mathf.Clamp(dir.y, -1f, 1f)) * Mathf.Rad2Deg;
            rotation = Quaternion.Euler(pitch, yaw, 0f);
        }

        public void LookAt(Transform target) => LookAt(target.position);
    }

    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        public enum Edge
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Bottom = 3
        }

        private Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
        private Vector2 m_AnchoredPosition;
        private float m_PositionZ;
        private Vector2 m_SizeDelta = new Vector2(100f, 100f);
        private Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

        internal RectTransform() { }

        internal void CopyLayoutFrom(RectTransform o)
        {
            m_AnchorMin = o.m_AnchorMin; m_AnchorMax = o.m_AnchorMax; m_AnchoredPosition = o.m_AnchoredPosition;
            m_PositionZ = o.m_PositionZ; m_SizeDelta = o.m_SizeDelta; m_Pivot = o.m_Pivot;
            m_LocalRotation = o.m_LocalRotation; m_LocalScale = o.m_LocalScale;
        }

        private RectTransform ParentRect => m_Parent as RectTransform;

        private Vector2 ParentSize
        {
            get
            {
                RectTransform p = ParentRect;
                return p != null ? p.rect.size : Vector2.zero;
            }
        }

        // The point in the parent's space that anchoredPosition is measured from.
        private Vector2 AnchorReference()
        {
            RectTransform p = ParentRect;
            if (p == null) return Vector2.zero;
            Rect pr = p.rect;
            Vector2 anchor = new Vector2(
                m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x,
                m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y);
            return new Vector2(pr.x + pr.width * anchor.x, pr.y + pr.height * anchor.y);
        }

        internal override Vector3 GetLocalPosition()
        {
            Vector2 r = AnchorReference();
            return new Vector3(r.x + m_AnchoredPosition.x, r.y + m_AnchoredPosition.y, m_PositionZ);
        }

        internal override void SetLocalPosition(Vector3 value)
        {
            Vector2 r = AnchorReference();
            m_AnchoredPosition = new Vector2(value.x - r.x, value.y - r.y);
            m_PositionZ = value.z;
        }

        public Rect rect
        {
            get
            {
                // A root screen-space canvas covers the screen.
                if (m_Parent == null && m_GameObject != null && m_GameObject.TryGetComponent(out Canvas canvas) && canvas.renderMode != RenderMode.WorldSpace)
                {
                    float scale = canvas.scaleFactor > 0f ? canvas.scaleFactor : 1f;
                    Vector2 screen = new Vector2(Screen.width / scale, Screen.height / scale);
                    return new Rect(-m_Pivot.x * screen.x, -m_Pivot.y * screen.y, screen.x, screen.y);
                }
                Vector2 ps = ParentSize;
                Vector2 size = new Vector2(
                    ps.x * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x,
                    ps.y * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y);
                return new Rect(-m_Pivot.x * size.x, -m_Pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 anchorMin { get => m_AnchorMin; set { Rect old = rect; m_AnchorMin = value; Changed(old); } }
        public Vector2 anchorMax { get => m_AnchorMax; set { Rect old = rect; m_AnchorMax = value; Changed(old); } }
        public Vector2 sizeDelta { get => m_SizeDelta; set { Rect old = rect; m_SizeDelta = value; Changed(old); } }
        public Vector2 anchoredPosition { get => m_AnchoredPosition; set => m_AnchoredPosition = value; }

        public Vector3 anchoredPosition3D
        {
            get => new Vector3(m_AnchoredPosition.x, m_AnchoredPosition.y, m_PositionZ);
            set { m_AnchoredPosition = new Vector2(value.x, value.y); m_PositionZ = value.z; }
        }

        public Vector2 pivot
        {
            get => m_Pivot;
            set
            {
                // Unity keeps anchoredPosition, so the rect moves around the new pivot.
                Rect old = rect;
                m_Pivot = value;
                Changed(old);
            }
        }

        public Vector2 offsetMin
        {
            get => m_AnchoredPosition - Vector2.Scale(m_SizeDelta, m_Pivot);
            set
            {
                Rect old = rect;
                Vector2 offset = value - offsetMin;
                m_SizeDelta -= offset;
                m_AnchoredPosition += Vector2.Scale(offset, Vector2.one - m_Pivot);
                Changed(old);
            }
        }

        public Vector2 offsetMax
        {
            get => m_AnchoredPosition + Vector2.Scale(m_SizeDelta, Vector2.one - m_Pivot);
            set
            {
                Rect old = rect;
                Vector2 offset = value - offsetMax;
                m_SizeDelta += offset;
                m_AnchoredPosition += Vector2.Scale(offset, m_Pivot);
                Changed(old);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            Vector2 sd = m_SizeDelta;
            sd[i] = size - ParentSize[i] * (m_AnchorMax[i] - m_AnchorMin[i]);
            sizeDelta = sd;
        }

        /// <summary>
        /// This is private here, while Unity's RectTransform exposes GetLocalCorners publicly.
        /// </summary>
        private void GetLocalCorners(Vector3[] fourCornersArray)
        {
            Rect r = rect;
            fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
            fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            // A null array, or one shorter than four, makes this throw, whereas Unity logs an
            // error and returns without filling it.
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }


        private void Changed(Rect old)
        {
            if (rect != old) Runtime.SendToObject(m_GameObject, "OnRectTransformDimensionsChange");
        }
    }
}
