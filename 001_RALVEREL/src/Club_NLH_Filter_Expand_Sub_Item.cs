/*
 * One blind button in a filter row, shown as small blind/big blind in the club's chip format. The
 * big blind value is the key under which ClubManager stores the selection. Clicking adds or
 * removes that key, swaps the visible button and asks the NLH filter popup to refresh the
 * indicator and the list scroll.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class Club_NLH_Filter_Expand_Sub_Item : MonoBehaviour
    {
        [SerializeField]
        GameObject _nlh_range_off_button;
        [SerializeField]
        GameObject _nlh_range_on_button;

        int _club_no;
        int _filter_data_bb;

        void Start()
        {

        }

        public void SetDisp(P_Ring_Blind data_, int club_no_)
        {
            _filter_data_bb = data_.bb;
            _club_no = club_no_;

            _nlh_range_off_button.transform.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.bb));
            _nlh_range_on_button.transform.Find("Text").GetComponent<Text>().text = string.Format("{0}/{1}", GlobalFunction.DisplayGameChip(false, club_no_, data_.sb), GlobalFunction.DisplayGameChip(false, club_no_, data_.bb));

            // A lookup result of -1 means this big blind is not in the stored selection, so the
            // off button shows.
            if (LazySingleton<ClubManager>.Instance.get_NLH_Game_Filter_Item(_filter_data_bb, _club_no) == -1)
                UpdateFilterButtonViewer(false);
            else
                UpdateFilterButtonViewer(true);
        }

        public void UpdateFilterButtonViewer(bool is_on_)
        {
            _nlh_range_off_button.SetActive(!is_on_);
            _nlh_range_on_button.SetActive(is_on_);
        }

        public void GameListUpdate_NLH()
        {
            // FindObjectOfType returns the first active Club_NLH_Filter_Expand found in the loaded
            // scenes.
            var expand = FindObjectOfType<Club_NLH_Filter_Expand>();
            expand.SendFilterGameListUpdate();
        }

        #region OnClick
        /// <summary>
        /// The selection is stored first and redrawn second, so the refresh triggered below sees
        /// the new selection.
        /// </summary>
        public void OnClickRangeOffButtonClick()
        {
            LazySingleton<ClubManager>.Instance.AddGameTableFilter_NLH_Game_Filter_List(_filter_data_bb, _club_no);
            UpdateFilterButtonViewer(true);
            GameListUpdate_NLH();
        }

        public void OnClickRangeOnButtonClick()
        {
            LazySingleton<ClubManager>.Instance.RemoveGameTableFilter_NLH_Game_Filter_List(_filter_data_bb, _club_no);
            UpdateFilterButtonViewer(false);
            GameListUpdate_NLH();
        }
        #endregion
    }
}
