/*
 * Lets a child button named VisibleButton switch the InputField on this object between plain and
 * masked display.
 */
using UnityEngine;

public class UIInputField : MonoBehaviour
{
    UnityEngine.UI.InputField _input;

    void Start ()
    {
        _input = gameObject.GetComponent<UnityEngine.UI.InputField>();

        Transform tf = null;
        if ( null != (tf = gameObject.transform.Find("VisibleButton")) ) {
            tf.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(OnClickPasswordVisible);
        }
    }

    public void OnClickPasswordVisible()
    {
        // Any content type other than Standard switches back to Standard, not only Password.
        if ( _input.contentType == UnityEngine.UI.InputField.ContentType.Standard ) {
            _input.contentType = UnityEngine.UI.InputField.ContentType.Password;
        } else {
            _input.contentType = UnityEngine.UI.InputField.ContentType.Standard;
        }        
        // Redraws the shown text at once so the change in masking is visible without further
        // input.
        _input.ForceLabelUpdate();
    }
}
