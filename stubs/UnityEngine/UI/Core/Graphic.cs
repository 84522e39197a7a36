// Stand-in for UnityEngine.UI.Graphic, MaskableGraphic and VertexHelper (headless: nothing is drawn, dirty flags are kept).
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Material m_Material;
        [SerializeField] private Color m_Color = Color.white;
        [SerializeField] private bool m_RaycastTarget = true;

        private CanvasRenderer m_CanvasRenderer;
        internal bool m_VertsDirty;
        internal bool m_MaterialDirty;

        public virtual Color color
        {
            get => m_Color;
            set
            {
                if (m_Color == value) return;
                m_Color = value;
                SetVerticesDirty();
            }
        }

        public virtual bool raycastTarget
        {
            get => m_RaycastTarget;
            set => m_RaycastTarget = value;
        }

        public virtual Material material
        {
            get => m_Material != null ? m_Material : defaultMaterial;
            set
            {
                if (m_Material == value) return;
                m_Material = value;
                SetMaterialDirty();
            }
        }

        /// <summary>
        /// Null here, unlike Unity, where the default is the canvas's default material, so material
        /// gives null while none is set.
        /// </summary>
        public virtual Material defaultMaterial => null;
        /// <summary>
        /// Null here, unlike Unity, where a graphic with no texture reports the white texture.
        /// </summary>
        public virtual Texture mainTexture => null;

        public RectTransform rectTransform => (RectTransform)transform;

        public Canvas canvas => GetComponentInParent<Canvas>();

        public CanvasRenderer canvasRenderer
        {
            get
            {
                if (m_CanvasRenderer == null && !TryGetComponent(out m_CanvasRenderer))
                    m_CanvasRenderer = gameObject.AddComponent<CanvasRenderer>();
                return m_CanvasRenderer;
            }
        }

        public virtual void SetAllDirty()
        {
            SetLayoutDirty();
            SetVerticesDirty();
            SetMaterialDirty();
        }

        public virtual void SetLayoutDirty()
        {
            if (!IsActive()) return;
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
        }

        /// <summary>
        /// This and SetMaterialDirty only set a flag in this stub, while Unity also returns early
        /// for an inactive graphic and registers it for a canvas rebuild.
        /// </summary>
        public virtual void SetVerticesDirty() { m_VertsDirty = true; }

        public virtual void SetMaterialDirty() { m_MaterialDirty = true; }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetAllDirty();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            if (gameObject.activeInHierarchy)
            {
                SetLayoutDirty();
                SetVerticesDirty();
            }
        }

        // The plain quad of the rect in the graphic's color.
        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            Rect r = GetPixelAdjustedRect();
            Color32 c = color;
            vh.Clear();
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(0f, 0f));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(0f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(1f, 1f));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(1f, 0f));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        /// <summary>
        /// The rect is returned as is, unlike Unity, which snaps it to pixels when the canvas is
        /// pixel-perfect.
        /// </summary>
        public Rect GetPixelAdjustedRect() => rectTransform.rect;

        public virtual void SetNativeSize() { }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
            => CrossFadeColor(targetColor, duration, ignoreTimeScale, useAlpha, true);

        // No tweening without a renderer: the canvas renderer takes the final color at once.
        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha, bool useRGB)
        {
            if (!useRGB && !useAlpha) return;
            Color current = canvasRenderer.GetColor();
            Color target = targetColor;
            if (!useRGB) target = new Color(current.r, current.g, current.b, targetColor.a);
            else if (!useAlpha) target = new Color(targetColor.r, targetColor.g, targetColor.b, current.a);
            canvasRenderer.SetColor(target);
        }

        /// <summary>
        /// Alpha is set at once with no tween over duration, unlike Unity, which animates it.
        /// </summary>
        public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            Color current = canvasRenderer.GetColor();
            canvasRenderer.SetColor(new Color(current.r, current.g, current.b, alpha));
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
        [SerializeField] private bool m_Maskable = true;

        public bool maskable
        {
            get => m_Maskable;
            set
            {
                if (m_Maskable == value) return;
                m_Maskable = value;
                SetMaterialDirty();
            }
        }
    }

    public class VertexHelper : System.IDisposable
    {
        private readonly List<UIVertex> m_Verts = new List<UIVertex>();
        private readonly List<int> m_Indices = new List<int>();

        public int currentVertCount => m_Verts.Count;
        public int currentIndexCount => m_Indices.Count;

        public void Clear()
        {
            m_Verts.Clear();
            m_Indices.Clear();
        }


        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            UIVertex v = UIVertex.simpleVert;
            v.position = position;
            v.color = color;
            v.uv0 = uv0;
            m_Verts.Add(v);
        }

        public void AddVert(UIVertex v) => m_Verts.Add(v);

        public void AddTriangle(int idx0, int idx1, int idx2)
        {
            m_Indices.Add(idx0);
            m_Indices.Add(idx1);
            m_Indices.Add(idx2);
        }

        public void AddUIVertexQuad(UIVertex[] verts)
        {
            int start = currentVertCount;
            for (int i = 0; i < 4; i++) AddVert(verts[i]);
            AddTriangle(start, start + 1, start + 2);
            AddTriangle(start + 2, start + 3, start);
        }

        public void Dispose() => Clear();
    }
}
