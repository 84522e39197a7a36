/*
 * Controls the collapsed filter bar for one club's NLH ring-game list. It shows an on/off
 * indicator for whether ClubManager reports an active NLH filter, two toggles for hiding full and
 * empty tables, and the button that expands or collapses the blind filter popup. Toggle changes
 * are written into ClubManager's stored hide flags and followed by a list scroll reset. It also
 * holds the blind list that Club_NLH_Filter_Expand splits into rows.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
using static RALVEREL.lcs;
using RALVEREL.ClubGameList;

namespace RALVEREL
{
    public class Club_NLH_Filter : MonoBehaviour
    {
        [SerializeField]
        GameObject _off_button_obj;
        [SerializeField]
        GameObject _on_button_obj;

        [SerializeField]
        Toggle _full_table_toggle;
        [SerializeField]
        Toggle _running_table_toggle;
        [SerializeField]
        GameObject _filter_expand_obj;

        /// <summary>
        /// Every ClubManager read and write in this class is keyed by this club number.
        /// </summary>
        int _club_no;
        public int Club_No 
        {
            set { _club_no = value; } 
            get { return _club_no; } 
        }

        public Lobby_Club_Game_List_filter_Item _parent;

        [SerializeField]
        GameObject _scroll;

        /// <summary>
        /// Blind levels offered in the popup. InitialFilterData replaces this with the caller's
        /// list reference without copying it.
        /// </summary>
        private List<P_Ring_Blind> blind_filter_list = new List<P_Ring_Blind>();

        void Start()
        {

        }

        /// <summary>
        /// Redrawn on both enable and disable, so the indicator matches the stored filter whenever
        /// visibility changes.
        /// </summary>
        void OnEnable()
        {
            ButtonUpdate();
        }

        public void OnDisable()
        {
            ButtonUpdate();
        }

        public void ButtonUpdate()
        {
            // Exactly one of the two indicator objects is active.
            if (LazySingleton<ClubManager>.Instance.IS_GameNLHFilterActive(_club_no) == true)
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

        public List<P_Ring_Blind> GetBlindFilterList()
        {
            return blind_filter_list;
        }

        public void InitialFilterData(List<P_Ring_Blind> rg_blind_list)
        {
            // Only an open popup is refreshed right away; a closed one rebuilds its rows through
            // its scroll's start or enable path.
            blind_filter_list = rg_blind_list;
            if (_filter_expand_obj.activeSelf == true)
            {
                var filter_expand = _filter_expand_obj.GetComponent<Club_NLH_Filter_Expand>();
                filter_expand?.ScrollDisplay();
            }
        }


        public void CloseExpandPopup()
        {
            OnClickOffButton();
        }

        public void ResetToggle()
        {
            // Assigning isOn, unlike SetIsOnWithoutNotify, raises each toggle's onValueChanged
            // event; the stored hide flags are then set to none either way.
            _full_table_toggle.isOn = false;
            _running_table_toggle.isOn = false;
            _e_filter_ring_hide _filter = _e_filter_ring_hide.none;
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_nlh(_filter, _club_no);
        }

        public void Load_Filter(Lobby_Club_Game_List_filter_Item parent_)
        {
            _parent = parent_;

            var filter = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_nlh(_club_no);

            // Each toggle is on only when its bit is set in the stored flags. SetIsOnWithoutNotify
            // keeps onValueChanged listeners from firing while the saved state is loaded.
            var isful = (((byte)_e_filter_ring_hide.hide_full_table & (byte)filter) == (byte)_e_filter_ring_hide.hide_full_table);
            _full_table_toggle.SetIsOnWithoutNotify(isful);

            var isempty = (((byte)_e_filter_ring_hide.hide_empty_table & (byte)filter) == (byte)_e_filter_ring_hide.hide_empty_table);
            _running_table_toggle.SetIsOnWithoutNotify(isempty);

            ButtonUpdate();
        }

        public void OnClickOffButton()
        {
            // While the parent's game list has is_view_none false, a toast is shown and the popup
            // is neither opened nor closed. CloseExpandPopup goes through this same check.
            if (_parent != null && _parent.Model._club_game_list.is_view_none == false)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_no_table_list"), true);
                return;
            }

            _scroll.GetComponent<IOSAExpand>().OnFilterExpandCollapseButtonClicked();
        }

        public void SetExpandObj(bool show_yn_)
        {
            // No-op when the popup is already in the requested state.
            if (_filter_expand_obj.activeSelf == show_yn_) return;

            _filter_expand_obj.SetActive(show_yn_);
        }

        public void ResetScroll()
        {
            _scroll.GetComponent<IOSAExpand>().ResetScroll(false, false);
        }

        public void OnChangeValueToggle()
        {
            // Only the full-table bit changes and the stored empty-table bit is kept. E.g. a
            // stored hide_empty_table with this toggle on becomes hide_empty_table |
            // hide_full_table.
            var filter = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_nlh(_club_no);

            if (_full_table_toggle.isOn == true)
                filter |= _e_filter_ring_hide.hide_full_table;
            else
                filter &= ~_e_filter_ring_hide.hide_full_table;

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_nlh(filter, _club_no);
            ResetScroll();
        }

        public void OnChangeRunningToggle()
        {
            // Same read-modify-write as OnChangeValueToggle, applied to the hide_empty_table bit.
            var filter = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_nlh(_club_no);

            if (_running_table_toggle.isOn == true)
                filter |= _e_filter_ring_hide.hide_empty_table;
            else
                filter &= ~_e_filter_ring_hide.hide_empty_table;

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_nlh(filter, _club_no);
            ResetScroll();
        }
    }
}
