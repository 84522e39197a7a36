/*
 * Short-deck filter bar for one club's game list. It holds the blind list that the expanded panel
 * pages through, and shows an on or off look depending on whether ClubManager reports an active
 * short-deck filter. It also maps two toggles onto bit flags of a shared ring hide setting:
 * Load_Filter copies the stored flags onto the toggles, and the toggle handlers write them back
 * and reset the scroll. Opening and closing the expanded panel go through IOSAExpand on _scroll,
 * guarded by the parent item's list state.
 */
using System.Collections.Generic;
using static RALVEREL.lcs;
using Localization;
using UnityEngine;
using RALVEREL.ClubGameList;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Club_SHORTDECK_Filter : MonoBehaviour
    {
        [SerializeField] private GameObject _off_button_obj;
        [SerializeField] private GameObject _on_button_obj;
        [SerializeField] private Toggle _full_table_toggle;
        [SerializeField] private Toggle _running_table_toggle;
        private int _club_no;
        private List<P_Ring_Blind> blind_filter_list = new List<P_Ring_Blind>();

        [SerializeField] private GameObject _filter_expand_obj;
        public Lobby_Club_Game_List_filter_Item _parent;

		[SerializeField] private GameObject _scroll;		

		/// <summary>
		/// Must be set before ButtonUpdate, Load_Filter or the toggle handlers run, since every
		/// ClubManager call here is keyed by it.
		/// </summary>
		public int Club_No
        {
            get { return _club_no; }
            set { _club_no = value; }
        }

        // Start is called before the first frame update
        void Start()
        {
        }

        /// <summary>
        /// Both enabling and disabling refresh the on/off look.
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
            if (LazySingleton<ClubManager>.Instance.IS_GameSHOFilterActive(_club_no))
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
            // Keeps the caller's list object itself rather than a copy, so later changes to that
            // list show up in the expanded pages.
            blind_filter_list = rg_blind_list;		

			// The expanded panel is only redrawn while it is shown; otherwise the new list is
			// picked up the next time ScrollDisplay runs.
			if (_filter_expand_obj.activeSelf)
            {
				var expand = _filter_expand_obj.GetComponent<Club_SHORTDECK_Filter_Expand>();
				if (null != expand)
				{
					expand.ScrollDisplay();
				}
			}
        }

        public void CloseExpandPopup()
        {
            // Closing takes the same path as the off button, so the parent check there applies to
            // closing as well.
            OnClickOffButton();
        }

        public void ResetToggle()
        {
            _full_table_toggle.isOn = false;
            _running_table_toggle.isOn = false;

            // Clears both hide flags for this club in one write.
            _e_filter_ring_hide filter_value = _e_filter_ring_hide.none;

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_6plus(filter_value, _club_no);
        }

        public void Load_Filter(Lobby_Club_Game_List_filter_Item parent_)
        {
            _parent = parent_;
            _e_filter_ring_hide filter_value = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_6plus(_club_no);
            // A bit test. For example, a stored value with both hide_full_table and
            // hide_empty_table set turns both toggles on.
            bool hide_full_yn_ = (_e_filter_ring_hide.hide_full_table == (_e_filter_ring_hide.hide_full_table & filter_value)) ? true : false;

            // SetIsOnWithoutNotify keeps the toggle callbacks from firing, so loading neither
            // writes the value back nor resets the scroll.
            _full_table_toggle.SetIsOnWithoutNotify(hide_full_yn_);

            bool hide_empty_yn_ = (_e_filter_ring_hide.hide_empty_table == (_e_filter_ring_hide.hide_empty_table & filter_value)) ? true : false;

            _running_table_toggle.SetIsOnWithoutNotify(hide_empty_yn_);

            ButtonUpdate();
        }

        public void OnClickOffButton()
        {
            // When the parent's model has is_view_none false, a toast is shown and the panel is
            // not toggled.
            if (null != _parent && !_parent.Model._club_game_list.is_view_none)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_no_table_list"));
                return;
            }
            _scroll.GetComponent<IOSAExpand>().OnFilterExpandCollapseButtonClicked();
        }

		public void ResetScroll()
		{
			_scroll.GetComponent<IOSAExpand>().ResetScroll();
		}

		public void SetExpandObj(bool show_yn_)
        {
            // Returns early when the panel is already in the requested state.
            if (_filter_expand_obj.activeSelf == show_yn_)
            {
                return;
            }
            _filter_expand_obj.SetActive(show_yn_);
        }

        public void OnChangeValueToggle()
        {
            // Reads, modifies and writes the flags so that the hide_empty_table bit set by the
            // other toggle is kept. Turning this toggle off clears only hide_full_table.
            _e_filter_ring_hide filter_value = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_6plus(_club_no);
            if (_full_table_toggle.isOn)
                filter_value |= _e_filter_ring_hide.hide_full_table;
            else
            {
                filter_value &= (~_e_filter_ring_hide.hide_full_table);
            }

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_6plus(filter_value, _club_no);
            ResetScroll();
        }

        public void OnChangeRunningToggle()
        {
            // Same pattern as OnChangeValueToggle, but for the hide_empty_table bit.
            _e_filter_ring_hide filter_value = LazySingleton<ClubManager>.Instance.get_Ring_Full_Table_Hide_6plus(_club_no);

            if (_running_table_toggle.isOn)
                filter_value |= _e_filter_ring_hide.hide_empty_table;
            else
            {
                filter_value &= (~_e_filter_ring_hide.hide_empty_table);
            }

            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Ring_Full_Table_Hide_6plus(filter_value, _club_no);
            ResetScroll();
        }
	}
}
