// Stand-in for UnityEngine.UI.InputField: text with limit/validation and events, focus, key handling (caret at the end),
// and the label/placeholder it drives.
using System;
using System.Text;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, IUpdateSelectedHandler, IPointerClickHandler, ISubmitHandler
    {
        public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
        public enum InputType { Standard, AutoCorrect, Password }
        public enum CharacterValidation { None, Integer, Decimal, Alphanumeric, Name, EmailAddress }
        public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }

        protected enum EditState { Continue, Finish }

        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }

        [SerializeField] protected Text m_TextComponent;
        [SerializeField] protected Graphic m_Placeholder;
        [SerializeField] private ContentType m_ContentType = ContentType.Standard;
        [SerializeField] private InputType m_InputType = InputType.Standard;
        [SerializeField] private char m_AsteriskChar = '*';
        [SerializeField] private LineType m_LineType = LineType.SingleLine;
        [SerializeField] private CharacterValidation m_CharacterValidation = CharacterValidation.None;
        [SerializeField] private int m_CharacterLimit;
        [SerializeField] private SubmitEvent m_OnSubmit = new SubmitEvent();
        [SerializeField] private SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] private OnChangeEvent m_OnValueChanged = new OnChangeEvent();
        [SerializeField] protected string m_Text = string.Empty;

        private bool m_AllowInput;
        private bool m_ShouldActivateNextUpdate;
        private bool m_WasCanceled;
        private string m_OriginalText = "";
        private int m_CaretPosition;
        private int m_CaretSelectPosition;
        private readonly Event m_ProcessingEvent = new Event();

        protected InputField() { }

        public string text
        {
            get => m_Text;
            set => SetText(value, true);
        }

        public void SetTextWithoutNotify(string input) => SetText(input, false);

        private void SetText(string value, bool sendCallback)
        {
            if (text == value) return;
            if (value == null) value = "";
            value = value.Replace("\0", string.Empty);
            if (m_LineType == LineType.SingleLine) value = value.Replace("\n", "").Replace("\t", "");

            // Each character passes Validate (a subclass may add its own modes); with no validation it passes as is.
            var sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (m_CharacterLimit > 0 && sb.Length >= m_CharacterLimit) break;
                // Unity calls an onValidateInput delegate instead when one is set; this stub has
                // no such delegate, so only Validate decides.
                char ok = Validate(sb.ToString(), sb.Length, c);
                if (ok != 0) sb.Append(ok);
            }
            m_Text = sb.ToString();

            m_CaretPosition = m_CaretSelectPosition = Math.Min(m_CaretPosition, m_Text.Length);
            UpdateLabel();
            if (sendCallback) m_OnValueChanged.Invoke(m_Text);
        }

        public bool isFocused => m_AllowInput;

        // The caret and the other end of the selection, kept within the text.
        protected int caretPositionInternal
        {
            get => m_CaretPosition;
            set => m_CaretPosition = Math.Max(0, Math.Min(value, m_Text.Length));
        }

        protected int caretSelectPositionInternal
        {
            get => m_CaretSelectPosition;
            set => m_CaretSelectPosition = Math.Max(0, Math.Min(value, m_Text.Length));
        }

        public Text textComponent
        {
            get => m_TextComponent;
            set { m_TextComponent = value; UpdateLabel(); }
        }

        public Graphic placeholder
        {
            get => m_Placeholder;
            set { m_Placeholder = value; UpdateLabel(); }
        }

        public ContentType contentType
        {
            get => m_ContentType;
            set { m_ContentType = value; EnforceContentType(); }
        }

        public InputType inputType
        {
            get => m_InputType;
            set { if (m_InputType == value) return; m_InputType = value; m_ContentType = ContentType.Custom; UpdateLabel(); }
        }

        public LineType lineType
        {
            get => m_LineType;
            set { m_LineType = value; if (m_ContentType != ContentType.Custom && value != LineType.SingleLine && m_ContentType != ContentType.Standard && m_ContentType != ContentType.Autocorrected) m_ContentType = ContentType.Custom; }
        }

        public CharacterValidation characterValidation
        {
            get => m_CharacterValidation;
            set { m_CharacterValidation = value; m_ContentType = ContentType.Custom; }
        }

        public int characterLimit
        {
            get => m_CharacterLimit;
            set { m_CharacterLimit = Math.Max(0, value); UpdateLabel(); }
        }

        public bool multiLine => m_LineType == LineType.MultiLineNewline || m_LineType == LineType.MultiLineSubmit;

        public SubmitEvent onSubmit { get => m_OnSubmit; set => m_OnSubmit = value; }
        public SubmitEvent onEndEdit { get => m_OnEndEdit; set => m_OnEndEdit = value; }
        public OnChangeEvent onValueChanged { get => m_OnValueChanged; set => m_OnValueChanged = value; }

        private void EnforceContentType()
        {
            switch (m_ContentType)
            {
                case ContentType.Standard:
                case ContentType.Autocorrected:
                    m_InputType = m_ContentType == ContentType.Standard ? InputType.Standard : InputType.AutoCorrect;
                    m_CharacterValidation = CharacterValidation.None;
                    break;
                case ContentType.IntegerNumber:
                case ContentType.Pin:
                    m_LineType = LineType.SingleLine;
                    m_InputType = m_ContentType == ContentType.Pin ? InputType.Password : InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Integer;
                    break;
                case ContentType.DecimalNumber:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Decimal;
                    break;
                case ContentType.Alphanumeric:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Alphanumeric;
                    break;
                case ContentType.Name:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.Name;
                    break;
                case ContentType.EmailAddress:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Standard;
                    m_CharacterValidation = CharacterValidation.EmailAddress;
                    break;
                case ContentType.Password:
                    m_LineType = LineType.SingleLine;
                    m_InputType = InputType.Password;
                    m_CharacterValidation = CharacterValidation.None;
                    break;
            }
            UpdateLabel();
        }

        // The character to insert at pos, or 0 to refuse it.
        protected virtual char Validate(string text, int pos, char ch)
        {
            switch (m_CharacterValidation)
            {
                case CharacterValidation.None:
                    return ch;
                case CharacterValidation.Integer:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && text.IndexOf('-') < 0) return ch;
                    return (char)0;
                case CharacterValidation.Decimal:
                    if (ch >= '0' && ch <= '9') return ch;
                    if (ch == '-' && pos == 0 && text.IndexOf('-') < 0) return ch;
                    if ((ch == '.' || ch == ',') && text.IndexOf('.') < 0 && text.IndexOf(',') < 0) return ch;
                    return (char)0;
                case CharacterValidation.Alphanumeric:
                    return char.IsLetterOrDigit(ch) && ch < 128 ? ch : (char)0;
                case CharacterValidation.Name:
                    if (char.IsLetter(ch)) return pos == 0 || text[pos - 1] == ' ' ? char.ToUpperInvariant(ch) : char.ToLowerInvariant(ch);
                    if (ch == ' ' || ch == '\'' || ch == '-') return pos > 0 && text[pos - 1] != ch ? ch : (char)0;
                    return (char)0;
                case CharacterValidation.EmailAddress:
                    if (char.IsLetterOrDigit(ch) && ch < 128) return ch;
                    if (ch == '@') return text.IndexOf('@') < 0 ? ch : (char)0;
                    // A dot passes anywhere here, even right after another dot, which Unity's
                    // email validation refuses.
                    return "!#$%&'*+-/=?^_`{|}~.".IndexOf(ch) >= 0 ? ch : (char)0;
            }
            return ch;
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Text == null) m_Text = string.Empty;
            UpdateLabel();
        }

        protected override void OnDisable()
        {
            DeactivateInputField();
            base.OnDisable();
        }

        // Focus is taken at the next LateUpdate after activation is asked for, as in Unity.
        public void ActivateInputField()
        {
            if (!IsActive() || !IsInteractable() || isFocused) return;
            m_ShouldActivateNextUpdate = true;
        }

        private void ActivateInputFieldInternal()
        {
            EventSystem es = EventSystem.current;
            if (es.currentSelectedGameObject != gameObject && !es.alreadySelecting) es.SetSelectedGameObject(gameObject);
            m_AllowInput = true;
            m_OriginalText = text;
            m_WasCanceled = false;
            // The caret and the selection end both go to the end, so focusing selects nothing,
            // unlike Unity, which selects all text on focus.
            m_CaretPosition = m_CaretSelectPosition = m_Text.Length;
            UpdateLabel();
        }

        public void DeactivateInputField()
        {
            m_ShouldActivateNextUpdate = false;
            if (!m_AllowInput) return;
            m_AllowInput = false;
            if (m_WasCanceled) text = m_OriginalText;
            m_OnEndEdit.Invoke(m_Text);
            UpdateLabel();
        }

        protected virtual void LateUpdate()
        {
            if (m_ShouldActivateNextUpdate)
            {
                if (!isFocused && IsActive() && IsInteractable()) ActivateInputFieldInternal();
                m_ShouldActivateNextUpdate = false;
            }
        }

        public override void OnSelect(BaseEventData eventData)
        {
            base.OnSelect(eventData);
            ActivateInputField();
        }

        public override void OnDeselect(BaseEventData eventData)
        {
            DeactivateInputField();
            base.OnDeselect(eventData);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left) return;
            ActivateInputField();
        }

        public virtual void OnSubmit(BaseEventData eventData)
        {
            if (!IsActive() || !IsInteractable()) return;
            if (!isFocused) m_ShouldActivateNextUpdate = true;
        }

        // Runs each frame while selected: queued key events edit the text.
        public virtual void OnUpdateSelected(BaseEventData eventData)
        {
            if (!isFocused) return;
            bool consumedEvent = false;
            while (Event.PopEvent(m_ProcessingEvent))
            {
                if (m_ProcessingEvent.rawType == EventType.KeyDown)
                {
                    consumedEvent = true;
                    if (KeyPressed(m_ProcessingEvent) == EditState.Finish)
                    {
                        if (!m_WasCanceled) m_OnSubmit.Invoke(m_Text);
                        DeactivateInputField();
                        break;
                    }
                }
            }
            if (consumedEvent) UpdateLabel();
            eventData.Use();
        }

        // One key press; the caret is at the end of the text.
        protected virtual EditState KeyPressed(Event evt)
        {
            // Only Backspace, Return and Escape are handled, unlike Unity, which also handles
            // Delete, arrows, Home, End and the copy, cut, paste and select-all shortcuts; any
            // other key only inserts its character, if that is not 0.
            switch (evt.keyCode)
            {
                case KeyCode.Backspace:
                    if (m_Text.Length > 0) text = m_Text.Substring(0, m_Text.Length - 1);
                    return EditState.Continue;
                // KeypadEnter is not matched here, unlike Unity, which treats it as Return, so it
                // takes the character path below instead.
                case KeyCode.Return:
                    if (m_LineType != LineType.MultiLineNewline) return EditState.Finish;
                    break;
                case KeyCode.Escape:
                    m_WasCanceled = true;
                    return EditState.Finish;
            }

            char c = evt.character;
            if (!multiLine && (c == '\t' || c == '\r' || c == '\n')) return EditState.Continue;
            if (c == '\r' || c == 3) c = '\n';
            if (c != 0) Append(c);
            return EditState.Continue;
        }

        private void Append(char input)
        {
            if (m_CharacterLimit > 0 && m_Text.Length >= m_CharacterLimit) return;
            char c = Validate(m_Text, m_Text.Length, input);
            if (c == 0) return;
            text = m_Text + c;
            m_CaretPosition = m_CaretSelectPosition = m_Text.Length;
        }

        public void MoveTextEnd(bool shift)
        {
            m_CaretPosition = m_Text.Length;
            if (!shift) m_CaretSelectPosition = m_CaretPosition;
        }

        protected void SelectAll()
        {
            m_CaretSelectPosition = m_Text.Length;
            m_CaretPosition = 0;
        }

        public void ForceLabelUpdate() => UpdateLabel();

        // The label shows the text (masked for passwords); the placeholder shows while the text is empty.
        protected virtual void UpdateLabel()
        {
            if (m_TextComponent != null)
                m_TextComponent.text = m_InputType == InputType.Password ? new string(m_AsteriskChar, m_Text.Length) : m_Text;
            if (m_Placeholder != null)
                m_Placeholder.enabled = string.IsNullOrEmpty(m_Text);
        }
    }
}
