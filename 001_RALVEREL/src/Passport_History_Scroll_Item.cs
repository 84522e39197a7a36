/*
 * Draws one passport history row from a history entry. A null entry clears the stored tour number
 * and hides the enter button, leaving the other texts untouched. For an entry, the log type
 * chooses the labels. A prize row shows end date, hands and rank. A buy-in row shows register
 * date, venue and passport buy-in. Admin increases and decreases show an adjustment title, the
 * date and a fixed reason, with the third field hidden. Every entry ends with the passport amount
 * formatted by DisplayWinLoseCurrencyPassport, and the enter button asks the parent to load the
 * ended tournament by its number.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Passport_History_Scroll_Item : MonoBehaviour {
      [SerializeField] private Passport_History_Popup _parent;
      [SerializeField] private Text _tournament_title_name_text;
      [SerializeField] private Text _title_register_date_text;
      [SerializeField] private Text _register_date_text;
      [SerializeField] private Text _title_venue_text;
      [SerializeField] private Text _venue_text;
      [SerializeField] private Text _title_buy_in_text;
      [SerializeField] private Text _buy_in_text;
      [SerializeField] private Text _passport_value_text;
      [SerializeField] private GameObject _enter_btn_obj;
        /// <summary>
        /// Read by OnClickEnter; it is 0 when the row has no entry or the entry has no tour number.
        /// </summary>
        private int _tour_no = 0;
        /// <summary>
        /// pk_ may be null, as the scroll's placeholder slots are null; those rows reach here
        /// before their page loads.
        /// </summary>
        public void SetDisp(lcs.P_Passport_History pk_) {
            // Null rows reset only the button and the tour number, so the text fields keep
            // whatever a reused row showed last.
            if (null == pk_)
            {
                _tour_no = 0;
                _enter_btn_obj.SetActive(false);
                return;
            }
            _tour_no = pk_.tour_no;
            _enter_btn_obj.SetActive(0 == pk_.tour_no ? false : true); // id로 왔으면 tour_no가 0임. 토너먼트 바로잡기 비활성화.
                
            // Each branch sets both the labels and the values, because a reused row may have shown
            // another log type. The buy-in pair hidden by the admin branches is switched on again
            // in the two tournament branches.
            if (pk_.log_ty == _e_passport_log.incr_by_tour_prize)
            {
                _tournament_title_name_text.text = pk_.name;
                _title_register_date_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_enddate");
                _title_venue_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_my_hand");
                _title_buy_in_text.gameObject.SetActive(true);
                _title_buy_in_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_my_rank");

                _register_date_text.text = GlobalTimeManager.GetTimeString_monthDD_year_hhmm(pk_.date, true);
                _venue_text.text = GlobalFunction.DisplayNumerical(pk_.hands);
                _buy_in_text.gameObject.SetActive(true);
                // The rank is shown as its number followed by the suffix GetRankOrdinalTailName
                // returns for it.
                _buy_in_text.text = string.Format("{0}{1}", GlobalFunction.DisplayNumerical(pk_.rank), GlobalFunction.GetRankOrdinalTailName(pk_.rank));
            }
            else if (pk_.log_ty == _e_passport_log.decr_by_tour_buyin)
            {
                _tournament_title_name_text.text = pk_.name;
                _title_register_date_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_register_date");
                _title_venue_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_venue");
                _title_buy_in_text.gameObject.SetActive(true);
                _title_buy_in_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_buyin");

                _register_date_text.text = GlobalTimeManager.GetTimeString_monthDD_year_hhmm(pk_.date, true);
                _venue_text.text = pk_.venue;
                _buy_in_text.gameObject.SetActive(true);
                // The buy-in is shown in passport currency with the entry's symbol, unscaled.
                _buy_in_text.text = GlobalFunction.MoneyDisplay(pk_.buyin_passport, _e_currency.passport, pk_.curr_symbol, EScalingFormat.NotScaled);
            }
            else if (pk_.log_ty == _e_passport_log.incr_by_admin)
            {
                // Admin rows use a fixed adjustment title instead of the entry's name.
                _tournament_title_name_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_passport_adjust");
                _title_register_date_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_date2");
                _title_venue_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_resaon");
                _title_buy_in_text.gameObject.SetActive(false);
                
                _register_date_text.text = GlobalTimeManager.GetTimeString_monthDD_year_hhmm(pk_.date, true);
                // The two admin branches differ only in which reason key is shown here.
                _venue_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_passport_adjust_reason_forfeiture");
                _buy_in_text.gameObject.SetActive(false);
            }
            else if (pk_.log_ty == _e_passport_log.decr_by_admin)
            {
                _tournament_title_name_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("title_passport_adjust");
                _title_register_date_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_date2");
                _title_venue_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_resaon");
                _title_buy_in_text.gameObject.SetActive(false);
                
                _register_date_text.text = GlobalTimeManager.GetTimeString_monthDD_year_hhmm(pk_.date, true);
                _venue_text.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_passport_adjust_reason_win");
                _buy_in_text.gameObject.SetActive(false);
            }

            // Runs for every non-null entry, including a log type that none of the branches match;
            // such a row keeps the labels from its earlier use.
            _passport_value_text.text = GlobalFunction.DisplayWinLoseCurrencyPassport(pk_.passport_value, pk_.curr_symbol, EScalingFormat.NotScaled);
        }       

        public void OnClickEnter()
        {
            // Uses the number saved by the last SetDisp, so the button acts on the entry the row
            // currently shows.
            _parent.Send_P_Ended_Tour_Load_REQ(_tour_no, true);
        }    


    }
}
