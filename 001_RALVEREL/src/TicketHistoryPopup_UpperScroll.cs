/*
 * Keeps a snap scroll's panels in step with a ticket list and reports the ticket on the current
 * panel to the parent popup. SetDisp trims or appends panels to match the list length, refreshes
 * each panel's card, snaps to the requested panel and then calls SelectPassport. SelectPassport
 * also runs when a scroll ends. It updates the two navigation buttons and passes the current
 * ticket_no to the parent.
 */
using static RALVEREL.lcs;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    // 상점 티켓내역 상단 스크롤뷰
    public class TicketHistoryPopup_UpperScroll : MonoBehaviour
    {
        [SerializeField] private TicketHistoryPopup _parent = null;
        [SerializeField] private GameObject _obj = null;
        [SerializeField] private DanielLochner.Assets.SimpleScrollSnap.SimpleScrollSnap _scroll = null;
        [SerializeField] private Button[] _navigation_btns = null;

        /// <summary>
        /// SetDisp replaces this with the list it is given by reference. The old count is read
        /// before the replacement and is taken as the number of panels that exist.
        /// </summary>
        private List<P_Ticket> _lists = new List<P_Ticket>();
        public void SetPanel(int panel_idx_)
        {
            // 범위 확인
            if (0 > panel_idx_ || _scroll.NumberOfPanels <= panel_idx_)
            {
                return;
            }

            _scroll.GoToPanel(panel_idx_, true);
        }
        // 화면 갱신, data_ : 전체 리스트, panel_s_idx_ : 시작 인덱스
        public void SetDisp(List<P_Ticket> datas_, int panel_s_idx_)
        {
            // 리스트 갱신
            int cur_panel_cnt = _lists.Count;
            _lists = datas_;

            // 현재 패널 보다 적은 항목은 지운다.
            int remove_cnt = cur_panel_cnt - datas_.Count;
            for (int i = 0; i < remove_cnt; ++i)
            {
                _scroll.RemoveFromBack();
            }

            for (int i = 0; i < datas_.Count; ++i)
            {
                // 기존 패널 보다 큰 항목은 새로 만든다.
                if (cur_panel_cnt <= i)
                {
                    _scroll.AddToBack(_obj);

                    // The card is found as child i of the content, so panel order must match list
                    // order.
                    Transform trans = _scroll.Content.GetChild(i);
                    if (null != trans)
                    {
                        trans.GetComponent<TicketHistoryPopup_UpperItem>().SetItemData(datas_[i]);
                    }
                }
                // 패널이 있다면 갱신 한다.
                else
                {
                    Transform trans = _scroll.Content.GetChild(i);
                    if (null != trans)
                    {
                        trans.GetComponent<TicketHistoryPopup_UpperItem>().SetItemData(datas_[i]);
                    }
                }
            }

            // 알맞는 패널로 앵커 이동 index to page
            SetPanel(panel_s_idx_);

            // 초기 후원권 선택
            SelectPassport();
        }

        public void SelectPassport()
        {
            // Returns when the current panel has no list entry, for example when the list is
            // empty.
            if (_lists.Count <= _scroll.CurrentPanel)
            {
                return;
            }

            // The previous button is disabled on the first panel and the next button on the last.
            // With a single ticket, both are disabled.
            _navigation_btns[0].interactable = (0 == _scroll.CurrentPanel ? false : true);
            _navigation_btns[1].interactable = (_lists.Count - 1 == _scroll.CurrentPanel ? false : true);

            _parent.ChangedTicketNo(_lists[_scroll.CurrentPanel].ticket_no);
        }

        public void OnScrollEnd()
        {
            SelectPassport();
        }
    }
}
