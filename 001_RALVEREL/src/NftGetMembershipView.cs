/*
 * Empty panel for the membership-required state, toggled by NftView.
 */
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.NftView;

namespace RALVEREL
{
    public class NftGetMembershipView : UIMonoBehaviour
    {
    }
}
