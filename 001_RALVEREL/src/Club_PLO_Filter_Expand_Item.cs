/*
 * Shows one page of the expanded PLO blind grid. Each sub button gets the blind at its own
 * position, and sub buttons past the end of the page are hidden, so a last page of 2 blinds shows
 * two buttons.
 */
using UnityEngine;
using static RALVEREL.lcs;
using System.Collections.Generic;

namespace RALVEREL
{
    public class Club_PLO_Filter_Expand_Item : MonoBehaviour
    {
        [SerializeField] private Club_PLO_Filter_Expand_Sub_Item[] sub_button_list;
        private List<P_Ring_Blind> _sub_lists = new List<P_Ring_Blind>();

        // Start is called before the first frame update
        void Start()
        {

        }

        public void SetDisp(List<P_Ring_Blind> data_, int club_no_)
        {
            // The page list is kept by reference, not copied.
            _sub_lists = data_;
            for (int i = 0; i < sub_button_list.Length; i++)
            {
                if (_sub_lists.Count > i)
                {
                    sub_button_list[i].gameObject.SetActive(true);
                    sub_button_list[i].SetDisp(_sub_lists[i], club_no_);
                }
                else
                {
                    sub_button_list[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
