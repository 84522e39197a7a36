/*
 * Confirms leaving a satellite tournament. ShowPopup takes a callback and a title from the popup
 * parameters and shows the unregister view, OnClickUnRegister answers the callback with Yes, and
 * P_MTT_Registration_Cancel_RES switches to the completed view.
 */
using UnityEngine;
using UnityEngine.UI;

using RALVEREL;

namespace RALVEREL
{
public class Satellite_UnRegister_Popup : BottomPopupMonoBehaviour
{
    [SerializeField] private Text _title;

    [SerializeField] private GameObject _unregistration_base_obj;
    [SerializeField] private GameObject _buttonUnRegisterObj;

    [SerializeField] private GameObject _unregistration_complete_obj;
    [SerializeField] private GameObject _buttonCompleteObj;

    /// <summary>
    /// Held from ShowPopup until the first unregister click.
    /// </summary>
    private OnCloseMessageBox _closeMessageBox;

    public Satellite_UnRegister_Popup() : base(PopupController.PopupType.Satellite_UnRegistration_Popup) { }
    public override bool ShowPopup()
    {
        base.ShowPopup();

        RectTransform rect = transform.GetComponent<RectTransform>();
        if (rect != null)
            UIUtil.SetOffsets(rect, 0, 0, 0, 0);

        SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);

        OnCloseMessageBox callback_ = (OnCloseMessageBox)_vParam.GetObject("callback");
        _closeMessageBox = callback_;
        _unregistration_base_obj.SetActive(true);
        _buttonUnRegisterObj.SetActive(true);

        _unregistration_complete_obj.SetActive(false);
        _buttonCompleteObj.SetActive(false);

        UIUtil.SetTextWithEllipsis(_title, _vParam.GetString("title"));

        return true;
    }

    public void P_MTT_Registration_Cancel_RES()
    {
        _unregistration_complete_obj.SetActive(true);
        _buttonCompleteObj.SetActive(true);

        _unregistration_base_obj.SetActive(false);
        _buttonUnRegisterObj.SetActive(false);
    }

    public void OnClickUnRegister()
    {
        if (_closeMessageBox != null)
            _closeMessageBox(E_BUTTON_TYPE.Yes, null);

        // Cleared after one call, so further clicks do nothing until the popup is shown again.
        _closeMessageBox = null;
    }

}
}
