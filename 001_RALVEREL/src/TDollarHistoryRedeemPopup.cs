/*
 * Hosts the three-step L$ redeem flow (input, check, complete), with one panel active at a time.
 * ShowPopup initializes all panels and opens the input step. Network responses arrive in
 * ResDataInfo, which advances the flow and then forwards the same packet to whichever panel is
 * active afterwards. A pre-redeem response moves to the check step only if membership and identity
 * verification pass. A redeem response moves to the complete step unless its error code calls for
 * verification or membership.
 */
using UnityEngine;
using UnityEngine.UI;
using Localization;



namespace RALVEREL
{
   public class TDollarHistoryRedeemPopup : FullPopupMonoBehaviour
   {
      [SerializeField] private TDollarHistoryRedeemInputPanel _inputPanel = null;
      [SerializeField] private TDollarHistoryRedeemCheckPanel _checkPanel = null;
      [SerializeField] private TDollarHistoryRedeemCompletePanel _completePanel = null;

      /// <summary>
      /// The active panel. It stays null until the first OnChangePanel call, which ShowPopup makes.
      /// </summary>
      private BasePanel _panel;
      private long _selectAmount;

      /// <summary>
      /// Binds this popup to the redeem popup type, the same type the complete panel closes.
      /// </summary>
      protected TDollarHistoryRedeemPopup() : base(PopupController.PopupType.TDollarHistoryRedeemPopup)
      {
      }


      public override bool ShowPopup()
      {
         {
            RectTransform rt = transform.GetComponent<RectTransform>();
            if ( rt != null )
            {
               UIUtil.SetOffsets( rt, 0, 0, 0, 0 );
            }
         }

         _inputPanel.Init( 0 );
         _checkPanel.Init( 0 );
         _completePanel.Init( 0 );

         OnChangePanel( _eTDollarRedeemPanel.Input );
         return base.ShowPopup();
      }


      public override void ResDataInfo( hs_network.pk_encoder pk )
      {
         base.ResDataInfo( pk );

         {
            lcs_mtt.P_Live_Tour_Redeem_Before_RES res = pk as lcs_mtt.P_Live_Tour_Redeem_Before_RES;
            if ( res != null )
            {
               ResBefore( res );
            }
         }

         {
            lcs_sys.P_ME_TDollar_Redeem_RES res = pk as lcs_sys.P_ME_TDollar_Redeem_RES;
            if ( res != null )
            {
               ResRedeem( res );
            }
         }

         // Forwarding runs after the switch above, so a redeem response reaches the complete
         // panel, which then shows the email.
         if ( null != _panel )
         {
            _panel.ResDataInfo( pk );
         }
      }


      private void ResBefore( lcs_mtt.P_Live_Tour_Redeem_Before_RES res )
      {
         // Any other relay value ends handling here with no panel change.
         if ( res.relay_client_val != 100 )
            return;

         string title = LazySingleton<LocalizationService>.Instance.GetTextByKey( "title_td_redeem" );
         // Checks run in order. No membership shows the membership popup. An unverified identity
         // then offers a yes/no box whose Yes opens verification. Only when both pass does the
         // selected amount move to the check panel.
         if ( AccountManager.Instance.get_membership() == _e_user_membership.none )
         {
            PopupManager.Instance.ShowNoMembershipPopup( title );
            return;
         }

         if ( res.verified_of_kyc == false )
         {
            PopupManager.Instance.ShowMessageBox( E_MESSAGEBOX_TYPE.YESNO, title, 
               LazySingleton<LocalizationService>.Instance.GetTextByKey( "msg_not_verified" ).ParceNewLine(),
               LazySingleton<LocalizationService>.Instance.GetTextByKey( "btn_verify_id" ),
               null,
               delegate ( E_BUTTON_TYPE returnCode, object optionalParams )
               {
                  if ( returnCode == E_BUTTON_TYPE.Yes )
                  {
                     PopupManager.Instance.ShowKYCVerifyYourIdentity();
                  }
               }
             );
            return;
         }

         _checkPanel.SetAmount( _inputPanel.SelectAmount );
         OnChangePanel( _eTDollarRedeemPanel.Check );
      }


      private void ResRedeem( lcs_sys.P_ME_TDollar_Redeem_RES res )
      {
         // no_error_value_1 offers the same verification box as ResBefore, and no_error_value_2
         // shows the membership popup. Any other code advances to completion with the amount from
         // the response.
         switch ( res.err_cd )
         {
            case RALVEREL.ls._e_err_t.no_error_value_1:
               PopupManager.Instance.ShowMessageBox( E_MESSAGEBOX_TYPE.YESNO, 
                  LazySingleton<LocalizationService>.Instance.GetTextByKey( "title_td_redeem" ), 
                  LazySingleton<LocalizationService>.Instance.GetTextByKey( "msg_not_verified" ).ParceNewLine(),
                  LazySingleton<LocalizationService>.Instance.GetTextByKey( "btn_verify_id" ),
                  null,
                  delegate ( E_BUTTON_TYPE returnCode, object optionalParams )
                  {
                     if ( returnCode == E_BUTTON_TYPE.Yes )
                     {
                        PopupManager.Instance.ShowKYCVerifyYourIdentity();
                     }
                  }
                );
               break;
            case RALVEREL.ls._e_err_t.no_error_value_2:
               PopupManager.Instance.ShowNoMembershipPopup( LazySingleton<LocalizationService>.Instance.GetTextByKey( "title_td_redeem" ) );
               break;
            default:
               _completePanel.SetAmount( res.tdollar_amount );
               OnChangePanel( _eTDollarRedeemPanel.Complete );
               break;
         }
      }

      private void OnChangePanel( _eTDollarRedeemPanel panelType )
      {
         // Hides the previous panel before activating and entering the new one.
         if( null != _panel)
         {
            _panel.gameObject.SetActive( false );
         }

         switch ( panelType )
         {
            case _eTDollarRedeemPanel.Input:
               _panel = _inputPanel;
               break;

            case _eTDollarRedeemPanel.Check:
               _panel = _checkPanel;
               break;

            case _eTDollarRedeemPanel.Complete:
               _panel = _completePanel;
               break;
         }


         _panel.gameObject.SetActive( true );
        _panel.Enter();
      }

      private enum _eTDollarRedeemPanel
      {
         Input,
         Check,
         Complete,
      }
   }
}
