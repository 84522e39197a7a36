using System.Collections.Generic;

namespace RALVEREL
{
    /// <summary>
    /// Deck for hand tests, drawn from the end of the list.
    /// </summary>
    public class Test_CardDeckManager : LazySingleton<Test_CardDeckManager>
    {
        private List<Card> _cardDeckList = new List<Card>();

        public void Clear()
        {
            _cardDeckList.Clear();
        }

        /// <summary>
        /// Throws if the deck is empty. Clear leaves it empty, and nothing here refills it.
        /// </summary>
        public Card GetCard()
        {
            Card card = _cardDeckList[_cardDeckList.Count - 1];
            _cardDeckList.RemoveAt(_cardDeckList.Count - 1);
            return card;
        }
    }
}
