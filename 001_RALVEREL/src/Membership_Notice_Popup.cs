/*
 * A notice popup whose message comes from the "content" parameter. Its button label is replaced
 * only when a non-empty "btn_text" is passed; otherwise the prefab's label stays. The close button
 * does not close the popup directly: it plays a click sound and ends the LeanSnap swipe.
 */
using UnityEngine;
using UnityEngine.UI;
using Lean.Gui;

namespace RALVEREL
{
public class Membership_Notice_Popup : BasePopupMonoBehaviour
{
    /// <summary>
    /// Both texts are filled from the popup parameters on each ShowPopup.
    /// </summary>
    [SerializeField] Text _content_msg_text;
    [SerializeField] Text _button_text;
    //============================================
    [SerializeField] LeanSnap _lean_snap;
    //============================================
    public Membership_Notice_Popup() : base(PopupController.PopupType.Membership_Notice_Popup) { }
    //============================================
    public override long onGetGCKey()
    {
        return 0;
    }
    //============================================
    public override bool ShowPopup()
    {
        // The base showing runs first, then the rect is sized and the texts are filled.
        base.ShowPopup();

        RectTransform rt = this.transform.GetComponent<RectTransform>();
        if (rt != null)
            UIUtil.SetOffsets(rt);

        // 사운드 ================================
        LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup, -1);
        // 사운드 ================================

        //doing popup content message
        _content_msg_text.text = _vParam.GetString("content");

        //btn text
        string btn_text = _vParam.GetString("btn_text");
        // An empty or missing label keeps the button text the prefab already shows.
        if (!string.IsNullOrEmpty(btn_text))
        {
            _button_text.text = btn_text;
        }

        return true;
    }
    //============================================
    public override void ClosePopup(bool auto_close_ = false)
    {
        // Adds nothing beyond the base close.
        base.ClosePopup(auto_close_);
    }
    //============================================
    public override void OnClickClose()
    {
        // 사운드 ================================
        LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
        // 사운드 ================================
        _lean_snap.OnSwipeEnd();
    }
}
}
