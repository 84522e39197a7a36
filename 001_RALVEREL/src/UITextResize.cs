/*
 * Keeps the raw string in _text and writes UIUtil's ellipsis result for it into the Text label.
 * This is redone whenever the rect's sizeDelta changes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    [RequireComponent(typeof(Text))]
    public class UITextResize : UIMonoBehaviour
    {
        [SerializeField]
        private Text _label;

        private Vector2 _size;
        private string _text;
        
        private void Awake()
        {
            Resize();
        }

        private void Resize()
        {
            // Blank text returns before the size is recorded, so nothing is written to the label.
            if (string.IsNullOrWhiteSpace(_text)) return;
            
            _size = rectTransform.sizeDelta;
            
            string textFinal = UIUtil.GetTextWithEllipsis_NoBestFit(_label,_text);
            
            _label.text = textFinal;
        }

        private void Update()
        {
            // Compares against the sizeDelta recorded at the last Resize, so the text is redone
            // only after the rect changes size.
            if (_size.Equals(rectTransform.sizeDelta)) return;
            
            Resize();
        }

        /// <summary>
        /// Unity calls Reset when the component is added or reset in the editor, which fills in the
        /// label reference.
        /// </summary>
        private void Reset()
        {
            _label = GetComponent<Text>();
        }

        public void SetText(string text)
        {
            _text = text;
            
            Resize();
        }
        
        public string text
        {
            get => _text;
            set => SetText(value);
        }

        public Color color
        {
            get => _label.color;
            set => _label.color = value;
        }
    }
}
