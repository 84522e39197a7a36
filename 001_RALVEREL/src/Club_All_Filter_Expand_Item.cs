/*
 * Binds one grid row of up to four blind levels to a fixed array of sub-buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    public class Club_All_Filter_Expand_Item : MonoBehaviour
    {
        [SerializeField] private Club_All_Filter_Expand_Sub_Item[] sub_button_list;

        List<lcs.P_Ring_Blind> _sub_lists = new List<lcs.P_Ring_Blind>();

        void Start()
        {
            
        }

        public void SetDisp(List<lcs.P_Ring_Blind> data_, int club_no_) 
        {
            _sub_lists = data_;
            // Slot i shows blind i when the row has one and is hidden otherwise, so a last row of
            // 2 blinds shows two buttons. Row entries beyond the number of buttons are not shown.
            for (int i = 0; i < sub_button_list.Length; i++)
            {
                if(_sub_lists.Count > i)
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
