using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace RALVEREL.UI
{
    /// <summary>
    /// The game's input field: uGUI's InputField with a caret that moves within the text, editing at the caret, and
    /// the extra validation mode NonEmoji, which refuses emoji. Subclasses override the caret and selection drawing.
    /// </summary>
    public class BaseInputField : InputField
    {
        /// <summary>uGUI's validation modes plus NonEmoji.</summary>
        public new enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress, NonEmoji }

        static readonly char[] kSeparators = { ' ', '.', ',', '\t', '\r', '\n' };

        // NonEmoji is kept here; the uGUI modes are kept by the base field, which stays None under NonEmoji.
        [SerializeField] private bool m_NonEmoji;
        [SerializeField] private Color m_CaretColor = new Color(50f / 255f, 50f / 255f, 50f / 255f, 1f);
        [SerializeField] private Color m_SelectionColor = new Color(168f / 255f, 206f / 255f, 255f / 255f, 192f / 255f);
        [SerializeField] protected int m_CaretWidth = 1;

        // Caret drawing data: shown while the field has focus, its quad, the first character drawn (the whole text is
        // laid out from its start), and the renderer the caret belongs to (the text's own). Nothing draws them here.
        protected bool m_CaretVisible;
        protected UIVertex[] m_CursorVerts;
        protected int m_DrawStart;
        protected CanvasRenderer m_CachedInputRenderer;

        public new CharacterValidation characterValidation
        {
            get => m_NonEmoji ? CharacterValidation.NonEmoji : (CharacterValidation)base.characterValidation;
            set
            {
                m_NonEmoji = value == CharacterValidation.NonEmoji;
                base.characterValidation = m_NonEmoji ? InputField.CharacterValidation.None : (InputField.CharacterValidation)value;
            }
        }

        public Color caretColor
        {
            get => m_CaretColor;
            set => m_CaretColor = value;
        }

        public Color selectionColor
        {
            get => m_SelectionColor;
            set => m_SelectionColor = value;
        }

        /// <summary>The event system's input, which places the IME composition window.</summary>
        protected BaseInput input
        {
            get
            {
                EventSystem es = EventSystem.current;
                if (es == null) return null;
                BaseInput found = es.GetComponent<BaseInput>();
                return found != null ? found : es.gameObject.AddComponent<BaseInput>();
            }
        }

        bool hasSelection => caretPositionInternal != caretSelectPositionInternal;

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_CachedInputRenderer == null && m_TextComponent != null) m_CachedInputRenderer = m_TextComponent.canvasRenderer;
        }

        /// <summary>NonEmoji passes every character but emoji; the other modes are uGUI's.</summary>
        protected override char Validate(string text, int pos, char ch)
        {
            if (characterValidation == CharacterValidation.NonEmoji)
                return IsEmoji(ch) ? '\0' : ch;
            return base.Validate(text, pos, ch);
        }

        // Emoji come as surrogate pairs (U+1F000 and up; any character outside the BMP is refused with them) or from the
        // BMP symbol blocks (©, ®, U+2600-U+27BF), joined by the emoji variation selector or a zero-width joiner.
        static bool IsEmoji(char ch)
        {
            return char.IsSurrogate(ch) || ch == '\u00a9' || ch == '\u00ae' || (ch >= '\u2600' && ch <= '\u27bf')
                || ch == '\ufe0f' || ch == '\u200d';
        }

        protected override void UpdateLabel()
        {
            m_CaretVisible = isFocused;
            base.UpdateLabel();
        }

        /// <summary>
        /// Edits at the caret: Backspace deletes the selection or the character before the caret, the horizontal arrows
        /// move the caret, and a typed character replaces the selection. Return and Escape end editing as in uGUI.
        /// </summary>
        protected override EditState KeyPressed(Event evt)
        {
            EventModifiers ctrlKey = SystemInfo.operatingSystemFamily == OperatingSystemFamily.MacOSX ? EventModifiers.Command : EventModifiers.Control;
            bool ctrl = (evt.modifiers & ctrlKey) != 0;
            bool shift = (evt.modifiers & EventModifiers.Shift) != 0;

            switch (evt.keyCode)
            {
                case KeyCode.Backspace:
                    if (!hasSelection)
                    {
                        if (caretPositionInternal == 0) return EditState.Continue;
                        caretSelectPositionInternal = caretPositionInternal - 1;
                    }
                    ReplaceSelection("");
                    return EditState.Continue;
                case KeyCode.LeftArrow:
                    MoveLeft(shift, ctrl);
                    return EditState.Continue;
                case KeyCode.RightArrow:
                    MoveRight(shift, ctrl);
                    return EditState.Continue;
                case KeyCode.Escape:
                    return base.KeyPressed(evt);
                case KeyCode.Return:
                    if (lineType != LineType.MultiLineNewline) return base.KeyPressed(evt);
                    break;
            }

            char c = evt.character;
            if (!multiLine && (c == '\t' || c == '\r' || c == '\n')) return EditState.Continue;
            if (c == '\r' || c == 3) c = '\n';
            if (c != 0) Insert(c);
            return EditState.Continue;
        }

        void Insert(char c)
        {
            int start = Mathf.Min(caretPositionInternal, caretSelectPositionInternal);
            int selected = Mathf.Abs(caretPositionInternal - caretSelectPositionInternal);
            if (characterLimit > 0 && text.Length - selected >= characterLimit) return;
            char ok = Validate(text, start, c);
            if (ok == 0) return;
            ReplaceSelection(ok.ToString());
        }

        // Puts s in place of the selection (at the caret when nothing is selected), the caret after it, then reports
        // the change, so listeners see the new caret.
        void ReplaceSelection(string s)
        {
            int start = Mathf.Min(caretPositionInternal, caretSelectPositionInternal);
            int end = Mathf.Max(caretPositionInternal, caretSelectPositionInternal);
            string old = text;
            SetTextWithoutNotify(old.Substring(0, start) + s + old.Substring(end));
            caretPositionInternal = caretSelectPositionInternal = start + s.Length;
            if (text != old) onValueChanged.Invoke(text);
        }

        /// <summary>
        /// Moves the caret one character left, or to the start of the word with ctrl; with shift the selection grows,
        /// without it a selection collapses to its left end.
        /// </summary>
        protected void MoveLeft(bool shift, bool ctrl)
        {
            if (hasSelection && !shift)
            {
                caretPositionInternal = caretSelectPositionInternal = Mathf.Min(caretPositionInternal, caretSelectPositionInternal);
                return;
            }
            caretSelectPositionInternal = ctrl ? PrevWordStart(caretSelectPositionInternal) : caretSelectPositionInternal - 1;
            if (!shift) caretPositionInternal = caretSelectPositionInternal;
        }

        /// <summary>The mirror of MoveLeft: one character right, or to the start of the next word with ctrl.</summary>
        protected void MoveRight(bool shift, bool ctrl)
        {
            if (hasSelection && !shift)
            {
                caretPositionInternal = caretSelectPositionInternal = Mathf.Max(caretPositionInternal, caretSelectPositionInternal);
                return;
            }
            caretSelectPositionInternal = ctrl ? NextWordStart(caretSelectPositionInternal) : caretSelectPositionInternal + 1;
            if (!shift) caretPositionInternal = caretSelectPositionInternal;
        }

        static bool IsSeparator(char ch) => Array.IndexOf(kSeparators, ch) >= 0;

        int NextWordStart(int pos)
        {
            string t = text;
            while (pos < t.Length && !IsSeparator(t[pos])) pos++;
            while (pos < t.Length && IsSeparator(t[pos])) pos++;
            return pos;
        }

        int PrevWordStart(int pos)
        {
            string t = text;
            while (pos > 0 && IsSeparator(t[pos - 1])) pos--;
            while (pos > 0 && !IsSeparator(t[pos - 1])) pos--;
            return pos;
        }

        /// <summary>The laid-out line holding the character at charPos.</summary>
        protected int DetermineCharacterLine(int charPos, TextGenerator generator)
        {
            for (int i = 0; i < generator.lineCount - 1; i++)
            {
                if (generator.lines[i + 1].startCharIdx > charPos) return i;
            }
            return generator.lineCount - 1;
        }

        /// <summary>The last character of a laid-out line; for the last line, the end of the laid-out text.</summary>
        protected static int GetLineEndPosition(TextGenerator gen, int line)
        {
            line = Mathf.Max(line, 0);
            if (line + 1 < gen.lineCount) return gen.lines[line + 1].startCharIdx - 1;
            return gen.characterCount;
        }

        protected void CreateCursorVerts()
        {
            m_CursorVerts = new UIVertex[4];
            for (int i = 0; i < m_CursorVerts.Length; i++)
            {
                m_CursorVerts[i] = UIVertex.simpleVert;
                m_CursorVerts[i].uv0 = Vector2.zero;
            }
        }

        /// <summary>The caret quad: at the caret's character on its laid-out line, as tall as the line.</summary>
        protected virtual void GenerateCaret(VertexHelper vbo, Vector2 roundingOffset)
        {
            if (!m_CaretVisible) return;
            if (m_CursorVerts == null) CreateCursorVerts();

            TextGenerator gen = m_TextComponent.cachedTextGenerator;
            if (gen.lineCount == 0) return;
            float ppu = m_TextComponent.pixelsPerUnit;
            int pos = Mathf.Max(0, caretPositionInternal - m_DrawStart);

            float x = 0f;
            if (pos < gen.characterCount) x = gen.characters[pos].cursorPos.x;
            else if (gen.characterCount > 0) x = gen.characters[gen.characterCount - 1].cursorPos.x + gen.characters[gen.characterCount - 1].charWidth;
            x /= ppu;
            int line = DetermineCharacterLine(pos, gen);
            float top = gen.lines[line].topY / ppu;
            float bottom = top - gen.lines[line].height / ppu;

            m_CursorVerts[0].position = new Vector3(x, bottom, 0f) + (Vector3)roundingOffset;
            m_CursorVerts[1].position = new Vector3(x + m_CaretWidth, bottom, 0f) + (Vector3)roundingOffset;
            m_CursorVerts[2].position = new Vector3(x + m_CaretWidth, top, 0f) + (Vector3)roundingOffset;
            m_CursorVerts[3].position = new Vector3(x, top, 0f) + (Vector3)roundingOffset;
            for (int i = 0; i < m_CursorVerts.Length; i++) m_CursorVerts[i].color = caretColor;
            vbo.AddUIVertexQuad(m_CursorVerts);
        }

        /// <summary>The selection highlight: one quad per laid-out line the selection covers.</summary>
        protected virtual void GenerateHighlight(VertexHelper vbo, Vector2 roundingOffset)
        {
            TextGenerator gen = m_TextComponent.cachedTextGenerator;
            if (gen.lineCount <= 0) return;
            float ppu = m_TextComponent.pixelsPerUnit;
            int start = Mathf.Max(0, Mathf.Min(caretPositionInternal, caretSelectPositionInternal) - m_DrawStart);
            int last = Mathf.Min(gen.characterCount, Mathf.Max(caretPositionInternal, caretSelectPositionInternal) - m_DrawStart) - 1;

            UIVertex v = UIVertex.simpleVert;
            v.uv0 = Vector2.zero;
            v.color = selectionColor;
            while (start <= last)
            {
                int line = DetermineCharacterLine(start, gen);
                int lineLast = Mathf.Min(last, GetLineEndPosition(gen, line));
                UICharInfo a = gen.characters[start];
                UICharInfo b = gen.characters[lineLast];
                float top = gen.lines[line].topY / ppu;
                float bottom = top - gen.lines[line].height / ppu;
                float left = a.cursorPos.x / ppu;
                float right = (b.cursorPos.x + b.charWidth) / ppu;

                int first = vbo.currentVertCount;
                v.position = new Vector3(left, bottom, 0f) + (Vector3)roundingOffset;
                vbo.AddVert(v);
                v.position = new Vector3(right, bottom, 0f) + (Vector3)roundingOffset;
                vbo.AddVert(v);
                v.position = new Vector3(right, top, 0f) + (Vector3)roundingOffset;
                vbo.AddVert(v);
                v.position = new Vector3(left, top, 0f) + (Vector3)roundingOffset;
                vbo.AddVert(v);
                vbo.AddTriangle(first, first + 1, first + 2);
                vbo.AddTriangle(first + 2, first + 3, first);

                start = lineLast + 1;
            }
        }
    }
}
