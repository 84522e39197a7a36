/*
 * First step of the L$ redeem flow. On Enter it shows the account's current L$ balance and resets
 * the selected amount to zero. A keypad popup reports the chosen amount back through
 * SetSelectAmount, and confirm sends a pre-redeem check request whose answer the redeem popup
 * handles.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
   public class TDollarHistoryRedeemInputPanel : BasePanel
   {
      [SerializeField] private Button _confirmButton = null;
      [SerializeField] private Button _showKeypadButton = null;
      [SerializeField] private Text _myTDollarText = null;
      [SerializeField] private Text _selectAmountText = null;

      public long SelectAmount { get; private set; }


      private void Start()
      {
         _confirmButton.onClick.AddListener( OnClickConfirm );
         _showKeypadButton.onClick.AddListener( OnClickRedeemAmount );
      }


      public override void Enter()
      {
         base.Enter();
         _myTDollarText.text = GlobalFunction.DisplayTDollorNumerical( AccountManager.Instance.GetTDollar() );
         SetSelectAmount( 0 );
      }


      private void SetSelectAmount( long amount )
      {
         SelectAmount = amount;
         _selectAmountText.text = GlobalFunction.DisplayTDollorNumerical( amount );
         // Confirm stays disabled until a positive amount is selected, so a zero selection cannot
         // be confirmed.
         _confirmButton.interactable = amount > 0;
      }


      private void OnClickRedeemAmount()
      {
        PopupManager.Instance.ShowRALVERELRedeemKeypad( SelectAmount, SetSelectAmount );
      }


      private void OnClickConfirm()
      {
         SocketManager.Instance.Sender.lcs_mtt_P_Live_Tour_Redeem_Before_REQ( eRedeem.liveDollar );
      }
    }
}
