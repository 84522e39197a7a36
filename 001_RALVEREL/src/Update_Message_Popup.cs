/*
 * Shows an update prompt whose mode comes from `force_update`. The `OnceExecutor` callback is
 * given true for update and false for close or cancel. A forced update hides the cancel button and
 * keeps the popup open on close. Each close or cancel analytics event is added only when
 * `TryExecute` returns true.
 */
using Localization;
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace RALVEREL
{
    public class Update_Message_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private Text _message_text = null;
        [SerializeField]
        private Button _cancel_button = null;
        bool _is_force_update = false;
        OnceExecutor<bool> _callback;
        public override long onGetGCKey()
        {
            return 0;
        }
        public Update_Message_Popup() : base(PopupController.PopupType.Update_Message_Popup)
        {
        }
        public override bool ShowPopup()
        {
            RectTransform root_trans = transform.GetComponent<RectTransform>();
            if (root_trans != null)
            {
                UIUtil.SetOffsets(root_trans, 0.0f, 0.0f, 0.0f, 0.0f);
            }
            _is_force_update = (bool)_vParam.GetObject("force_update");
            _callback = _vParam.GetObject<OnceExecutor<bool>>("callback");
            if (_is_force_update)
            {
                _cancel_button.gameObject.SetActive(false);
                _message_text.text = StringExtension.ParceNewLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_force_update"));
            }
            else
            {
                _cancel_button.gameObject.SetActive(true);
                _message_text.text = StringExtension.ParceNewLine(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_induce_update"));
            }
            return true;
        }
        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            if (_callback.TryExecute(false))
            {
                LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.check_maintenance_3_close));
            }
            // In forced mode the popup stays open after a close click.
            if (_is_force_update == false)
            {
                ClosePopup(false);
            }
        }
        public void OnClickUpdate()
        {
            // The popup is not closed here, so closing after an update choice is left to the
            // callback.
            _callback.TryExecute(true);
        }
        public void OnClickCancel()
        {
            // Cancel tries the callback first and logs its own event, then `OnClickClose` tries
            // again, logging the close event only if that second `TryExecute` also returns true.
            if (_callback.TryExecute(false))
            {
                LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsLogin(AnalyticsLogin.Type.check_maintenance_3_cancel));
            }
            OnClickClose();
        }
    }
}
