/*
 * One toggleable blind-level button in the expand grid. SetDisp labels both the off and on buttons
 * with the small/big blind pair. It then shows the button that matches whether ClubManager holds
 * that big blind in the club's filter list. The click handlers add or remove the big blind, swap
 * the buttons and ask the expand panel to refresh the filter button and the game list.
 */
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    public class Club_All_Filter_Expand_Sub_Item : MonoBehaviour
    {
        [SerializeField] private GameObject _all_range_off_button;
        [SerializeField] private GameObject _all_range_on_button;

        private int _club_no = 0;
        /// <summary>
        /// Big blind of the bound level, used as the only key in this item's ClubManager
        /// filter-list calls.
        /// </summary>
        private int _filter_data_bb = 0;

        void Start()
        {

        }

        public void SetDisp(lcs.P_Ring_Blind data_, int club_no_)
        {
            _filter_data_bb = data_.bb;
            _club_no = club_no_;
            // Both buttons get the same label, so swapping which one is active leaves the visible
            // text unchanged.
            _all_range_off_button.transform.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.bb));
            _all_range_on_button.transform.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.bb));

            // A result of -1 means the big blind is not in the filter list, so the off button
            // shows.
            if (LazySingleton<ClubManager>.Instance.get_All_Game_Filter_Item(_filter_data_bb, _club_no) == -1)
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
            _all_range_off_button.SetActive(!is_on_);
            _all_range_on_button.SetActive(is_on_);
        }

        //전체 게임 리스트에서 필터링 체크 될 경우 
        public void GameListUpdate_All()
        {
            // The panel is found by a scene search instead of a stored reference, which returns
            // the first active Club_All_Filter_Expand.
            FindObjectOfType<Club_All_Filter_Expand>().SendFilterGameListUpdate();
        }

        public void OnClickRangeOffButtonClick()
        {
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_All_Game_Filter_List(_filter_data_bb, _club_no);
            UpdateFilterButtonViewer(true);
            GameListUpdate_All();
        }

        public void OnClickRangeOnButtonClick()
        {
            LazySingleton<ClubManager>.Instance.RemoveGameTableFilter_All_Game_Filter_List(_filter_data_bb, _club_no);
            UpdateFilterButtonViewer(false);
            GameListUpdate_All();
        }
    }
}
