/*
 * Shows a prompt to link an account for one provider, chosen by the "account" popup parameter.
 * ShowPopup stores that provider in _account_type, shows only the matching OK button and sets the
 * provider's localized message. OnClickOk reuses the stored provider. It closes the SignUp system
 * popup, finds the LoginByID component under the intro UI, starts that provider's login with true,
 * records the linkage with the "id" parameter and closes. ShowPopup therefore has to run before
 * OnClickOk.
 */
using Localization;

using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class AccountLinkage_Popup : BasePopupMonoBehaviour
    {
        /// <summary>
        /// These values index _ok_btns, so the buttons must be assigned in the order apple (0),
        /// google (1), facebook (2).
        /// </summary>
        enum _e_type : int
        {
            apple = 0,
            google,
            facebook,
        }

        [SerializeField]
        Button[] _ok_btns;

        [SerializeField]
        Text _msg_text = null;

        /// <summary>
        /// ShowPopup sets this from the popup parameters, and OnClickOk reads it back so it calls
        /// the same provider's login.
        /// </summary>
        _e_account _account_type;
        public AccountLinkage_Popup() 
            : base(PopupController.PopupType.AccountLinkage_Popup)
        {

        }

        public override long onGetGCKey()
        {
            return 0;
        }

        public override bool ShowPopup()
        {
            GlobalFunction.SetTransform(transform);
            _account_type = (_e_account)_vParam.GetInt("account");
            // Each button compares itself with the stored type, so at most one is shown. A value
            // outside the three providers hides all three buttons, and the switch below, which has
            // no default, leaves the message text as it was.
            _ok_btns[(int)_e_type.apple].gameObject.SetActive(_e_account.apple == _account_type);
            _ok_btns[(int)_e_type.google].gameObject.SetActive(_e_account.google == _account_type);
            _ok_btns[(int)_e_type.facebook].gameObject.SetActive(_e_account.facebook == _account_type);

            switch (_account_type)
            {
            case _e_account.apple:
                _msg_text.text = LocalizationService.Instance.GetTextByKey("info_account_link_apple").ParceNewLine();
                break;
            case _e_account.google:
                _msg_text.text = LocalizationService.Instance.GetTextByKey("info_account_link_google").ParceNewLine();
                break;
            case _e_account.facebook:
                _msg_text.text = LocalizationService.Instance.GetTextByKey("info_account_link_facebook").ParceNewLine();
                break;
            }
            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);
            ClosePopup();
        }

        public void OnClickOk()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click, -1);

            FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.SignUp);

            var intro = FSMonoSingleton<GameUIManager>.Instance.GetIntroUI();
            if (null != intro)
            {
                var loginComponent = intro.GetComponentInChildren<LoginByID>();
                if (loginComponent != null)
                {
                    switch (_account_type)
                    {
                    case _e_account.apple:
                        loginComponent.OnClickAppleLogin(true);
                        break;
                    case _e_account.google:
                        loginComponent.OnClickGoogleLogin(true);
                        break;
                    case _e_account.facebook:
                        loginComponent.OnClickFacebookLogin(true);
                        break;
                    }

                    // The linkage is recorded only when both the intro UI and its LoginByID
                    // component exist. Otherwise the popup just closes.
                    FSMonoSingleton<AccountManager>.Instance.SetAccountLinkage(_vParam.GetString("id"));
                }
            }

            ClosePopup();
        }
    }
}
