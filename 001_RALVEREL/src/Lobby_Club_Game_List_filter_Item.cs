

/*
 * Shows one of six game-type filter panels chosen by the model's _game_type_button_index and
 * highlights the matching marker in _selected_objs. InitFilterItem stores the model, gives every
 * filter the club number and this component to load from, and switches visibility. It then seeds
 * _all_filter, _nlh_filter, _plo_filter and _shortdeck_filter with the blind list, and applies the
 * expand state to the visible filter only.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Lobby_Club_Game_List_filter_Item : MonoBehaviour
    {
        [SerializeField]
        Club_All_Filter _all_filter;
        [SerializeField]
        Club_NLH_Filter _nlh_filter;
        [SerializeField]
        Club_PLO_Filter _plo_filter;
        [SerializeField]
        Club_SNG_Filter _sng_filter;
        [SerializeField]
        Club_MTT_Filter _mtt_filter;
        /// <summary>
        /// 230110 ShortDeck
        /// </summary>
        [SerializeField]
        Club_SHORTDECK_Filter _shortdeck_filter;
        /// <summary>
        /// Entry i is active only when i equals the selected game-type index, so the array order
        /// must follow the index order used in SetExpand.
        /// </summary>
        [SerializeField]
        GameObject[] _selected_objs;
        
        RALVEREL.ClubGameList.ModelHeader2 _Model;
        public RALVEREL.ClubGameList.ModelHeader2 Model
        {
            get
            {
                return _Model;
            }
        }

        /// <summary>
        /// Filters load before visibility is switched, and the blind list is applied only when
        /// present. _sng_filter and _mtt_filter never receive it.
        /// </summary>
        public void InitFilterItem(RALVEREL.ClubGameList.ModelHeader2 model_,bool expand_yn_)
        {
            _Model = model_;
            SetGameTableFilter();

            OnChangeGameFilterView();
            if (_Model._rg_blind_list != null)
            {
                _all_filter.InitialFilterData(_Model._rg_blind_list);
                _nlh_filter.InitialFilterData(_Model._rg_blind_list);
                _plo_filter.InitialFilterData(_Model._rg_blind_list);
                _shortdeck_filter.InitialFilterData(_Model._rg_blind_list);
            }
            
            SetExpand(expand_yn_);
        }
        
        /// <summary>
        /// Indexes 0 to 5 map to all, NLH, PLO, short deck, SNG and MTT; any other index expands
        /// nothing.
        /// </summary>
        public void SetExpand(bool expand_yn_)
        {
            switch (_Model._game_type_button_index)
            {
                case 0:
                    _all_filter.SetExpandObj(expand_yn_);
                    break;

                case 1:
                    _nlh_filter.SetExpandObj(expand_yn_);
                    break;

                case 2:
                    _plo_filter.SetExpandObj(expand_yn_);
                    break;

                case 3:
                    _shortdeck_filter.SetExpandObj(expand_yn_);
                    break;

                case 4:
                    _sng_filter.SetExpandObj(expand_yn_);
                    break;

                case 5:
                    _mtt_filter.SetExpandObj(expand_yn_);
                    break;
            }
        }

        /// <summary>
        /// Without a game list no filter is loaded. Each filter gets the club number before
        /// Load_Filter(this), because loading receives this component and can read Model through
        /// it.
        /// </summary>
        public void SetGameTableFilter()
        {
            if (_Model._club_game_list == null) return;
            
            _all_filter.Club_No = _Model._club_game_list.club_no;
            _all_filter.Load_Filter(this);

            _nlh_filter.Club_No = _Model._club_game_list.club_no;
            _nlh_filter.Load_Filter(this);

            _plo_filter.Club_No = _Model._club_game_list.club_no;
            _plo_filter.Load_Filter(this);

            _sng_filter.Club_No = _Model._club_game_list.club_no;
            _sng_filter.Load_Filter(this);

            _mtt_filter.Club_No = _Model._club_game_list.club_no;
            _mtt_filter.Load_Filter(this);

            _shortdeck_filter.Club_No = _Model._club_game_list.club_no;
            _shortdeck_filter.Load_Filter(this);
        }

        /// <summary>
        /// The first three panels are toggled only when their state differs, while the short deck,
        /// SNG and MTT panels are set on every call.
        /// </summary>
        public void OnChangeGameFilterView()
        {
            bool isActive = _Model._game_type_button_index == 0 ? true : false;
            if (isActive != _all_filter.gameObject.activeSelf)
            {
                _all_filter.gameObject.SetActive(isActive);
            }

            isActive = _Model._game_type_button_index == 1 ? true : false;
            if (isActive != _nlh_filter.gameObject.activeSelf)
            {
                _nlh_filter.gameObject.SetActive(isActive);
            }

            isActive = _Model._game_type_button_index == 2 ? true : false;
            if (isActive != _plo_filter.gameObject.activeSelf)
            {
                _plo_filter.gameObject.SetActive(isActive);
            }
            
            _shortdeck_filter.gameObject.SetActive(_Model._game_type_button_index == 3 ? true : false);

            _sng_filter.gameObject.SetActive(_Model._game_type_button_index == 4 ? true : false);

            _mtt_filter.gameObject.SetActive(_Model._game_type_button_index == 5 ? true : false);

            for (int i = 0; i < _selected_objs.Length; i++)
            {
                _selected_objs[i].SetActive((i == _Model._game_type_button_index) ? true : false);
            }
        }
    }
}
