/*
 * Fills one row of the blind table from a model: the level number, the blinds, the ante and the
 * level interval. Every Text reference is optional and skipped when unassigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class TournamentBlindsItem : MonoBehaviour
    {
        [SerializeField]
        private Text _level_text;
        [SerializeField]
        private Text _blind_text;
        [SerializeField]
        private Text _ante_text;
        [SerializeField]
        private Text _minute_text;

        public void SetDisp(TournamentBlindsScroll.ModelData model)
        {
            if (model == null) return;

            var info = model.info;
            var siNo = model.siNo;
            var clubNo = model.clubNo;
            var idx = model.idx;

            if(_level_text != null)
            {
                // idx is zero-based, so the first level shows "1".
                _level_text.text = $"{idx + 1}";
            }
            // For SixPlusHo only the small blind is shown. Other games show "sb/bb".
            if (ModuleGameType.ToGame(siNo) == _e_game.SixPlusHo) 
            {
                if(_blind_text != null)
                {
                    _blind_text.text = $"{GlobalFunction.DisplayGameChip(true, clubNo, info.sb)}";
                }
            }
            else
            {
                if(_blind_text != null)
                {                    
                    _blind_text.text = $"{GlobalFunction.DisplayGameChip(true, clubNo, info.sb)}/{GlobalFunction.DisplayGameChip(true, clubNo, info.bb)}";

                }
            }
            if(_ante_text != null)
            {
                _ante_text.text = $"{GlobalFunction.DisplayGameChip(true, clubNo, info.ante)}";
            }
            if(_minute_text != null)
            {
                _minute_text.text = $"{GlobalTimeManager.GetTimeStringMin(info.interval)}";
            }
        }
    }
}
