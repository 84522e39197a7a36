/*
 * Connects to a wallet through a web view popup: Connect starts the icon's connecting animation
 * and opens the popup, whose close callback stops the animation; SetWallet shows the wallet's
 * image and a localized message with the wallet name in bold.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public class CBConnector : NftConnectViewBase
    {
        [SerializeField] private NftLinkIcon _nftLinkIcon;

        public override void Connect(string name_)
        {
            _nftLinkIcon.AnimConnecting();
            PopupManager.Instance.ShowNftWebViewPopup(OnClosePopup, name_, true);
        }

        public override void SetWallet(NFTWallet wallet)
        {
            _nftLinkIcon.SetWallet(wallet);
            _infoText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_wallet_connect_mo"), $"<b>{wallet.name}</b>");
        }

        private void OnClosePopup()
        {
            _nftLinkIcon.AnimStop();
        }
    }
}
