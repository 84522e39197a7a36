/*
 * Hosts the ticket list and carries its paging over the socket. ShowPopup calls InitScroll on the
 * list, which asks SendUpdate for the first window. SendUpdate requests tickets from a start index
 * with the list's current page count, and Draw_P_My_Ticket_List_RES hands the total count, start
 * index and tickets of each answer to the list's SetDisp.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class MyTicket_Popup : BasePopupMonoBehaviour
	{
        [SerializeField]
        MyTicket_List _body;
        public MyTicket_Popup() : base(PopupController.PopupType.My_Ticket_Popup) {}
        [SerializeField]
        private Lean.Gui.LeanSnap _lean_snap;

        public override long onGetGCKey()
        {
            return 0;
        }


		#region Public Methods
		

		/// <summary>
		/// Popup result settings
		/// </summary>
		public override bool ShowPopup()
		{
			base.ShowPopup();

            RectTransform rt = transform.GetComponent<RectTransform>();
            if (rt != null)
                UIUtil.SetOffsets(rt, 0, 0, 0, 0);

            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.show_popup);


            _body.InitScroll();

            return true;
		}

		/// <summary>
		/// open response
		/// </summary>
		public void Draw_P_My_Ticket_List_RES(lcs_mtt.P_My_Ticket_List_RES pk_)
		{
            _body.SetDisp(pk_.total_cnt, pk_.s_idx, pk_.tickets);
        }

		public override void ClosePopup(bool auto_close_ = false)
		{
			base.ClosePopup(auto_close_);
		}
		#endregion
		
		#region Private Methods

		public void SendUpdate(int s_idx_)
		{
			SocketManager.Instance.Sender.lcs_mtt_P_My_Ticket_List_REQ(s_idx_, _body.GetPageCnt());
		}

		public override void OnClickClose()
		{
            SystemManager.Instance.Sound.PlayOneShot(SoundService._e_effect.buttun_click);
            // Close does not call ClosePopup here; it hands over to the LeanSnap component's
            // swipe-end handling.
            _lean_snap.OnSwipeEnd();
        }

        #endregion

    }
}
