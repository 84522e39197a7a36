// Stand-in for UnityEngine.UI.Text: stores the text and its settings; sizes are a plain estimate from length and font size.
using System;
using System.Text.RegularExpressions;

namespace UnityEngine.UI
{
    public class Text : MaskableGraphic, ILayoutElement
    {
        // Average glyph advance as a share of the font size, for the size estimate.
        internal const float kCharAdvance = 0.5f;
        private static readonly Regex s_RichTag = new Regex("</?(b|i|color|size|material|quad)(=[^>]*)?>", RegexOptions.IgnoreCase);

        [SerializeField] protected string m_Text = string.Empty;
        [SerializeField] private Font m_Font;
        [SerializeField] private int m_FontSize = 14;
        [SerializeField] private FontStyle m_FontStyle = FontStyle.Normal;
        [SerializeField] private float m_LineSpacing = 1f;
        [SerializeField] private bool m_RichText = true;
        [SerializeField] private TextAnchor m_Alignment = TextAnchor.UpperLeft;
        [SerializeField] private bool m_BestFit;
        [SerializeField] private int m_MinSize = 10;
        [SerializeField] private int m_MaxSize = 40;
        [SerializeField] private HorizontalWrapMode m_HorizontalOverflow = HorizontalWrapMode.Wrap;
        [SerializeField] private VerticalWrapMode m_VerticalOverflow = VerticalWrapMode.Truncate;

        private TextGenerator m_TextCache;

        protected Text() { }

        public virtual string text
        {
            get => m_Text;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    if (string.IsNullOrEmpty(m_Text)) return;
                    m_Text = "";
                    SetVerticesDirty();
                }
                else if (m_Text != value)
                {
                    m_Text = value;
                    SetVerticesDirty();
                    SetLayoutDirty();
                }
            }
        }

        // A Text of prefab content nobody wrote has the font the editor gives a new Text (the built-in Arial).
        public Font font
        {
            get
            {
                if (m_Font == null && gameObject != null && gameObject.m_Blank) m_Font = new Font("Arial");
                return m_Font;
            }
            set { if (m_Font == value) return; m_Font = value; SetAllDirty(); }
        }

        public int fontSize
        {
            get => m_FontSize;
            set { if (m_FontSize == value) return; m_FontSize = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public FontStyle fontStyle
        {
            get => m_FontStyle;
            set { if (m_FontStyle == value) return; m_FontStyle = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public float lineSpacing
        {
            get => m_LineSpacing;
            set { if (m_LineSpacing == value) return; m_LineSpacing = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public bool supportRichText
        {
            get => m_RichText;
            set { if (m_RichText == value) return; m_RichText = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public TextAnchor alignment
        {
            get => m_Alignment;
            set { if (m_Alignment == value) return; m_Alignment = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public bool resizeTextForBestFit
        {
            get => m_BestFit;
            set { if (m_BestFit == value) return; m_BestFit = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public int resizeTextMinSize
        {
            get => m_MinSize;
            set { if (m_MinSize == value) return; m_MinSize = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public int resizeTextMaxSize
        {
            get => m_MaxSize;
            set { if (m_MaxSize == value) return; m_MaxSize = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public HorizontalWrapMode horizontalOverflow
        {
            get => m_HorizontalOverflow;
            set { if (m_HorizontalOverflow == value) return; m_HorizontalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        public VerticalWrapMode verticalOverflow
        {
            get => m_VerticalOverflow;
            set { if (m_VerticalOverflow == value) return; m_VerticalOverflow = value; SetVerticesDirty(); SetLayoutDirty(); }
        }

        /// <summary>
        /// Fixed at 1 here. Unity derives it from the canvas scale factor and reference pixels per
        /// unit, and for a non-dynamic font from the ratio of the font's size to fontSize.
        /// </summary>
        public float pixelsPerUnit => 1f;

        public TextGenerator cachedTextGenerator => m_TextCache ?? (m_TextCache = new TextGenerator());

        /// <summary>
        /// Null here, so no font atlas is supplied. Unity returns the font material's main texture
        /// when there is one.
        /// </summary>
        public override Texture mainTexture => null;

        public TextGenerationSettings GetGenerationSettings(Vector2 extents)
        {
            var settings = new TextGenerationSettings();
            settings.generationExtents = extents;
            settings.font = font;
            settings.fontSize = fontSize;
            settings.fontStyle = fontStyle;
            settings.lineSpacing = lineSpacing;
            settings.richText = supportRichText;
            settings.textAnchor = alignment;
            settings.resizeTextForBestFit = resizeTextForBestFit;
            settings.resizeTextMinSize = resizeTextMinSize;
            settings.resizeTextMaxSize = resizeTextMaxSize;
            settings.horizontalOverflow = horizontalOverflow;
            settings.verticalOverflow = verticalOverflow;
            settings.color = color;
            settings.scaleFactor = 1f;
            settings.updateBounds = false;
            settings.pivot = rectTransform.pivot;
            return settings;
        }

        // The text as laid out: rich-text tags removed when they are interpreted.
        private string VisibleText() => m_RichText ? s_RichTag.Replace(m_Text ?? "", "") : (m_Text ?? "");

        public virtual void CalculateLayoutInputHorizontal() { }
        public virtual void CalculateLayoutInputVertical() { }

        public virtual float minWidth => 0;
        public virtual float minHeight => 0;
        public virtual float flexibleWidth => -1;
        public virtual float flexibleHeight => -1;
        public virtual int layoutPriority => 0;

        // Widest line: characters times half the font size.
        public virtual float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in VisibleText().Split('\n'))
                    longest = Math.Max(longest, line.Length);
                // For example, "Hello" at font size 14 gives 5 × 14 × 0.5 = 35. Unity instead
                // measures the font's glyphs through a TextGenerator.
                return longest * fontSize * kCharAdvance;
            }
        }

        // Lines (hard breaks, plus wrapping at the rect width when wrapping) times the line height.
        public virtual float preferredHeight
        {
            get
            {
                string visible = VisibleText();
                if (visible.Length == 0) return 0;
                float width = rectTransform.rect.width;
                int lines = 0;
                foreach (string line in visible.Split('\n'))
                {
                    float w = line.Length * fontSize * kCharAdvance;
                    if (horizontalOverflow == HorizontalWrapMode.Wrap && width > 0 && w > width)
                        lines += (int)Math.Ceiling(w / width);
                    else
                        lines += 1;
                }
                // Three lines at size 14 with line spacing 1 give 14 × (1 + 2 × 1) = 42. Unity
                // lays the text out with the real font through a TextGenerator instead.
                return fontSize * (1 + (lines - 1) * lineSpacing);
            }
        }
    }
}
