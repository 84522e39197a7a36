/*
 * Base for the buy-in authorization panels. It stores the club, game key and tour number, wires
 * the approve-all and reject-all buttons, and on Enter asks for the applicant list through the
 * subclass's SendListUpdate. Subclasses supply the network requests, and approve-all and
 * reject-all call their OnApprove with user number 0.
 */
namespace RALVEREL
{
    using UnityEngine;
    using UnityEngine.UI;

    public abstract class InGameBuyInAuthorizationPanel : BasePanel
    {
        protected virtual void Start()
        {
            _approveAllButton.onClick.AddListener(() =>
            {
                // The button is disabled before the request so a double tap cannot send a second
                // approve-all; the subclass decides when to re-enable it, and the ring panel does
                // so when a list arrives.
                this._approveAllButton.interactable = false;
                OnApprove(true, 0L);
            });

            _rejectAllButton.onClick.AddListener(() =>
            {
                this._rejectAllButton.interactable = false;
                OnApprove(false, 0L);
            });
        }
        /// <summary>
        /// Init(clubNo) runs first and then the key and tour number are stored, so all three are
        /// set before Enter triggers a list request.
        /// </summary>
        public void Init(int clubNo, long gcKey, int tourNo)
        {
            Init(clubNo);
            _gcKey = gcKey;
            _tourNo = tourNo;
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);

            _clubNo = clubNo;
        }

        public override void Enter()
        {
            base.Enter();

            ResetScroll();
        }

        protected virtual void ResetScroll()
        {
            // When the scroll has no data container, no list request is sent.
            if(_scroll.Data == null)
            {
                return;
            }

            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        protected abstract void OnApprove(bool isApprove, long userNo);
        protected abstract void SendListUpdate(int startIdx);

        [SerializeField]
        protected InGameBuyInAuthorizationScroll _scroll;

        [SerializeField]
        protected Button _approveAllButton;

        [SerializeField]
        protected Button _rejectAllButton;

        protected int _recvDataIdx = 0;
        protected long _gcKey;
        protected int _tourNo;
        protected int _sendDataIdx = -1;
    }
}
