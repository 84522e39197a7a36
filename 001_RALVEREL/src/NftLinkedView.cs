/*
 * Handles the linked-wallet panel: it shows the account's wallet address, sends NFT search and
 * avatar-change requests built from the two input fields, and reports whether both inputs are
 * filled so a button can be enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RALVEREL
{
    public class NftLinkedView : UIMonoBehaviour
    {
        [SerializeField] private Text _wallet_address_text;
        [SerializeField] private InputField _contact_address_input;
        [SerializeField] private InputField _token_id_input;

        [SerializeField] private UnityEvent<bool> _onChangeBtnEnableView = new UnityEvent<bool>();

        void Start()
        {
            // Read once in Start, so later changes to the account address are not shown while this
            // object lives.
            _wallet_address_text.text = AccountManager.Instance.GetNftWalletAddress();
        }

        public void SearchNft()
        {
            SocketManager.Instance.Sender.lcs_P_Profile_Avatar_Nft_Search_REQ(AccountManager.Instance.GetNftWalletAddress(), _contact_address_input.text, _token_id_input.text);
        }

        public void ClearInput()
        {
            _contact_address_input.text = "";
            _token_id_input.text = "";
        }

        public void ImageCropComplete(string name_)
        {
            SocketManager.Instance.Sender.lcs_P_Profile_Avatar_Change_REQ(name_, _contact_address_input.text, _token_id_input.text);
        }

        public void OnChangedInputfield()
        {
            // True only when both fields are non-empty; a contract value with an empty token id
            // gives false.
            bool isEnable = !string.IsNullOrEmpty(_contact_address_input.text) && !string.IsNullOrEmpty(_token_id_input.text);

            _onChangeBtnEnableView?.Invoke(isEnable);
        }
    }
}
