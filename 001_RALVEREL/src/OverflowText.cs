/*
 * A Text that shortens its string with a trailing ellipsis when the string is wider than its rect.
 * It measures during mesh population and applies the shortened string later, in Update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class OverflowText : Text
    {
        string _updatedText = string.Empty;
        string _truncatedFrom = string.Empty;

        protected override void OnPopulateMesh(VertexHelper toFill) 
        {
            var settings = GetGenerationSettings(rectTransform.rect.size); 
            cachedTextGenerator.Populate(text, settings);

            if(rectTransform.rect.size.x / preferredWidth < 1.0f) 
            {
                // Keeps four fewer characters than the generator placed: 20 placed gives 16 plus
                // "...".
                int keepLength = Mathf.Clamp(cachedTextGenerator.characterCount - 4, 0, text.Length);
                _truncatedFrom = text;
                _updatedText = text.Substring(0, keepLength);
                _updatedText += "...";
            }

            base.OnPopulateMesh(toFill);
        }

        private void Update()
        {
            // Replaces the text only while it still equals the measured source, so a string set in
            // the meantime is not overwritten.
            if (_updatedText != string.Empty && _updatedText != text && text == _truncatedFrom)
                text = _updatedText;
        }
    }
}
