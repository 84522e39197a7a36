/*
 * Expired-verification step; its resend button only forwards the click to onClickResend for the
 * owning popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class AccountExpiredPanel : AccountPanel
	{
		[SerializeField] private Button _resendButton;

		public UnityEngine.Events.UnityEvent onClickResend;

        protected override void Awake()
        {
			base.Awake();

            _resendButton.onClick.AddListener(OnClickResend);
		}

		private void OnClickResend()
		{
			onClickResend?.Invoke();
		}
	}
}
