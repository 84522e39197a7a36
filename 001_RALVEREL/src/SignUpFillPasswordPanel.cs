/*
 * Sign-up password step that adds a terms-and-privacy button to the inherited password panel.
 * Awake wires the button after the base setup, and clicks are re-raised through the public event
 * for the owning popup.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RALVEREL
{
    public class SignUpFillPasswordPanel : AccountFillPasswordPanel
    {
        public UnityEvent onClickTermsAndPrivacyPolicy = new UnityEvent();
        [SerializeField] private Button _termsAndPrivacyPolicyButton;

        protected override void Awake()
        {
            base.Awake();

            _termsAndPrivacyPolicyButton.onClick.AddListener(OnClickTermsAndPrivacyPolicy);
        }

        private void OnClickTermsAndPrivacyPolicy()
        {
            onClickTermsAndPrivacyPolicy?.Invoke();
        }
    }
}
