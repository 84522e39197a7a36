using RALVEREL;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Localization
{
    /// <summary>
    /// Puts the localized text of <see cref="Key"/> on the text component of this object (uGUI
    /// Text, TextMesh or TextMeshPro, as <see cref="TextType"/> names them) when enabled and
    /// whenever the language changes.
    /// </summary>
    public class UILocalization : MonoBehaviour, IUILocalization
    {
        [SerializeField] protected string _key = "";
        [SerializeField] protected TextType _textType = TextType.None;

        protected Component _textObject;

        public string Key
        {
            get { return _key; }
            set { _key = value; Localize(); }
        }

        public string LocKey => _key;

        protected virtual void Awake()
        {
            FindTextObject();
        }

        protected virtual void OnEnable()
        {
            LazySingleton<LocalizationService>.Instance.OnLanguageChanged += Localize;
            Localize();
        }

        protected virtual void OnDisable()
        {
            LazySingleton<LocalizationService>.Instance.OnLanguageChanged -= Localize;
        }

        /// <summary>Picks the text component of the kind set, or the first one found.</summary>
        void FindTextObject()
        {
            if (_textObject != null) return;
            switch (_textType)
            {
                case TextType.UiText: _textObject = GetComponent<Text>(); break;
                case TextType.MeshText: _textObject = GetComponent<TextMesh>(); break;
                case TextType.TextMeshPro: _textObject = GetComponent<TMP_Text>(); break;
                default:
                    _textObject = (Component)GetComponent<Text>() ?? (Component)GetComponent<TMP_Text>() ?? GetComponent<TextMesh>();
                    if (_textObject is Text) _textType = TextType.UiText;
                    else if (_textObject is TMP_Text) _textType = TextType.TextMeshPro;
                    else if (_textObject is TextMesh) _textType = TextType.MeshText;
                    break;
            }
        }

        /// <summary>Writes the text of the key; a missing key leaves the text as it is.</summary>
        public virtual void Localize()
        {
            if (string.IsNullOrEmpty(_key)) return;
            var loc = LazySingleton<LocalizationService>.Instance;
            if (!loc.ContainsKey(_key)) return;
            FindTextObject();
            if (_textObject != null)
                SetTextValue(loc.GetTextByKey(_key).ParceNewLine());
        }

        protected void SetTextValue(string value_)
        {
            if (_textObject is Text text) text.text = value_;
            else if (_textObject is TMP_Text tmp) tmp.text = value_;
            else if (_textObject is TextMesh mesh) mesh.text = value_;
        }
    }
}
