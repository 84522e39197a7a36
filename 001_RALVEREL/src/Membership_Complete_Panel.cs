/*
 * Shows the membership success screen. Start fills the two messages and the button label from
 * localized text. CompleteDisplay shows the image that matches the membership tier. The button
 * runs the owner's close callback and then moves the main lobby to the passport page.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
public class Membership_Complete_Panel : MonoBehaviour
{
    //============================================
    [SerializeField] Image _gold_image;
    [SerializeField] Image _platinum_image;
    [SerializeField] Text _success_1;
    [SerializeField] Text _success_2;
    [SerializeField] Text _btn;

    /// <summary>
    /// Set by the owner through close_callback; when it is null, the button only changes the lobby
    /// page.
    /// </summary>
    private Action _close_callback;

    //============================================
    public Action close_callback { get { return _close_callback; } set { _close_callback = value; } }

    //============================================
    void Start()
    {
        _success_1.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_membership_success_1");
        _success_2.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_membership_success_2");
        _btn.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("btn_access_mtt");
    }
    //============================================
    public void CompleteDisplay(_e_user_membership membership_)
    {
        switch (membership_)
        {
            // Standard shows the gold image and platinum shows the platinum image; any other value
            // leaves both images as they were.
            case _e_user_membership.standard:
                _gold_image.gameObject.SetActive(true);
                _platinum_image.gameObject.SetActive(false);
                break;
            case _e_user_membership.platinum:
                _gold_image.gameObject.SetActive(false);
                _platinum_image.gameObject.SetActive(true);
                break;
        }
    }
    //============================================
    public void OnClickAccessTournament()
    {
        // The callback runs before the lobby page changes.
        if (_close_callback != null)
            _close_callback();

        //tournament 로비로 이관
        FSMonoSingleton<GameUIManager>.Instance.GetPageUI().GetMainLobby().SetPage((int)LobbyUISlideController._e_panel_type.passport, false);
    }
}
}
