/*
 * Turns poker hand results into display text. ToHand picks the five cards of a hand out of the
 * player's hold cards and the community cards by index. ToHandStringLine turns a hand type and
 * those five cards into one localized line. MakeHandString and MakeHandString_HiLo use both, for a
 * single hand or for a high hand plus an optional low hand. Failures found by the checks are
 * logged through HSDebug and give null or an empty string.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using Localization;

namespace RALVEREL
{
    public static class ModuleHand
    {
        /// <summary>
        /// Number of cards in a complete hand; ToHand and ToHandStringLine reject any other count.
        /// </summary>
        public const int ValidHandCount = 5;

        public static string NoLowString
        {
            get { return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_no_low_hand_value"); }
        }

        /// <summary>
        /// Each position indexes the hold cards followed by the community cards: with 2 hold cards,
        /// positions 0 and 1 are hold cards and position 2 is community card 0. Returns null on
        /// null input, on a position count other than five, or when a position falls past both
        /// lists.
        /// </summary>
        public static List<Card> ToHand(this List<byte> cardPositions, List<Card> holdCards, List<Card> communityCards)
        {
            if (null == cardPositions || null == holdCards || null == communityCards)
            {
                HSDebug.ErrLog(nameof(ModuleHand), $"Error on ToHand : {null == cardPositions} {null == holdCards} {null == communityCards}");
                return null;
            }

            if (ValidHandCount != cardPositions.Count)
            {
                HSDebug.ErrLog(nameof(ModuleHand), $"Error on ToHand : {cardPositions.Count}");
                return null;
            }

            int holdCardCount = holdCards.Count;
            int communityCardCount = communityCards.Count;

            List<Card> cards = new List<Card>();
            foreach (var position in cardPositions)
            {
                // Positions past the end of both lists are skipped here, so the count check below
                // is what turns them into a null result.
                if (position < holdCardCount)
                    cards.Add(holdCards[position]);
                else if (position - holdCardCount < communityCardCount)
                    cards.Add(communityCards[position - holdCardCount]);
            }
            if (cards.Count < ValidHandCount)
            {
                HSDebug.ErrLog(nameof(ModuleHand), $"Error on ToHand : cards.Count {cardPositions.Count}");
                return null;
            }
            return cards;
        }

        /// <summary>
        /// Prefixes the hand text with a colored board number, so board 2 and "Pair" give
        /// "&lt;color=#BA9C5B&gt;#2&lt;/color&gt; Pair".
        /// </summary>
        public static string ToNBoard(this string handString, int boardNumber)
        {
            return $"<color=#BA9C5B>#{boardNumber}</color> {handString}";
        }

        /// <summary>
        /// Holdem and SixPlusHo count no pair or one pair as weak, and the Omaha variants also
        /// count two pair; any other game never reports a weak hand.
        /// </summary>
        public static bool IsWeekHand(this _e_pkhand handType, _e_game game)
        {
            switch (game)
            {
                case _e_game.Holdem:
                case _e_game.SixPlusHo:
                    if (_e_pkhand.CX_PKHAND_NONE == handType || _e_pkhand.CX_PKHAND_ONEPAIR == handType)
                        return true;
                    return false;
                case _e_game.Omaha4:
                case _e_game.Omaha5:
                case _e_game.Omaha6:
                    if (_e_pkhand.CX_PKHAND_NONE == handType || _e_pkhand.CX_PKHAND_ONEPAIR == handType || _e_pkhand.CX_PKHAND_TWOPAIR == handType)
                        return true;
                    return false;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Formats only the first result, so resultCards must hold at least one entry because
        /// element 0 is read unchecked. Empty hold cards or an empty first position list give an
        /// empty string.
        /// </summary>
        public static string MakeHandString(List<Card> holdCards, List<Card> communityCards, List<gcs_base.P_CardHand> resultCards)
        {
            if (0 == holdCards.Count)
                return string.Empty;

            if (0 == resultCards[0].CardPos.Count)
                return string.Empty;

            return ToHandStringLine(resultCards[0].handResult, ToHand(resultCards[0].CardPos, holdCards, communityCards));
        }

        public static string MakeHandString_HiLo(List<Card> holdCards, List<Card> communityCards, List<gcs_base.P_CardHand> resultCards)
        {
            if (0 == holdCards.Count)
                return string.Empty;

            //High, Low 족보 있으면 리턴
            string lowHand = string.Empty;
            string highHand = string.Empty;
            // When several high or low entries appear, the last of each kind wins. A high entry
            // with no positions leaves the high text unchanged, and a low entry that is not
            // enabled shows the no-low label instead of cards.
            for (int i = 0, count = resultCards.Count; i < count; ++i)
            {
                var hand = resultCards[i];
                if (hand.is_high_card)
                {
                    if (0 != hand.CardPos.Count)
                        highHand = ToHandStringLine(hand.handResult, ToHand(hand.CardPos, holdCards, communityCards));
                    continue;
                }

                if (false == hand.is_enable)
                    lowHand = NoLowString;
                else
                    lowHand = ToHandStringLine(hand.handResult, ToHand(hand.CardPos, holdCards, communityCards));
            }

            // Without a high hand nothing is shown, even if a low line was built. Without any low
            // entry the result ends in a bare line break.
            if (string.IsNullOrEmpty(highHand))
                return string.Empty;

            return highHand + "\n" + lowHand;
        }

        /// <summary>
        /// Reads ranks from fixed positions of the five cards, so the text is only right when the
        /// cards come in the order the hand result gives them. Two pair and full house take ranks
        /// from cards 0 and 3, straights from cards 4 and 0, and a low hand lists all five from
        /// card 4 down to card 0.
        /// </summary>
        private static string ToHandStringLine(this _e_pkhand handType, List<Card> handCards)
        {
            // ToHand returns null on bad positions, and that null is passed straight in and caught
            // here.
            if (null == handCards)
            {
                HSDebug.ErrLog(nameof(ModuleHand), "Errror on MakeHandString : handCards is Empty");
                return string.Empty;
            }
            if (ValidHandCount != handCards.Count)
            {
                HSDebug.ErrLog(nameof(ModuleHand), $"Errror on MakeHandString : count handCards is not valid {handCards.Count}");
                return string.Empty;
            }

            try
            {
                switch (handType)
                {
                    case _e_pkhand.CX_PKHAND_TWOPAIR://투페어
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_2p"), CardDefine.GetNumberString(handCards[0].GetNumber()), CardDefine.GetNumberString(handCards[3].GetNumber()));
                    case _e_pkhand.CX_PKHAND_THREECARD: //트리플
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_3k"), CardDefine.GetNumberString(handCards[0].GetNumber()));
                    case _e_pkhand.CX_PKHAND_STRAIGHT: //스트레이트
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_s"), CardDefine.GetNumberString(handCards[4].GetNumber()), CardDefine.GetNumberString(handCards[0].GetNumber()));
                    case _e_pkhand.CX_PKHAND_FLUSH: //플러쉬
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_f"), CardDefine.GetNumberString(handCards[0].GetNumber()));
                    case _e_pkhand.CX_PKHAND_FULLHOUSE: //풀하우스
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_fh"), CardDefine.GetNumberString(handCards[0].GetNumber()), CardDefine.GetNumberString(handCards[3].GetNumber()));
                    case _e_pkhand.CX_PKHAND_FOURCARD: //포카드
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_4k"), CardDefine.GetNumberString(handCards[0].GetNumber()));
                    case _e_pkhand.CX_PKHAND_STRAIGHTFLUSH: //스트레이드 플러쉬
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_sf"), CardDefine.GetNumberString(handCards[4].GetNumber()), CardDefine.GetNumberString(handCards[0].GetNumber()));
                    case _e_pkhand.CX_PKHAND_ROYALFLUSH: //로열 플러쉬
                        return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_rf");
                    case _e_pkhand.CX_PKHAND_LOWCARD:
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_low_hand_value"), CardDefine.GetNumberString(handCards[4].GetNumber()), CardDefine.GetNumberString(handCards[3].GetNumber()), CardDefine.GetNumberString(handCards[2].GetNumber()), CardDefine.GetNumberString(handCards[1].GetNumber()), CardDefine.GetNumberString(handCards[0].GetNumber()));
                    case _e_pkhand.CX_PKHAND_ONEPAIR:
                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_1p"), CardDefine.GetNumberString(handCards[0].GetNumber()));
                    case _e_pkhand.CX_PKHAND_NONE://노페어

                        return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_hand_value_h"), CardDefine.GetNumberString(handCards[0].GetNumber()));

                }
                // Hand types without a case above are logged by their numeric value and give an
                // empty string.
                HSDebug.ErrLog("Draw_P_CardHand_INFO", "{0}", (int)handType);
                return string.Empty;
            }
            catch (Exception e)
            {
                // Any exception while formatting, such as a localized template whose placeholders
                // don't match the arguments, is logged and swallowed.
                HSDebug.ErrLog("Draw_P_CardHand_INFO", e.Message);
                return string.Empty;
            }
        }
    }
}
