/*
 * Switches the NFT avatar screen between four panels: membership, wallet explorer, awaiting link
 * and linked. OnEnable picks the panel from the account's membership and wallet address. SetPanel
 * hides all panels, shows the one that matches the type and reports the choice. The other public
 * methods forward to the awaiting-link or linked panel, or send a disconnect request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class NftView : UIMonoBehaviour
    {
        [SerializeField] private NftGetMembershipView _getMembershipView;
        [SerializeField] private NftExplorerView _explorerView;
        [SerializeField] private NftAwaitingLinkView _awaitingLinkView;
        [SerializeField] private NftLinkedView _linkedView;
        [SerializeField] private UnityEvent<NftAvatarViewType> _onChangeView = new UnityEvent<NftAvatarViewType>();

        private NFTWallet _sel_wallet;

        private void OnEnable()
        {
            // Order matters: having no membership wins even when an address is stored, and a
            // member with a blank or whitespace address goes to Explorer.
            if (AccountManager.Instance.get_membership() == _e_user_membership.none)
            {
                SetPanel(NftAvatarViewType.GetMembership);
            }
            else if (string.IsNullOrWhiteSpace(AccountManager.Instance.GetNftWalletAddress()) == true)
            {
                SetPanel(NftAvatarViewType.Explorer);
            }
            else
            {
                SetPanel(NftAvatarViewType.Linked);
            }
        }
            
        public void SetPanel(NftAvatarViewType viewType)
        {
            // Hiding first keeps at most one panel visible; the QR and app-link types share the
            // awaiting panel.
            HideAllPanels();

            switch (viewType)
            {
                case NftAvatarViewType.GetMembership:
                    _getMembershipView.SetActive(true);
                    break;

                case NftAvatarViewType.Explorer:
                    _explorerView.SetActive(true);
                    break;

                case NftAvatarViewType.AwaitingLinkQR:
                case NftAvatarViewType.AwaitingLinkAppLink:
                    _awaitingLinkView.SetActive(true);
                    break;

                case NftAvatarViewType.Linked:
                    _linkedView.SetActive(true);
                    break;
            }

            // Raised on every call, including for a type with no matching case, in which case all
            // panels stay hidden.
            _onChangeView?.Invoke(viewType);
        }

        public void RetryLink()
        {
            // Reuses the wallet stored by OnSelectWallet, so it must follow a selection.
            _awaitingLinkView.Link(_sel_wallet);
        }

        public void DisconnectWallet()
        {
            SocketManager.Instance.Sender.lcs_P_Profile_Avatar_Nft_Disconnect_REQ();
        }

        public void SearchNft()
        {
            _linkedView.SearchNft();
        }

        public void ClearLinkedView()
        {
            _linkedView.ClearInput();
        }

        public void ImageCropComplete(string name_)
        {
            _linkedView.ImageCropComplete(name_);
        }

        public void OnSelectWallet(NFTWallet wallet)
        {
            _sel_wallet = wallet;

            // Only PC switches to the QR panel; on other platforms the current panel stays and
            // Link still starts the connection.
            if (App.IsPc())
            {
                SetPanel(NftAvatarViewType.AwaitingLinkQR);
            }

            _awaitingLinkView.Link(wallet);
        }

        private void HideAllPanels()
        {
            _getMembershipView.SetActive(false);
            _explorerView.SetActive(false);
            _awaitingLinkView.SetActive(false);
            _linkedView.SetActive(false);
        }
    }
}
