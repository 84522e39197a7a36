/*
 * Shows one pending-redemption summary: activates the item, sets the e-mail only when an e-mail
 * text is wired, and writes the formatted amount into every amount text.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveEventRedeemConfirmItem : MonoBehaviour
    {
        [SerializeField]
        private Text[] _amountTexts;
        
        [SerializeField]
        private Text _emailText;

        public void SetUI(long amount, string email)
        {
            gameObject.SetActive(true);

            if (_emailText != null)
            {
                _emailText.text = email;
            }

            foreach (Text amountText in _amountTexts)
            {
                amountText.text = GlobalFunction.DisplayTDollorNumerical(amount);
            }
        }
    }
}
