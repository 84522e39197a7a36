/*
 * Shows one player row of a table's detail list: rank, name with entry info, bounty, and stack in
 * big blinds, all taken from a P_MTT_Table_User_Change. SetDisp rewrites every field on each call
 * and ends by giving the rank, name and chip texts one fixed colour.
 */
namespace RALVEREL
{
    using Localization;
    using UnityEngine;
    using UnityEngine.UI;

    public class Lobby_Mtt_Infomation_Players_PlayersDetail_Item : MonoBehaviour
    {
        [SerializeField]
        private Text _rank_text;
        [SerializeField]
        private Text _player_text;
        [SerializeField]
        private GameObject _bountyObj;
        [SerializeField]
        private Text _bounty_text;
        [SerializeField]
        private Text _chips_text;

        public void SetDisp(int club_no_, tour._e_bounty bountyType, tour._e_state state_, int bb, lcs.P_MTT_Table_User_Change data_)
        {
            Color rankColor = GlobalFunction.GetColor("#d5d7db", "#000000FF");
            Color nameColor = GlobalFunction.GetColor("#d5d7db", "#000000FF");
            Color chipColor = GlobalFunction.GetColor("#d5d7db", "#000000FF");
            if (data_ == null)
            {
                return;
            }
            // States ordered before play show a dash instead of a ranking; the comparison relies
            // on the enum's numeric order.
            if (state_ < tour._e_state.play)
            {
                _rank_text.text = "-";
            }
            else
            {
                _rank_text.text = GlobalFunction.DisplayNumerical(data_.ranking);
            }
            _player_text.text = GlobalFunction.GetReEntryInfo(data_.user_name, data_.entry_no);
            // The bounty column is shown only for bounty tournaments; a prize of zero or less
            // appears as a dash.
            if (tour._e_bounty.none != bountyType)
            {
                _bountyObj.gameObject.SetActive(true);
                if (0 >= data_.bounty_prize)
                {
                    _bounty_text.text = "-";
                }
                else
                {
                    _bounty_text.text = GlobalFunction.DisplayCash(club_no_, data_.bounty_prize);
                }
            }
            else
            {
                _bountyObj.gameObject.SetActive(false);
            }
            // The stack is expressed relative to the big blind bb passed in by the caller.
            _chips_text.text = GlobalFunction.DisplayGameChipBB(true, club_no_, bb, data_.stack);

            _rank_text.color = rankColor;
            _player_text.color = nameColor;
            _chips_text.color = chipColor;
        }
    }
}
