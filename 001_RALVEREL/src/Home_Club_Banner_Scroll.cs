/*
 * Shows a snapping carousel of banners that moves forward one page at a time on a timer. SetDisp
 * resizes the carousel to a new list by removing or adding pages at the back, redraws every page,
 * and allows dragging only when there is more than one banner. While enabled, each
 * TimeSecondChanged signal counts up, and on the fifth count the carousel moves to the next page,
 * wrapping around to the first. OnScrollEnd resets the count.
 */
using System.Collections.Generic;
using DanielLochner.Assets.SimpleScrollSnap;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class Home_Club_Banner_Scroll : MonoBehaviour
    {
        [SerializeField] private SimpleScrollSnap       _scroll;
        [SerializeField] private GameObject             _obj;

        /// <summary>
        /// Signals counted since the last automatic move or scroll end; compared with
        /// _max_change_banner_secs.
        /// </summary>
        private int _change_banner_secs = 0;
        private int _max_change_banner_secs = 5;
        
        // 맴버가 사라져 스크롤하는 동안 발생하는 throw를 방지하기 위해, copy해서 사용.
        private List<lcs.P_Banner> _lists = new List<lcs.P_Banner>();

        public void InitScroll()
        {

        }

        private void OnEnable()
        {
            Set_Signal_Manager(true);
        }

        void OnDisable()
        {
            Set_Signal_Manager(false);
        }

        public void SetDisp(List<lcs.P_Banner> lists_)
        {
            // Read before the swap, so it still equals the number of pages the carousel holds.
            int cur_cnt = _lists.Count;
            _lists = lists_;

            // Negative when the list grew, and then nothing is removed. Example: 5 pages and 3
            // banners give 2, so two pages are removed from the back.
            int del_cnt = cur_cnt - lists_.Count;
            for (int i = 0; i < del_cnt; i++)
            {
                _scroll.RemoveFromBack();
            }

            for (int i = 0; i < lists_.Count; i++)
            {
                // Indices at or past the old count get a new page; lower indices reuse the child
                // already at that index.
                if (cur_cnt <= i)
                {
                    _scroll.AddToBack(_obj);

                    var item = _scroll.Content.GetChild(i);
                    if (null != item)
                    {
                        item.GetComponent<Home_Club_Banner_Scroll_Item>().SetDisplay(GetItemInfo(i));    
                    }
                }
                else
                {
                    var item = _scroll.Content.GetChild(i);
                    if (null != item)
                    {
                        item.GetComponent<Home_Club_Banner_Scroll_Item>().SetDisplay(GetItemInfo(i));    
                    }
                }
            }

            // Dragging is enabled only for two or more banners.
            transform.GetComponent<ScrollRect>().enabled = _lists.Count > 1;
        }
        
        private lcs.P_Banner GetItemInfo(int idx_)
        {
            if (idx_ < 0 || _lists.Count <= idx_)
                return null;
            
            return _lists[idx_];
        }

        private void ScrollToPage(int index)
        {
            _scroll.GoToPanel(index, false);
        }

        private void Set_Signal_Manager(bool init_)
        {
            FSSignalService.Connect(init_, FSSignalKeys.TimeSecondChanged, OnSignalChangeBanner);
        }

        public void OnSignalChangeBanner(HSVariant vParam)
        {
            if(0 == _lists.Count) return;
            // Because of the pre-increment, with a maximum of 5 the check returns on counts 1 to 4
            // and passes on the fifth signal. Example: 3 banners on page 2 move to (2+1)%3 = 0.
            if(_max_change_banner_secs > ++_change_banner_secs) return;
            
            _change_banner_secs = 0;
            ScrollToPage((_scroll.CurrentPanel + 1) % _lists.Count);
        }

        public void OnScrollEnd()
        {
            // After the user scrolls, an automatic move waits a full interval again.
            _change_banner_secs = 0;
        }
    }
}
