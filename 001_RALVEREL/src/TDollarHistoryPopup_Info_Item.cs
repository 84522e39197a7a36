/*
 * Fills one row of the L$ history list from a grouped entry: localized title, signed amount in a
 * sign-dependent color, content text and local time. A null entry leaves the row unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using Localization;


namespace RALVEREL
{
   public class TDollarHistoryPopup_Info_Item : MonoBehaviour
   {
      /// <summary>
      /// Expects at least four Text elements, used in order for title, amount, content and time.
      /// </summary>
      [SerializeField] private Text[] _texts;

      public void SetDisp( TDollarHistory.GroupListData data_ )
      {
         if( data_ == null )
         {
            return;
         }

         _texts[ 0 ].text = LazySingleton<LocalizationService>.Instance.GetTextByKey( data_.list.title_multi_lang_code );
         _texts[ 1 ].text = GlobalFunction.DisplayTDollorNumericalWithToken( data_.list.tdollar_amount, "L$", false );
         _texts[ 1 ].color = GlobalFunction.GetColor( 0 <= data_.list.tdollar_amount ? "#0A9C55" : "#E42A05", "#000000FF" );
         _texts[ 2 ].text = data_.list.content;
         _texts[ 3 ].text = GlobalTimeManager.GetTimeString_hhmmss( data_.list.log_time, true );
      }
   }
}
