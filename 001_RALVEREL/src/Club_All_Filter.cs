/*
 * Drives the ring-game filter bar for one club: two toggles hide full or empty tables, and a
 * button opens or closes an expandable grid of blind levels. The hide choices live in ClubManager
 * as bit flags keyed by Club_No. Each toggle handler reads the stored flags, sets or clears its
 * own bit, writes the result back and then resets the game-list scroll held in _scroll.
 * Load_Filter copies the stored flags onto the toggles, and InitialFilterData stores the blind
 * list that the expand panel reads back through GetBlindFilterList. ButtonUpdate shows the on or
 * off button depending on whether ClubManager reports the all-games filter as active.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Club_All_Filter : MonoBehaviour
    {
        [SerializeField] private GameObject _off_button_obj;
        [SerializeField] private GameObject _on_button_obj;
        [SerializeField] private Toggle _full_table_toggle;
        [SerializeField] private Toggle _running_table_toggle;
        [SerializeField] private GameObject _filter_expand_obj;

        /// <summary>
        /// Key for every ClubManager call here; it stays 0 until Club_No is set, so it must be set
        /// before Load_Filter or the toggle handlers run.
        /// </summary>
        private int _club_no = 0;
        public int Club_No
        {
            get
            {
                return _club_no;
            }
            set
            {
                _club_no = value;
            }
        }

        /// <summary>
        /// Blind levels offered in the expand grid; InitialFilterData replaces this reference with
        /// the caller's list instead of copying it.
        /// </summary>
        List<lcs.P_Ring_Blind> blind_filter_list = new List<lcs.P_Ring_Blind>();

        void Start()
        {
        }

        private void OnEnable()
        { 
            ButtonUpdate();
        }

        public void OnDisable()
        {
            ButtonUpdate();
        }

        /// <summary>
        /// Exactly one of the two button objects is active at a time. OnEnable and OnDisable both
        /// call this, so the buttons match the stored state after either transition.
        /// </summary>
        public void ButtonUpdate()
        {
            if (LazySingleton<ClubManager>.Instance.IS_GameAllFilterActive(_club_no) == true)
            {
                _off_button_obj.SetActive(false);
                _on_button_obj.SetActive(true);
            }
            else
            {
                _off_button_obj.SetActive(true);
                _on_button_obj.SetActive(false);
            }
            
        }

        public List<lcs.P_Ring_Blind> GetBlindFilterList()
        {
            return blind_filter_list;
        }
        public void InitialFilterData(List<lcs.P_Ring_Blind> rg_blind_list)
        {
            // The grid is rebuilt at once only while the expand object is visible; while hidden,
            // ScrollDisplay has to run later, as the expand scroll does from its Start and
            // OnEnable.
            blind_filter_list = rg_blind_list;

            if(_filter_expand_obj.activeSelf == true)
            {
                _filter_expand_obj.GetComponent<Club_All_Filter_Expand>()?.ScrollDisplay();
            }
        }

        public void CloseExpandPopup()
        {
            OnClickOffButton();
        }

        public void ResetToggle()
        {
            // Setting isOn raises each toggle's onValueChanged listeners, if any. The stored flags
            // are then overwritten with none.
            _full_table_toggle.isOn = false;
            _running_table_toggle.isOn = false;
            _e_filter_ring_hide filter_ring_hide = _e_filter_ring_hide.none;
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_all(filter_ring_hide , _club_no);
        }

        public Lobby_Club_Game_List_filter_Item _parent;
        public void Load_Filter(Lobby_Club_Game_List_filter_Item parent_)
        {
            _parent = parent_;

            _e_filter_ring_hide hide_enum = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_all(_club_no);

            // A flag counts as on when masking the stored value with it gives the flag back; a
            // stored value holding both flags turns both toggles on.
            bool is_full_hide = (byte)_e_filter_ring_hide.hide_full_table == ((byte)_e_filter_ring_hide.hide_full_table & (byte)hide_enum);
            // SetIsOnWithoutNotify changes the toggle without raising onValueChanged, so loading
            // the stored state triggers no change handlers.
            _full_table_toggle.SetIsOnWithoutNotify(is_full_hide);

            bool is_runnint_hide = (byte)_e_filter_ring_hide.hide_empty_table == ((byte)_e_filter_ring_hide.hide_empty_table & (byte)hide_enum);
            _running_table_toggle.SetIsOnWithoutNotify(is_runnint_hide);

            ButtonUpdate();
        }

        public void OnClickOffButton()
        {
            // With a parent set, opening or closing is refused with a toast while the parent
            // model's is_view_none is false; with no parent the check is skipped.
            if (null != _parent && false == _parent.Model._club_game_list.is_view_none)
            {
                var PopupMgr = FSMonoSingleton<PopupManager>.Instance;
                PopupMgr.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_no_table_list"), true);
                return;
            }          

            _scroll.GetComponent<ClubGameList.IOSAExpand>().OnFilterExpandCollapseButtonClicked();
        }

        public void SetExpandObj(bool show_yn_)
        {
            // SetActive is called only when the requested state differs from the current one.
            if (false == (_filter_expand_obj.activeSelf == show_yn_))
            {
                _filter_expand_obj.SetActive(show_yn_);
            }
        }

        [SerializeField] private GameObject _scroll;
        public void ResetScroll()
        {
            _scroll.GetComponent<ClubGameList.IOSAExpand>().ResetScroll(false, false);
        }

        public void OnChangeValueToggle()
        {
            // Starting from the stored flags means the empty-table bit is kept as it is and only
            // the full-table bit is updated.
            _e_filter_ring_hide hide_enum = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_all(_club_no);

            if(_full_table_toggle.isOn == true)
            {
                hide_enum |= _e_filter_ring_hide.hide_full_table;
            }
            else
            {
                // byte.MaxValue minus a byte equals that byte's bitwise complement, because 255
                // has every bit set and the subtraction never borrows; ANDing with it clears only
                // the full-table bits.
                hide_enum &= (_e_filter_ring_hide)(byte.MaxValue - (byte)_e_filter_ring_hide.hide_full_table);
            }

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_all(hide_enum , _club_no);

            // The game list is re-laid out after every change so that it reflects the new flags.
            ResetScroll();
        }
        public void OnChangeRunningToggle()
        {
            _e_filter_ring_hide hide_enum = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_all(_club_no);

            if (_running_table_toggle.isOn == true)
            {
                hide_enum |= _e_filter_ring_hide.hide_empty_table;
            }
            else
            {
                hide_enum &= (_e_filter_ring_hide)(byte.MaxValue - (byte)_e_filter_ring_hide.hide_empty_table);
            }

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_all(hide_enum , _club_no);

            ResetScroll();
        }
    }
}
