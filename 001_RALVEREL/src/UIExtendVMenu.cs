/*
 * Drives a vertical menu whose items are UIButton components under a child named Texts. Init with
 * a string list relabels the buttons, hides any extras and resizes the menu to fit. Init with only
 * an index restyles the existing buttons. Both forms mark the button at the selected index as
 * selected and all others as unselected, using the stored colors or the ones passed in, which then
 * become the stored ones.
 */
using UnityEngine;

public class UIExtendVMenu : MonoBehaviour
{
    public Color No_Selected_Color = new Color(175f / 255f, 175f / 255f, 175f / 255f);
    public Color Selected_Color = new Color(227f / 255f, 49f / 255f, 52f / 255f);

    UnityEngine.UI.Image _image;
    UnityEngine.UI.Text _text;

    void Start ()
    {
        Transform tf = null;
        if ( null != (tf = gameObject.transform.Find("Image")) ) {
            _image = tf.GetComponent<UnityEngine.UI.Image>();
        }
        if ( null != (tf = gameObject.transform.Find("Text")) ) {
            _text = tf.GetComponent<UnityEngine.UI.Text>();
        }
    }
    public void Init(string[] lists_, int selectedIdx_)
    {
        // Passes the current fields, so colors from the inspector or from an earlier Init call are
        // reused.
        Init(lists_, selectedIdx_, Selected_Color, No_Selected_Color);
    }
    public void Init(string[] lists_, int selectedIdx_, Color sel_, Color noSel_)
    {
        No_Selected_Color = noSel_;
        Selected_Color = sel_;
        SetChilds(lists_, selectedIdx_, sel_, noSel_);
        SetSize(lists_.Length);
    }
    public void Init(int selectedIdx_)
    {
        Init(selectedIdx_, Selected_Color, No_Selected_Color);
    }
    public void Init(int selectedIdx_, Color sel_, Color noSel_)
    {
        No_Selected_Color = noSel_;
        Selected_Color = sel_;
        SetChilds(selectedIdx_, sel_, noSel_);
    }
    void SetChilds(int selectedIdx_, Color sel_, Color noSel_)
    {
        Transform tf = null;
        if ( null == (tf = gameObject.transform.Find("Texts")) ) {
            return;
        }
        // Passing true includes inactive buttons, so buttons hidden by a shorter earlier list are
        // still found and can be shown again.
        UIButton[] uiBtns = tf.GetComponentsInChildren<UIButton>(true);
        if ( null == uiBtns ) {
            return;
        }
        for ( int i = 0; i < uiBtns.Length; i++ ) {
            // An index outside the button range selects nothing; for example, -1 leaves every
            // button unselected.
            uiBtns[i].Init( ((i == selectedIdx_ ) ? true : false), sel_, noSel_);
        }
    }
    void SetChilds(string[] lists_, int selectedIdx_, Color sel_, Color noSel_)
    {
        Transform tf = null;
        if ( null == (tf = gameObject.transform.Find("Texts")) ) {
            return;
        }
        UIButton[] uiBtns = tf.GetComponentsInChildren<UIButton>(true);
        if ( null == uiBtns ) {
            return;
        }
        for ( int i = 0; i < uiBtns.Length; i++ ) {
            // Buttons past the end of the list are hidden and keep their old label. With 5 buttons
            // and 3 strings, buttons 3 and 4 become inactive.
            uiBtns[i].gameObject.SetActive( (lists_.Length > i) ? true : false );
            if ( lists_.Length > i ) {
                uiBtns[i].Init( ((i == selectedIdx_ ) ? true : false), sel_, noSel_);
                uiBtns[i].SetText( lists_[i] );
            }
        }
    }
    void SetSize(int count_)
    {
        Transform tf = null;
        if ( null == (tf = gameObject.transform.Find("Texts")) ) {
            return;
        }
        if ( null == (tf = tf.Find("Button1")) ) {
            return;
        }
        // Height is one button's height times the item count, using Button1 as the reference and
        // keeping the width; for example, 30 × 4 = 120.
        float height = (tf.GetComponent<RectTransform>().rect.height) * count_;
        RectTransform rt = gameObject.GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2( rt.sizeDelta.x, height);
    }
}
