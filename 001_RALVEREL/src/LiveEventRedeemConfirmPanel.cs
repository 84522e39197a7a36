/*
 * Confirmation step of the redeem popup: InitData fills the item picked by the eRedeem value and
 * binds the confirm button to the matching server request, capturing amount, e-mail and nickname
 * in the listener.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveEventRedeemConfirmPanel : BasePanel
    {
        [SerializeField]
        private Button _confirmButton;

        [SerializeField]
        private LiveEventRedeemConfirmItem[] _items;

        public void InitData(eRedeem brand, long amount, string email, string nickName)
        {
            _items[(int)brand].SetUI(amount, email);

            // Each eRedeem value sends a different request: ralverel sends nickname and amount,
            // luxon sends amount only, and amazon sends e-mail and amount. Any other value throws
            // ArgumentOutOfRangeException after the item has already been filled and activated.
            switch (brand)
            {
                case eRedeem.ralverel:
                    _confirmButton.onClick.AddListener(() =>
                    {
                        LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Register_RALVEREL_REQ(nickName, amount);
                    });
                    break;
                
                case eRedeem.luxon:
                    _confirmButton.onClick.AddListener(() =>
                    {
                        LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Redeem_Luxon_REQ(amount);
                    });
                    break;

                case eRedeem.amazon:
                    _confirmButton.onClick.AddListener(() =>
                    {
                        LazySingleton<SocketManager>.Instance.Sender.lcs_mtt_P_Live_Tour_Redeem_Amazon_REQ(email, amount);
                    });
                    break;

                default:
                    throw new System.ArgumentOutOfRangeException(nameof(brand), brand, null);
            }
        }
    }
}
