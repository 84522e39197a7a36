/*
 * Shows the board rows for one parsed hand. Every row is hidden first. Then one row per parser
 * board is activated and given its board cards, followed by its rabbit-hunt cards.
 */
namespace RALVEREL
{
    public class InGameHandHistoryBoards : UIMonoBehaviour
    {
        [UnityEngine.SerializeField] public InGameHandHistoryBoard[] _boards;

        public void Initialize()
        {
        }

        public void Display(InGameHandHistoryPopup.Setting setting, HandHistoryCOParser parser)
        {
            //hide all
            foreach (var board in _boards)
            {
                board.SetActive(false);
            }

            //display boards and cards
            for (int i = 0, len = parser.BoardCount; i < len; ++i)
            {
                var board = _boards[i];
                board.SetActive(true);
                // The last argument is true for every board except the last; with two boards and a
                // duplicated count of 3, the first board hides slots 0 to 2 and the second shows
                // all five.
                board.Display(ModuleCard.ParseHHCards(parser.BoardCards[i])
                            , CardDefine.ToCategory(ModuleGameType.ToGame(setting.SiNo))
                            , parser.DuplicatedBoardCardCount
                            , (i != len - 1));

                board.DisplayRabbit(ModuleCard.ParseHHCards(parser.RabbitCards[i])
                            , CardDefine.ToCategory(ModuleGameType.ToGame(setting.SiNo))
                            , parser.CurRabbitStreet);
            }
        }
    }
}
