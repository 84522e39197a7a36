/*
 * Holds serializable wallet metadata (short name, primary and secondary color strings) and a
 * connect view that animates a link icon while a web view popup is open, passing OnClosePopup so
 * the animation stops on close.
 */
using System;
using Localization;
using UnityEngine;

namespace RALVEREL
{
    [Serializable]
    public class WCMetadata
    {
        public string shortName;
        public WCMetadataColors colors;
    }

    [Serializable]
    public class WCMetadataColors
    {
        public string primary;
        public string secondary;
    }

    public class WCConnector : NftConnectViewBase
    {
        [SerializeField]
        private NftLinkIcon _nftLinkIcon;

        public override void Connect(string name_)
        {
            _nftLinkIcon.AnimConnecting();
            FSMonoSingleton<PopupManager>.Instance.ShowNftWebViewPopup(OnClosePopup, name_, false);
        }

        public override void SetWallet(NFTWallet wallet)
        {
            _nftLinkIcon.SetWallet(wallet);
            // The wallet name, wrapped in bold rich-text tags, fills the placeholder of the
            // localized format string.
            _infoText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_wallet_connect_mo"),
                "<b>" + wallet.name + "</b>");
        }

        private void OnClosePopup()
        {
            // Only the animation stops here; the icon's wallet is changed only through SetWallet.
            _nftLinkIcon.AnimStop();
        }
    }
}
