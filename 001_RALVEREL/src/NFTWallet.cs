/*
 * Plain record for one wallet entry, filled by WCExplorer and read by the wallet views.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class NFTWallet
    {
        public string id;
        public string name;
        public string imageUrl;
        public string applink;
        public string universalLink;
    }
}
