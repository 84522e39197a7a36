/*
 * One blind button in the expanded short-deck grid, keyed by the small blind. SetDisp labels both
 * buttons from the small blind through GlobalFunction.DisplayGameChip, then shows the state
 * ClubManager holds for that small blind in this club. Clicking the off button adds the small
 * blind to the club's short-deck filter list, and clicking the on button removes it. Both flip the
 * look and ask the expanded panel to refresh.
 */
using UnityEngine;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_SHORTDECK_Filter_Expand_Sub_Item : MonoBehaviour
    {
        [SerializeField] private GameObject _nlh_range_off_button;
        [SerializeField] private GameObject _nlh_range_on_button;
        private int _club_no;
        /// <summary>
        /// The small blind is the key for every ClubManager lookup, add and remove here.
        /// </summary>
        private int _filter_data_sb;
        // Start is called before the first frame update
        void Start()
        {
        }

        public void SetDisp(P_Ring_Blind data_, int club_no_)
        {
            _filter_data_sb = data_.sb;
            _club_no = club_no_;

            // Both format slots are filled from data_.sb, and both buttons get the same text.
            _nlh_range_off_button.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}({1})", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.sb));
            _nlh_range_on_button.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = string.Format("{0}({1})", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.sb));

            // A -1 means the small blind is not in the filter list, so the off look is used.
            if (LazySingleton<ClubManager>.Instance.get_SHO_Game_Filter_Item(_filter_data_sb, _club_no) == -1)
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
            // Only one of the two buttons is active at a time.
            _nlh_range_off_button.SetActive(!is_on_);
            _nlh_range_on_button.SetActive(is_on_);
        }

        public void GameListUpdate_NLH()
        {
            // Looks the panel up by a scene search. The panel then refreshes the filter bar's look
            // and resets its scroll.
            FindObjectOfType<Club_SHORTDECK_Filter_Expand>().SendFilterGameListUpdate();
        }

        public void OnClickRangeOffButtonClick()
        {
            // The store is changed before the look flips and the list refreshes, so the refresh
            // sees the new filter.
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_SHO_Game_Filter_List(_filter_data_sb, _club_no);
            UpdateFilterButtonViewer(true);
            GameListUpdate_NLH();
        }

        public void OnClickRangeOnButtonClick()
        {
            // The mirror of the off click: the small blind is removed first, then the off look is
            // shown and the list refreshed.
            LazySingleton<ClubManager>.Instance.RemoveGameTableFilter_SHO_Game_Filter_List(_filter_data_sb, _club_no);
            UpdateFilterButtonViewer(false);
            GameListUpdate_NLH();
        }
    }
}
