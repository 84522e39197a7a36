/*
 * Shows a selected or unselected look on a button. It turns the AtlasImage on this object on or
 * off and recolors optional child Text and Image objects found in Awake. Init sets the starting
 * state and can replace both colors first.
 */
using UnityEngine;

public class UIButtonCombo : MonoBehaviour
{
    public Color No_Selected_Color = new Color(207f / 255f, 207f / 255f, 207f / 255f);
    public Color Selected_Color = new Color(0f, 0f, 0f);

    bool _selected_yn;

    UnityEngine.UI.Image _image;
    UnityEngine.UI.Text _text;
    
    void Awake ()
    {
        Transform tf = null;
        // The children named "Image" and "Text" are optional; if one is missing, its field stays
        // null and SetSelect skips it.
        if ( null != (tf = gameObject.transform.Find("Image")) ) {
            _image = tf.GetComponent<UnityEngine.UI.Image>();
        }
        if ( null != (tf = gameObject.transform.Find("Text")) ) {
            _text = tf.GetComponent<UnityEngine.UI.Text>();
        }
    }
    public void Init(bool selected_yn_)
    {
        SetSelect(selected_yn_);
    }
    public void Init(bool selected_yn_, Color sel_, Color noSel_)
    {
        // Both colors are stored before SetSelect runs so that the new pair applies at once and on
        // later calls.
        No_Selected_Color = noSel_;
        Selected_Color = sel_;
        SetSelect(selected_yn_);
    }
    public void SetText(string name_)
    {
        if (null != _text) {
            _text.text = name_;
        }
    }
    public void SetSelect(bool selected_yn_)
    {
        _selected_yn = selected_yn_;

        if ( !selected_yn_ ) {
            // The result of GetComponent is not checked here, so an AtlasImage must be on this
            // same object in both branches.
            gameObject.GetComponent<AtlasImage>().enabled = false;
            if ( null != _text ) {
                _text.color = No_Selected_Color;
            }
            if ( null != _image ) {
                _image.color = No_Selected_Color;
                return;
            }
        } else {
            gameObject.GetComponent<AtlasImage>().enabled = true;
            if ( null != _text ) {
                _text.color = Selected_Color;
            }
            if ( null != _image ) {
                _image.color = Selected_Color;
            }
        }
    }
}
