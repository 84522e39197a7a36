/*
 * Two-step popup for claiming a refer-a-friend reward by email: step one takes an email address
 * and checks it, and step two shows it back for confirmation. The popup parameters decide which
 * request is sent on confirm. When referer_yn is false, a referee reward request carries the
 * email; otherwise, a referrer reward request also carries friend_cnt. Confirming then closes the
 * popup through the normal close path.
 */
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Refer_A_Friend_Reward_Popup : BasePopupMonoBehaviour
    {
        [SerializeField]
        private InputField _input_user_id_inputField;

        [SerializeField]
        private Text _email_text;

        [SerializeField]
        GameObject _step_one_obj;

        [SerializeField]
        GameObject _step_two_obj;

        /// <summary>
        /// Read from the popup parameters on every show; OnClickConfirm uses it to choose between
        /// the referrer and referee requests.
        /// </summary>
        bool _referer_yn;
        int _friend_cnt;
        public Refer_A_Friend_Reward_Popup() : base(PopupController.PopupType.ReferAFriendReward) { }
        public override long onGetGCKey()
        {
            return 0;
        }
        public override bool ShowPopup()
        {
            base.ShowPopup();

            var rect = transform.GetComponent<RectTransform>();
            if (rect != null)
                UIUtil.SetOffsets(rect, 0, 0, 0, 0);

            // Every show starts back at step one, whatever step was left open before.
            _step_one_obj.SetActive(true);
            _step_two_obj.SetActive(false);

            _referer_yn = _vParam.GetBool("referer_yn");
            _friend_cnt = _vParam.GetInt("friend_cnt");

            return true;
        }

        public override void ClosePopup(bool auto_close_ = false)
        {
            base.ClosePopup(auto_close_);
        }

        public override void OnClickClose()
        {
            LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            ClosePopup();
        }
        public void OnClickNext()
        {
            // Zero-width space characters (U+200B) are trimmed from both ends before validation;
            // an invalid address shows a localized toast and keeps step one open.
            if (false == GlobalFunction.IsValidEmail(_input_user_id_inputField.text.Trim('\u200B')))
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_incorrect_email").ParceNewLine(),true);
                return;
            }
            _step_one_obj.SetActive(false);
            _step_two_obj.SetActive(true);
            // The confirm step sends this label's text, so it holds the trimmed address that
            // passed validation.
            _email_text.text = _input_user_id_inputField.text.Trim('\u200B');
        }

        public void OnClickPrev()
        {
            _step_one_obj.SetActive(true);
            _step_two_obj.SetActive(false);
        }
        public void OnClickConfirm()
        {
            if (_referer_yn == false)
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Refer_Friend_Event_Referee_Reward_REQ(_email_text.text);
            }
            else
            {
                // The referrer request also carries friend_cnt, the value read from the popup
                // parameters at show time.
                LazySingleton<SocketManager>.Instance.Sender.lcs_P_Refer_Friend_Event_Referrer_Reward_REQ(_friend_cnt, _email_text.text);
            }
            OnClickClose();
        }
    }
}
