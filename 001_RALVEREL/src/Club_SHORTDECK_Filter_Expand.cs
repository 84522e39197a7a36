/*
 * Expanded short-deck filter panel. ScrollDisplay splits the blind list of Club_SHORTDECK_Filter
 * into pages of four and hands them to Club_SHORTDECK_Filter_Expand_Scroll. The reset button
 * clears the club's short-deck filter list and hide toggles, then redraws the pages and refreshes
 * the filter bar and its scroll.
 */
using System.Collections.Generic;
using static RALVEREL.lcs;
using UnityEngine;

namespace RALVEREL
{
    public class Club_SHORTDECK_Filter_Expand : MonoBehaviour
    {
        [SerializeField] private Club_SHORTDECK_Filter _club_nlh_filter;
		[SerializeField] private Club_SHORTDECK_Filter_Expand_Scroll _nlh_filter_scroll;
        // Start is called before the first frame update
        void Start()
        {

        }
        private void OnEnable()
        {
        }
        private void OnDisable()
        {

        }

        public Club_SHORTDECK_Filter GetNLHFilter()
        {
            return _club_nlh_filter;
        }
		public void ScrollDisplay() {
			_club_nlh_filter.ButtonUpdate();
			// The page count is the ceiling of count/4. For example, 9 blinds give 2 + 1 = 3 pages
			// of 4, 4 and 1. Zero blinds give zero pages, which clears the scroll.
			int total_page = _club_nlh_filter.GetBlindFilterList().Count / 4;
			if (_club_nlh_filter.GetBlindFilterList().Count % 4 > 0) total_page++;
			List<List<P_Ring_Blind>> lists = new List<List<P_Ring_Blind>>();
			for(int i=0; i<total_page; i++) {				
				lists.Add(new List<P_Ring_Blind>());	
				for(int j= 0; j < 4; j++) {
					if((i * 4 ) + j < _club_nlh_filter.GetBlindFilterList().Count) {
						lists[i].Add(_club_nlh_filter.GetBlindFilterList()[(i * 4) + j]);
					}
				}
			}
			// Pages always start at index 0, with the page count as the total.
			_nlh_filter_scroll.SetDisp(total_page, 0, lists, _club_nlh_filter.Club_No);
			
		}

        public void SendFilterGameListUpdate()
        {
            _club_nlh_filter.ButtonUpdate();
            _club_nlh_filter.ResetScroll();
        }

        public void OnClickClose()
        {
            _club_nlh_filter.CloseExpandPopup();
        }

        public void OnClickResetButton()
        {
            // Stored state is cleared before ScrollDisplay, so the redrawn sub buttons read the
            // cleared filter.
            LazySingleton<ClubManager>.Instance.Clear_SHO_Game_Filter_List(_club_nlh_filter.Club_No);
            _club_nlh_filter.ResetToggle();
            ScrollDisplay();
            SendFilterGameListUpdate();
        }
    }
}
