/*
 * One blind button in the expanded PLO grid, keyed by the big blind. SetDisp labels both the off
 * and on buttons with "small/big" text from GlobalFunction.DisplayGameChip, then shows whichever
 * state ClubManager holds for that big blind in this club. Clicking the off button adds the big
 * blind to the club's PLO filter list, and clicking the on button removes it. Either way the
 * button look flips and the game list is refreshed.
 */
using UnityEngine;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_PLO_Filter_Expand_Sub_Item : MonoBehaviour
    {
        [SerializeField] private GameObject _plo_range_off_button;
        [SerializeField] private GameObject _plo_range_on_button;
        private int _club_no;
        /// <summary>
        /// The big blind is the key for every ClubManager lookup, add and remove this item makes.
        /// </summary>
        private int _filter_data_bb;
        // Start is called before the first frame update
        void Start()
        {
        }

        public void SetDisp(P_Ring_Blind data_, int club_no_)
        {
            _filter_data_bb = data_.bb;
            _club_no = club_no_;

            // Both buttons carry the same text, so the label stays the same whichever one is
            // active.
            _plo_range_off_button.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.bb));
            _plo_range_on_button.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.bb));

            // A -1 from the lookup means this big blind is not in the filter, so the off look is
            // shown.
            if (LazySingleton<ClubManager>.Instance.get_PLO_Game_Filter_Item(_filter_data_bb, _club_no) == -1)
            {
                UpdateFilterButtonViewer(false);
            }
            else
            {
                UpdateFilterButtonViewer(true);
            }
        }

        public void UpdateFilterButtonViewer(bool is_on_)
        {
            // Exactly one of the two buttons is active at a time.
            _plo_range_off_button.SetActive(!is_on_);
            _plo_range_on_button.SetActive(is_on_);
        }

        public void GameListUpdate_PLO()
        {
            // Finds the panel by a scene search instead of a reference, and passes false for
            // is_req_rg_blind_list_, unlike the panel's own game-type buttons, which pass true.
            FindObjectOfType<Club_PLO_Filter_Expand>().SendFilterGameListUpdate(false);
        }

        public void OnClickRangeOffButtonClick()
        {
            // The store is updated before the look flips and the list refreshes, so the refresh
            // already sees the new filter.
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_PLO_Game_Filter_List(_filter_data_bb, _club_no);
            UpdateFilterButtonViewer(true);
            GameListUpdate_PLO();
        }

        public void OnClickRangeOnButtonClick()
        {
            LazySingleton<ClubManager>.Instance.RemoveGameTableFilter_PLO_Game_Filter_List(_filter_data_bb, _club_no);
            UpdateFilterButtonViewer(false);
            GameListUpdate_PLO();
        }
    }
}
