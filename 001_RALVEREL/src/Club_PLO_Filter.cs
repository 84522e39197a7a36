/*
 * Collapsed filter bar for one club's PLO ring-game list. It is built like its NLH counterpart but
 * backed by ClubManager's PLO hide flags and active check. It shows whether a PLO filter is active
 * and toggles hiding of full and empty tables. It opens or closes the expand popup through the
 * scroll's IOSAExpand and keeps the blind list that Club_PLO_Filter_Expand displays.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using static RALVEREL.lcs;
using RALVEREL.ClubGameList;

namespace RALVEREL
{
    public class Club_PLO_Filter : MonoBehaviour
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
        /// Key for every ClubManager call in this class.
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
        /// Replaced by reference in InitialFilterData, so later changes to the caller's list show
        /// here too.
        /// </summary>
        private List<P_Ring_Blind> blind_filter_list = new List<P_Ring_Blind>();

        void Start()
        {

        }

        /// <summary>
        /// Enable and disable both redraw the indicator from ClubManager.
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
            // The on object shows when IS_GamePLOFilterActive reports true, and the off object
            // otherwise.
            if (LazySingleton<ClubManager>.Instance.IS_GamePLOFilterActive(_club_no) == true)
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
            // An open popup rebuilds right away; a closed one is not touched here.
            blind_filter_list = rg_blind_list;
            if (_filter_expand_obj.activeSelf == true)
            {
                var filter_expand = _filter_expand_obj.GetComponent<Club_PLO_Filter_Expand>();
                filter_expand?.ScrollDisplay();
            }
        }


        public void CloseExpandPopup()
        {
            OnClickOffButton();
        }

        public void ResetToggle()
        {
            // Setting isOn raises onValueChanged on each toggle, and then the stored flags become
            // none.
            _full_table_toggle.isOn = false;
            _running_table_toggle.isOn = false;
            _e_filter_ring_hide _filter = _e_filter_ring_hide.none;
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Plo_Full_Table_Hide(_filter, _club_no);
        }

        public void Load_Filter(Lobby_Club_Game_List_filter_Item parent_)
        {
            _parent = parent_;

            var filter = LazySingleton<ClubManager>.Instance.get_Plo_Full_Table_Hide(_club_no);

            // Bit test against the stored PLO flags. Loading with SetIsOnWithoutNotify keeps
            // toggle listeners quiet.
            var isful = (((byte)_e_filter_ring_hide.hide_full_table & (byte)filter) == (byte)_e_filter_ring_hide.hide_full_table);
            _full_table_toggle.SetIsOnWithoutNotify(isful);

            var isempty = (((byte)_e_filter_ring_hide.hide_empty_table & (byte)filter) == (byte)_e_filter_ring_hide.hide_empty_table);
            _running_table_toggle.SetIsOnWithoutNotify(isempty);

            ButtonUpdate();
        }

        public void OnClickOffButton()
        {
            // With a parent whose game list reports is_view_none false, only a toast appears and
            // the popup state stays as is. CloseExpandPopup shares this check.
            if (_parent != null && _parent.Model._club_game_list.is_view_none == false)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_no_table_list"), true);
                return;
            }

            _scroll.GetComponent<IOSAExpand>().OnFilterExpandCollapseButtonClicked();
        }

        public void SetExpandObj(bool show_yn_)
        {
            if (_filter_expand_obj.activeSelf == show_yn_) return;

            _filter_expand_obj.SetActive(show_yn_);
        }

        /// <summary>
        /// The second IOSAExpand.ResetScroll argument comes from is_req_rg_blind_list_, which
        /// defaults to false; the toggle handlers here use the default.
        /// </summary>
        public void ResetScroll(bool is_req_rg_blind_list_ = false)
        {
            _scroll.GetComponent<IOSAExpand>().ResetScroll(false, is_req_rg_blind_list_);
        }

        public void OnChangeValueToggle()
        {
            var filter = LazySingleton<ClubManager>.Instance.get_Plo_Full_Table_Hide(_club_no);

            // Sets or clears only hide_full_table and keeps the stored hide_empty_table bit. E.g.
            // hide_full_table | hide_empty_table with the toggle off becomes hide_empty_table.
            if (_full_table_toggle.isOn == true)
                filter |= _e_filter_ring_hide.hide_full_table;
            else
                filter &= ~_e_filter_ring_hide.hide_full_table;

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Plo_Full_Table_Hide(filter, _club_no);

            ResetScroll();
        }

        public void OnChangeRunningToggle()
        {
            // Same read-modify-write, applied to hide_empty_table.
            var filter = LazySingleton<ClubManager>.Instance.get_Plo_Full_Table_Hide(_club_no);

            if (_running_table_toggle.isOn == true)
                filter |= _e_filter_ring_hide.hide_empty_table;
            else
                filter &= ~_e_filter_ring_hide.hide_empty_table;

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Plo_Full_Table_Hide(filter, _club_no);
            ResetScroll();
        }
    }
}
