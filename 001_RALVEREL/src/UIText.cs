/*
 * Styles a label and value pair. Awake finds optional child Text objects named Text and Data, Init
 * recolors both, and SetData replaces only the value text.
 */
using UnityEngine;

public class UIText : MonoBehaviour
{
    /// <summary>
    /// These defaults reach the Text components only when Init is called.
    /// </summary>
    public Color Text_Color = new Color(151f / 255f, 151f / 255f, 151f / 255f);
    public Color Text_Data_Color = new Color(255f / 255f, 255f / 255f, 255f / 255f);

    UnityEngine.UI.Text _text;
    UnityEngine.UI.Text _textData;
    
    void Awake ()
    {
        Transform tf = null;
        if ( null != (tf = gameObject.transform.Find("Text")) ) {
            _text = tf.GetComponent<UnityEngine.UI.Text>();
        }
        if ( null != (tf = gameObject.transform.Find("Data")) ) {
            _textData = tf.GetComponent<UnityEngine.UI.Text>();
        }
    }
    public void Init(Color text_, Color data_)
    {
        Text_Color = text_;
        Text_Data_Color = data_;
        // If Init runs before Awake has found the children, both fields are still null and only
        // the stored colors change.
        if ( null != _text ) {
            _text.color = Text_Color;
        }
        if ( null != _textData ) {
            _textData.color = Text_Data_Color;
        }
    }
    public void SetData(string name_)
    {
        if ( null != _textData ) {
            _textData.text = name_;
        }
    }
}
