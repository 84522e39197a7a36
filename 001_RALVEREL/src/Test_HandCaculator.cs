/*
 * Unity test harness for poker hands. On Start it resets the card slots, reshuffles the shared
 * test deck and calls the display routines. PlayRandomHandTest fills the public hole and community
 * number and suit arrays from Test_CardDeckManager, then runs the same reset-and-display path.
 * AutoTest repeats this every half second and can save screenshots. Because the arrays are public,
 * a fixed hand can be entered in the inspector and shown through OnClickHandTest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace RALVEREL
{
    public class Test_HandCaculator : MonoBehaviour
    {
        public bool _autoScreenShot = false;

        private void Start()
        {
            PlayHandTest();
        }

        /// <summary>
        /// Hides every hole, result and community slot, then shows only the first
        /// GetHoleCardCount(_game) hole slots; that count must not exceed the four entries of
        /// _holeCard.
        /// </summary>
        private void Initialize()
        {
            for (int i = 0; i < _holeCard.Length; ++i)
                _holeCard[i].gameObject.SetActive(false);

            int holeCardCount = CardDefine.GetHoleCardCount(_game);
            for (int i = 0; i < holeCardCount; ++i)
                _holeCard[i].gameObject.SetActive(true);

            for (int i = 0; i < _resultCard.Length; ++i)
                _resultCard[i].gameObject.SetActive(false);

            for (int i = 0; i < _communityCard.Length; ++i)
                _communityCard[i].gameObject.SetActive(false);

            // Reshuffles the deck; on the random path the drawn cards were already copied into the
            // arrays, so they are unaffected.
            Test_CardDeckManager.Instance.Clear();
        }

        private void Display()
        {
            DisplayCommunityCard();
            DisplayHoleCard();
            DisplayResultCard();
        }

        private void DisplayCommunityCard()
        {

        }

        private void DisplayHoleCard()
        {

        }

        private void DisplayResultCard()
        {
        }
        #region oneceTest
        /// <summary>
        /// Sets how many community cards PlayRandomHandTest draws; it must stay within 0..5 because
        /// the community arrays hold five entries.
        /// </summary>
        public int _communityCardCount = 5;

        public _e_game _game = _e_game.Holdem;

        public CardDefine.Number[] _holeCardNumber = new CardDefine.Number[4];
        public CardDefine.Suit[] _holeCardSuit = new CardDefine.Suit[4];

        public CardDefine.Number[] _communityNumber = new CardDefine.Number[5];
        public CardDefine.Suit[] _communitySuit = new CardDefine.Suit[5];

        public CardBase[] _communityCard = new CardBase[5];
        public CardBase[] _resultCard = new CardBase[5];
        public CardBase[] _holeCard = new CardBase[4];

        private List<Card> _holeCardList = new List<Card>();
        private List<Card> _communityCardList = new List<Card>();
        private List<Card> _cardList = new List<Card>();
        private List<Card> _resultCardList = new List<Card>();

        public void PlayHandTest()
        {
            Initialize();
            Display();
        }

        /// <summary>
        /// Draws the hole cards first and then the community cards from one freshly shuffled
        /// 52-card deck, so no card repeats within a hand. Each card is stored as separate number
        /// and suit entries. For example, four hole cards plus five community cards take 9 of the
        /// 52.
        /// </summary>
        private void PlayRandomHandTest()
        {
            _holeCardList.Clear();
            _communityCardList.Clear();
            _cardList.Clear();
            _resultCardList.Clear();

            Test_CardDeckManager.Instance.Clear();

            int holeCardCount = CardDefine.GetHoleCardCount(_game);

            for (int i = 0; i < holeCardCount; ++i)
            {
                Card card = Test_CardDeckManager.Instance.GetCard();

                _holeCardNumber[i] = card.GetNumber();
                _holeCardSuit[i] = card.GetSuit();
            }

            for (int i = 0; i < _communityCardCount; ++i)
            {
                Card card = Test_CardDeckManager.Instance.GetCard();

                _communityNumber[i] = card.GetNumber();
                _communitySuit[i] = card.GetSuit();
            }

            PlayHandTest();
        }

        /// <summary>
        /// Loops until the coroutine is stopped. Each pass deals a random hand, waits 0.5 s, and
        /// then optionally captures the screen, so the capture shows the hand half a second after
        /// it was dealt.
        /// </summary>
        IEnumerator AutoTest()
        {
            while (true)
            {
                PlayRandomHandTest();
                yield return new WaitForSeconds(0.5f);
                if (_autoScreenShot)
                    SaveScreenShot();
            }
        }

        /// <summary>
        /// Joins the current year, month, day, hour, minute, second and millisecond with
        /// underscores, without zero padding, under a relative folder that is created if it is
        /// absent.
        /// </summary>
        void SaveScreenShot()
        {
            StringBuilder fileName = new StringBuilder();
            string saveFilePath = "../TestScreenshot/";

            fileName.Append(saveFilePath);
            fileName.Append(DateTime.Now.Year.ToString());
            fileName.Append("_");
            fileName.Append(DateTime.Now.Month.ToString());
            fileName.Append("_");
            fileName.Append(DateTime.Now.Day.ToString());
            fileName.Append("_");
            fileName.Append(DateTime.Now.Hour.ToString());
            fileName.Append("_");
            fileName.Append(DateTime.Now.Minute.ToString());
            fileName.Append("_");
            fileName.Append(DateTime.Now.Second.ToString());
            fileName.Append("_");
            fileName.Append(DateTime.Now.Millisecond.ToString());
            fileName.Append(".jpg");

            if (!System.IO.Directory.Exists(saveFilePath))
                System.IO.Directory.CreateDirectory(saveFilePath);

            ScreenCapture.CaptureScreenshot(fileName.ToString());
        }

        public void OnClickHandTest()
        {
            PlayHandTest();
        }

        public void OnClickRandomHandTest()
        {
            PlayRandomHandTest();
        }

        /// <summary>
        /// Each click starts another independent AutoTest loop; earlier loops keep running
        /// alongside it.
        /// </summary>
        public void OnClickAutoTest()
        {
            StartCoroutine(AutoTest());
        }
        #endregion oneceTest
    }
}
