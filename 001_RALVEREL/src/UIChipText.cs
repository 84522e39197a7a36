/*
 * Resizes a chip element to fit new text. It widens or narrows its RectTransform by the change in
 * the child Text's preferred width.
 */
using UnityEngine;

public class UIChipText : MonoBehaviour
{
    UnityEngine.UI.Text _text;
    GameObject _goImage;

    void Awake ()
    {
        Transform tf = null;
        if ( null != (tf = gameObject.transform.Find("Text")) ) {
            _text = tf.GetComponent<UnityEngine.UI.Text>();
        }
        if ( null != (tf = gameObject.transform.Find("Image")) ) {
            _goImage = tf.gameObject;
        }
    }

    public void Init(string msg_)
    {
        // Both children must exist; if either is missing, neither the text nor the size changes.
        if ( null == _text || null == _goImage ) {
            return;
        } 
        float prevTextWidth = _text.preferredWidth;
        _text.text = msg_;
        // Example: a preferred width of 40 before and 65 after adds 25 to the width, and shorter
        // text gives a negative value that shrinks it.
        float addDeltaValue = _text.preferredWidth - prevTextWidth;
        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(
            gameObject.GetComponent<RectTransform>().sizeDelta.x + addDeltaValue,
            gameObject.GetComponent<RectTransform>().sizeDelta.y);
    }
}
