/*
 * Shows the time-bank section of a new-table form: a toggle and three values, all read from the
 * parent panel, which holds the state. Toggle clicks and option clicks go to the parent. This
 * component only redraws from the parent's fields, either on enable or when DisplayInfo is called.
 */
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    public class Lobby_Create_Game_New_Table_TimeBank : MonoBehaviour
    {
        [SerializeField]
        Lobby_Create_Game_New_Table_Panel_Base    parent;
        /// <summary>
        /// 토글버튼
        /// </summary>
        [SerializeField]
        ToggleEffect2                             _toggle;

        [SerializeField]
        private Text _start_secs_text;
        [SerializeField]
        private Text _after_hands_text;
        [SerializeField]
        private Text _after_add_secs_text;

        /// <summary>
        /// 타임뱅크 사용여부
        /// </summary>
        public bool _used_by_on = true;

        void OnEnable()
        {
            InitDisplay();
        }

        /// <summary>
        /// Runs on every enable so the toggle matches the flag. When the time bank is off, the
        /// three texts keep whatever they last showed.
        /// </summary>
        public void InitDisplay()
        {
            _toggle.SetSelect(_used_by_on);

            if (_used_by_on)
            {
                DisplayInfo();
            }
        }

        int GetStartSecs()
        {
            return parent._time_bank_start_secs;
        }

        int GetAfterHands()
        {
            return parent._time_bank_after_hands;
        }

        int GetAfterAddSecs()
        {
            return parent._time_bank_after_add_secs;
        }

        public void DisplayInfo()
        {
            // The start-seconds and added-seconds texts share one localized format, and each fills
            // its placeholder with an integer from the parent.
            _start_secs_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_action_sec1"), GetStartSecs());
            _after_hands_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_hands2"), GetAfterHands());
            _after_add_secs_text.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_action_sec1"), GetAfterAddSecs());
        }

        public void OnToggleClickUseTimeBank()
        {            
            parent.ChangeTimeBankToggle(!_used_by_on);
        }

        /// <summary>
        /// idx_ chooses which picker the parent opens: 0 for start seconds, 1 for hands, 2 for
        /// added seconds. Any other index does nothing.
        /// </summary>
        public void OnClickOptPopup(int idx_)
        {
            if(idx_ == 0)
            {
                parent.ShowFilterPopup_TimeBankStartSecs();
            }
            else if (1 == idx_)
            {
                parent.ShowFilterPopup_TimeBankAfterHands();
            }
            else if (2 == idx_)
            {
                parent.ShowFilterPopup_TimeBankAfterAddSecs();
            }
        }
    }
}
