/*
 * Each time the panel is enabled, it writes _expire_day into the benefits guide as a full-month
 * date and shows the same day in dot form. Set _expire_day before enabling.
 */
using UnityEngine;
using UnityEngine.UI;
using SuperScrollView;
using Localization;

namespace RALVEREL
{
public class Membership_Receive_Membership_Info_panel : MonoBehaviour
{
    [SerializeField] Text _expired_date_text;
    [SerializeField] Text _benefits_text;

    public long _expire_day { get; set;}

    private void OnEnable()
    {
        _benefits_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_membership_guide").ParceNewLine(), GlobalTimeManager.GetTimeStringMonthFullName_MMDDYY(_expire_day));
        _expired_date_text.text = GlobalTimeManager.GetTimeStringYYMMDDDot_Date(_expire_day);      
    }
}
}
