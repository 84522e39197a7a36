/*
 * Fills one winner row of the real-time result list: shows the winner's cards in a fixed set of
 * image slots, sets which win marker is visible for the game type, and writes the shortened
 * nickname and the formatted pot winnings. Every value comes from the arguments of each call, so a
 * reused row is fully refilled.
 */
using static RALVEREL.gcs_base;
using UnityEngine;
using UnityEngine.UI;


namespace RALVEREL
{
    public class InGameRealTimeResultItem : MonoBehaviour
    {
        [SerializeField] private Image[] _cards_img;
        [SerializeField] private Text _nickname_text;
        [SerializeField] private Text _win_money_text;
        [SerializeField] private GameObject _winHighLow;
        [SerializeField] private GameObject _winHigh;
        [SerializeField] private GameObject _winLow;

        public void SetDisp(int clubNo, _e_si_no siNo, bool isTour, P_RealTime_Result_Winner winner)
        {
            var pcards = winner.pcards;
            var cardCount = pcards.Count;

            for (int i = 0, iMax = _cards_img.Length; i < iMax; i++)
            {
                // Slots past the card count are hidden, so with 2 cards and 4 slots, slots 2 and 3
                // turn off; cards beyond the slot count are not shown.
                if (i >= cardCount)
                {
                    _cards_img[i].gameObject.SetActive(false);
                    continue;
                }

                var card = new Card(pcards[i]);

                _cards_img[i].sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(card.ToHHImageFileName());
                _cards_img[i].gameObject.SetActive(true);
            }

            if (ModuleGameType.IsHiLo(siNo))
            {
                _winHighLow.SetActive(winner.is_win_hi && winner.is_win_lo);
                _winHigh.SetActive(winner.is_win_hi && !winner.is_win_lo);
                _winLow.SetActive(!winner.is_win_hi && winner.is_win_lo);
            }
            else
            {
                _winHighLow.SetActive(false);
                _winHigh.SetActive(false);
                _winLow.SetActive(false);
            }

            UIUtil.SetTextWithEllipsis(_nickname_text, winner.nickname);
            _win_money_text.text = GlobalFunction.DisplayWinLoseGame(isTour, clubNo, winner.win_pot_chip);
        }
    }
}
