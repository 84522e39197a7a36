/*
 * Fills one ticket history row with the localized title, ticket amount, content and time. The
 * amount is colored by sign, and zero counts as non-negative. Null data leaves the row unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using Localization;



namespace RALVEREL
{
   public class TicketHistoryPopup_Info_Item : MonoBehaviour
   {
		// 인스펙터에서 할당.
      [SerializeField] private Text[] _texts;

      public void SetDisp( TicketHistory.GroupListData data_ )
      {
			if( data_ == null )
				return;

           _texts[ 0 ].text = LazySingleton<LocalizationService>.Instance.GetTextByKey(data_.list.title_multi_lang_code);
         // Amounts of -1, 0 and 1 use the singular label key, and any larger magnitude uses the
         // plural one. Both keys are format strings that receive the formatted amount.
         if( 1 >= System.Math.Abs( data_.list.ticket_amount ) )
         {
               _texts[ 1 ].text = string.Format( LazySingleton<LocalizationService>.Instance.GetTextByKey( "label_ticket" ), GlobalFunction.DisplayNumerical( data_.list.ticket_amount ) );
         }
         else
         {
               _texts[ 1 ].text = string.Format( LazySingleton<LocalizationService>.Instance.GetTextByKey( "label_tickets" ), GlobalFunction.DisplayNumerical( data_.list.ticket_amount ) );
         }
         _texts[ 1 ].color = GlobalFunction.GetColor( ( 0 <= data_.list.ticket_amount ? "#0A9C55" : "#E42A05" ), "#000000FF" );
         _texts[ 2 ].text = data_.list.content;
         _texts[ 3 ].text = GlobalTimeManager.GetTimeString_hhmmss( data_.list.log_time, true );
		} // func
	} // class
}
