/*
 * Shows the waiting-for-link state for a chosen wallet: it sets a localized message with the
 * wallet name, then toggles the connector off and on, gives it the wallet and has it open its
 * connect popup.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Localization;

namespace RALVEREL
{
    public class NftAwaitingLinkView : UIMonoBehaviour
    {
        [SerializeField] private Text _info;
        [SerializeField] private CBConnector _cb;

        [SerializeField] private UnityEvent<NftAvatarViewType> _onClickQRButton;

        public void Link(NFTWallet wallet)
        {
            _info.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_wallet_connect_mo").ParceNewLine(), wallet.name);

            _cb.SetActive(false);
            _cb.SetActive(true);
            _cb.SetWallet(wallet);
            // The popup is titled with the localized wallet-choice text, not with the wallet name.
            _cb.Connect(LazySingleton<LocalizationService>.Instance.GetTextByKey("title_choose_wallet"));
        }
    }
}
