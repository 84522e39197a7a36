/*
 * Puts the same label on the Text under a child named Background and on the Text under that
 * child's Checkmark.
 */
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    void Awake ()
    {
    }
    public void SetText(string text_)
    {
        Transform tf = null;
        if ( null != (tf = gameObject.transform.Find("Background")) ) {
            // Background must have a Text component, because only the child lookups are checked
            // for null.
            tf.GetComponent<UnityEngine.UI.Text>().text = text_;

            if ( null != (tf = tf.Find("Checkmark")) ) {
                tf.GetComponent<UnityEngine.UI.Text>().text = text_;
            }
        }
    }
}
