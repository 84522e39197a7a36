/*
 * Drives the tournament filter bar for one club: one toggle hides running tournaments, and a
 * button opens or closes the expand panel. The hide state lives in ClubManager as a single
 * _e_filter_tour_hide value per Club_No. Load_Filter copies that value onto the toggle, and
 * OnChangeValueToggle writes it back and resets the game-list scroll held in _scroll. ButtonUpdate
 * shows the on or off button from ClubManager's MTT filter state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Club_MTT_Filter : MonoBehaviour
    {
        [SerializeField] private GameObject _off_button_obj;
        [SerializeField] private GameObject _on_button_obj;
        [SerializeField] private Toggle _running_mtt_toggle;
        [SerializeField] private GameObject _filter_expand_obj;

        /// <summary>
        /// Key for every ClubManager call here; it must be set before Load_Filter or the handlers
        /// run.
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
        
        private void OnEnable()
        {
            ButtonUpdate();
        }

        public void OnDisable()
        {
            ButtonUpdate();
        }

        /// <summary>
        /// Exactly one of the two buttons is active. This runs on both enable and disable so the
        /// buttons match after either.
        /// </summary>
        public void ButtonUpdate()
        {
            if (LazySingleton<ClubManager>.Instance.IS_GameMTTFilterActive(_club_no) == true)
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
            // Assigning isOn raises the toggle's onValueChanged listeners, if any; the stored
            // value is then set to none.
            _running_mtt_toggle.isOn = false;
            _e_filter_tour_hide hide_enum = _e_filter_tour_hide.none;
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Mtt_Full_Table_Hide(hide_enum, this._club_no);
        }

        public Lobby_Club_Game_List_filter_Item _parent;
        public void Load_Filter(Lobby_Club_Game_List_filter_Item parent_)
        {
            _parent = parent_;

            // Unlike the ring filter's bit test, this is an exact comparison: the toggle is on
            // only when the stored value equals hide_running.
            bool is_runnint_hide = LazySingleton<ClubManager>.Instance.get_Mtt_Full_Table_Hide(_club_no) == _e_filter_tour_hide.hide_running;
            // Assigning isOn raises onValueChanged listeners, if any; OnChangeValueToggle writes
            // nothing when the toggle already matches the stored value.
            _running_mtt_toggle.isOn = is_runnint_hide;

            ButtonUpdate();
        }

        public void OnClickOffButton()
        {
            // With a parent set, the toast-and-return path runs while the parent model's
            // is_view_none is false; with no parent the panel is toggled directly.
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
            // SetActive is skipped when the object is already in the requested state.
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
            _e_filter_tour_hide tmp_hide_enum = LazySingleton<ClubManager>.Instance.get_Mtt_Full_Table_Hide(_club_no);
            _e_filter_tour_hide hide_enum = _running_mtt_toggle.isOn == true ? _e_filter_tour_hide.hide_running : _e_filter_tour_hide.none;
            
            // The write and the scroll reset happen only on a real change, so reapplying the
            // stored state does nothing.
            if (tmp_hide_enum != hide_enum)
            {
                LazySingleton<ClubManager>.Instance.AddGameTableFilter_Mtt_Full_Table_Hide(hide_enum, this._club_no);
                ResetScroll();
            }
        }
    }
}
