/*
 * Drives the expanded tournament filter popup, where game types and buy-in levels are each toggled
 * by a pair of on and off buttons. Awake wires the game-type pairs, and OnEnable reloads both bit
 * masks for the current club from ClubManager. Every click flips a flag and then calls
 * UpdateMTTFilterDataSave, which writes the masks back, refreshes the collapsed filter button and
 * redraws. UpdateFilterButtonViewer keeps a snapshot of the last applied selection and resets the
 * list scroll only when the current selection differs from it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Club_MTT_Filter_Expand : MonoBehaviour
    {
        /// <summary>
        /// One game-type choice. ButtonOn is visible while the type is selected and ButtonOff while
        /// it is not. IsOn holds the live state and IsBase the state at the last scroll reset.
        /// </summary>
        [Serializable]
        public class FilterButton
        {
            [SerializeField]
            public _e_filter_club_tour_gametype GameType;
            [SerializeField]
            public Button ButtonOn;
            [SerializeField]
            public Button ButtonOff;

            public bool IsOn;
            public bool IsBase;


            /// <summary>
            /// Shows exactly one of the two buttons, so after each redraw the UI follows IsOn.
            /// </summary>
            public void UpdateActive()
            {
                ButtonOn.gameObject.SetActive(this.IsOn);
                ButtonOff.gameObject.SetActive(!this.IsOn);
            }

        }

        /// <summary>
        /// Each entry's GameType is OR-ed into the saved game-type mask while its IsOn is true.
        /// </summary>
        [Header("Game Type")]
        [SerializeField]
        FilterButton[] _filterButtons;

        [Header("Buy-in Type")]
        [SerializeField]
        GameObject _freeroll_off_button;
        [SerializeField]
        GameObject _freeroll_on_button;

        [SerializeField]
        GameObject _micro_off_button;
        [SerializeField]
        GameObject _micro_on_button;

        [SerializeField]
        GameObject _low_off_button;
        [SerializeField]
        GameObject _low_on_button;

        [SerializeField]
        GameObject _medium_off_button;
        [SerializeField]
        GameObject _medium_on_button;

        [SerializeField]
        GameObject _high_off_button;
        [SerializeField]
        GameObject _high_on_button;

        /// <summary>
        /// Collapsed filter that owns this popup. It supplies Club_No and receives the
        /// ButtonUpdate, ResetScroll, ResetToggle and CloseExpandPopup calls.
        /// </summary>
        [SerializeField]
        Club_MTT_Filter _club_mtt_filter;

        /// <summary>
        /// Live buy-in selections; each maps to one _e_filter_club_tour_buyin flag in
        /// UpdateMTTFilterDataSave.
        /// </summary>
        bool _is_freeroll = false;
        bool _is_micro = false;
        bool _is_low = false;
        bool _is_medium = false;
        bool _is_high = false;

        /// <summary>
        /// Buy-in selection as of the last scroll reset, compared with the live flags in
        /// UpdateFilterButtonViewer. OnEnable does not touch these, so they keep their values
        /// between openings.
        /// </summary>
        bool _is_base_freeroll = false;
        bool _is_base_micro = false;
        bool _is_base_low = false;
        bool _is_base_medium = false;
        bool _is_base_high = false;

        // UNITY ==================================================
        private void Awake()
        {
            // Each foreach iteration gets its own filterButton variable, so every lambda changes
            // only the button it was registered for. Clicking the visible off button selects the
            // type and clicking the on button deselects it; both then save and redraw.
            foreach (var filterButton in _filterButtons)
            {
                filterButton.ButtonOff.onClick.AddListener(() =>
                {
                    filterButton.IsOn = true;
                    UpdateMTTFilterDataSave();
                });
                filterButton.ButtonOn.onClick.AddListener(() =>
                {
                    filterButton.IsOn = false;
                    UpdateMTTFilterDataSave();
                });
            }
        }

        private void OnEnable()
        {
            // Cleared first because the checks below only ever set flags to true.
            _is_freeroll = false;
            _is_micro = false;
            _is_low = false;
            _is_medium = false;
            _is_high = false;

            // A button is on when its GameType shares any bit with the stored mask. IsBase is
            // cleared, so whenever any type is stored, the redraw at the end sees a change and
            // resets the scroll.
            var game_filter_data_gametype = LazySingleton<ClubManager>.Instance.get_Mtt_Filter_Gametype(_club_mtt_filter.Club_No);
            foreach (var filterButton in _filterButtons)
            { 
                filterButton.IsBase = false;
                filterButton.IsOn = ((game_filter_data_gametype & filterButton.GameType) > 0);
            }


            var game_filter_data = LazySingleton<ClubManager>.Instance.get_Mtt_Filter(_club_mtt_filter.Club_No);
            // Same bit test for each buy-in level; e.g. a stored mask of micro | high sets only
            // _is_micro and _is_high.
            if ((_e_filter_club_tour_buyin.freeroll & game_filter_data) > 0)
            {
                _is_freeroll = true;
            }

            if ((_e_filter_club_tour_buyin.micro & game_filter_data) > 0)
            {
                _is_micro = true;
            }

            if ((_e_filter_club_tour_buyin.low & game_filter_data) > 0)
            {
                _is_low = true;
            }

            if ((_e_filter_club_tour_buyin.medium & game_filter_data) > 0)
            {
                _is_medium = true;
            }

            if ((_e_filter_club_tour_buyin.high & game_filter_data) > 0)
            {
                _is_high = true;
            }
            UpdateFilterButtonViewer();
        }

        private void OnDisable()
        {
        }


        public void UpdateMTTFilterDataSave()
        {
            // Starts from none, so with nothing selected the stored game-type mask is none.
            _e_filter_club_tour_gametype gameType = _e_filter_club_tour_gametype.none;
            foreach (var filterButton in _filterButtons)
            {
                if (filterButton.IsOn)
                {
                    gameType |= filterButton.GameType;
                }
            }

            // Each live flag contributes its level bit or none; with micro and low on, the result
            // is micro | low.
            _e_filter_club_tour_buyin buyin = (_is_freeroll ? _e_filter_club_tour_buyin.freeroll : _e_filter_club_tour_buyin.none)
                                        | (_is_micro ? _e_filter_club_tour_buyin.micro : _e_filter_club_tour_buyin.none)
                                        | (_is_low ? _e_filter_club_tour_buyin.low : _e_filter_club_tour_buyin.none)
                                        | (_is_medium ? _e_filter_club_tour_buyin.medium : _e_filter_club_tour_buyin.none)
                                        | (_is_high ? _e_filter_club_tour_buyin.high : _e_filter_club_tour_buyin.none);

            // Both masks are written before _club_mtt_filter.ButtonUpdate is called, so anything
            // it reads from ClubManager is already current.
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Mtt_Filter_Gametype(gameType, _club_mtt_filter.Club_No);
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Mtt_Filter(buyin, _club_mtt_filter.Club_No);
            _club_mtt_filter.ButtonUpdate();
            UpdateFilterButtonViewer();
        }

        public void UpdateFilterButtonViewer()
        {
            foreach (var filterButton in _filterButtons)
            {
                filterButton.UpdateActive();
            }

            _freeroll_off_button.SetActive(!_is_freeroll);
            _freeroll_on_button.SetActive(_is_freeroll);

            _micro_off_button.SetActive(!_is_micro);
            _micro_on_button.SetActive(_is_micro);

            _low_off_button.SetActive(!_is_low);
            _low_on_button.SetActive(_is_low);

            _medium_off_button.SetActive(!_is_medium);
            _medium_on_button.SetActive(_is_medium);

            _high_off_button.SetActive(!_is_high);
            _high_on_button.SetActive(_is_high);

            // Checks whether any game type or buy-in level differs from the snapshot. E.g. turning
            // micro on makes _is_micro true against a false _is_base_micro, so the snapshot is
            // retaken and the list scroll is reset once. A redraw with no change returns here and
            // leaves the scroll where it is.
            bool isChanged = false;
            foreach (var filterButton in _filterButtons)
            {
                if (filterButton.IsOn != filterButton.IsBase)
                {
                    isChanged = true;
                    break;
                }
            }

            if (isChanged == false && 
                _is_base_freeroll == _is_freeroll &&
                _is_base_micro == _is_micro &&
                _is_base_low == _is_low &&
                _is_base_medium == _is_medium &&
                _is_base_high == _is_high)
                    return;

            foreach (var filterButton in _filterButtons)
            {
                filterButton.IsBase = filterButton.IsOn;
            }
            _is_base_freeroll = _is_freeroll;
            _is_base_micro = _is_micro;
            _is_base_low = _is_low;
            _is_base_medium = _is_medium;
            _is_base_high = _is_high;

            _club_mtt_filter.ResetScroll();
        }

        /// <summary>
        /// Clears every selection and the collapsed filter's toggles, then goes through the normal
        /// save path so ClubManager stores none for both masks.
        /// </summary>
        public void OnClickResetButton()
        {
            foreach (var filterButton in _filterButtons)
            {
                filterButton.IsOn = false;
            }
            _is_freeroll = false;
            _is_micro = false;
            _is_low = false;
            _is_medium = false;
            _is_high = false;
            _club_mtt_filter.ResetToggle();
            UpdateMTTFilterDataSave();
        }

        /// <summary>
        /// Each level's off button selects that level and its on button deselects it; every handler
        /// saves immediately.
        /// </summary>
        public void OnClickFreerollOffButton()
        {
            _is_freeroll = true;
            UpdateMTTFilterDataSave();
        }
        public void OnClickFreerollOnButton()
        {
            _is_freeroll = false;
            UpdateMTTFilterDataSave();
        }

        public void OnClickMicroOffButton()
        {
            _is_micro = true;
            UpdateMTTFilterDataSave();
        }
        public void OnClickMicroOnButton()
        {
            _is_micro = false;
            UpdateMTTFilterDataSave();
        }

        public void OnClickLowOffButton()
        {
            _is_low = true;
            UpdateMTTFilterDataSave();
        }
        public void OnClickLowOnButton()
        {
            _is_low = false;
            UpdateMTTFilterDataSave();
        }

        public void OnClickMediumOffButton()
        {
            _is_medium = true;
            UpdateMTTFilterDataSave();
        }
        public void OnClickMediumOnButton()
        {
            _is_medium = false;
            UpdateMTTFilterDataSave();
        }

        public void OnClickHighOffButton()
        {
            _is_high = true;
            UpdateMTTFilterDataSave();
        }
        public void OnClickHighOnButton()
        {
            _is_high = false;
            UpdateMTTFilterDataSave();
        }

        /// <summary>
        /// Delegates to the collapsed filter, which decides whether the popup actually toggles.
        /// </summary>
        public void OnClickClose()
        {
            _club_mtt_filter.CloseExpandPopup();
        }
    }

}
