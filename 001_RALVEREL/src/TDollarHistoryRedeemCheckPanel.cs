/*
 * Confirmation step of the L$ redeem flow. SetAmount stores and displays the chosen amount, and
 * the redeem button sends a redeem request with that stored amount. The redeem popup handles the
 * response.
 */
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
   public class TDollarHistoryRedeemCheckPanel : BasePanel
   {
      [SerializeField] private Button _redeemButton = null;
      [SerializeField] private GGTextWithIcn _selectAmountText = null;

      private long _selectAmount;


      private void Start()
      {
         _redeemButton.onClick.AddListener( OnClickRedeem );
      }


      public void SetAmount( long amount )
      {
         _selectAmount = amount;
         _selectAmountText.SetText( GlobalFunction.DisplayTDollorNumerical( amount ), 640.0f, 165.0f, 0 );
      }


      private void OnClickRedeem()
      {
         SocketManager.Instance.Sender.lcs_P_ME_TDollar_Redeem_REQ( _selectAmount );
      }
   }
}
