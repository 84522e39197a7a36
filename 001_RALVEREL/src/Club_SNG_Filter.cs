/*
 * Shows whether a club's SNG filter is active and holds a toggle that hides some tables, with all
 * filter state kept in ClubManager and looked up by _club_no. Load_Filter stores the parent list
 * item, sets the toggle from the stored hide value and refreshes the on/off indicator. Later
 * toggle changes write back to ClubManager and reset the list scroll through the IOSAExpand
 * component on _scroll, which also handles expand and collapse. Club_No must be set before any of
 * these calls, since every lookup uses it.
 */
using Lofelt.NiceVibrations;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.ClubGameList;

namespace RALVEREL
{
    public class Club_SNG_Filter : MonoBehaviour
    {
        [SerializeField] GameObject _off_button_obj;
        [SerializeField] GameObject _on_button_obj;

        [SerializeField] Toggle _running_mtt_toggle;
        [SerializeField] GameObject _filter_expand_obj;
        /// <summary>
        /// Key for every ClubManager read and write in this class; it stays 0 until Club_No is
        /// assigned.
        /// </summary>
        int _club_no;

        public Lobby_Club_Game_List_filter_Item _parent;

        [SerializeField] GameObject _scroll;

        public int Club_No
        {
            get { return _club_no; }
            set { _club_no = value; }
        }

        /// <summary>
        /// Refreshing on both enable and disable keeps the indicator matched to the stored filter
        /// whenever this object's visibility changes.
        /// </summary>
        private void OnEnable()
        {
            ButtonUpdate();
        }

        public void OnDisable()
        {
            ButtonUpdate();
        }

        public void ButtonUpdate()
        {
            // Exactly one of the two indicator objects is active after either branch.
            if(LazySingleton<ClubManager>.Instance.IS_GameSNGFilterActive(_club_no))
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

        public void CloseExpandPopup()
        {
            OnClickOffButton();
        }

        public void ResetToggle()
        {
            // The stored hide value is written as none directly, so the stored state is cleared
            // whatever the toggle's own handler does.
            _running_mtt_toggle.isOn = false;

            _e_filter_tour_hide hide_type = _e_filter_tour_hide.none;
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Sng_Full_Table_Hide(hide_type, _club_no);
        }

        public void Load_Filter( Lobby_Club_Game_List_filter_Item parent_ )
        {
            _parent = parent_;
            // Only hide_running turns the toggle on; any other stored value leaves it off.
            _running_mtt_toggle.isOn = _e_filter_tour_hide.hide_running == LazySingleton<ClubManager>.Instance.get_Sng_Full_Table_Hide( _club_no );
            ButtonUpdate();
        }

        public void OnClickOffButton()
        {
            // With a parent whose list model has is_view_none false, a toast is shown and
            // expand/collapse is skipped; with no parent the panel is toggled.
            if ( null != _parent && false == _parent.Model._club_game_list.is_view_none )
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage( LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey( "msg_no_table_list" ), true );
                return;
            }

            _scroll.GetComponent<RALVEREL.ClubGameList.IOSAExpand>().OnFilterExpandCollapseButtonClicked();
        }

        public void SetExpandObj(bool show_yn_)
        {
            if (_filter_expand_obj.activeSelf == show_yn_)
                return;

            _filter_expand_obj.SetActive(show_yn_);
        }

        public void ResetScroll()
        {
            _scroll.GetComponent<RALVEREL.ClubGameList.IOSAExpand>().ResetScroll(false, false);
        }


        public void OnChangeValueToggle()
        {
            _e_filter_tour_hide old_type = LazySingleton<ClubManager>.Instance.get_Sng_Full_Table_Hide( _club_no );
            _e_filter_tour_hide new_type = _running_mtt_toggle.isOn ? _e_filter_tour_hide.hide_running : _e_filter_tour_hide.none;

            // Writing and rescrolling only on a real change means that setting isOn to the value
            // already stored, as Load_Filter does, leaves the scroll where it is.
            if( old_type != new_type )
            {
                LazySingleton<ClubManager>.Instance.AddGameTableFilter_Sng_Full_Table_Hide(new_type, _club_no);
                ResetScroll();
            }
        }
    }
}
