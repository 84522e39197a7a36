/*
 * Fills one completed-redemption view: it activates the item, shows the e-mail and writes the same
 * formatted amount into every amount text, while SetEmail later replaces only the e-mail.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveEventRedeemCompleteItem : MonoBehaviour
    {
        [SerializeField]
        private Text[] _amountTexts;

        [SerializeField]
        private Text _emailText;

        public void SetUI(long amount, string email)
        {
            gameObject.SetActive(true);
            
            _emailText.text = email;
            
            foreach (Text amountText in _amountTexts)
            {
                amountText.text = GlobalFunction.DisplayTDollorNumerical(amount);
            }
        }

        public void SetEmail(string email)
        {
            _emailText.text = email;
        }
    }
}
