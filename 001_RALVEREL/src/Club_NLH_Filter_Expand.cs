/*
 * Expanded NLH blind filter popup. ScrollDisplay splits the collapsed filter's blind list into
 * rows of four and hands them to Club_NLH_Filter_Expand_Scroll. The reset and close buttons
 * delegate to Club_NLH_Filter and ClubManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_NLH_Filter_Expand : MonoBehaviour
    {
        [SerializeField]
        Club_NLH_Filter _club_nlh_filter;
        [SerializeField]
        Club_NLH_Filter_Expand_Scroll _nlh_filter_scroll;

        void Start()
        {
        }

        void OnEnable()
        {
  
        }

        void OnDisable()
        {

        }

        public Club_NLH_Filter GetNLHFilter()
        {
            return _club_nlh_filter;
        }


        // 클럽 필터 (블라인드)
        public void ScrollDisplay()
        {
            _club_nlh_filter.ButtonUpdate();
            // 블라인드 데이터수를 4개씩 나눈 몫 ( 예: 5개 = 1, 8개 = 2 )
            int filter_list_cnt = _club_nlh_filter.GetBlindFilterList().Count / 4;
            // 블라인드 데이터수의 나머지가 있을경우, 1 추가 ( 예: 5개 = 2, 8개 = 2 )
            if (_club_nlh_filter.GetBlindFilterList().Count % 4 > 0) filter_list_cnt++;
            // Rows are filled in order. E.g. 10 blinds give 3 rows holding indices 0-3, 4-7 and
            // 8-9, with the last row left short. An empty list gives no rows, and SetDisp then
            // clears the scroll.
            List<List<P_Ring_Blind>> data_list = new List<List<P_Ring_Blind>>();
            for (int i = 0; i < filter_list_cnt; i++)
            {
                data_list.Add(new List<P_Ring_Blind>());
                for (int j = 0; j < 4; j++)
                {
                    // 블라인드 데이터수보다 작을경우
                    if (i*4+j < _club_nlh_filter.GetBlindFilterList().Count)
                    {
                        // 버튼 데이터 추가
                        data_list[i].Add(_club_nlh_filter.GetBlindFilterList()[(i*4)+j]);
                    }
                }
            }
            _nlh_filter_scroll.SetDisp(filter_list_cnt, 0, data_list, _club_nlh_filter.Club_No);
        }

        public void SendFilterGameListUpdate()
        {
            _club_nlh_filter.ButtonUpdate();
            _club_nlh_filter.ResetScroll();
        }

        #region OnClick
        public void OnClickClose()
        {
            _club_nlh_filter.CloseExpandPopup();
        }

        public void OnClickResetButton()
        {
            // The stored blind selection is cleared before ScrollDisplay, so each redrawn sub-item
            // reads it as off.
            LazySingleton<ClubManager>.Instance.Clear_NLH_Game_Filter_List(_club_nlh_filter.Club_No);
            _club_nlh_filter.ResetToggle();
            ScrollDisplay();
            SendFilterGameListUpdate();
        }
        #endregion
    }

}
