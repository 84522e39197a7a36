/*
 * Declares numeric packet ids and, for each id, a message class that converts between in-memory
 * fields and a byte stream. Every message class derives from pk_encoder. Its constructor records
 * the packet kind and passes the matching id to set(). ReadContent walks a byte array through a
 * shared by-ref index, and WriteContent appends the same fields in the same order to an ArrayList.
 * is_same compares two instances, stopping at the first differing field. Nested classes are list
 * elements or sub-records that the outer message reads and writes inline at their place in its
 * field sequence, so outer and inner layouts form one continuous stream.
 */
using RALVEREL;
using System.Collections;
using System.Collections.Generic;
using hs_network;

namespace RALVEREL {
    /// <summary>
    /// Holds the id table as static fields and nests every message class, so callers reach a
    /// message as gcs_co.P_Name and its id as gcs_co.Name. Each message constructor below passes
    /// the like-named static id to set(), so renaming one side without the other breaks that
    /// pairing.
    /// </summary>
    public class gcs_co
    {
        /// <summary>
        /// Every id is built by Macro.PTYPE_DECLARE with the same first argument, 21, and a
        /// distinct second argument. The second arguments fall into numeric blocks: 11xx and 12xx
        /// for table and card snapshots, 13xx for blinds and ante, 14xx for selection, 15xx for
        /// show, and 19xx onward for results, seat markers and the later features. Being static
        /// field initialisers, all ids are assigned before the first access to gcs_co, so they are
        /// set before any constructor calls set() with them.
        /// </summary>
        public static uint Option_INFO = Macro.PTYPE_DECLARE(21, 1101);

        /// <summary>
        /// The table snapshot id sits beside the option id in the 11xx block. Its message bundles
        /// the board, pot and seat records that several smaller messages below also send on their
        /// own.
        /// </summary>
        public static uint Table_Data_INFO = Macro.PTYPE_DECLARE(21, 1111);
        public static uint PCard_INFO = Macro.PTYPE_DECLARE(21, 1201);
        public static uint BCard_INFO = Macro.PTYPE_DECLARE(21, 1211);
        public static uint CardHand_INFO = Macro.PTYPE_DECLARE(21, 1221);
        public static uint ChipTable_INFO = Macro.PTYPE_DECLARE(21, 1231);

        /// <summary>
        /// The blind exchange uses four ids with consecutive second arguments 1301 to 1304, in the
        /// order CMD, REQ, RES, INFO. P_Blind_CMD, P_Blind_REQ, P_Blind_RES and P_Blind_INFO bind
        /// to them in that order.
        /// </summary>
        public static uint Blind_CMD = Macro.PTYPE_DECLARE(21, 1301);
        public static uint Blind_REQ = Macro.PTYPE_DECLARE(21, 1302);
        public static uint Blind_RES = Macro.PTYPE_DECLARE(21, 1303);
 
        public static uint Blind_INFO = Macro.PTYPE_DECLARE(21, 1304);
 
        public static uint Ante_INFO = Macro.PTYPE_DECLARE(21, 1311);
       
        public static uint Wait_for_BB_INFO = Macro.PTYPE_DECLARE(21, 1321);

        /// <summary>
        /// In the selection block the RES id is 1421. That places it numerically after the two
        /// reserve ids rather than next to REQ at 1402, so REQ and RES ids here are not adjacent
        /// numbers.
        /// </summary>
        public static uint Select_CMD = Macro.PTYPE_DECLARE(21, 1401);
        public static uint Select_REQ = Macro.PTYPE_DECLARE(21, 1402);
        public static uint Select_RES = Macro.PTYPE_DECLARE(21, 1421);
        public static uint Select_INFO = Macro.PTYPE_DECLARE(21, 1403);
        public static uint Select_Reserve_INFO = Macro.PTYPE_DECLARE(21, 1411);
        public static uint Select_Reserve_Save_INFO = Macro.PTYPE_DECLARE(21, 1413);

        public static uint Show_INFO = Macro.PTYPE_DECLARE(21, 1501);
        /// <summary>
        /// Show_PCard_Open_CMD takes 1514, numerically after its REQ, RES and INFO at 1511 to 1513.
        /// Ordering by number therefore does not match the CMD, REQ, RES, INFO order used by the
        /// blind and selection groups.
        /// </summary>
        public static uint Show_PCard_Open_CMD = Macro.PTYPE_DECLARE(21, 1514);
        public static uint Show_PCard_Open_REQ = Macro.PTYPE_DECLARE(21, 1511);
        public static uint Show_PCard_Open_RES = Macro.PTYPE_DECLARE(21, 1512);
        public static uint Show_PCard_Open_INFO = Macro.PTYPE_DECLARE(21, 1513);
        public static uint Show_Rabbit_Card_CMD = Macro.PTYPE_DECLARE(21, 1522);
        public static uint Show_Rabbit_Card_REQ = Macro.PTYPE_DECLARE(21, 1523);
        public static uint Show_Rabbit_Card_RES = Macro.PTYPE_DECLARE(21, 1524);

        public static uint Result_INFO = Macro.PTYPE_DECLARE(21, 1901);

        public static uint RIT_Result_INFO = Macro.PTYPE_DECLARE(21, 1911);

        public static uint Table_State_INFO = Macro.PTYPE_DECLARE(21, 2001);
        public static uint Dealer_Seat_INFO = Macro.PTYPE_DECLARE(21, 2011);
        public static uint Blind_Seat_INFO = Macro.PTYPE_DECLARE(21, 2031);
        public static uint DeadBlind_Seat_INFO = Macro.PTYPE_DECLARE(21, 2041);

        public static uint PCard_Show_INFO = Macro.PTYPE_DECLARE(21, 2111);
        public static uint Win_Prob_INFO = Macro.PTYPE_DECLARE(21, 2121);

        /// <summary>
        /// The propose group and the confirm group each run CMD, REQ, RES, INFO in consecutive
        /// ascending numbers: 2211 to 2214 and 2221 to 2224.
        /// </summary>
        public static uint RIT_PROPOSE_CMD = Macro.PTYPE_DECLARE(21, 2211);
        public static uint RIT_PROPOSE_REQ = Macro.PTYPE_DECLARE(21, 2212);
        public static uint RIT_PROPOSE_RES = Macro.PTYPE_DECLARE(21, 2213);
        public static uint RIT_PROPOSE_INFO = Macro.PTYPE_DECLARE(21, 2214);

        public static uint RIT_CONFIRM_CMD = Macro.PTYPE_DECLARE(21, 2221);
        public static uint RIT_CONFIRM_REQ = Macro.PTYPE_DECLARE(21, 2222);
        public static uint RIT_CONFIRM_RES = Macro.PTYPE_DECLARE(21, 2223);
        public static uint RIT_CONFIRM_INFO = Macro.PTYPE_DECLARE(21, 2224);

        /// <summary>
        /// The add-time purchase is a plain REQ/RES pair with no CMD or INFO id. Its REQ carries
        /// one chip-like amount, and its RES reports the decrease and the counts.
        /// </summary>
        public static uint RIT_Buy_Add_Time_REQ = Macro.PTYPE_DECLARE(21, 2231);
        public static uint RIT_Buy_Add_Time_RES = Macro.PTYPE_DECLARE(21, 2232);

        /// <summary>
        /// AII_Propose_CMD (2301) and AII_Propose_CMD_INFO (2302) are separate ids bound to
        /// separate classes with different layouts. A message tagged with one cannot be decoded
        /// with the other's class.
        /// </summary>
        public static uint AII_Propose_CMD = Macro.PTYPE_DECLARE(21, 2301);
        public static uint AII_Propose_CMD_INFO = Macro.PTYPE_DECLARE(21, 2302);
        public static uint AII_Propose_REQ = Macro.PTYPE_DECLARE(21, 2311);
        public static uint AII_Propose_RES = Macro.PTYPE_DECLARE(21, 2312);
        public static uint AII_Propose_INFO = Macro.PTYPE_DECLARE(21, 2313);
        public static uint AII_Propose_Mandatory_INFO = Macro.PTYPE_DECLARE(21, 2314);
        
        public static uint AII_Payout_INFO = Macro.PTYPE_DECLARE(21, 2321);

        /// <summary>
        /// The call-time group has REQ, RES and INFO ids but no CMD. Its per-seat timer data
        /// travels under the separate Call_Time_Data_INFO id.
        /// </summary>
        public static uint Call_Time_Start_REQ = Macro.PTYPE_DECLARE(21, 2401);
        public static uint Call_Time_Start_RES = Macro.PTYPE_DECLARE(21, 2402);
        public static uint Call_Time_Start_INFO = Macro.PTYPE_DECLARE(21, 2403);

        public static uint Call_Time_Data_INFO = Macro.PTYPE_DECLARE(21, 2411);
 
        /// <summary>
        /// The time-bank ids come as two pairs: a select REQ/RES and a start CMD/INFO. Both the
        /// select REQ and the start CMD have an empty body.
        /// </summary>
        public static uint Time_Bank_Select_REQ = Macro.PTYPE_DECLARE(21, 2421);
        public static uint Time_Bank_Select_RES = Macro.PTYPE_DECLARE(21, 2422);

        public static uint Time_Bank_Start_CMD = Macro.PTYPE_DECLARE(21, 2431);
        public static uint Time_Bank_Start_INFO = Macro.PTYPE_DECLARE(21, 2432);

        /// <summary>
        /// The squeeze start and end are both CMD ids. The end command carries only a single
        /// placeholder byte.
        /// </summary>
        public static uint Card_Squeeze_Start_CMD = Macro.PTYPE_DECLARE(21, 2441);
        public static uint Card_Squeeze_End_CMD = Macro.PTYPE_DECLARE(21, 2451);

        /// <summary>
        /// Carries the table option values. Each enum field is cast to the width its annotation
        /// names when written and read back as the enum through the generic read calls. An enum
        /// value that does not fit that width is cut down by the explicit cast in WriteContent and
        /// so would not round-trip.
        /// </summary>
        public class P_Option_INFO : pk_encoder
        {
            public tour._e_tour_type tour_type;/* BYTE */
            /// <summary>
            /// Written with write_ushort after a cast to ushort, so only enum values from 0 to
            /// 65535 survive the round trip unchanged.
            /// </summary>
            public _e_si_no si_no;/* SHORT */
            public _e_game_limit gameLimitTy;/* BYTE */
            public _e_game_option gameOptionTy;/* BYTE */
            /// <summary>
            /// Chip amounts are signed 64-bit values. Going by the LONGLONG annotations, the five
            /// amounts take 5 × 8 = 40 bytes. Added to the 1 + 2 + 1 + 1 bytes of type fields
            /// before them, the body comes to 45 bytes.
            /// </summary>
            public long SBlindChip;/* LONGLONG */
            public long BBlindChip;/* LONGLONG */
            public long AnteChip;/* LONGLONG */
            public long buyinMinChip;/* LONGLONG */
            public long buyinMaxChip;/* LONGLONG */

            /// <summary>
            /// Fixes the packet kind as res and the id as Option_INFO. Nothing below changes either
            /// one, so an instance always encodes as this message.
            /// </summary>
            public P_Option_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Option_INFO);
            }

            /// <summary>
            /// Reads the nine fields in declaration order, each read_* call advancing idx_ past
            /// what it consumed. The first failing read returns false at once, and the fields after
            /// it keep their previous values. By the annotated widths, a read starting at idx_ = 0
            /// ends at idx_ = 45.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<tour._e_tour_type>(ref tour_type, buf_, ref idx_)) return false;
                if (!read_ushort<_e_si_no>(ref si_no, buf_, ref idx_)) return false;
                if (!read_byte<_e_game_limit>(ref gameLimitTy, buf_, ref idx_)) return false;
                if (!read_byte<_e_game_option>(ref gameOptionTy, buf_, ref idx_)) return false;
                if (!read_long(ref SBlindChip, buf_, ref idx_)) return false;
                if (!read_long(ref BBlindChip, buf_, ref idx_)) return false;
                if (!read_long(ref AnteChip, buf_, ref idx_)) return false;
                if (!read_long(ref buyinMinChip, buf_, ref idx_)) return false;
                if (!read_long(ref buyinMaxChip, buf_, ref idx_)) return false;
                // After the last field, the index may not be past the buffer end. A buffer longer
                // than the consumed bytes still passes, so bytes after this body are not rejected
                // here. Every ReadContent in this file that reads any field ends with this same
                // check, including those of nested records, where it runs partway through the
                // parent's stream.
                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Appends the same nine fields in the same order and widths that ReadContent expects.
            /// Reordering, adding or resizing a field on one side without the other shifts every
            /// later field for the reader. A failing write returns false at once, and nothing the
            /// earlier calls added to buffer is removed here.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)tour_type)) return false;
                if (!write_ushort(buffer, (ushort)si_no)) return false;
                if (!write_byte(buffer, (byte)gameLimitTy)) return false;
                if (!write_byte(buffer, (byte)gameOptionTy)) return false;
                if (!write_long(buffer, SBlindChip)) return false;
                if (!write_long(buffer, BBlindChip)) return false;
                if (!write_long(buffer, AnteChip)) return false;
                if (!write_long(buffer, buyinMinChip)) return false;
                if (!write_long(buffer, buyinMaxChip)) return false;
                return true;
            }
            /// <summary>
            /// Returns false for a null argument or at the first field that differs. Here it
            /// returns true only when each of the nine fields matches.
            /// </summary>
            public bool is_same(ref gcs_co.P_Option_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_type != rh_.tour_type) return false;
                if (si_no != rh_.si_no) return false;
                if (gameLimitTy != rh_.gameLimitTy) return false;
                if (gameOptionTy != rh_.gameOptionTy) return false;
                if (SBlindChip != rh_.SBlindChip) return false;
                if (BBlindChip != rh_.BBlindChip) return false;
                if (AnteChip != rh_.AnteChip) return false;
                if (buyinMinChip != rh_.buyinMinChip) return false;
                if (buyinMaxChip != rh_.buyinMaxChip) return false;
                return true;
            }
        }

        /// <summary>
        /// A full table snapshot: scalar table fields, then turn timing, the board card list, the
        /// pot, the receiver's own seat record and the list of seat records, then trailing flags
        /// and a remaining time. Nested records are read in place by their own ReadContent with the
        /// same idx_. The offset of every later field therefore depends on how many bytes each
        /// nested record and list consumed.
        /// </summary>
        public class P_Table_Data_INFO : pk_encoder
        {
            public long stageNo;/* LONGLONG */

            /// <summary>
            /// The same four-byte table state value appears on its own in P_Table_State_INFO and in
            /// P_Select_REQ. It is kept here as a raw uint with no enum type.
            /// </summary>
            public uint tableState;/* UINT */
            /// <summary>
            /// Seat indices are signed single bytes handled by read_sbyte and write_sbyte. Values
            /// range from -128 to 127, and a negative value survives the round trip unchanged.
            /// </summary>
            public sbyte dealerSeatIdx;/* BYTE */
            public sbyte sblindSeatIdx;/* BYTE */
            public sbyte bblindSeatIdx;/* BYTE */

            /// <summary>
            /// The constructor allocates this and the other gcs sub-records, and ReadContent fills
            /// them in place. If one is set to null, the next ReadContent or WriteContent call on
            /// it throws before anything after it is processed.
            /// </summary>
            public gcs.P_Turn_Time_Data rTTD;

            public List<gcs.P_BCard> bcard_list;

            public gcs.P_TablePot rPot;

            /// <summary>
            /// A single fixed record read once, unlike seatDataList, which read_list decodes into
            /// SEAT_DATA entries.
            /// </summary>
            public SELF_SEAT_DATA self_seat;

            public List<SEAT_DATA> seatDataList;


            /// <summary>
            /// These fields follow the seat list on the wire. If any seat entry is sized
            /// differently by sender and reader, every one of them is misread.
            /// </summary>
            public bool club_isStarted;
            public int club_remainTime;


            public bool is_all_allin;

            public bool time_bank_yn;

            public bool is_bomb_pot_active_hand;

            /// <summary>
            /// Allocates every nested record and list, so ReadContent and WriteContent can call
            /// into them directly. The lists start empty, so writing a freshly built instance emits
            /// empty board and seat lists.
            /// </summary>
            public P_Table_Data_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Table_Data_INFO);

                rTTD = new gcs.P_Turn_Time_Data();
                bcard_list = new List<gcs.P_BCard>();
                rPot = new gcs.P_TablePot();
                self_seat = new SELF_SEAT_DATA();
                seatDataList = new List<SEAT_DATA>();
            }

            /// <summary>
            /// Reads in a fixed order: stage number, table state, the three seat indices, turn-time
            /// record, board list, pot, own seat, seat list, then the flags and remaining time. By
            /// the annotated widths the scalar head is 8 + 4 + 1 + 1 + 1 = 15 bytes, so rTTD starts
            /// 15 bytes after the starting idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref stageNo, buf_, ref idx_)) return false;
                if (!read_uint<uint>(ref tableState, buf_, ref idx_)) return false;
                if (!read_sbyte(ref dealerSeatIdx, buf_, ref idx_)) return false;
                if (!read_sbyte(ref sblindSeatIdx, buf_, ref idx_)) return false;
                if (!read_sbyte(ref bblindSeatIdx, buf_, ref idx_)) return false;
                if (!rTTD.ReadContent(buf_, ref idx_)) return false;
                if (!read_list(ref bcard_list, buf_, ref idx_)) return false;
                if (!rPot.ReadContent(buf_, ref idx_)) return false;
                if (!self_seat.ReadContent(buf_, ref idx_)) return false;
                if (!read_list(ref seatDataList, buf_, ref idx_)) return false;
                if (!read_bool(ref club_isStarted, buf_, ref idx_)) return false;
                if (!read_int<int>(ref club_remainTime, buf_, ref idx_)) return false;
                if (!read_bool(ref is_all_allin, buf_, ref idx_)) return false;

                // These two flags are the last fields on the wire in both ReadContent and
                // WriteContent. Any field appended after them leaves every earlier offset
                // unchanged.
                if (!read_bool(ref time_bank_yn, buf_, ref idx_)) return false;
                if (!read_bool(ref is_bomb_pot_active_hand, buf_, ref idx_)) return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            /// <summary>
            /// Mirrors ReadContent field for field. Nested records append their own bytes through
            /// their WriteContent at the same points where ReadContent hands idx_ to them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, stageNo)) return false;
                if (!write_uint(buffer, tableState)) return false;
                if (!write_sbyte(buffer, dealerSeatIdx)) return false;
                if (!write_sbyte(buffer, sblindSeatIdx)) return false;
                if (!write_sbyte(buffer, bblindSeatIdx)) return false;
                if (!rTTD.WriteContent(buffer)) return false;
                if (!write_list(buffer, bcard_list)) return false;
                if (!rPot.WriteContent(buffer)) return false;
                if (!self_seat.WriteContent(buffer)) return false;
                if (!write_list(buffer, seatDataList)) return false;
                if (!write_bool(buffer, club_isStarted)) return false;
                if (!write_int(buffer, club_remainTime)) return false;
                if (!write_bool(buffer, is_all_allin)) return false;

                if (!write_bool(buffer, time_bank_yn)) return false;
                if (!write_bool(buffer, is_bomb_pot_active_hand)) return false;
                return true;
            }
            /// <summary>
            /// Compares the scalar fields and the nested records rTTD, rPot and self_seat. It
            /// forwards eable_list_ to each nested is_same and returns false at the first mismatch.
            /// </summary>
            public bool is_same(ref gcs_co.P_Table_Data_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (stageNo != rh_.stageNo) return false;
                if (tableState != rh_.tableState) return false;
                if (dealerSeatIdx != rh_.dealerSeatIdx) return false;
                if (sblindSeatIdx != rh_.sblindSeatIdx) return false;
                if (bblindSeatIdx != rh_.bblindSeatIdx) return false;
                if (!rTTD.is_same(ref rh_.rTTD, eable_list_)) return false;
                if (!rPot.is_same(ref rh_.rPot, eable_list_)) return false;
                if (!self_seat.is_same(ref rh_.self_seat, eable_list_)) return false;
                if (club_isStarted != rh_.club_isStarted) return false;
                if (club_remainTime != rh_.club_remainTime) return false;
                if (is_all_allin != rh_.is_all_allin) return false;
                if (time_bank_yn != rh_.time_bank_yn) return false;
                if (is_bomb_pot_active_hand != rh_.is_bomb_pot_active_hand) return false;
                return true;
            }

            /// <summary>
            /// One seat's entry in seatDataList. It is marked pk_struct and never calls set(), so
            /// it has no packet id of its own and is read or written only inside its parent's body.
            /// </summary>
            public class SEAT_DATA : pk_encoder
            {
                public sbyte seatIdx;/* BYTE */
                public bool isParticipate;/* BOOL */
                public uint seatState;/* UINT */

                public long sitout_expire_time;/* LONGLONG */

                public gcs.P_User_Data userData;

                public gcs.P_PCard rPCard;

                public bool show_cards_yn;/* BOOL */
                /// <summary>
                /// Kept as a raw uint, while Show_Data and P_Select_INFO hold their button flags as
                /// _e_select_flag. All of them are four bytes on the wire, so a value can be moved
                /// between them with a cast.
                /// </summary>
                public uint lastBtnFlags;/* UINT */
                public ushort vpip_bps;/* WORD */
                public _e_run_icon_t run_icon;/* BYTE */
                public bool first_straddler;

                public SEAT_DATA()
                {
                    _pk_type = _e_packet_type.pk_struct;

                    userData = new gcs.P_User_Data();
                    rPCard = new gcs.P_PCard();
                }

                /// <summary>
                /// Reads a head of seat index, participation flag, state and expiry time. That is 1
                /// + 1 + 4 + 8 = 14 bytes if the bool takes one byte as its BOOL annotation says.
                /// The user record and card record follow, and their sizes decide where the
                /// trailing flags and icon start.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                    if (!read_bool(ref isParticipate, buf_, ref idx_)) return false;
                    if (!read_uint<uint>(ref seatState, buf_, ref idx_)) return false;
                    if (!read_long(ref sitout_expire_time, buf_, ref idx_)) return false;
                    if (!userData.ReadContent(buf_, ref idx_)) return false;
                    if (!rPCard.ReadContent(buf_, ref idx_)) return false;
                    if (!read_bool(ref show_cards_yn, buf_, ref idx_)) return false;
                    if (!read_uint<uint>(ref lastBtnFlags, buf_, ref idx_)) return false;
                    if (!read_ushort(ref vpip_bps, buf_, ref idx_)) return false;
                    if (!read_byte<_e_run_icon_t>(ref run_icon, buf_, ref idx_)) return false;
                    if (!read_bool(ref first_straddler, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                /// <summary>
                /// Writes the eleven values in the same order ReadContent reads them. userData and
                /// rPCard write their own bytes between the expiry time and the show flag.
                /// </summary>
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) return false;
                    if (!write_bool(buffer, isParticipate)) return false;
                    if (!write_uint(buffer, seatState)) return false;
                    if (!write_long(buffer, sitout_expire_time)) return false;
                    if (!userData.WriteContent(buffer)) return false;
                    if (!rPCard.WriteContent(buffer)) return false;
                    if (!write_bool(buffer, show_cards_yn)) return false;
                    if (!write_uint(buffer, lastBtnFlags)) return false;
                    if (!write_ushort(buffer, vpip_bps)) return false;
                    if (!write_byte(buffer, (byte)run_icon)) return false;
                    if (!write_bool(buffer, first_straddler)) return false;
                    return true;
                }
                /// <summary>
                /// Compares the scalar fields and forwards eable_list_ to the nested user and card
                /// comparisons, returning false at the first mismatch.
                /// </summary>
                public bool is_same(ref gcs_co.P_Table_Data_INFO.SEAT_DATA rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (seatIdx != rh_.seatIdx) return false;
                    if (isParticipate != rh_.isParticipate) return false;
                    if (seatState != rh_.seatState) return false;
                    if (sitout_expire_time != rh_.sitout_expire_time) return false;
                    if (!userData.is_same(ref rh_.userData, eable_list_)) return false;
                    if (!rPCard.is_same(ref rh_.rPCard, eable_list_)) return false;
                    if (show_cards_yn != rh_.show_cards_yn) return false;
                    if (lastBtnFlags != rh_.lastBtnFlags) return false;
                    if (vpip_bps != rh_.vpip_bps) return false;
                    if (run_icon != rh_.run_icon) return false;
                    if (first_straddler != rh_.first_straddler) return false;
                    return true;
                }
            }

            /// <summary>
            /// The receiver's own seat details: a four-byte count followed by a one-byte icon, 5
            /// bytes by annotation. It is marked pk_struct and is read as one fixed record inside
            /// P_Table_Data_INFO.
            /// </summary>
            public class SELF_SEAT_DATA : pk_encoder
            {
                public int join_hand_cnt;/* INT */

                public _e_run_icon_t run_icon;/* BYTE */

                public SELF_SEAT_DATA()
                {
                    _pk_type = _e_packet_type.pk_struct;
                }

                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_int<int>(ref join_hand_cnt, buf_, ref idx_)) return false;
                    if (!read_byte<_e_run_icon_t>(ref run_icon, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_int(buffer, join_hand_cnt)) return false;
                    if (!write_byte(buffer, (byte)run_icon)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_Table_Data_INFO.SELF_SEAT_DATA rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (join_hand_cnt != rh_.join_hand_cnt) return false;
                    if (run_icon != rh_.run_icon) return false;
                    return true;
                }
            }
        }

        /// <summary>
        /// The whole body is one list, read by read_list into SEAT_PCARD entries. Each entry is a
        /// seat index followed by a gcs.P_PCard record.
        /// </summary>
        public class P_PCard_INFO : pk_encoder
        {
            public List<SEAT_PCARD> seatPCardList;

            public P_PCard_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.PCard_INFO);

                seatPCardList = new List<SEAT_PCARD>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_list(ref seatPCardList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_list(buffer, seatPCardList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_PCard_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                return true;
            }

            /// <summary>
            /// A list element of P_PCard_INFO. It is marked pk_struct and calls no set(), so it
            /// exists only inside its parent's list.
            /// </summary>
            public class SEAT_PCARD : pk_encoder
            {
                public sbyte seatIdx;/* BYTE */

                public gcs.P_PCard rPCards;

                public SEAT_PCARD()
                {
                    _pk_type = _e_packet_type.pk_struct;

                    rPCards = new gcs.P_PCard();
                }

                /// <summary>
                /// Reads one byte of seat index and then hands idx_ to the card record, whose own
                /// size decides where the next list entry begins.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                    if (!rPCards.ReadContent(buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) return false;
                    if (!rPCards.WriteContent(buffer)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_PCard_INFO.SEAT_PCARD rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (seatIdx != rh_.seatIdx) return false;
                    if (!rPCards.is_same(ref rh_.rPCards, eable_list_)) return false;
                    return true;
                }
            }
        }

        /// <summary>
        /// Layout is a one-byte handCnt, then a list of board records and a list of win-probability
        /// entries, each decoded by read_list. The count and the two list lengths travel as
        /// separate values on the wire.
        /// </summary>
        public class P_BCard_INFO : pk_encoder
        {
            public byte handCnt;/* BYTE */

            public List<gcs.P_BCard> boardList;

            public List<gcs.Win_Prob_Seat_Data> winProbList;

            public P_BCard_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.BCard_INFO);

                boardList = new List<gcs.P_BCard>();
                winProbList = new List<gcs.Win_Prob_Seat_Data>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref handCnt, buf_, ref idx_)) return false;
                if (!read_list(ref boardList, buf_, ref idx_)) return false;
                if (!read_list(ref winProbList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, handCnt)) return false;
                if (!write_list(buffer, boardList)) return false;
                if (!write_list(buffer, winProbList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_BCard_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (handCnt != rh_.handCnt) return false;
                return true;
            }
        }

        /// <summary>
        /// A one-byte handCnt followed by one list of gcs.P_Round_Card_Hand records. It follows the
        /// same count-then-list pattern as P_BCard_INFO but carries a single list.
        /// </summary>
        public class P_CardHand_INFO : pk_encoder
        {
            public byte handCnt;/* BYTE */

            public List<gcs.P_Round_Card_Hand> roundCardHands;

            public P_CardHand_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.CardHand_INFO);

                roundCardHands = new List<gcs.P_Round_Card_Hand>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref handCnt, buf_, ref idx_)) return false;
                if (!read_list(ref roundCardHands, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, handCnt)) return false;
                if (!write_list(buffer, roundCardHands)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_CardHand_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (handCnt != rh_.handCnt) return false;
                return true;
            }
        }

        /// <summary>
        /// Sends the pot record followed by a list of ReturnData entries. The pot comes first, so
        /// its size fixes where the list starts.
        /// </summary>
        public class P_ChipTable_INFO : pk_encoder
        {
            public gcs.P_TablePot rPot;

            public List<ReturnData> returnDataList;

            public P_ChipTable_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.ChipTable_INFO);

                rPot = new gcs.P_TablePot();
                returnDataList = new List<ReturnData>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!rPot.ReadContent(buf_, ref idx_)) return false;
                if (!read_list(ref returnDataList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!rPot.WriteContent(buffer)) return false;
                if (!write_list(buffer, returnDataList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_ChipTable_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (!rPot.is_same(ref rh_.rPot, eable_list_)) return false;
                return true;
            }

            /// <summary>
            /// One returned-chip entry: an amount, a seat index and the seat's chip total, 8 + 1 +
            /// 8 = 17 bytes by annotation.
            /// </summary>
            public class ReturnData : pk_encoder
            {
                public long returnChip;/* LONGLONG */
                public sbyte returnSeatIdx;/* BYTE */
                public long returnSeatUserChip;/* LONGLONG */

                public ReturnData()
                {
                    _pk_type = _e_packet_type.pk_struct;
                }

                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_long(ref returnChip, buf_, ref idx_)) return false;
                    if (!read_sbyte(ref returnSeatIdx, buf_, ref idx_)) return false;
                    if (!read_long(ref returnSeatUserChip, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_long(buffer, returnChip)) return false;
                    if (!write_sbyte(buffer, returnSeatIdx)) return false;
                    if (!write_long(buffer, returnSeatUserChip)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_ChipTable_INFO.ReturnData rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (returnChip != rh_.returnChip) return false;
                    if (returnSeatIdx != rh_.returnSeatIdx) return false;
                    if (returnSeatUserChip != rh_.returnSeatUserChip) return false;
                    return true;
                }
            }
        }

        /// <summary>
        /// Like every CMD class in this file, it is marked pk_struct rather than req or res while
        /// still taking its id through set(). Its layout is the chip total, the gcs.P_Blind record,
        /// a four-byte round number, then three time-bank fields.
        /// </summary>
        public class P_Blind_CMD : pk_encoder
        {
            public long userChip;/* LONGLONG */

            public gcs.P_Blind rBlind;

            public int round_no;

            public bool time_bank_mode;
            /// <summary>
            /// An enum from gcd written as a single byte after a cast. Only enum values from 0 to
            /// 255 round-trip.
            /// </summary>
            public gcd._e_time_bank_state time_bank_state;
            /// <summary>
            /// One unsigned byte, so the remaining time it carries ranges from 0 to 255.
            /// </summary>
            public byte time_bank_remain_time;

            public P_Blind_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.Blind_CMD);

                rBlind = new gcs.P_Blind();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref userChip, buf_, ref idx_)) return false;
                if (!rBlind.ReadContent(buf_, ref idx_)) return false;
                if (!read_int<int>(ref round_no, buf_, ref idx_)) return false;
                if (!read_bool(ref time_bank_mode, buf_, ref idx_)) return false;
                if (!read_byte<gcd._e_time_bank_state>(ref time_bank_state, buf_, ref idx_)) return false;
                if (!read_byte<byte>(ref time_bank_remain_time, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, userChip)) return false;
                if (!rBlind.WriteContent(buffer)) return false;
                if (!write_int(buffer, round_no)) return false;
                if (!write_bool(buffer, time_bank_mode)) return false;
                if (!write_byte(buffer, (byte)time_bank_state)) return false;
                if (!write_byte(buffer, time_bank_remain_time)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Blind_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (userChip != rh_.userChip) return false;
                if (!rBlind.is_same(ref rh_.rBlind, eable_list_)) return false;
                if (round_no != rh_.round_no) return false;
                if (time_bank_mode != rh_.time_bank_mode) return false;
                if (time_bank_state != rh_.time_bank_state) return false;
                if (time_bank_remain_time != rh_.time_bank_remain_time) return false;
                return true;
            }
        }

        /// <summary>
        /// Shares the gcs.P_Blind record with the CMD and INFO messages. Compared with P_Blind_CMD,
        /// the request leads with a one-byte bet action instead of the chip total and ends after
        /// time_bank_mode, with no time-bank state or remaining time.
        /// </summary>
        public class P_Blind_REQ : pk_encoder
        {
            public _e_bet_action betActionTy;/* BYTE */

            public gcs.P_Blind rBlind;

            public int round_no;

            public bool time_bank_mode;

            public P_Blind_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.Blind_REQ);

                rBlind = new gcs.P_Blind();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<_e_bet_action>(ref betActionTy, buf_, ref idx_)) return false;
                if (!rBlind.ReadContent(buf_, ref idx_)) return false;
                if (!read_int<int>(ref round_no, buf_, ref idx_)) return false;
                if (!read_bool(ref time_bank_mode, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)betActionTy)) return false;
                if (!rBlind.WriteContent(buffer)) return false;
                if (!write_int(buffer, round_no)) return false;
                if (!write_bool(buffer, time_bank_mode)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Blind_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (betActionTy != rh_.betActionTy) return false;
                if (!rBlind.is_same(ref rh_.rBlind, eable_list_)) return false;
                if (round_no != rh_.round_no) return false;
                if (time_bank_mode != rh_.time_bank_mode) return false;
                return true;
            }
        }

        /// <summary>
        /// Every RES class in this file starts its body with err_cd: an enum from gs carried as
        /// four bytes, read by read_int and written after a cast to int. This one has nothing after
        /// it.
        /// </summary>
        public class P_Blind_RES : pk_encoder
        {
            public gs._e_err_t err_cd;/* INT */

            public P_Blind_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Blind_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Blind_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                return true;
            }
        }

        /// <summary>
        /// Leads with seat index, chip total and current pot, 1 + 8 + 8 = 17 bytes by annotation,
        /// before the blind record. The CMD instead puts the chip total first and has no seat or
        /// pot.
        /// </summary>
        public class P_Blind_INFO : pk_encoder
        {
            public sbyte seatIdx;/* BYTE */
            public long userChip;/* LONGLONG */

            public long curTotalPot;/* LONGLONG */

            public gcs.P_Blind rBlind;

            public P_Blind_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Blind_INFO);

                rBlind = new gcs.P_Blind();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (!read_long(ref userChip, buf_, ref idx_)) return false;
                if (!read_long(ref curTotalPot, buf_, ref idx_)) return false;
                if (!rBlind.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) return false;
                if (!write_long(buffer, userChip)) return false;
                if (!write_long(buffer, curTotalPot)) return false;
                if (!rBlind.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Blind_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seatIdx != rh_.seatIdx) return false;
                if (userChip != rh_.userChip) return false;
                if (curTotalPot != rh_.curTotalPot) return false;
                if (!rBlind.is_same(ref rh_.rBlind, eable_list_)) return false;
                return true;
            }
        }

        /// <summary>
        /// The bomb-pot flag comes before the seat list, so a reader gets the flag even when the
        /// list that follows is empty.
        /// </summary>
        public class P_Ante_INFO : pk_encoder
        {
            public bool is_bomb_pot_active_hand;

            public List<gcs.P_AnteSeatData> seatDataList;

            public P_Ante_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Ante_INFO);

                seatDataList = new List<gcs.P_AnteSeatData>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref is_bomb_pot_active_hand, buf_, ref idx_)) return false;
                if (!read_list(ref seatDataList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, is_bomb_pot_active_hand)) return false;
                if (!write_list(buffer, seatDataList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Ante_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (is_bomb_pot_active_hand != rh_.is_bomb_pot_active_hand) return false;
                return true;
            }
        }

        /// <summary>
        /// A two-byte body of two bools, read and written in the order btn_show then wait_for_bb.
        /// </summary>
        public class P_Wait_for_BB_INFO : pk_encoder
        {
            public bool btn_show;/* BOOL */
            public bool wait_for_bb;/* BOOL */
            public P_Wait_for_BB_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Wait_for_BB_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref btn_show, buf_, ref idx_)) return false;
                if (!read_bool(ref wait_for_bb, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, btn_show)) return false;
                if (!write_bool(buffer, wait_for_bb)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Wait_for_BB_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (btn_show != rh_.btn_show) return false;
                if (wait_for_bb != rh_.wait_for_bb) return false;
                return true;
            }
        }

        /// <summary>
        /// Body is a seat index, six chip amounts, a flag, the gcs.P_Select record, then a refresh
        /// flag and three time-bank fields. By annotation the head before rSelect is 1 + 6 × 8 + 1
        /// = 50 bytes.
        /// </summary>
        public class P_Select_CMD : pk_encoder
        {
            public sbyte seatIdx;/* BYTE */
            public long userChip;/* LONGLONG */

            public long betPotChip;/* LONGLONG */
            /// <summary>
            /// Sent as its own value next to betPotChip. Nothing in this class derives one from the
            /// other, so each must be set before writing.
            /// </summary>
            public long halfBetPotChip;/* LONGLONG */

            public long topStakes;/* LONGLONG */
            public long curBets;/* LONGLONG */
            public long curTotalPot;/* LONGLONG */
            public bool is_raise_of_preflop;/* BOOL */

            public gcs.P_Select rSelect;

            public bool is_app_refresh;

            public bool time_bank_show_now;
            public bool time_bank_must_use;
            /// <summary>
            /// One unsigned byte, 0 to 255. P_Select_REQ carries its time-bank use time as a
            /// two-byte ushort, so the two fields do not share a width.
            /// </summary>
            public byte time_bank_remain_time;

            public P_Select_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.Select_CMD);

                rSelect = new gcs.P_Select();
            }

            /// <summary>
            /// The refresh flag and the three time-bank fields are read only after rSelect has
            /// consumed its bytes. A change in the P_Select layout moves all four of them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (!read_long(ref userChip, buf_, ref idx_)) return false;
                if (!read_long(ref betPotChip, buf_, ref idx_)) return false;
                if (!read_long(ref halfBetPotChip, buf_, ref idx_)) return false;
                if (!read_long(ref topStakes, buf_, ref idx_)) return false;
                if (!read_long(ref curBets, buf_, ref idx_)) return false;
                if (!read_long(ref curTotalPot, buf_, ref idx_)) return false;
                if (!read_bool(ref is_raise_of_preflop, buf_, ref idx_)) return false;
                if (!rSelect.ReadContent(buf_, ref idx_)) return false;

                if (!read_bool(ref is_app_refresh, buf_, ref idx_)) return false;

                if (!read_bool(ref time_bank_show_now, buf_, ref idx_)) return false;
                if (!read_bool(ref time_bank_must_use, buf_, ref idx_)) return false;
                if (!read_byte<byte>(ref time_bank_remain_time, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) return false;
                if (!write_long(buffer, userChip)) return false;
                if (!write_long(buffer, betPotChip)) return false;
                if (!write_long(buffer, halfBetPotChip)) return false;
                if (!write_long(buffer, topStakes)) return false;
                if (!write_long(buffer, curBets)) return false;
                if (!write_long(buffer, curTotalPot)) return false;
                if (!write_bool(buffer, is_raise_of_preflop)) return false;
                if (!rSelect.WriteContent(buffer)) return false;

                if (!write_bool(buffer, is_app_refresh)) return false;

                if (!write_bool(buffer, time_bank_show_now)) return false;
                if (!write_bool(buffer, time_bank_must_use)) return false;
                if (!write_byte(buffer, time_bank_remain_time)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Select_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seatIdx != rh_.seatIdx) return false;
                if (userChip != rh_.userChip) return false;
                if (betPotChip != rh_.betPotChip) return false;
                if (halfBetPotChip != rh_.halfBetPotChip) return false;
                if (topStakes != rh_.topStakes) return false;
                if (curBets != rh_.curBets) return false;
                if (curTotalPot != rh_.curTotalPot) return false;
                if (is_raise_of_preflop != rh_.is_raise_of_preflop) return false;
                if (!rSelect.is_same(ref rh_.rSelect, eable_list_)) return false;
                if (is_app_refresh != rh_.is_app_refresh) return false;

                if (time_bank_show_now != rh_.time_bank_show_now) return false;
                if (time_bank_must_use != rh_.time_bank_must_use) return false;
                if (time_bank_remain_time != rh_.time_bank_remain_time) return false;
                return true;
            }
        }

        /// <summary>
        /// Body is 4 + 1 + 4 + 8 + 2 = 19 bytes by annotation: table state, bet action, button
        /// flags, bet amount, then the two-byte time-bank use time.
        /// </summary>
        public class P_Select_REQ : pk_encoder
        {
            public uint tableState;/* UINT */
            public _e_bet_action betActionTy;/* BYTE */
            public uint btnFlags;/* UINT */

            public long betChip;/* LONGLONG */

            public ushort time_bank_use_time;


            public P_Select_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.Select_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint<uint>(ref tableState, buf_, ref idx_)) return false;
                if (!read_byte<_e_bet_action>(ref betActionTy, buf_, ref idx_)) return false;
                if (!read_uint<uint>(ref btnFlags, buf_, ref idx_)) return false;
                if (!read_long(ref betChip, buf_, ref idx_)) return false;
                if (!read_ushort(ref time_bank_use_time, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_uint(buffer, tableState)) return false;
                if (!write_byte(buffer, (byte)betActionTy)) return false;
                if (!write_uint(buffer, btnFlags)) return false;
                if (!write_long(buffer, betChip)) return false;
                if (!write_ushort(buffer, time_bank_use_time)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Select_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tableState != rh_.tableState) return false;
                if (betActionTy != rh_.betActionTy) return false;
                if (btnFlags != rh_.btnFlags) return false;
                if (betChip != rh_.betChip) return false;
                if (time_bank_use_time != rh_.time_bank_use_time) return false;
                return true;
            }
        }

        public class P_Select_RES : pk_encoder
        {
            public gs._e_err_t err_cd;/* INT */

            public P_Select_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Select_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Select_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                return true;
            }
        }

        /// <summary>
        /// Unlike the record lists elsewhere, table_chip_list is a list of plain longs handled by
        /// read_longs and write_longs. btnFlags is typed _e_select_flag, while the request above
        /// keeps it as a raw uint.
        /// </summary>
        public class P_Select_INFO : pk_encoder
        {
            public sbyte seatIdx;/* BYTE */
            public long userChip;/* LONGLONG */

            public List<long> table_chip_list;

            public long topStakes;/* LONGLONG */
            public _e_select_flag btnFlags;/* UINT */

            public long betChips;/* LONGLONG */

            public P_Select_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Select_INFO);

                table_chip_list = new List<long>();
            }

            /// <summary>
            /// The seat index and chip total come first, then the list of longs. The top stake, the
            /// four-byte flags and the bet amount come after the list, so their offsets depend on
            /// its length.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (!read_long(ref userChip, buf_, ref idx_)) return false;
                if (!read_longs(ref table_chip_list, buf_, ref idx_)) return false;
                if (!read_long(ref topStakes, buf_, ref idx_)) return false;
                if (!read_uint(ref btnFlags, buf_, ref idx_)) return false;
                if (!read_long(ref betChips, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) return false;
                if (!write_long(buffer, userChip)) return false;
                if (!write_longs(buffer, table_chip_list)) return false;
                if (!write_long(buffer, topStakes)) return false;
                if (!write_uint(buffer, (uint)btnFlags)) return false;
                if (!write_long(buffer, betChips)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Select_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seatIdx != rh_.seatIdx) return false;
                if (userChip != rh_.userChip) return false;
                if (topStakes != rh_.topStakes) return false;
                if (btnFlags != rh_.btnFlags) return false;
                if (betChips != rh_.betChips) return false;
                return true;
            }
        }

        /// <summary>
        /// A four-byte RevBtn_t flag value followed by two one-byte bools, 6 bytes by annotation.
        /// </summary>
        public class P_Select_Reserve_INFO : pk_encoder
        {
            public RevBtn_t revBtnFlags;/* UINT */

            public bool isShow;/* BOOL */
            public bool is_allin;

            public P_Select_Reserve_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Select_Reserve_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint<RevBtn_t>(ref revBtnFlags, buf_, ref idx_)) return false;
                if (!read_bool(ref isShow, buf_, ref idx_)) return false;
                if (!read_bool(ref is_allin, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_uint(buffer, (uint)revBtnFlags)) return false;
                if (!write_bool(buffer, isShow)) return false;
                if (!write_bool(buffer, is_allin)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Select_Reserve_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (revBtnFlags != rh_.revBtnFlags) return false;
                if (isShow != rh_.isShow) return false;
                if (is_allin != rh_.is_allin) return false;
                return true;
            }
        }

        /// <summary>
        /// Carries only the four-byte RevBtn_t value. P_Select_Reserve_INFO uses the same type, so
        /// a value can move between the two unchanged.
        /// </summary>
        public class P_Select_Reserve_Save_INFO : pk_encoder
        {
            public RevBtn_t revBtnFlag;/* UINT */

            public P_Select_Reserve_Save_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Select_Reserve_Save_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint<RevBtn_t>(ref revBtnFlag, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_uint(buffer, (uint)revBtnFlag)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Select_Reserve_Save_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (revBtnFlag != rh_.revBtnFlag) return false;
                return true;
            }
        }

        /// <summary>
        /// The whole body is one list of Show_Data records read by read_list. Each entry carries
        /// its own seat index, so entries need not follow seat order to be matched.
        /// </summary>
        public class P_Show_INFO : pk_encoder
        {
            public List<Show_Data> showDataList;

            public P_Show_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Show_INFO);

                showDataList = new List<Show_Data>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_list(ref showDataList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_list(buffer, showDataList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Show_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                return true;
            }

            /// <summary>
            /// A list element of P_Show_INFO: seat index, four-byte _e_select_flag flags, then the
            /// card record, 5 bytes before the card by annotation.
            /// </summary>
            public class Show_Data : pk_encoder
            {
                public sbyte seatIdx;/* BYTE */
                public _e_select_flag btnFlags;/* UINT */

                public gcs.P_PCard rPCard;

                public Show_Data()
                {
                    _pk_type = _e_packet_type.pk_struct;

                    rPCard = new gcs.P_PCard();
                }

                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                    if (!read_uint<_e_select_flag>(ref btnFlags, buf_, ref idx_)) return false;
                    if (!rPCard.ReadContent(buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) return false;
                    if (!write_uint(buffer, (uint)btnFlags)) return false;
                    if (!rPCard.WriteContent(buffer)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_Show_INFO.Show_Data rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (seatIdx != rh_.seatIdx) return false;
                    if (btnFlags != rh_.btnFlags) return false;
                    if (!rPCard.is_same(ref rh_.rPCard, eable_list_)) return false;
                    return true;
                }
            }
        }

        /// <summary>
        /// The body is only the card record, so its size is whatever gcs.P_PCard writes. Like the
        /// other CMD classes, it is marked pk_struct.
        /// </summary>
        public class P_Show_PCard_Open_CMD : pk_encoder
        {
            public gcs.P_PCard rPCards;

            public P_Show_PCard_Open_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.Show_PCard_Open_CMD);

                rPCards = new gcs.P_PCard();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!rPCards.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!rPCards.WriteContent(buffer)) return false;
                return true;
            }

            public bool is_same(ref gcs_co.P_Show_PCard_Open_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (!rPCards.is_same(ref rh_.rPCards, eable_list_)) return false;
                return true;
            }
        }

        /// <summary>
        /// A raw four-byte flag followed by the card record. The INFO class below repeats this pair
        /// with a seat index in front.
        /// </summary>
        public class P_Show_PCard_Open_REQ : pk_encoder
        {
            public uint btnFlag;/* UINT */

            public gcs.P_PCard rPCards;

            public P_Show_PCard_Open_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.Show_PCard_Open_REQ);

                rPCards = new gcs.P_PCard();
            }

            /// <summary>
            /// Reads the flag before the card record, so a sender that wrote the cards first would
            /// have its card bytes taken as the flag.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint<uint>(ref btnFlag, buf_, ref idx_)) return false;
                if (!rPCards.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_uint(buffer, btnFlag)) return false;
                if (!rPCards.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Show_PCard_Open_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (btnFlag != rh_.btnFlag) return false;
                if (!rPCards.is_same(ref rh_.rPCards, eable_list_)) return false;
                return true;
            }
        }

        /// <summary>
        /// The reply to the card-open request carries only the four-byte error code.
        /// </summary>
        public class P_Show_PCard_Open_RES : pk_encoder
        {
            public gs._e_err_t err_cd;/* INT */

            public P_Show_PCard_Open_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Show_PCard_Open_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Show_PCard_Open_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                return true;
            }
        }

        /// <summary>
        /// Same flag and card pair as the request, prefixed by a one-byte seat index, so it tells
        /// which seat the cards belong to.
        /// </summary>
        public class P_Show_PCard_Open_INFO : pk_encoder
        {
            public sbyte seatIdx;/* BYTE */

            public uint btnFlag;/* UINT */

            public gcs.P_PCard rPCard;

            public P_Show_PCard_Open_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Show_PCard_Open_INFO);

                rPCard = new gcs.P_PCard();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (!read_uint<uint>(ref btnFlag, buf_, ref idx_)) return false;
                if (!rPCard.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) return false;
                if (!write_uint(buffer, btnFlag)) return false;
                if (!rPCard.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Show_PCard_Open_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seatIdx != rh_.seatIdx) return false;
                if (btnFlag != rh_.btnFlag) return false;
                if (!rPCard.is_same(ref rh_.rPCard, eable_list_)) return false;
                return true;
            }
        }


        public class P_Show_Rabbit_Card_CMD : pk_encoder
        {
            /// <summary>
            /// Unlike the one-byte handCnt fields elsewhere in this file, this one is a two-byte
            /// ushort read with read_ushort.
            /// </summary>
            public ushort handCnt;                      // 쇼다운에 진행된 핸드 수
            public List<gcs.P_RabbitCard> rabbitCardList;   // 쇼다운 이후 오픈되는 라빗 헌팅 카드들

            public P_Show_Rabbit_Card_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.Show_Rabbit_Card_CMD);

                rabbitCardList = new List<gcs.P_RabbitCard>();
            }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_ushort(ref handCnt, buf_, ref idx_)) return false;
                if (!read_list(ref rabbitCardList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_ushort(buffer, handCnt)) return false;
                if (!write_list(buffer, rabbitCardList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Show_Rabbit_Card_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (handCnt != rh_.handCnt) return false;

                return true;
            }
        }

        public class P_Show_Rabbit_Card_REQ : pk_encoder
        {
            public byte nothing;    // 이 프로토콜은 받는 패킷만 있으므로 요청에 대한 데이터가 필요없음 명시적으로 0을 보내기 위해 추가

            public P_Show_Rabbit_Card_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.Show_Rabbit_Card_REQ);

            }
            /// <summary>
            /// Requires the single byte to be present. A body with no bytes fails at read_byte
            /// before the length check.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref nothing, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, nothing)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Show_Rabbit_Card_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (nothing != rh_.nothing) return false;

                return true;
            }
        }

        /// <summary>
        /// The error-code-only reply for the card request above, with the same four-byte layout as
        /// the other plain RES classes.
        /// </summary>
        public class P_Show_Rabbit_Card_RES : pk_encoder
        {
            public gs._e_err_t err_cd;/* INT */

            public P_Show_Rabbit_Card_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Show_Rabbit_Card_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Show_Rabbit_Card_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                return true;
            }
        }

        /// <summary>
        /// Two one-byte counts, then a list of result seat records and a list of HAND_DATA records.
        /// Two nested classes are named HAND_DATA: this one and P_RIT_Result_INFO.HAND_DATA. They
        /// have different layouts, and the enclosing class decides which one read_list builds.
        /// </summary>
        public class P_Result_INFO : pk_encoder
        {
            public byte handCnt;/* BYTE */
            public byte potCount;/* BYTE */
 

            public List<gcs.P_ResultSeatInfo> resultList;
            public List<HAND_DATA> handList;

            public P_Result_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Result_INFO);

                resultList = new List<gcs.P_ResultSeatInfo>();
                handList = new List<HAND_DATA>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref handCnt, buf_, ref idx_)) return false;
                if (!read_byte<byte>(ref potCount, buf_, ref idx_)) return false;
                if (!read_list(ref resultList, buf_, ref idx_)) return false;
                if (!read_list(ref handList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, handCnt)) return false;
                if (!write_byte(buffer, potCount)) return false;
                if (!write_list(buffer, resultList)) return false;
                if (!write_list(buffer, handList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Result_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (handCnt != rh_.handCnt) return false;
                if (potCount != rh_.potCount) return false;
                return true;
            }

            /// <summary>
            /// Leads with the pot total, a one-byte win type and a signed seat index, 8 + 1 + 1 =
            /// 10 bytes by annotation. Two lists follow: pot returns, then top hands.
            /// </summary>
            public class HAND_DATA : pk_encoder
            {
                public long totalPotChip;   /* LONGLONG */
                public _e_co_win win_ty;/* BYTE */
                /// <summary>
                /// A signed byte, so negative values round-trip like the other seat indices.
                /// </summary>
                public sbyte winner_seat_at_fold_win;/* BYTE */
                public List<gcs.P_ResultPotReturn> potReturnList;

                public List<gcs.P_SeatCardHand> topCardHands;

                public HAND_DATA()
                {
                    _pk_type = _e_packet_type.pk_struct;

                    potReturnList = new List<gcs.P_ResultPotReturn>();
                    topCardHands = new List<gcs.P_SeatCardHand>();
                }
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_long(ref totalPotChip, buf_, ref idx_)) return false;
                    if (!read_byte<_e_co_win>(ref win_ty, buf_, ref idx_)) return false;
                    if (!read_sbyte(ref winner_seat_at_fold_win, buf_, ref idx_)) return false;
                    if (!read_list(ref potReturnList, buf_, ref idx_)) return false;
                    if (!read_list(ref topCardHands, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_long(buffer, totalPotChip)) return false;
                    if (!write_byte(buffer, (byte)win_ty)) return false;
                    if (!write_sbyte(buffer, winner_seat_at_fold_win)) return false;
                    if (!write_list(buffer, potReturnList)) return false;
                    if (!write_list(buffer, topCardHands)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_Result_INFO.HAND_DATA rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (totalPotChip != rh_.totalPotChip) return false;
                    if (win_ty != rh_.win_ty) return false;
                    if (winner_seat_at_fold_win != rh_.winner_seat_at_fold_win) return false;
                    return true;
                }
            }
        }

        /// <summary>
        /// Two lists only: per-seat UserData entries, then HAND_DATA entries with the RIT layout
        /// below. The user list is read first and fixes where the hand list starts.
        /// </summary>
        public class P_RIT_Result_INFO : pk_encoder
        {
            public List<UserData> userDataList;
            public List<HAND_DATA> handDataList;

            public P_RIT_Result_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.RIT_Result_INFO);

                userDataList = new List<UserData>();
                handDataList = new List<HAND_DATA>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_list(ref userDataList, buf_, ref idx_)) return false;
                if (!read_list(ref handDataList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_list(buffer, userDataList)) return false;
                if (!write_list(buffer, handDataList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_Result_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                return true;
            }

            /// <summary>
            /// A fixed record of seat index, chip total, a two-byte value and a one-byte icon, 1 +
            /// 8 + 2 + 1 = 12 bytes by annotation.
            /// </summary>
            public class UserData : pk_encoder
            {
                public sbyte seatIdx;/* BYTE */
                public long userChip;/* LONGLONG */

                public ushort vpip_bps;/* WORD */
                public _e_run_icon_t run_icon;/* BYTE */

                public UserData()
                {
                    _pk_type = _e_packet_type.pk_struct;
                }
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                    if (!read_long(ref userChip, buf_, ref idx_)) return false;
                    if (!read_ushort(ref vpip_bps, buf_, ref idx_)) return false;
                    if (!read_byte<_e_run_icon_t>(ref run_icon, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) return false;
                    if (!write_long(buffer, userChip)) return false;
                    if (!write_ushort(buffer, vpip_bps)) return false;
                    if (!write_byte(buffer, (byte)run_icon)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_RIT_Result_INFO.UserData rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (seatIdx != rh_.seatIdx) return false;
                    if (userChip != rh_.userChip) return false;
                    if (vpip_bps != rh_.vpip_bps) return false;
                    if (run_icon != rh_.run_icon) return false;
                    return true;
                }
            }

            /// <summary>
            /// Shares only its first two fields, the pot total and the win type, with
            /// P_Result_INFO.HAND_DATA. After those come four lists in a fixed order: results,
            /// added board cards, win probabilities, top hands.
            /// </summary>
            public class HAND_DATA : pk_encoder
            {
                public long totalPotChip;/* LONGLONG */
                public _e_co_win win_ty;/* BYTE */

                public List<gcs.RIT_RESULT_DATA> resultList;

                public List<gcs.RIT_ADD_BCARD> bCardList;

                public List<gcs.RIT_WinProb> winProbList;

                public List<gcs.RIT_Card_Hand> topCardHandList;

                public HAND_DATA()
                {
                    _pk_type = _e_packet_type.pk_struct;

                    resultList = new List<gcs.RIT_RESULT_DATA>();
                    bCardList = new List<gcs.RIT_ADD_BCARD>();
                    winProbList = new List<gcs.RIT_WinProb>();
                    topCardHandList = new List<gcs.RIT_Card_Hand>();
                }
                /// <summary>
                /// Each list is decoded in turn with the same idx_, so a size change in any element
                /// type moves every later list.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_long(ref totalPotChip, buf_, ref idx_)) return false;
                    if (!read_byte<_e_co_win>(ref win_ty, buf_, ref idx_)) return false;
                    if (!read_list(ref resultList, buf_, ref idx_)) return false;
                    if (!read_list(ref bCardList, buf_, ref idx_)) return false;
                    if (!read_list(ref winProbList, buf_, ref idx_)) return false;
                    if (!read_list(ref topCardHandList, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_long(buffer, totalPotChip)) return false;
                    if (!write_byte(buffer, (byte)win_ty)) return false;
                    if (!write_list(buffer, resultList)) return false;
                    if (!write_list(buffer, bCardList)) return false;
                    if (!write_list(buffer, winProbList)) return false;
                    if (!write_list(buffer, topCardHandList)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_RIT_Result_INFO.HAND_DATA rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (totalPotChip != rh_.totalPotChip) return false;
                    if (win_ty != rh_.win_ty) return false;
                    return true;
                }
            }
        }

        /// <summary>
        /// A four-byte body holding only the table state value also carried in P_Table_Data_INFO
        /// and P_Select_REQ.
        /// </summary>
        public class P_Table_State_INFO : pk_encoder
        {
            public uint tableState;/* UINT */

            public P_Table_State_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Table_State_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint<uint>(ref tableState, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_uint(buffer, tableState)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Table_State_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tableState != rh_.tableState) return false;
                return true;
            }
        }

        /// <summary>
        /// A one-byte body holding a signed seat index.
        /// </summary>
        public class P_Dealer_Seat_INFO : pk_encoder
        {
            public sbyte dealerSeatIdx;/* BYTE */

            public P_Dealer_Seat_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Dealer_Seat_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref dealerSeatIdx, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, dealerSeatIdx)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Dealer_Seat_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (dealerSeatIdx != rh_.dealerSeatIdx) return false;
                return true;
            }
        }

        /// <summary>
        /// Two bytes: the blind type enum first, cast to a byte on write, then the signed seat
        /// index. P_DeadBlind_Seat_INFO uses the same type-then-seat order.
        /// </summary>
        public class P_Blind_Seat_INFO : pk_encoder
        {

            public _e_blind_type blindType;/* BYTE */

            public sbyte seatIdx;/* BYTE */

            public P_Blind_Seat_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Blind_Seat_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<_e_blind_type>(ref blindType, buf_, ref idx_)) return false;
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)blindType)) return false;
                if (!write_sbyte(buffer, seatIdx)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Blind_Seat_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (blindType != rh_.blindType) return false;
                if (seatIdx != rh_.seatIdx) return false;
                return true;
            }
        }

        public class P_DeadBlind_Seat_INFO : pk_encoder
        {
            /// <summary>
            /// Declared with byte as its underlying type, so the cast to byte in WriteContent keeps
            /// every value, and the one wire byte holds 0, 1 or 2 for the named cases.
            /// </summary>
            public enum DeadBlindSeat_t : byte
            {
                none = 0,
                DeadBlindSeat_Leave = 1,
                DeadBlindSeat_Sitout = 2,
            }

            public DeadBlindSeat_t deadBlindSeatTy;/* BYTE */
            public sbyte seatIdx;/* BYTE */
            public P_DeadBlind_Seat_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.DeadBlind_Seat_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<gcs_co.P_DeadBlind_Seat_INFO.DeadBlindSeat_t>(ref deadBlindSeatTy, buf_, ref idx_)) return false;
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)deadBlindSeatTy)) return false;
                if (!write_sbyte(buffer, seatIdx)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_DeadBlind_Seat_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (deadBlindSeatTy != rh_.deadBlindSeatTy) return false;
                if (seatIdx != rh_.seatIdx) return false;
                return true;
            }
        }

        /// <summary>
        /// Seat index, the card record, then a one-byte handCnt and a list. The list elements are
        /// gcs_base.P_WIN_PROB, unlike the gcs.Win_Prob_Seat_Data used by P_Win_Prob_INFO and
        /// P_BCard_INFO.
        /// </summary>
        public class P_PCard_Show_INFO : pk_encoder
        {
            public sbyte seatIdx;/* BYTE */

            public gcs.P_PCard rPCard;

            public byte handCnt;/* BYTE */

            public List<gcs_base.P_WIN_PROB> winProbList;

            public P_PCard_Show_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.PCard_Show_INFO);

                rPCard = new gcs.P_PCard();
                winProbList = new List<gcs_base.P_WIN_PROB>();
            }

            /// <summary>
            /// handCnt is read only after the card record, so its offset depends on that record's
            /// size.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (!rPCard.ReadContent(buf_, ref idx_)) return false;
                if (!read_byte(ref handCnt, buf_, ref idx_)) return false;
                if (!read_list(ref winProbList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) return false;
                if (!rPCard.WriteContent(buffer)) return false;
                if (!write_byte(buffer, handCnt)) return false;
                if (!write_list(buffer, winProbList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_PCard_Show_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seatIdx != rh_.seatIdx) return false;
                if (!rPCard.is_same(ref rh_.rPCard, eable_list_)) return false;
                if (handCnt != rh_.handCnt) return false;
                return true;
            }
        }

        /// <summary>
        /// A one-byte handCnt and a list of gcs.Win_Prob_Seat_Data, the same element type
        /// P_BCard_INFO puts after its board list.
        /// </summary>
        public class P_Win_Prob_INFO : pk_encoder
        {
            public byte handCnt;/* BYTE */

            public List<gcs.Win_Prob_Seat_Data> seatDataList;

            public P_Win_Prob_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Win_Prob_INFO);

                seatDataList = new List<gcs.Win_Prob_Seat_Data>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref handCnt, buf_, ref idx_)) return false;
                if (!read_list(ref seatDataList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, handCnt)) return false;
                if (!write_list(buffer, seatDataList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Win_Prob_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (handCnt != rh_.handCnt) return false;
                return true;
            }
        }

        /// <summary>
        /// Two seat-and-value pairs, 1 + 2 + 1 + 2 = 6 bytes by annotation, then the timer record,
        /// a four-byte signed amount and a two-byte count. The timer is allocated by the
        /// constructor and written in place.
        /// </summary>
        public class P_RIT_PROPOSE_CMD : pk_encoder
        {
            public sbyte proposeSeatIdx;/* BYTE */
            public ushort proposeProb10k;/* WORD */

            public sbyte confirmSeatIdx;/* BYTE */
            public ushort confirmProb10k;/* WORD */

            public gcs_base._s_timer timer;

            public int jewelForAddTime;
            public ushort addTimeCount;

            public P_RIT_PROPOSE_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.RIT_PROPOSE_CMD);

                timer = new gcs_base._s_timer();
            }

            /// <summary>
            /// The amount and the count are read after the timer, so their offsets depend on the
            /// size of gcs_base._s_timer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref proposeSeatIdx, buf_, ref idx_)) return false;
                if (!read_ushort(ref proposeProb10k, buf_, ref idx_)) return false;
                if (!read_sbyte(ref confirmSeatIdx, buf_, ref idx_)) return false;
                if (!read_ushort(ref confirmProb10k, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false;
                if (!read_int(ref jewelForAddTime, buf_, ref idx_)) return false;
                if (!read_ushort(ref addTimeCount, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, proposeSeatIdx)) return false;
                if (!write_ushort(buffer, proposeProb10k)) return false;
                if (!write_sbyte(buffer, confirmSeatIdx)) return false;
                if (!write_ushort(buffer, confirmProb10k)) return false;
                if (!timer.WriteContent(buffer)) return false;
                if (!write_int(buffer, jewelForAddTime)) return false;
                if (!write_ushort(buffer, addTimeCount)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_PROPOSE_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (proposeSeatIdx != rh_.proposeSeatIdx) return false;
                if (proposeProb10k != rh_.proposeProb10k) return false;
                if (confirmSeatIdx != rh_.confirmSeatIdx) return false;
                if (confirmProb10k != rh_.confirmProb10k) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                if (jewelForAddTime != rh_.jewelForAddTime) return false;
                if (addTimeCount != rh_.addTimeCount) return false;

                return true;
            }
        }

		/// <summary>
		/// A one-byte body holding the _e_rit value, cast to byte on write.
		/// </summary>
		public class P_RIT_PROPOSE_REQ : pk_encoder  
        {
            public _e_rit ritTy;/* BYTE */

            public P_RIT_PROPOSE_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.RIT_PROPOSE_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<_e_rit>(ref ritTy, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)ritTy)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_PROPOSE_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (ritTy != rh_.ritTy) return false;
                return true;
            }
        }

        public class P_RIT_PROPOSE_RES : pk_encoder
        {
            public gs._e_err_t err_cd;/* INT */

            public P_RIT_PROPOSE_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.RIT_PROPOSE_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_PROPOSE_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                return true;
            }
        }

        /// <summary>
        /// Three bytes: two signed seat indices, then the one-byte _e_rit value.
        /// </summary>
        public class P_RIT_PROPOSE_INFO : pk_encoder
        {
            public sbyte proposeSeatIdx;/* BYTE */
            public sbyte confirmSeatIdx;/* BYTE */

            public _e_rit ritTy;/* BYTE */

            public P_RIT_PROPOSE_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.RIT_PROPOSE_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref proposeSeatIdx, buf_, ref idx_)) return false;
                if (!read_sbyte(ref confirmSeatIdx, buf_, ref idx_)) return false;
                if (!read_byte<_e_rit>(ref ritTy, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, proposeSeatIdx)) return false;
                if (!write_sbyte(buffer, confirmSeatIdx)) return false;
                if (!write_byte(buffer, (byte)ritTy)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_PROPOSE_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (proposeSeatIdx != rh_.proposeSeatIdx) return false;
                if (confirmSeatIdx != rh_.confirmSeatIdx) return false;
                if (ritTy != rh_.ritTy) return false;
                return true;
            }
        }

        /// <summary>
        /// Shares its head with P_RIT_PROPOSE_CMD: two seat-and-value pairs, then the timer. After
        /// the timer it ends with the one-byte _e_rit value instead of the amount and count, so the
        /// two layouts differ only after the timer.
        /// </summary>
        public class P_RIT_CONFIRM_CMD : pk_encoder
        {
            public sbyte proposeSeatIdx;/* BYTE */
            public ushort proposeProb10k;/* WORD */

            public sbyte confirmSeatIdx;/* BYTE */
            public ushort confirmProb10k;/* WORD */

            public gcs_base._s_timer timer;
            public _e_rit ritTy;/* BYTE */

            public P_RIT_CONFIRM_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.RIT_CONFIRM_CMD);

                timer = new gcs_base._s_timer();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref proposeSeatIdx, buf_, ref idx_)) return false;
                if (!read_ushort(ref proposeProb10k, buf_, ref idx_)) return false;
                if (!read_sbyte(ref confirmSeatIdx, buf_, ref idx_)) return false;
                if (!read_ushort(ref confirmProb10k, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false;
                if (!read_byte<_e_rit>(ref ritTy, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, proposeSeatIdx)) return false;
                if (!write_ushort(buffer, proposeProb10k)) return false;
                if (!write_sbyte(buffer, confirmSeatIdx)) return false;
                if (!write_ushort(buffer, confirmProb10k)) return false;
                if (!timer.WriteContent(buffer)) return false;
                if (!write_byte(buffer, (byte)ritTy)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_CONFIRM_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (proposeSeatIdx != rh_.proposeSeatIdx) return false;
                if (proposeProb10k != rh_.proposeProb10k) return false;
                if (confirmSeatIdx != rh_.confirmSeatIdx) return false;
                if (confirmProb10k != rh_.confirmProb10k) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                if (ritTy != rh_.ritTy) return false;
                return true;
            }
        }

        /// <summary>
        /// A one-byte body: a single bool for acceptance.
        /// </summary>
        public class P_RIT_CONFIRM_REQ : pk_encoder
        {
            public bool isAccept;/* BOOL */

            public P_RIT_CONFIRM_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.RIT_CONFIRM_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref isAccept, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, isAccept)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_CONFIRM_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (isAccept != rh_.isAccept) return false;
                return true;
            }
        }

        public class P_RIT_CONFIRM_RES : pk_encoder
        {
            public gs._e_err_t err_cd;/* INT */

            public P_RIT_CONFIRM_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.RIT_CONFIRM_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_CONFIRM_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                return true;
            }
        }

        /// <summary>
        /// Starts with the approval bool, then the same seat, seat, _e_rit sequence as
        /// P_RIT_PROPOSE_INFO, four bytes in all.
        /// </summary>
        public class P_RIT_CONFIRM_INFO : pk_encoder
        {
            public bool is_approve;/* BOOL */
            public sbyte proposeSeatIdx;/* BYTE */
            public sbyte confirmSeatIdx;/* BYTE */

            public _e_rit ritTy;/* BYTE */

            public P_RIT_CONFIRM_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.RIT_CONFIRM_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref is_approve, buf_, ref idx_)) return false;
                if (!read_sbyte(ref proposeSeatIdx, buf_, ref idx_)) return false;
                if (!read_sbyte(ref confirmSeatIdx, buf_, ref idx_)) return false;
                if (!read_byte<_e_rit>(ref ritTy, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, is_approve)) return false;
                if (!write_sbyte(buffer, proposeSeatIdx)) return false;
                if (!write_sbyte(buffer, confirmSeatIdx)) return false;
                if (!write_byte(buffer, (byte)ritTy)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_CONFIRM_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (is_approve != rh_.is_approve) return false;
                if (proposeSeatIdx != rh_.proposeSeatIdx) return false;
                if (confirmSeatIdx != rh_.confirmSeatIdx) return false;
                if (ritTy != rh_.ritTy) return false;
                return true;
            }
        }

        /// <summary>
        /// An eight-byte body holding one signed amount, read and written with read_long and
        /// write_long.
        /// </summary>
        public class P_RIT_Buy_Add_Time_REQ : pk_encoder
        {
            public long curJewel;

            public P_RIT_Buy_Add_Time_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.RIT_Buy_Add_Time_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref curJewel, buf_, ref idx_)) return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, curJewel)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_Buy_Add_Time_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                
                if (curJewel != rh_.curJewel) return false;
                return true;
            }
        }

        /// <summary>
        /// The error code, then an eight-byte amount and two two-byte counts, 4 + 8 + 2 + 2 = 16
        /// bytes by annotation.
        /// </summary>
        public class P_RIT_Buy_Add_Time_RES : pk_encoder
        {
            public gs._e_err_t err_cd;

            public long decreaseJewel;
            public ushort addTimeCount;
            public ushort remainTimeCount;

            public P_RIT_Buy_Add_Time_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.RIT_Buy_Add_Time_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;

                if (!read_long(ref decreaseJewel, buf_, ref idx_)) return false;
                if (!read_ushort(ref addTimeCount, buf_, ref idx_)) return false;
                if (!read_ushort(ref remainTimeCount, buf_, ref idx_)) return false;

                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_long(buffer, decreaseJewel)) return false;
                if (!write_ushort(buffer, addTimeCount)) return false;
                if (!write_ushort(buffer, remainTimeCount)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_RIT_Buy_Add_Time_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (decreaseJewel != rh_.decreaseJewel) return false;
                if (addTimeCount != rh_.addTimeCount) return false;
                if (remainTimeCount != rh_.remainTimeCount) return false;
                return true;
            }
        }

        /// <summary>
        /// A one-byte flag, a list of InsuranceData entries, then the timer. The timer comes after
        /// the list, so its offset grows with the number and size of the entries.
        /// </summary>
        public class P_AII_Propose_CMD : pk_encoder
        {
            public bool isTurnCard;

            public List<InsuranceData> insurDataList;

            public gcs_base._s_timer timer;

            public P_AII_Propose_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.AII_Propose_CMD);

                insurDataList = new List<InsuranceData>();
                timer = new gcs_base._s_timer();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref isTurnCard, buf_, ref idx_)) return false;
                if (!read_list(ref insurDataList, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, isTurnCard)) return false;
                if (!write_list(buffer, insurDataList)) return false;
                if (!timer.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_AII_Propose_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (isTurnCard != rh_.isTurnCard) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;

                return true;
            }

            /// <summary>
            /// A list element with a fixed head of 1 + 8 + 8 + 8 + 2 + 1 + 8 = 36 bytes by
            /// annotation. Two lists of ushort card values follow, handled by read_ushorts and
            /// write_ushorts rather than read_list.
            /// </summary>
            public class InsuranceData : pk_encoder
            {
                public byte potIdx;/* BYTE */
                public long potChip;/* LONGLONG */

                public long collateral_chip;
                public long investmentChip;
                public ushort winProb10k;/* WORD */

                public bool is_auto_mandatory;
                public long mandatory_premium;

                public List<ushort> outsLoseCardValList;
                public List<ushort> outsChopCardValList;

                public InsuranceData()
                {
                    _pk_type = _e_packet_type.pk_struct;

                    outsLoseCardValList = new List<ushort>();
                    outsChopCardValList = new List<ushort>();
                }

                /// <summary>
                /// The two ushort lists are read last and in the order lose list, then chop list.
                /// Swapping them on either side exchanges their contents without any read failing.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_byte<byte>(ref potIdx, buf_, ref idx_)) return false;
                    if (!read_long(ref potChip, buf_, ref idx_)) return false;
                    if (!read_long(ref collateral_chip, buf_, ref idx_)) return false;
                    if (!read_long(ref investmentChip, buf_, ref idx_)) return false;
                    if (!read_ushort(ref winProb10k, buf_, ref idx_)) return false;
                    if (!read_bool(ref is_auto_mandatory, buf_, ref idx_)) return false;
                    if (!read_long(ref mandatory_premium, buf_, ref idx_)) return false;
                    if (!read_ushorts(ref outsLoseCardValList, buf_, ref idx_)) return false;
                    if (!read_ushorts(ref outsChopCardValList, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_byte(buffer, potIdx)) return false;
                    if (!write_long(buffer, potChip)) return false;
                    if (!write_long(buffer, collateral_chip)) return false;
                    if (!write_long(buffer, investmentChip)) return false;
                    if (!write_ushort(buffer, winProb10k)) return false;
                    if (!write_bool(buffer, is_auto_mandatory)) return false;
                    if (!write_long(buffer, mandatory_premium)) return false;
                    if (!write_ushorts(buffer, outsLoseCardValList)) return false;
                    if (!write_ushorts(buffer, outsChopCardValList)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_AII_Propose_CMD.InsuranceData rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (potIdx != rh_.potIdx) return false;
                    if (potChip != rh_.potChip) return false;
                    if (collateral_chip != rh_.collateral_chip) return false;
                    if (investmentChip != rh_.investmentChip) return false;
                    if (winProb10k != rh_.winProb10k) return false;
                    if (is_auto_mandatory != rh_.is_auto_mandatory) return false;
                    if (mandatory_premium != rh_.mandatory_premium) return false;

                    return true;
                }
            }
        }

        /// <summary>
        /// A list of signed seat bytes, handled by read_sbytes and write_sbytes, followed by the
        /// timer record.
        /// </summary>
        public class P_AII_Propose_CMD_INFO : pk_encoder
        {
            public List<sbyte> selectingSeatList;
            public gcs_base._s_timer timer;

            public P_AII_Propose_CMD_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.AII_Propose_CMD_INFO);

                selectingSeatList = new List<sbyte>();
                timer = new gcs_base._s_timer();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbytes(ref selectingSeatList, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbytes(buffer, selectingSeatList)) return false;
                if (!timer.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_AII_Propose_CMD_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                return true;
            }
        }

        /// <summary>
        /// Pot index, one-byte buy type and an eight-byte premium, 10 bytes by annotation, then a
        /// list of ushort card values to exclude.
        /// </summary>
        public class P_AII_Propose_REQ : pk_encoder
        {
            public byte potIdx;/* BYTE */
            public _e_aii_buy buy_ty;/* BYTE */
            public long premium;
            public List<ushort> excludeCardValList;

            public P_AII_Propose_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.AII_Propose_REQ);

                excludeCardValList = new List<ushort>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref potIdx, buf_, ref idx_)) return false;
                if (!read_byte<_e_aii_buy>(ref buy_ty, buf_, ref idx_)) return false;
                if (!read_long(ref premium, buf_, ref idx_)) return false;
                if (!read_ushorts(ref excludeCardValList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, potIdx)) return false;
                if (!write_byte(buffer, (byte)buy_ty)) return false;
                if (!write_long(buffer, premium)) return false;
                if (!write_ushorts(buffer, excludeCardValList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_AII_Propose_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (potIdx != rh_.potIdx) return false;
                if (buy_ty != rh_.buy_ty) return false;
                if (premium != rh_.premium) return false;
                return true;
            }
        }

        /// <summary>
        /// The error code, then potIdx and buy_ty with the same one-byte types as in the request,
        /// then one bool, 4 + 1 + 1 + 1 = 7 bytes by annotation.
        /// </summary>
        public class P_AII_Propose_RES : pk_encoder
        {
            public gs._e_err_t err_cd;/* INT */

            public byte potIdx;/* BYTE */
            public _e_aii_buy buy_ty;/* BYTE */

            public bool is_mandatory;

            public P_AII_Propose_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.AII_Propose_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_byte<byte>(ref potIdx, buf_, ref idx_)) return false;
                if (!read_byte<_e_aii_buy>(ref buy_ty, buf_, ref idx_)) return false;
                if (!read_bool(ref is_mandatory, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_byte(buffer, potIdx)) return false;
                if (!write_byte(buffer, (byte)buy_ty)) return false;
                if (!write_bool(buffer, is_mandatory)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_AII_Propose_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (potIdx != rh_.potIdx) return false;
                if (buy_ty != rh_.buy_ty) return false;
                if (is_mandatory != rh_.is_mandatory) return false;
                return true;
            }
        }

        /// <summary>
        /// Seat index, pot index and two bools, then an eight-byte premium and a final bool, 1 + 1
        /// + 1 + 1 + 8 + 1 = 13 bytes by annotation.
        /// </summary>
        public class P_AII_Propose_INFO : pk_encoder
        {
            public sbyte seatIdx;/* BYTE */
            public byte potIdx;/* BYTE */
            public bool isBuy;/* BOOL */

            public bool is_mandatory;

            public long premium;
            public bool isCompletionSelect;

            public P_AII_Propose_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.AII_Propose_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (!read_byte<byte>(ref potIdx, buf_, ref idx_)) return false;
                if (!read_bool(ref isBuy, buf_, ref idx_)) return false;
                if (!read_bool(ref is_mandatory, buf_, ref idx_)) return false;
                if (!read_long(ref premium, buf_, ref idx_)) return false;
                if (!read_bool(ref isCompletionSelect, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) return false;
                if (!write_byte(buffer, potIdx)) return false;
                if (!write_bool(buffer, isBuy)) return false;
                if (!write_bool(buffer, is_mandatory)) return false;
                if (!write_long(buffer, premium)) return false;
                if (!write_bool(buffer, isCompletionSelect)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_AII_Propose_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seatIdx != rh_.seatIdx) return false;
                if (potIdx != rh_.potIdx) return false;
                if (isBuy != rh_.isBuy) return false;
                if (is_mandatory != rh_.is_mandatory) return false;
                if (premium != rh_.premium) return false;
                if (isCompletionSelect != rh_.isCompletionSelect) return false;
                return true;
            }
        }

        /// <summary>
        /// A pot index and an eight-byte amount, then two ushort card-value lists. These are the
        /// same element type as InsuranceData's two lists, so values can be copied between them
        /// directly.
        /// </summary>
        public class P_AII_Propose_Mandatory_INFO : pk_encoder
        {
            public byte potIdx;/* BYTE */
            public long flop_debt;
            public List<ushort> outs_lose_cards;
            public List<ushort> outs_chop_cards;

            public P_AII_Propose_Mandatory_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.AII_Propose_Mandatory_INFO);

                outs_lose_cards = new List<ushort>();
                outs_chop_cards = new List<ushort>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref potIdx, buf_, ref idx_)) return false;
                if (!read_long(ref flop_debt, buf_, ref idx_)) return false;
                if (!read_ushorts(ref outs_lose_cards, buf_, ref idx_)) return false;
                if (!read_ushorts(ref outs_chop_cards, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, potIdx)) return false;
                if (!write_long(buffer, flop_debt)) return false;
                if (!write_ushorts(buffer, outs_lose_cards)) return false;
                if (!write_ushorts(buffer, outs_chop_cards)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_AII_Propose_Mandatory_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (potIdx != rh_.potIdx) return false;
                if (flop_debt != rh_.flop_debt) return false;
                return true;
            }
        }

        /// <summary>
        /// A one-byte flag followed by a list of PayoutsData records read by read_list.
        /// </summary>
        public class P_AII_Payout_INFO : pk_encoder
        {
            public bool isTurnCard;
            public List<PayoutsData> payoutsDataList;

            public P_AII_Payout_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.AII_Payout_INFO);

                payoutsDataList = new List<PayoutsData>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref isTurnCard, buf_, ref idx_)) return false;
                if (!read_list(ref payoutsDataList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, isTurnCard)) return false;
                if (!write_list(buffer, payoutsDataList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_AII_Payout_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (isTurnCard != rh_.isTurnCard) return false;
                return true;
            }

            /// <summary>
            /// A fixed 1 + 1 + 8 + 8 = 18-byte record by annotation: pot index, seat index, change
            /// amount and chip total.
            /// </summary>
            public class PayoutsData : pk_encoder
            {
                public byte potIdx;/* BYTE */
                public sbyte seatIdx;/* BYTE */
                /// <summary>
                /// A signed long, so a negative change round-trips without any extra sign handling.
                /// </summary>
                public long changeChip;/* LONGLONG */
                public long userChip;/* LONGLONG */
                public PayoutsData()
                {
                    _pk_type = _e_packet_type.pk_struct;
                }

                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_byte<byte>(ref potIdx, buf_, ref idx_)) return false;
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                    if (!read_long(ref changeChip, buf_, ref idx_)) return false;
                    if (!read_long(ref userChip, buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_byte(buffer, potIdx)) return false;
                    if (!write_sbyte(buffer, seatIdx)) return false;
                    if (!write_long(buffer, changeChip)) return false;
                    if (!write_long(buffer, userChip)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_AII_Payout_INFO.PayoutsData rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (potIdx != rh_.potIdx) return false;
                    if (seatIdx != rh_.seatIdx) return false;
                    if (changeChip != rh_.changeChip) return false;
                    if (userChip != rh_.userChip) return false;

                    return true;
                }
            }
        }

        /// <summary>
        /// A one-byte placeholder body. The byte field defaults to 0, so a new instance writes a
        /// single zero unless the field is set.
        /// </summary>
        public class P_Call_Time_Start_REQ : pk_encoder
        {
            public byte nothing;

            public P_Call_Time_Start_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.Call_Time_Start_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref nothing, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, nothing)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Call_Time_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (nothing != rh_.nothing) return false;
                return true;
            }
        }

        /// <summary>
        /// The error code is followed by the timer record, which the constructor allocates so it
        /// can be read into in place.
        /// </summary>
        public class P_Call_Time_Start_RES : pk_encoder
        {
            public gs._e_err_t err_cd;

            public gcs_base._s_timer timer;

            public P_Call_Time_Start_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Call_Time_Start_RES);

                timer = new gcs_base._s_timer();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!timer.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Call_Time_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                return true;
            }
        }

        /// <summary>
        /// A signed seat index followed by the timer record.
        /// </summary>
        public class P_Call_Time_Start_INFO : pk_encoder
        {
            public sbyte seatIdx;
            public gcs_base._s_timer timer;

            public P_Call_Time_Start_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Call_Time_Start_INFO);
 
                timer = new gcs_base._s_timer();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) return false;
                if (!timer.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Call_Time_Start_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seatIdx != rh_.seatIdx) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                return true;
            }
        }


        /// <summary>
        /// Two bools, then a list of SeatData entries, each a seat index and its own timer.
        /// </summary>
        public class P_Call_Time_Data_INFO : pk_encoder
        {
            public bool is_call_time_end;
            public bool isEnd;
            public List<SeatData> seatDataList;

            public P_Call_Time_Data_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Call_Time_Data_INFO);

                seatDataList = new List<SeatData>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref is_call_time_end, buf_, ref idx_)) return false;
                if (!read_bool(ref isEnd, buf_, ref idx_)) return false;
                if (!read_list(ref seatDataList, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_bool(buffer, is_call_time_end)) return false;
                if (!write_bool(buffer, isEnd)) return false;
                if (!write_list(buffer, seatDataList)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Call_Time_Data_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (is_call_time_end != rh_.is_call_time_end) return false;
                if (isEnd != rh_.isEnd) return false;
                return true;
            }

            /// <summary>
            /// A list element of P_Call_Time_Data_INFO. Its size is one byte plus whatever
            /// gcs_base._s_timer writes.
            /// </summary>
            public class SeatData : pk_encoder
            {
                public sbyte seatIdx;

                public gcs_base._s_timer timer;

                public SeatData()
                {
                    _pk_type = _e_packet_type.pk_struct;

                    timer = new gcs_base._s_timer();
                }

                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) return false;
                    if (!timer.ReadContent(buf_, ref idx_)) return false;
                    if (buf_.Length >= idx_) return true;
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) return false;
                    if (!timer.WriteContent(buffer)) return false;
                    return true;
                }
                public bool is_same(ref gcs_co.P_Call_Time_Data_INFO.SeatData rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;
                    if (seatIdx != rh_.seatIdx) return false;
                    if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                    return true;
                }
            }
        }


        /// <summary>
        /// Has no fields. ReadContent returns true without moving idx_ or checking the buffer, and
        /// WriteContent adds nothing, so the body is zero bytes.
        /// </summary>
        public class P_Time_Bank_Select_REQ : pk_encoder
        {
            public P_Time_Bank_Select_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(gcs_co.Time_Bank_Select_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
            public bool is_same(ref gcs_co.P_Time_Bank_Select_REQ rh_, bool eable_list_ = false)
            {
                return true;
            }
        }

        /// <summary>
        /// The error-code-only reply to the empty select request.
        /// </summary>
        public class P_Time_Bank_Select_RES : pk_encoder
        {
            public gs._e_err_t err_cd;

            public P_Time_Bank_Select_RES()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Time_Bank_Select_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Time_Bank_Select_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                return true;
            }
        }

        /// <summary>
        /// An empty-bodied CMD. Like the select request, it neither reads nor writes any bytes.
        /// </summary>
        public class P_Time_Bank_Start_CMD : pk_encoder
        {
            public P_Time_Bank_Start_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.Time_Bank_Start_CMD);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }
            public bool is_same(ref gcs_co.P_Time_Bank_Start_CMD rh_, bool eable_list_ = false)
            {
                return true;
            }
        }

        /// <summary>
        /// The seat index here is named seat, not seatIdx, but it has the same signed one-byte
        /// type. The timer record follows it.
        /// </summary>
        public class P_Time_Bank_Start_INFO : pk_encoder
        {
            public sbyte seat;
            public gcs_base._s_timer timer;

            public P_Time_Bank_Start_INFO()
            {
                _pk_type = _e_packet_type.res;
                set(gcs_co.Time_Bank_Start_INFO);

                timer = new gcs_base._s_timer();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seat, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false; 
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seat)) return false;
                if (!timer.WriteContent(buffer)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Time_Bank_Start_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (seat != rh_.seat) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                return true;
            }
        }

        /// <summary>
        /// A two-byte card value, the timer record, then a one-byte flag. The flag is read last, so
        /// its offset depends on the timer's size.
        /// </summary>
        public class P_Card_Squeeze_Start_CMD : pk_encoder
        {
            public ushort river_card;
            public gcs_base._s_timer timer;
            public bool is_squeeze_plr;

            public P_Card_Squeeze_Start_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.Card_Squeeze_Start_CMD);
 
                timer = new gcs_base._s_timer();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_ushort(ref river_card, buf_, ref idx_)) return false;
                if (!timer.ReadContent(buf_, ref idx_)) return false; 
                if (!read_bool(ref is_squeeze_plr, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_ushort(buffer, river_card)) return false;
                if (!timer.WriteContent(buffer)) return false;
                if (!write_bool(buffer, is_squeeze_plr)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Card_Squeeze_Start_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (river_card != rh_.river_card) return false;
                if (!timer.is_same(ref rh_.timer, eable_list_)) return false;
                if (is_squeeze_plr != rh_.is_squeeze_plr) return false; 
                return true;
            }
        }

        /// <summary>
        /// A one-byte placeholder body. The byte field defaults to 0, so the end command writes a
        /// single zero unless the field is set.
        /// </summary>
        public class P_Card_Squeeze_End_CMD : pk_encoder
        {
            public byte nothing;

            public P_Card_Squeeze_End_CMD()
            {
                _pk_type = _e_packet_type.pk_struct;
                set(gcs_co.Card_Squeeze_End_CMD);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte<byte>(ref nothing, buf_, ref idx_)) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, nothing)) return false;
                return true;
            }
            public bool is_same(ref gcs_co.P_Card_Squeeze_End_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (nothing != rh_.nothing) return false;
                return true;
            }
        }
    }
}
