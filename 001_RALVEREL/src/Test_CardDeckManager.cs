using System.Collections.Generic;

namespace RALVEREL
{
    /// <summary>
    /// Deck for hand tests, drawn from the end of the list.
    /// </summary>
    public class Test_CardDeckManager : LazySingleton<Test_CardDeckManager>
    {
        private List<Card> _cardDeckList = new List<Card>();

        /// <summary>
        /// Starts a new deck: the 52 cards, each put at a random place.
        /// </summary>
        public void Clear()
        {
            _cardDeckList.Clear();
            for (int suit = (int)CardDefine.Suit.Clover; suit <= (int)CardDefine.Suit.Spade; ++suit)
                for (int number = (int)CardDefine.Number._A; number <= (int)CardDefine.Number._K; ++number)
                    _cardDeckList.Insert(UnityEngine.Random.Range(0, _cardDeckList.Count + 1), new Card((CardDefine.Number)number, (CardDefine.Suit)suit));
        }

        /// <summary>
        /// Throws once all 52 cards of the deck are drawn; Clear starts a new deck.
        /// </summary>
        public Card GetCard()
        {
            Card card = _cardDeckList[_cardDeckList.Count - 1];
            _cardDeckList.RemoveAt(_cardDeckList.Count - 1);
            return card;
        }
    }
}
