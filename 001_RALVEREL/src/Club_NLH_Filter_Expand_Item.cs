/*
 * One scroll row of blind buttons. Slot i is shown and filled from the i-th blind in the row's
 * list, and slots past the end of that list are hidden, so a short last row shows fewer buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_NLH_Filter_Expand_Item : MonoBehaviour
    {
        [SerializeField]
        Club_NLH_Filter_Expand_Sub_Item[] sub_button_list;

        void Start()
        {
            
        }

        /// <summary>
        /// Holds the row's list reference exactly as passed to SetDisp.
        /// </summary>
        List<P_Ring_Blind> _sub_lists = new List<P_Ring_Blind>();

        public void SetDisp(List<P_Ring_Blind> data_, int club_no_)
        {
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
