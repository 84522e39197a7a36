/*
 * Parses space-separated hand-history strings into card values and hand indexes, both as extension
 * methods on string. Null or empty input gives an empty list rather than an error.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
	/// <summary>
	/// 카드 데이터 관련 기능을 제공한다.
	/// </summary>
	public static class ModuleCard
	{
        /// <summary>
        /// Each space-separated token becomes one ushort; a token containing 'b' becomes 53, and
        /// any other token is matched by suit letter and rank character and combined through
        /// CardDefine.GetCardValue.
        /// </summary>
        public static List<ushort> ParseHHCards(this string rawCards)
        {
            List<ushort> cards = new List<ushort>();
            cards.Clear();

            if (string.IsNullOrEmpty(rawCards))
            {
                return cards;
            }

            // Splitting keeps empty tokens, so doubled or trailing spaces add an entry built from
            // the Back suit and number.
            string[] separated = rawCards.Split(' ', StringSplitOptions.None);

            foreach (var tempCard in separated)
            {
                ushort card = 53;

                if (tempCard.Contains("b"))
                {
                    cards.Add(card);
                    continue;
                }

                CardDefine.Suit suit = CardDefine.Suit.Back;
                CardDefine.Number num = CardDefine.Number.Back;

                // Suit checks are an else-if chain in s, d, h, c order, so the first matching
                // letter wins; a token with none keeps Suit.Back.
                if (tempCard.Contains("s"))
                {
                    suit = CardDefine.Suit.Spade;
                }
                else if (tempCard.Contains("d"))
                {
                    suit = CardDefine.Suit.Dia;
                }
                else if (tempCard.Contains("h"))
                {
                    suit = CardDefine.Suit.Heart;
                }
                else if (tempCard.Contains("c"))
                {
                    suit = CardDefine.Suit.Clover;
                }

                // Rank checks are independent ifs, so a later match overwrites an earlier one;
                // e.g. 'Kd' sets _K and, with suit Dia, gives GetCardValue(Dia, _K). Rank letters
                // are matched case-sensitively as uppercase.
                if (tempCard.Contains("2"))
                {
                    num = CardDefine.Number._2;
                }

                if (tempCard.Contains("3"))
                {
                    num = CardDefine.Number._3;
                }

                if (tempCard.Contains("4"))
                {
                    num = CardDefine.Number._4;
                }

                if (tempCard.Contains("5"))
                {
                    num = CardDefine.Number._5;
                }

                if (tempCard.Contains("6"))
                {
                    num = CardDefine.Number._6;
                }

                if (tempCard.Contains("7"))
                {
                    num = CardDefine.Number._7;
                }

                if (tempCard.Contains("8"))
                {
                    num = CardDefine.Number._8;
                }

                if (tempCard.Contains("9"))
                {
                    num = CardDefine.Number._9;
                }

                if (tempCard.Contains("T"))
                {
                    num = CardDefine.Number._10;
                }

                if (tempCard.Contains("J"))
                {
                    num = CardDefine.Number._J;
                }

                if (tempCard.Contains("Q"))
                {
                    num = CardDefine.Number._Q;
                }

                if (tempCard.Contains("K"))
                {
                    num = CardDefine.Number._K;
                }

                if (tempCard.Contains("A"))
                {
                    num = CardDefine.Number._A;
                }

                card = CardDefine.GetCardValue(suit, num);
                cards.Add(card);
            }

            return cards;
        }

        /// <summary>
        /// Converts each space-separated token with int.Parse, e.g. "0 2 4" gives [0, 2, 4]; an
        /// empty or non-numeric token, such as one from doubled spaces, throws FormatException.
        /// </summary>
        public static List<int> ParseHHHandIndex(this string rawHandIndexes)
        {
            List<int> handIndexes = new List<int>();

            if (string.IsNullOrEmpty(rawHandIndexes))
            {
                return handIndexes;
            }

            string[] indexes = rawHandIndexes.Split(' ', StringSplitOptions.None);

            foreach (var index in indexes)
            {
                handIndexes.Add(int.Parse(index));
            }



            return handIndexes;
        }
    }
}
