/*
 * Runs the expanded SNG filter panel, where game-type buttons and four buy-in levels each show as
 * a pair of on/off objects. OnEnable reads the club's game-type and buy-in bit masks from
 * ClubManager, using the Club_No of _club_sng_filter, and turns them into per-button flags. Each
 * click flips one flag and calls UpdateSNGFilterDataSave, which ORs the flags back into both
 * masks, stores them, refreshes the parent's indicator and redraws. The redraw compares the
 * current flags with a base snapshot and resets the list scroll only when something differs, then
 * moves the snapshot forward.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Club_SNG_Filter_Expand : MonoBehaviour
    {
        [Header("Game Type")]
        [SerializeField] FilterButton[] _filterButtons;

        [Header("Buy-in Type")]
        [SerializeField] GameObject _micro_off_button;
        [SerializeField] GameObject _micro_on_button;
        [SerializeField] GameObject _low_off_button;
        [SerializeField] GameObject _low_on_button;
        [SerializeField] GameObject _medium_off_button;
        [SerializeField] GameObject _medium_on_button;
        [SerializeField] GameObject _high_off_button;
        [SerializeField] GameObject _high_on_button;

        [SerializeField] Club_SNG_Filter _club_sng_filter;

        bool _is_micro;
        bool _is_low;
        bool _is_medium;
        bool _is_high;

        bool _is_base_micro;
        bool _is_base_low;
        bool _is_base_medium;
        bool _is_base_high;

        private void Awake()
        {
            // Each foreach iteration has its own filterButton variable, so each lambda changes the
            // button it was built for. The off button turns that filter on and the on button turns
            // it off, and both paths save at once.
            foreach (var filterButton in _filterButtons)
            {
                filterButton.ButtonOff.onClick.AddListener(new UnityEngine.Events.UnityAction(() =>
                {
                    filterButton.IsOn = true;
                    UpdateSNGFilterDataSave();
                }));

                filterButton.ButtonOn.onClick.AddListener(new UnityEngine.Events.UnityAction(() =>
                {
                    filterButton.IsOn = false;
                    UpdateSNGFilterDataSave();
                }));
            }
        }

        private void OnEnable()
        {
            // The buy-in flags are cleared first, so only bits present in the stored mask turn on.
            _is_micro = false;
            _is_low = false;
            _is_medium = false;
            _is_high = false;

            var gametype = LazySingleton<ClubManager>.Instance.get_Sng_Filter_Gametype( _club_sng_filter.Club_No );
            foreach( var filterButton in _filterButtons )
            {
                // IsBase is cleared for every game-type button, so the next redraw compares
                // against all-off. The buy-in base flags are not cleared here and keep their
                // values from the last redraw.
                filterButton.IsBase = false;
                // A button starts on when any of its GameType bits are in the stored mask; with a
                // mask of none, every button starts off.
                filterButton.IsOn = (gametype & filterButton.GameType) > 0;
            }
            var buyIn = LazySingleton<ClubManager>.Instance.get_Sng_Filter( _club_sng_filter.Club_No );
            if( (buyIn & _e_filter_club_tour_buyin.micro) > 0 )
                _is_micro = true;
            if ((buyIn & _e_filter_club_tour_buyin.low) > 0)
                _is_low = true;
            if ((buyIn & _e_filter_club_tour_buyin.medium) > 0)
                _is_medium = true;
            if ((buyIn & _e_filter_club_tour_buyin.high) > 0)
                _is_high = true;

            // 버튼들
            UpdateFilterButtonViewer();
        }

        private void OnDisable()
        {

        }
        
        public void UpdateSNGFilterDataSave()
        {
            var gametypeResult = _e_filter_club_tour_gametype.none;
            foreach( var filterButton in _filterButtons )
            {
                if( filterButton.IsOn )
                    gametypeResult |= filterButton.GameType;
            }
            
            // Each set flag adds its own bit. For example, micro and high set with the others
            // clear gives micro | high, and all four clear gives none.
            var buyInResult = ( _is_micro ? _e_filter_club_tour_buyin.micro : _e_filter_club_tour_buyin.none )
                | ( _is_low ? _e_filter_club_tour_buyin.low : _e_filter_club_tour_buyin.none )
                | ( _is_medium ? _e_filter_club_tour_buyin.medium : _e_filter_club_tour_buyin.none )
                | ( _is_high ? _e_filter_club_tour_buyin.high : _e_filter_club_tour_buyin.none );

            // Both masks are stored before ButtonUpdate so that the parent indicator reads the new
            // state.
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Sng_Filter_Gametype(gametypeResult, _club_sng_filter.Club_No);
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_Sng_Filter(buyInResult, _club_sng_filter.Club_No);
            _club_sng_filter.ButtonUpdate();

            UpdateFilterButtonViewer();
        }

        public void UpdateFilterButtonViewer()
        {
            foreach( var filterButton in _filterButtons )
            {
                filterButton.UpdateActive();
            }

            _micro_off_button.SetActive(!_is_micro);
            _micro_on_button.SetActive(_is_micro);
            _low_off_button.SetActive(!_is_low);
            _low_on_button.SetActive(_is_low);
            _medium_off_button.SetActive(!_is_medium);
            _medium_on_button.SetActive(_is_medium);
            _high_off_button.SetActive(!_is_high);
            _high_on_button.SetActive(_is_high);

            // Scroll resets only when any game-type button or buy-in flag differs from its base.
            // For example, after an enable with everything off, turning on one game type gives
            // IsOn true against IsBase false, so the base is updated and ResetScroll runs; a
            // redraw with nothing changed returns early.
            bool is_same = true;
            foreach(var filterButton in _filterButtons)
            {
                if( filterButton.IsOn != filterButton.IsBase )
                {
                    is_same = false;
                    break;
                }
            }
            if( is_same && _is_base_micro == _is_micro && _is_base_low == _is_low && _is_base_medium == _is_medium && _is_base_high == _is_high )
                return;

            foreach (var filterButton in _filterButtons)
            {
                filterButton.IsBase = filterButton.IsOn;
            }
            _is_base_micro = _is_micro;
            _is_base_low = _is_low;
            _is_base_medium = _is_medium;
            _is_base_high = _is_high;

            _club_sng_filter.ResetScroll();
        }

        /// <summary>
        /// Reset clears every game-type flag, every buy-in flag and the parent's running-table
        /// toggle, then saves once, so ClubManager, the indicator and the buttons update together.
        /// </summary>
        public void OnClickResetButton()
        {
            foreach (var filterButton in _filterButtons)
            {
                filterButton.IsOn = false;
            }
            _is_micro = false;
            _is_low = false;
            _is_medium = false;
            _is_high = false;
            _club_sng_filter.ResetToggle();

            UpdateSNGFilterDataSave();
        }

        /// <summary>
        /// Each off-button handler sets its flag and each on-button handler clears it, and both
        /// save immediately.
        /// </summary>
        public void OnClickMicroOffButton()
        {
            _is_micro = true;
            UpdateSNGFilterDataSave();
        }

        public void OnClickMicroOnButton()
        {
            _is_micro = false;
            UpdateSNGFilterDataSave();
        }

        public void OnClickLowOffButton()
        {
            _is_low = true;
            UpdateSNGFilterDataSave();
        }

        public void OnClickLowOnButton()
        {
            _is_low = false;
            UpdateSNGFilterDataSave();
        }

        public void OnClickMediumOffButton()
        {
            _is_medium = true;
            UpdateSNGFilterDataSave();
        }

        public void OnClickMediumOnButton()
        {
            _is_medium = false;
            UpdateSNGFilterDataSave();
        }

        public void OnClickHighOffButton()
        {
            _is_high = true;
            UpdateSNGFilterDataSave();
        }

        public void OnClickHighOnButton()
        {
            _is_high = false;
            UpdateSNGFilterDataSave();
        }

        /// <summary>
        /// Closing goes through the parent filter's OnClickOffButton, so the same parent check and
        /// toast apply.
        /// </summary>
        public void OnClickClose()
        {
            _club_sng_filter.CloseExpandPopup();
        }

        /// <summary>
        /// Pairs a game-type bit with its on and off buttons; IsOn is the current choice and IsBase
        /// is its value at the last scroll reset.
        /// </summary>
        [System.Serializable]
        public class FilterButton
        {
            [SerializeField] public _e_filter_club_tour_gametype GameType;
            [SerializeField] public Button ButtonOn;
            [SerializeField] public Button ButtonOff;
            public bool IsOn;
            public bool IsBase;

            /// <summary>
            /// Exactly one button of the pair is visible, matching IsOn.
            /// </summary>
            public void UpdateActive()
            {
                ButtonOn.gameObject.SetActive(IsOn);
                ButtonOff.gameObject.SetActive(!IsOn);
            }
        }
    }
}
