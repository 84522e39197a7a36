/*
 * Base for wallet connect views; callers set the wallet first and then call Connect, as
 * NftAwaitingLinkView does.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public abstract class NftConnectViewBase : UIMonoBehaviour
    {
        [SerializeField] protected Text _infoText;

        public abstract void SetWallet(NFTWallet wallet);

        public abstract void Connect(string name_);
    }
}
