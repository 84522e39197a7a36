/*
 * Fills the career summary header from a P_Career_Main_RES packet. Game and hand totals are passed
 * through GlobalFunction.DisplayNumerical, and each percentage stat is shown as "value %" text.
 * The win percentage also drives the radial gauge. A null packet blanks every text and resets the
 * gauge to zero, so the same call both shows and clears the header.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyCareerHeaderItem : MonoBehaviour
    {
        [SerializeField] private Text _total_game_count_text;
        [SerializeField] private Text _total_hands_count_text;
        /// <summary>
        /// Optional in both branches, because each use is guarded by a null check; the Text fields
        /// are dereferenced without a check and must be assigned.
        /// </summary>
        [SerializeField] private LobbyCareerRadial _radial_win_per;
        [SerializeField] private Text _vpip_per_text;
        [SerializeField] private Text _per_per_text;
        [SerializeField] private Text _cbet_per_text;
        [SerializeField] private Text _n3bet_per_text;
        [SerializeField] private Text _wtsd_per_text;
        [SerializeField] private Text _wssd_per_text;
        [SerializeField] private Text _textLeftTime;

        public void SetDisplay(lcs_sys.P_Career_Main_RES pk_)
        {
            if (pk_ != null)
            {
                _total_game_count_text.text = GlobalFunction.DisplayNumerical(pk_.total_game_cnt);
                _total_hands_count_text.text = GlobalFunction.DisplayNumerical(pk_.total_hand_cnt);
                if (_radial_win_per != null)
                    _radial_win_per.Win_Rate(pk_.win_per);
                
                // Values are printed as given, with a space before the sign: 23 becomes "23 %".
                // Nothing here scales or rounds them.
                _vpip_per_text.text = string.Format("{0} %", pk_.vpip_per);
                _per_per_text.text = string.Format("{0} %", pk_.per_per);
                _cbet_per_text.text = string.Format("{0} %", pk_.cbet_per);
                _n3bet_per_text.text = string.Format("{0} %", pk_.n3bet_per);
                _wtsd_per_text.text = string.Format("{0} %", pk_.wtsd_per);
                _wssd_per_text.text = string.Format("{0} %", pk_.wssd_per);
                // _textLeftTime shows the same win_per value that feeds the radial gauge.
                _textLeftTime.text = string.Format("{0} %", pk_.win_per);
            }
            else
            {
                _total_game_count_text.text = string.Empty;
                _total_hands_count_text.text = string.Empty;
                if (_radial_win_per != null)
                    _radial_win_per.Win_Rate(0);
                
                _vpip_per_text.text = string.Empty;
                _per_per_text.text = string.Empty;
                _cbet_per_text.text = string.Empty;
                _n3bet_per_text.text = string.Empty;
                _wtsd_per_text.text = string.Empty;
                _wssd_per_text.text = string.Empty;
                _textLeftTime.text = string.Empty;
            }
        }
    }
}
