// Stand-in for Unity's text layout types used by uGUI's Text and InputField: TextGenerator, TextGenerationSettings,
// TextAnchor, wrap modes, UIVertex, UICharInfo, UILineInfo. Layout is plain: every character is half the font size wide.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum HorizontalWrapMode
    {
        Wrap = 0,
        Overflow = 1
    }

    public enum VerticalWrapMode
    {
        Truncate = 0,
        Overflow = 1
    }

    public struct TextGenerationSettings
    {
        public Font font;
        public Color color;
        public int fontSize;
        public float lineSpacing;
        public bool richText;
        public float scaleFactor;
        public FontStyle fontStyle;
        public TextAnchor textAnchor;
        public bool resizeTextForBestFit;
        public int resizeTextMinSize;
        public int resizeTextMaxSize;
        public bool updateBounds;
        public VerticalWrapMode verticalOverflow;
        public HorizontalWrapMode horizontalOverflow;
        public Vector2 generationExtents;
        public Vector2 pivot;
    }

    public struct UICharInfo
    {
        public Vector2 cursorPos;
        public float charWidth;
    }

    public struct UILineInfo
    {
        public int startCharIdx;
        public int height;
        public float topY;
        public float leading;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector4 uv0;

        public static UIVertex simpleVert = new UIVertex
        {
            position = Vector3.zero,
            normal = Vector3.back,
            color = new Color32(255, 255, 255, 255),
            uv0 = Vector4.zero
        };
    }

    public sealed class TextGenerator
    {
        internal const float CharAdvance = 0.5f;

        private readonly List<UICharInfo> m_Chars = new List<UICharInfo>();
        private readonly List<UILineInfo> m_Lines = new List<UILineInfo>();

        public IList<UICharInfo> characters => m_Chars;
        public IList<UILineInfo> lines => m_Lines;
        public int characterCount => m_Chars.Count;
        public int lineCount => m_Lines.Count;

        // Lays the text out in the extents: wraps at the width when wrapping, drops lines past the height when truncating.
        // The characters kept are the visible ones (a cut text has fewer than its length).
        public bool Populate(string str, TextGenerationSettings settings)
        {
            m_Chars.Clear();
            m_Lines.Clear();
            str = str ?? "";
            int size = settings.fontSize > 0 ? settings.fontSize : 14;
            float advance = size * CharAdvance;
            float lineHeight = size * (settings.lineSpacing > 0f ? settings.lineSpacing : 1f);
            float width = settings.generationExtents.x, height = settings.generationExtents.y;
            bool wrap = settings.horizontalOverflow == HorizontalWrapMode.Wrap && width > 0f;
            bool truncate = settings.verticalOverflow == VerticalWrapMode.Truncate && height > 0f;
            float left = -settings.pivot.x * width, top = (1f - settings.pivot.y) * height;

            float x = 0f;
            int line = 0;
            bool lineOpen = false;
            for (int i = 0; i < str.Length; i++)
            {
                if (!lineOpen)
                {
                    if (truncate && (line + 1) * lineHeight > height + 0.01f) break;
                    m_Lines.Add(new UILineInfo { startCharIdx = i, height = (int)lineHeight, topY = top - line * lineHeight });
                    lineOpen = true;
                }
                char c = str[i];
                if (c == '\n')
                {
                    m_Chars.Add(new UICharInfo { cursorPos = new Vector2(left + x, top - line * lineHeight), charWidth = 0f });
                    line++;
                    x = 0f;
                    lineOpen = false;
                    continue;
                }
                // Wrapping breaks at whichever character passes the width, even in the middle of a
                // word, whereas Unity's generator wraps at word boundaries where it can.
                if (wrap && x > 0f && x + advance > width + 0.01f)
                {
                    line++;
                    x = 0f;
                    if (truncate && (line + 1) * lineHeight > height + 0.01f) break;
                    m_Lines.Add(new UILineInfo { startCharIdx = i, height = (int)lineHeight, topY = top - line * lineHeight });
                }
                m_Chars.Add(new UICharInfo { cursorPos = new Vector2(left + x, top - line * lineHeight), charWidth = advance });
                x += advance;
            }
            // This stub always returns true, while Unity's Populate returns false when generation
            // fails.
            return true;
        }



    }

    /// <summary>3D text mesh component; only its text is kept.</summary>
    public sealed class TextMesh : Component
    {
        [SerializeField] private string m_Text = string.Empty;

        public string text { get => m_Text; set => m_Text = value; }
    }
}
