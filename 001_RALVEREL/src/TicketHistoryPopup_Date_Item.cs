/*
 * Date header row of the ticket history list. It converts the entry's log_time to local time and
 * shows the month name and a two-digit day, for example day 5 as "05". Null data leaves it
 * unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;


namespace RALVEREL
{
   [DisallowMultipleComponent]
   public class TicketHistoryPopup_Date_Item : MonoBehaviour
   {
	// 인스펙터에서 할당.
	      [SerializeField] private Text _main_date_text;		//< 리포트 날자 영역

		public void SetDisp( TicketHistory.GroupListData data_ )
      {
			if( data_ == null )
            return;

         System.DateTime _cur_time = GlobalTimeManager.ToLocalTime( data_.list.log_time, true );
         
         _main_date_text.text = string.Format( "{0}, {1}", GlobalTimeManager.GetMonthFullNameOfString( _cur_time.Month ), _cur_time.Day.ToString( "D2" ) );
      }
   }
}
