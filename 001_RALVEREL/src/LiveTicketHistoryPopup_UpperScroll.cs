/*
 * Holds the ticket strip at the top of the history popup. SetDisp resizes the snapping carousel to
 * the ticket list, redraws each card, and then runs SelectPassport. SelectPassport reads the
 * current page, enables the previous and next buttons except at the ends, and reports that page's
 * ticket number to the popup, which reloads the history only when the number changed. OnScrollEnd
 * repeats the selection after each snap.
 */
using DanielLochner.Assets.SimpleScrollSnap;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LiveTicketHistoryPopup_UpperScroll : MonoBehaviour
    {
        [SerializeField] private LiveTicketHistoryPopup _parent;
        [SerializeField] private GameObject             _obj;
        [SerializeField] private SimpleScrollSnap       _scroll;
        [SerializeField] private Button[]               _navigation_btns;

        // 맴버가 사라져 스크롤하는 동안 발생하는 throw를 방지하기 위해, copy해서 사용.
        private List<lcs.P_Live_Ticket> _lists = new List<lcs.P_Live_Ticket>();

        public void SetDisp(List<lcs.P_Live_Ticket> datas_)
        {
            int cur_cnt = _lists.Count;
            _lists = datas_;

            // Negative when the list grew. Example: 4 cards and 2 tickets remove two from the
            // back.
            int del_cnt = cur_cnt - datas_.Count;
            for (int i = 0; i < del_cnt; i++)
            {
                _scroll.RemoveFromBack();
            }

            for (int i = 0; i < datas_.Count; i++)
            {
                if (cur_cnt <= i)
                {
                    _scroll.AddToBack(_obj);

                    var item = _scroll.Content.GetChild(i);
                    if (null != item)
                    {
                        item.GetComponent<LiveTicketHistoryPopup_UpperItem>().SetItemData(datas_[i]);
                    }
                }
                else
                {
                    var item = _scroll.Content.GetChild(i);
                    if (null != item)
                    {
                        item.GetComponent<LiveTicketHistoryPopup_UpperItem>().SetItemData(datas_[i]);
                    }
                }
            }

            SelectPassport();
        }

        public void SelectPassport()
        {
            // Returns without touching the buttons or the parent when the current page is past the
            // list, as with an empty list on page 0.
            if(_lists.Count <= _scroll.CurrentPanel) return;
            
            // Button 0 is disabled on the first page and button 1 on the last, so with one ticket
            // both are disabled.
            _navigation_btns[0].interactable = _scroll.CurrentPanel != 0;
            _navigation_btns[1].interactable = _lists.Count -1 != _scroll.CurrentPanel;
            _parent.ChangedTicketNo(_lists[_scroll.CurrentPanel].live_ticket_no);
        }

        public void OnScrollEnd()
        {
            SelectPassport();
        }
    }
}
