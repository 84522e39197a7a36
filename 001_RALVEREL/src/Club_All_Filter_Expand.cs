/*
 * Runs the expanded blind-level panel of the ring-game filter. It takes the blind list from the
 * linked Club_All_Filter, splits it into rows of four and hands the rows to the recycling scroll.
 * Close requests are forwarded to the filter. A reset clears the stored blind selections and
 * toggle flags, then redraws both the grid and the game list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class Club_All_Filter_Expand : MonoBehaviour
    {
        [SerializeField] private Club_All_Filter _club_all_filter;
        [SerializeField] private Club_All_Filter_Expand_Scroll _all_filter_scroll;

        void Start()
        {
        }

        private void OnEnable()
        {
        }

        private void OnDisable()
        {
        }

        public Club_All_Filter GetAllFilter()
        {
            return _club_all_filter;
        }

        public void ScrollDisplay()
        {
            _club_all_filter.ButtonUpdate();

            // The row count is the ceiling of count / 4. For example, 10 blinds give 2 full rows
            // plus a remainder of 2, so 3 rows hold items 0–3, 4–7 and 8–9. An empty list gives 0
            // rows, which the scroll treats as a clear.
            int cal_size = _club_all_filter.GetBlindFilterList().Count / 4;
            if(_club_all_filter.GetBlindFilterList().Count % 4 > 0)
            {
                cal_size++;
            }

            List<List<lcs.P_Ring_Blind>> temp_list = new List<List<lcs.P_Ring_Blind>>();
            for (int i = 0; i < cal_size; i++)
            {
                temp_list.Add(new List<lcs.P_Ring_Blind>());
                for (int j = 0; j < 4; j++ )
                {
                    if (i * 4 + j < _club_all_filter.GetBlindFilterList().Count)
                    {
                        temp_list[i].Add(_club_all_filter.GetBlindFilterList()[i * 4 + j]);
                    }
                }
            }

            _all_filter_scroll.SetDisp(cal_size, 0, temp_list, _club_all_filter.Club_No);
        }

        public void SendFilterGameListUpdate()
        {
            _club_all_filter.ButtonUpdate();
            _club_all_filter.ResetScroll();
        }

        public void OnClickClose()
        {
            _club_all_filter.CloseExpandPopup();
        } 

        public void OnClickResetButton()
        {
            // The order matters: stored selections and flags are cleared first so the redrawn
            // sub-items read the cleared state, and only then are the button and game list
            // refreshed.
            LazySingleton<ClubManager>.Instance.Clear_All_Game_Filter_List(_club_all_filter.Club_No);
            _club_all_filter.ResetToggle(); 
            ScrollDisplay();
            SendFilterGameListUpdate();
        }
    }
}
