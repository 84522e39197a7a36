// Stand-in for UnityEngine.UI.Image and RawImage (sprite/texture state, fill settings, native size).
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic, ILayoutElement
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }

        [SerializeField] private Sprite m_Sprite;
        [System.NonSerialized] private Sprite m_OverrideSprite;
        [SerializeField] private Type m_Type = Type.Simple;
        [SerializeField] private bool m_PreserveAspect;
        [SerializeField] private FillMethod m_FillMethod = FillMethod.Radial360;
        [Range(0, 1)] [SerializeField] private float m_FillAmount = 1.0f;

        protected Image() { }

        public Sprite sprite
        {
            get => m_Sprite;
            set
            {
                if (m_Sprite == value) return;
                m_Sprite = value;
                SetAllDirty();
            }
        }

        public Sprite overrideSprite
        {
            get => m_OverrideSprite != null ? m_OverrideSprite : sprite;
            set
            {
                if (m_OverrideSprite == value) return;
                m_OverrideSprite = value;
                SetAllDirty();
            }
        }

        public Type type
        {
            get => m_Type;
            set { if (m_Type != value) { m_Type = value; SetVerticesDirty(); } }
        }

        public bool preserveAspect
        {
            get => m_PreserveAspect;
            set { if (m_PreserveAspect != value) { m_PreserveAspect = value; SetVerticesDirty(); } }
        }

        public FillMethod fillMethod
        {
            get => m_FillMethod;
            set { if (m_FillMethod != value) { m_FillMethod = value; SetVerticesDirty(); } }
        }

        public float fillAmount
        {
            get => m_FillAmount;
            set
            {
                float v = Mathf.Clamp01(value);
                if (m_FillAmount == v) return;
                m_FillAmount = v;
                SetVerticesDirty();
            }
        }

        /// <summary>
        /// Null without a sprite here, unlike Unity, which falls back to the material's texture or
        /// the white texture.
        /// </summary>
        public override Texture mainTexture => overrideSprite != null ? overrideSprite.texture : null;

        // The rect takes the sprite's pixel size (one canvas unit per sprite pixel).
        public override void SetNativeSize()
        {
            Sprite s = overrideSprite;
            if (s == null) return;
            Rect r = s.rect;
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = new Vector2(r.width, r.height);
            SetAllDirty();
        }

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }
        public virtual float minWidth => 0;
        /// <summary>
        /// The raw sprite width serves every type here, unlike Unity, which divides by pixels per
        /// unit and uses the border size for Sliced and Tiled.
        /// </summary>
        public virtual float preferredWidth => overrideSprite == null ? 0 : overrideSprite.rect.width;
        public virtual float flexibleWidth => -1;
        public virtual float minHeight => 0;
        public virtual float preferredHeight => overrideSprite == null ? 0 : overrideSprite.rect.height;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => 0;
    }

    public class RawImage : MaskableGraphic
    {
        [SerializeField] private Texture m_Texture;
        [SerializeField] private Rect m_UVRect = new Rect(0f, 0f, 1f, 1f);

        protected RawImage() { }

        public Texture texture
        {
            get => m_Texture;
            set
            {
                if (m_Texture == value) return;
                m_Texture = value;
                SetVerticesDirty();
                SetMaterialDirty();
            }
        }

        public Rect uvRect
        {
            get => m_UVRect;
            set
            {
                if (m_UVRect == value) return;
                m_UVRect = value;
                SetVerticesDirty();
            }
        }

        public override Texture mainTexture => m_Texture;

        public override void SetNativeSize()
        {
            Texture tex = mainTexture;
            if (tex == null) return;
            rectTransform.anchorMax = rectTransform.anchorMin;
            // No rounding here, unlike Unity, which rounds to whole pixels: a 100-pixel texture
            // with uvRect width 0.333 gives 33.3, not 33.
            rectTransform.sizeDelta = new Vector2(tex.width * uvRect.width, tex.height * uvRect.height);
        }
    }
}
