/*
 * Completion step of the redeem popup. InitData activates the item matching the eRedeem value and
 * remembers it, so that SetEmail, called after the server reply, updates that same item. The
 * confirm button closes the redeem popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveEventRedeemCompletePanel : BasePanel
    {
        [SerializeField]
        private Button _confirmButton;

        [SerializeField]
        private LiveEventRedeemCompleteItem[] _items;
        
        private LiveEventRedeemCompleteItem _currentItem;

        private void Start()
        {
            _confirmButton.onClick.AddListener(() =>
            {
                FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.LiveEventRedeemPopup);
            });
        }

        /// <summary>
        /// (int)brand indexes _items, so the array order must follow eRedeem; calling SetEmail
        /// before InitData finds _currentItem null.
        /// </summary>
        public void InitData(eRedeem brand, long amount, string email)
        {
            _items[(int)brand].SetUI(amount, email);
            _currentItem = _items[(int)brand];
        }

        public void SetEmail(string email)
        {
            _currentItem.SetEmail(email);
        }
    }
}
