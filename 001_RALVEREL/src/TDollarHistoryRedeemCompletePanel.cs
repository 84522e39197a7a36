/*
 * Final step of the L$ redeem flow. It shows the redeemed amount and, when a redeem response
 * reaches it through ResDataInfo, the email from that response. The confirm button closes the
 * whole redeem popup.
 */
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
   public class TDollarHistoryRedeemCompletePanel : BasePanel
   {
      [SerializeField] private Button _confirmButton = null;
      [SerializeField] private GGTextWithIcn _selectAmountText = null;
      [SerializeField] private Text _emailText = null;

      private void Start()
      {
         _confirmButton.onClick.AddListener( OnClickConfirm );
      }


      public override void ResDataInfo( hs_network.pk_encoder pk )
      {
         base.ResDataInfo( pk );

         {
            // Other packet types get only the base handling; the email is set only for a redeem
            // response.
            lcs_sys.P_ME_TDollar_Redeem_RES res = pk as lcs_sys.P_ME_TDollar_Redeem_RES;
            if ( res != null )
            {
               _emailText.text = res.email;
            }
         }
      }


      public void SetAmount( long amount )
      {
         _selectAmountText.SetText( GlobalFunction.DisplayTDollorNumerical( amount ), 640.0f, 165.0f, 0 );
      }


      private void OnClickConfirm()
      {
         PopupManager.Instance.CloseSystemPopup( PopupController.PopupType.TDollarHistoryRedeemPopup, false );
      }
   }
}
