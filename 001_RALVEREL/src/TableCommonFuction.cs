/*
 * Shared static helpers for table screens. They convert between seat-ring types and seat counts,
 * and rotate server seat indices into display positions so the player's own seat lands on a fixed
 * center slot. They also name hand ranks, label players Win, Loss or Tie by equity, and look up a
 * table's popup controller by key or slot. Seat conversion uses GetSeatCount and GetCenterSeatPos
 * together and, when the player is seated, writes the computed rotation back into the TableInfo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static RALVEREL.DataManager;

namespace RALVEREL
{
    /// <summary>
    /// Equity entry for one seat; SortEquity reorders a list of these and sets _type on each.
    /// </summary>
    public class PlayerEquity
    {
        public sbyte seatIdx = -1;
        public ushort _equity;
        public EEquityType _type;

        /// <summary>
        /// The -1 default of seatIdx is always overwritten here; _type is None unless a value is
        /// passed.
        /// </summary>
        public PlayerEquity(sbyte seatIdx_,  ushort equity_, EEquityType type_ = EEquityType.None)
        {
            seatIdx = seatIdx_;
            _equity = equity_;
            _type = type_;
        }
    }

    public class TableCommonFuction 
    {
        /// <summary>
        /// Shared across all callers; the three-argument ConvertSeatIndexRealToDisplay overwrites
        /// it with its last argument.
        /// </summary>
        public static int arrange_seat = 0;

        /// <summary>
        /// Ring types outside the eight listed return 0. The conversion methods use this count as a
        /// modulus, so they need one of the listed types.
        /// </summary>
        public static int GetSeatCount(SeatRingType ringType_)
        {
            if (ringType_ == SeatRingType.HeadsUp)
            {
                return 2;
            }
            else if (ringType_ == SeatRingType.ThreeMax)
            {
                return 3;
            }
            else if (ringType_ == SeatRingType.FourMax)
            {
                return 4;
            }
            else if (ringType_ == SeatRingType.FiveMax)
            {
                return 5;
            }
            else if (ringType_ == SeatRingType.SixMax)
            {
                return 6;
            }
            else if (ringType_ == SeatRingType.SevenMax)
            {
                return 7;
            }
            else if (ringType_ == SeatRingType.EightMax)
            {
                return 8;
            }
            else if (ringType_ == SeatRingType.FullRing)
            {
                return 9;
            }
            return 0;
        }

        public static SeatRingType GetSeatRingType(int seatCount_)
        {
            // Counts of 2 or less, including 0 and negatives, give HeadsUp, and anything above 8
            // gives FullRing.
            if (seatCount_ <= 2)
            {
                return SeatRingType.HeadsUp;         
            }
            else if (seatCount_ <= 3)
            {
                return SeatRingType.ThreeMax;
            }
            else if (seatCount_ <= 4)
            {
                return SeatRingType.FourMax;
            }
            else if (seatCount_ <= 5)
            {
                return SeatRingType.FiveMax;
            }
            else if (seatCount_ <= 6)
            {
                return SeatRingType.SixMax;
            }
            else if (seatCount_ <= 7)
            {
                return SeatRingType.SevenMax;
            }
            else if (seatCount_ <= 8)
            {
                return SeatRingType.EightMax;
            }
            else
            {
                return SeatRingType.FullRing;
            }
        }

        public static int ConvertSeatIndexRealToDisplay(int realSeat_, TableInfo tableInfo_)
        {
            if (tableInfo_ == null)
            {
                HSDebug.ErrLog("TableCommonFunction", " () err");

                return realSeat_;
            }
            int displaySeat = 0;
            SeatRingType ringType = tableInfo_.GetSeatRingType();
            int seatCount = GetSeatCount(ringType);
            SeatInfo mySeatInfo = tableInfo_.GetMySeatInfo();
            // When the player is not seated, the rotation last stored on the TableInfo is reused.
            if (mySeatInfo == null)
            {
                displaySeat = (tableInfo_.GetArrangeSeat() + realSeat_ + seatCount) % seatCount;
            }
            else
            {
                int realMySeat = mySeatInfo.GetRealSeatIndex();
                // This rotation moves the player's seat to the center. Example for FullRing: with
                // 9 seats, center 3 and own real seat 7, the rotation is (3 - 7 + 9) % 9 = 5. Seat
                // 7 then shows at (7 + 5 + 9) % 9 = 3 and seat 0 at 5. Adding seatCount keeps the
                // dividend non-negative for seats in range, because C# % keeps the dividend's
                // sign.
                int arrange_seat = (GetCenterSeatPos(ringType) - realMySeat + seatCount) % seatCount;
                // Stored on the TableInfo so the unseated branch above can read it back through
                // GetArrangeSeat.
                tableInfo_.SetArrangeSeat(arrange_seat);
                displaySeat = (realSeat_ + arrange_seat + seatCount) % seatCount;
            }
            return displaySeat;
        }

        public static int ConvertSeatIndexRealToDisplay(int realSeat_, SeatRingType ringType_, int arrange_seat_)
        {
            int seatCount = GetSeatCount(ringType_);
            arrange_seat = arrange_seat_;
            // arrange_seat_ takes the place of the player's real seat in the other overload. With
            // SixMax (6 seats, center 2) and arrange_seat_ 4, the offset is (2 - 4 + 6) % 6 = 4,
            // so real seat 4 shows at (4 + 4 + 6) % 6 = 2.
            int displaySeat = (GetCenterSeatPos(ringType_) - arrange_seat + seatCount) % seatCount;

            displaySeat = (realSeat_ + displaySeat + seatCount) % seatCount;

            return displaySeat;
        }

        /// <summary>
        /// Display slot that the player's own seat is rotated to for each ring type; unlisted types
        /// give 0.
        /// </summary>
        public static int GetCenterSeatPos(SeatRingType ringType_)
        {
            if (ringType_ == SeatRingType.HeadsUp)
            {
                return 0;
            }
            else if (ringType_ == SeatRingType.ThreeMax)
            {
                return 1;
            }
            else if (ringType_ == SeatRingType.FourMax)
            {
                return 1;
            }
            else if (ringType_ == SeatRingType.FiveMax)
            {
                return 2;
            }
            else if (ringType_ == SeatRingType.SixMax)
            {
                return 2;
            }
            else if (ringType_ == SeatRingType.SevenMax)
            {
                return 2;
            }
            else if (ringType_ == SeatRingType.EightMax)
            {
                return 3;
            }
            else if (ringType_ == SeatRingType.FullRing)
            {
                return 3;
            }
            return 0;
        }

        /// <summary>
        /// Fixed English names; a value that is not listed returns the empty string.
        /// </summary>
        public static string GetResultHandString(_e_pkhand result_)
        {
            string txt = string.Empty;
            switch (result_)
            {
                case _e_pkhand.CX_PKHAND_ROYALFLUSH:
                    txt = "Royal Straight Flush";
                    break;
                case _e_pkhand.CX_PKHAND_STRAIGHTFLUSH:
                    txt = "Straight Flush";
                    break;
                case _e_pkhand.CX_PKHAND_FOURCARD:
                    txt = "Four Of a Kind";
                    break;
                case _e_pkhand.CX_PKHAND_FULLHOUSE:
                    txt = "Full House";
                    break;
                case _e_pkhand.CX_PKHAND_FLUSH:
                    txt = "Flush";
                    break;
                case _e_pkhand.CX_PKHAND_STRAIGHT:
                    txt = "Straight";
                    break;
                case _e_pkhand.CX_PKHAND_THREECARD:
                    txt = "Three Of a Kind";
                    break;
                case _e_pkhand.CX_PKHAND_TWOPAIR:
                    txt = "Two Pair";
                    break;
                case _e_pkhand.CX_PKHAND_ONEPAIR:
                    txt = "One Pair";
                    break;
                case _e_pkhand.CX_PKHAND_NONE:
                    txt = "High Card";
                    break;
            }

            return txt;
        }

        /// <summary>
        /// Sorts ascending by equity, then labels each entry. If all equities are equal, everyone
        /// gets Tie. If several share the maximum, those get Tie and the rest Loss. A single
        /// maximum gets Win and the rest Loss. Example: 70, 30, 70 sorts to 30, 70, 70 and becomes
        /// Loss, Tie, Tie. Lists with fewer than two entries are left unsorted with their types
        /// unchanged.
        /// </summary>
        public static void SortEquity(ref List<PlayerEquity> list_)
        {
            if (list_.Count < 2)
                return;

            list_.Sort((x, y) => x._equity.CompareTo(y._equity));

            // Found by a scan, although after the sort it equals the last entry.
            ushort maxEquity = 0;
            for (int i = 0; i< list_.Count;i++)
            {
                if (list_[i]._equity > maxEquity)
                    maxEquity = list_[i]._equity;
            }

            // After the ascending sort, equal first and last values mean every equity is the same.
            if (list_[0]._equity == list_[list_.Count-1]._equity)
            {
                foreach (var player in list_)
                {
                    player._type = EEquityType.Tie;
                }
            }
            else
            {
                int count = 0;
                for (int i = 0; i < list_.Count; i++)
                {
                    if (list_[i]._equity == maxEquity)
                    {
                        count++;
                    }
                }

                if (count > 1)
                {
                    for (int i = 0; i < list_.Count; i++)
                    {
                        if (list_[i]._equity == maxEquity)
                        {
                            list_[i]._type = EEquityType.Tie;
                        }
                        else
                        {
                            list_[i]._type = EEquityType.Loss;
                        }
                    }
                    return;
                }

                for (int i = 0; i< list_.Count;i++)
                {
                    if (list_[i]._equity == maxEquity)
                    {
                        list_[i]._type = EEquityType.Win;
                    }
                    else
                    {
                        list_[i]._type = EEquityType.Loss;
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when no TableInfo matches the key or when its GameTable fails the truth
        /// test.
        /// </summary>
        public static TablePopupController GetTablePopupControllerByGCKey(long gcKey_)
        {
            TableInfo gameTableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(gcKey_);
            if (gameTableInfo == null)
            {
                return null;
            }
            GameTable table = gameTableInfo.GetGameTable();
            if (table)
            {
                return table.GetTablePopupController();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Same lookup as by key, but by slot index.
        /// </summary>
        public static TablePopupController GetTablePopupController(int gc_index_)
        {
            TableInfo gameTableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfo(gc_index_);
            if (gameTableInfo != null)
            {
                GameTable table = gameTableInfo.GetGameTable();
                if (table)
                {
                    return table.GetTablePopupController();
                }
                return null;
            }
           
            return null;
        }
    }
}
