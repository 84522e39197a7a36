/*
 * Defines the game packet bodies carried by hs_network's pk_encoder, each one nested inside gcs.
 * Every class tags itself as a GAME packet in its constructor. ReadContent pulls its fields from a
 * byte array through a shared ref cursor, WriteContent appends the same fields in the same order
 * to an ArrayList, and is_same compares scalar fields. Reading and writing stop at the first
 * helper that returns false and pass that false up. Composite packets embed other pk_encoder
 * types, either as lists through read_list/write_list or, for the timer, by calling its methods
 * inline.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;

namespace RALVEREL
{
    /// <summary>
    /// A container with no fields or methods of its own; every packet type is a public nested class
    /// reached as gcs.TypeName.
    /// </summary>
    public class gcs
    {
        
        /// <summary>
        /// Carries a ushort counter followed by a bool flag, in that order on the wire.
        /// </summary>
        public class P_Split : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public ushort sent_total_cnt;
            public bool is_list_end;

            /////////////////////////////////////////////
            // public member function
            public P_Split() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Reads sent_total_cnt and then is_list_end, each helper continuing from where the
            /// previous one left idx_. A failed read returns false at once, and any field read
            /// before the failure keeps its new value, so a half-filled object can remain. The
            /// final check accepts idx_ anywhere up to and including buf_.Length. For a 10-byte
            /// buffer, an end index of 3 and an end index of 10 both return true, so more bytes may
            /// follow this body.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_ushort(ref sent_total_cnt, buf_, ref idx_)) { return false; }
                if (!read_bool(ref is_list_end, buf_, ref idx_)) { return false; }

                // The cursor only has to stay within the buffer; it does not have to land exactly
                // on its end.
                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Appends the fields in the exact order ReadContent consumes them. A change to one
            /// method has to be mirrored in the other, or the peer misreads every field after the
            /// change.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_ushort(buffer, sent_total_cnt)) { return false; }
                if (!write_bool(buffer, is_list_end)) { return false; }

                return true;
            }
            /// <summary>
            /// Returns false for a null rh_; otherwise true only when both fields match. rh_ is a
            /// ref parameter, so callers must pass an assignable variable, not an expression or a
            /// property.
            /// </summary>
            public bool is_same(ref P_Split rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (sent_total_cnt != rh_.sent_total_cnt) { return false; }
                if (is_list_end != rh_.is_list_end) { return false; }

                return true;
            }
        }

        /// <summary>
        /// User identity record made of a long number, narrow strings, a wide-string nickname and a
        /// one-byte membership value. The constructor sets every string to empty, so a freshly
        /// built instance has no null strings to write.
        /// </summary>
        public class P_User_Base : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public long user_no;
            public string user_id;
            public string nickname;
            public string country_code;
            /// <summary>
            /// Typed as an enum but read with read_byte and written through a byte cast, so only
            /// one byte of it crosses the wire.
            /// </summary>
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;

            /////////////////////////////////////////////
            // public member function
            public P_User_Base() { _pk_type = _e_packet_type.GAME; user_id = ""; nickname = ""; country_code = ""; user_img = ""; user_img_prev = ""; }
            /// <summary>
            /// The order is user_no, user_id, nickname, country_code, user_membership, user_img,
            /// user_img_prev, and it must stay identical to WriteContent. Because strings sit
            /// between the fixed-size fields, the position of user_membership depends on how many
            /// bytes the string helpers consume; no field after the first can be found at a fixed
            /// offset.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref user_no, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_id, buf_, ref idx_)) { return false; }
                // The nickname alone goes through the wide-string helper. Switching it to
                // read_string on one side only would change how its bytes are interpreted.
                if (!read_wstring(ref nickname, buf_, ref idx_)) { return false; }
                if (!read_string(ref country_code, buf_, ref idx_)) { return false; }
                if (!read_byte(ref user_membership, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img_prev, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, user_no)) { return false; }
                if (!write_string(buffer, user_id)) { return false; }
                if (!write_wstring(buffer, nickname)) { return false; }
                if (!write_string(buffer, country_code)) { return false; }
                // The explicit byte cast narrows the enum. In C#'s default unchecked context, an
                // underlying value above 255 keeps only its low eight bits, so 300 would go out as
                // 44. Membership values therefore have to fit in a byte.
                if (!write_byte(buffer, (byte)user_membership)) { return false; }
                if (!write_string(buffer, user_img)) { return false; }
                if (!write_string(buffer, user_img_prev)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all seven fields. String == in C# compares characters, not references, so
            /// two separate strings holding the same text count as equal.
            /// </summary>
            public bool is_same(ref P_User_Base rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (user_no != rh_.user_no) { return false; }
                if (user_id != rh_.user_id) { return false; }
                if (nickname != rh_.nickname) { return false; }
                if (country_code != rh_.country_code) { return false; }
                if (user_membership != rh_.user_membership) { return false; }
                if (user_img != rh_.user_img) { return false; }
                if (user_img_prev != rh_.user_img_prev) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Repeats the P_User_Base layout field for field, with the same helpers, then adds
        /// user_chip, a one-byte label and club_no. It does not inherit from P_User_Base, so this
        /// shared prefix, also repeated in P_Spectator, is kept in sync only by hand.
        /// </summary>
        public class P_User_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public long user_no;
            public string user_id;
            public string nickname;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            public long user_chip;
            /// <summary>
            /// A second enum carried as one byte: read_byte fills it and WriteContent casts it to
            /// byte, with the same narrowing as user_membership.
            /// </summary>
            public _e_client_label label;
            public int club_no;

            /////////////////////////////////////////////
            // public member function
            public P_User_Data() { _pk_type = _e_packet_type.GAME; user_id = ""; nickname = ""; country_code = ""; user_img = ""; user_img_prev = ""; }
            /// <summary>
            /// The three extra fields come after the variable-length strings, so where user_chip
            /// starts in the buffer depends on the lengths of user_id, nickname, country_code,
            /// user_img and user_img_prev.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref user_no, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_id, buf_, ref idx_)) { return false; }
                if (!read_wstring(ref nickname, buf_, ref idx_)) { return false; }
                if (!read_string(ref country_code, buf_, ref idx_)) { return false; }
                if (!read_byte(ref user_membership, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img_prev, buf_, ref idx_)) { return false; }
                if (!read_long(ref user_chip, buf_, ref idx_)) { return false; }
                if (!read_byte(ref label, buf_, ref idx_)) { return false; }
                // club_no is the last field read, so the length check below runs on the cursor it
                // leaves.
                if (!read_int(ref club_no, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Writes the seven shared fields first and the three extra ones last, mirroring
            /// ReadContent step for step.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, user_no)) { return false; }
                if (!write_string(buffer, user_id)) { return false; }
                if (!write_wstring(buffer, nickname)) { return false; }
                if (!write_string(buffer, country_code)) { return false; }
                if (!write_byte(buffer, (byte)user_membership)) { return false; }
                if (!write_string(buffer, user_img)) { return false; }
                if (!write_string(buffer, user_img_prev)) { return false; }
                if (!write_long(buffer, user_chip)) { return false; }
                if (!write_byte(buffer, (byte)label)) { return false; }
                if (!write_int(buffer, club_no)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares every field, including user_chip, so two snapshots of the same user stop
            /// matching as soon as the chip count changes.
            /// </summary>
            public bool is_same(ref P_User_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (user_no != rh_.user_no) { return false; }
                if (user_id != rh_.user_id) { return false; }
                if (nickname != rh_.nickname) { return false; }
                if (country_code != rh_.country_code) { return false; }
                if (user_membership != rh_.user_membership) { return false; }
                if (user_img != rh_.user_img) { return false; }
                if (user_img_prev != rh_.user_img_prev) { return false; }
                if (user_chip != rh_.user_chip) { return false; }
                if (label != rh_.label) { return false; }
                if (club_no != rh_.club_no) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Pairs a byte hand index with a list of ushort card values. The list is read and written
        /// as one unit by the ushort-list helpers.
        /// </summary>
        public class P_BCard : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public byte handIdx;
            /// <summary>
            /// Created empty in the constructor, so WriteContent has a list to pass even when no
            /// cards were added.
            /// </summary>
            public List<ushort> cardValList;

            /////////////////////////////////////////////
            // public member function
            public P_BCard() { _pk_type = _e_packet_type.GAME; cardValList = new List<ushort>(); }
            /// <summary>
            /// handIdx comes first; the card list is read from wherever the byte read left idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref handIdx, buf_, ref idx_)) { return false; }
                if (!read_ushorts(ref cardValList, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, handIdx)) { return false; }
                if (!write_ushorts(buffer, cardValList)) { return false; }

                return true;
            }
            /// <summary>
            /// Only handIdx is compared. cardValList is not examined, so two instances with the
            /// same handIdx but different cards return true.
            /// </summary>
            public bool is_same(ref P_BCard rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (handIdx != rh_.handIdx) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Holds a single ushort list named cards and nothing else.
        /// </summary>
        public class P_PCard : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public List<ushort> cards;

            /////////////////////////////////////////////
            // public member function
            public P_PCard() { _pk_type = _e_packet_type.GAME; cards = new List<ushort>(); }
            /// <summary>
            /// The whole body is the ushort list; the length check afterward accepts any end
            /// position within the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_ushorts(ref cards, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_ushorts(buffer, cards)) { return false; }

                return true;
            }
            /// <summary>
            /// There is no scalar field to compare, so any non-null rh_ returns true and the card
            /// lists take no part.
            /// </summary>
            public bool is_same(ref P_PCard rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }


                return true;
            }
        }
        /// <summary>
        /// Table pot snapshot: two long amounts, a list of longs and a list of BET_CHIP entries.
        /// Each entry is a nested pk_encoder with its own read, write and compare methods.
        /// </summary>
        public class P_TablePot : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
		    public long totalPot;
		    public long topStakes;
            /// <summary>
            /// Handled by the long-list helpers, whereas playerBetChipList goes through the generic
            /// read_list/write_list because its elements are objects.
            /// </summary>
            public List<long> curPotList;
            /// <summary>
            /// BET_CHIP is declared inside this class, so outside code names it
            /// gcs.P_TablePot.BET_CHIP.
            /// </summary>
            public List<BET_CHIP> playerBetChipList;

            /////////////////////////////////////////////
            // public member function
            public P_TablePot() { _pk_type = _e_packet_type.GAME; curPotList = new List<long>(); playerBetChipList = new List<BET_CHIP>(); }
            /// <summary>
            /// Reads the two longs, the long list and then the BET_CHIP list. The BET_CHIP list
            /// comes last, so its contents decide where this body ends.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref totalPot, buf_, ref idx_)) { return false; }
                if (!read_long(ref topStakes, buf_, ref idx_)) { return false; }
                if (!read_longs(ref curPotList, buf_, ref idx_)) { return false; }
                if (!read_list(ref playerBetChipList, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Writes in the same four steps, with the lists in the same relative order as
            /// ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, totalPot)) { return false; }
                if (!write_long(buffer, topStakes)) { return false; }
                if (!write_longs(buffer, curPotList)) { return false; }
                if (!write_list(buffer, playerBetChipList)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares totalPot and topStakes only; neither list enters the comparison.
            /// </summary>
            public bool is_same(ref P_TablePot rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (totalPot != rh_.totalPot) { return false; }
                if (topStakes != rh_.topStakes) { return false; }

                return true;
            }

            /// <summary>
            /// One seat's entry in the pot: a signed byte seat index and a list of long chip
            /// amounts. It extends pk_encoder and sets the GAME type like the top-level packets,
            /// and it has the same three methods.
            /// </summary>
            public class BET_CHIP : pk_encoder
            {
                /////////////////////////////////////////////
                // public member variable
                public sbyte seatIdx;
                /// <summary>
                /// Initialized empty, so an entry built in code writes an empty list rather than a
                /// null.
                /// </summary>
                public List<long> table_chip_list;

                /////////////////////////////////////////////
                // public member function
                public BET_CHIP() { _pk_type = _e_packet_type.GAME; table_chip_list = new List<long>(); }
                /// <summary>
                /// Each BET_CHIP sits inside its parent's buffer with later entries after it. The
                /// check therefore only asks that idx_ has not passed the end, not that it reached
                /// it.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                    if (!read_longs(ref table_chip_list, buf_, ref idx_)) { return false; }

                    if (buf_.Length >= idx_) { return true; }
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) { return false; }
                    if (!write_longs(buffer, table_chip_list)) { return false; }

                    return true;
                }
                /// <summary>
                /// Compares seatIdx only; table_chip_list is not checked.
                /// </summary>
                public bool is_same(ref BET_CHIP rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) { return false; }

                    if (seatIdx != rh_.seatIdx) { return false; }

                    return true;
                }
            }
        }
        /// <summary>
        /// Four numeric fields: a uint flag word followed by three long chip amounts.
        /// </summary>
        public class P_Blind : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public uint btnFlags;
            public long betChip;
            public long raiseChip;
		    public long deadChip;
            /////////////////////////////////////////////
            // public member function
            public P_Blind() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// The order is uint, then betChip, raiseChip and deadChip. The three longs are told
            /// apart only by position, so reordering any of them silently swaps values on the other
            /// side.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint(ref btnFlags, buf_, ref idx_)) { return false; }
                if (!read_long(ref betChip, buf_, ref idx_)) { return false; }
                if (!read_long(ref raiseChip, buf_, ref idx_)) { return false; }
                if (!read_long(ref deadChip, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_uint(buffer, btnFlags)) { return false; }
                if (!write_long(buffer, betChip)) { return false; }
                if (!write_long(buffer, raiseChip)) { return false; }
                if (!write_long(buffer, deadChip)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all four fields, with the flag word compared as a whole uint rather than
            /// bit by bit.
            /// </summary>
            public bool is_same(ref P_Blind rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (btnFlags != rh_.btnFlags) { return false; }
                if (betChip != rh_.betChip) { return false; }
                if (raiseChip != rh_.raiseChip) { return false; }
                if (deadChip != rh_.deadChip) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A 32-bit flag value followed by three longs, like P_Blind. Here the flag field is typed
        /// as _e_select_flag and the last long is maxRaiseChip.
        /// </summary>
        public class P_Select : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public _e_select_flag btnFlags;
            public long betChip;
            public long raiseChip;
            public long maxRaiseChip;

            /////////////////////////////////////////////
            // public member function
            public P_Select() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// read_uint fills an enum field through ref here, and the matching write casts it back
            /// to uint, so the flags travel as an unsigned 32-bit value.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint(ref btnFlags, buf_, ref idx_)) { return false; }
                if (!read_long(ref betChip, buf_, ref idx_)) { return false; }
                if (!read_long(ref raiseChip, buf_, ref idx_)) { return false; }
                if (!read_long(ref maxRaiseChip, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                // The (uint) cast puts the enum on the wire as an unsigned 32-bit number. In the
                // default unchecked context a negative underlying value wraps around; for example,
                // -1 becomes 4294967295.
                if (!write_uint(buffer, (uint)btnFlags)) { return false; }
                if (!write_long(buffer, betChip)) { return false; }
                if (!write_long(buffer, raiseChip)) { return false; }
                if (!write_long(buffer, maxRaiseChip)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares the enum values directly; all four fields must match.
            /// </summary>
            public bool is_same(ref P_Select rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (btnFlags != rh_.btnFlags) { return false; }
                if (betChip != rh_.betChip) { return false; }
                if (raiseChip != rh_.raiseChip) { return false; }
                if (maxRaiseChip != rh_.maxRaiseChip) { return false; }

                return true;
            }
        }
        /// <summary>
        /// One uint flag field and nothing else.
        /// </summary>
        public class P_Show : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public uint btnFlags;

            /////////////////////////////////////////////
            // public member function
            public P_Show() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Reads the single uint; the length check that follows still allows trailing bytes.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_uint(ref btnFlags, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_uint(buffer, btnFlags)) { return false; }

                return true;
            }
            public bool is_same(ref P_Show rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (btnFlags != rh_.btnFlags) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Turn timer message: a one-byte time kind, an embedded gcs_base._s_timer, a seat index
        /// and a list of seat indexes. The timer is not a list element. It is serialized inline by
        /// calling its own methods, so its bytes sit between timeTy and seatIdx.
        /// </summary>
        public class P_Turn_Time_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public _e_time timeTy;
            /// <summary>
            /// Created in the constructor and used directly by ReadContent, WriteContent and
            /// is_same. Assigning null here would make those calls throw NullReferenceException.
            /// </summary>
            public gcs_base._s_timer timer;
            public sbyte seatIdx;
            public List<sbyte> seat_list;

            /////////////////////////////////////////////
            // public member function
            public P_Turn_Time_Data() { _pk_type = _e_packet_type.GAME; timer = new gcs_base._s_timer(); seat_list = new List<sbyte>(); }
            /// <summary>
            /// Passes the same buf_ and idx_ to timer.ReadContent, so once it returns, idx_ points
            /// past the timer's data and the seat fields are read from there. A false from the
            /// timer stops the read just as a false from any helper does.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref timeTy, buf_, ref idx_)) { return false; }
                if (!timer.ReadContent(buf_, ref idx_)) { return false; }
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                if (!read_sbytes(ref seat_list, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)timeTy)) { return false; }
                // The timer writes into the same ArrayList, placing its bytes between the timeTy
                // byte and seatIdx, the same position ReadContent expects.
                if (!timer.WriteContent(buffer)) { return false; }
                if (!write_sbyte(buffer, seatIdx)) { return false; }
                if (!write_sbytes(buffer, seat_list)) { return false; }

                return true;
            }
            /// <summary>
            /// Passes eable_list_ through to timer.is_same. seatIdx and timeTy are compared here as
            /// well, but seat_list is not.
            /// </summary>
            public bool is_same(ref P_Turn_Time_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (timeTy != rh_.timeTy) { return false; }
                if (!timer.is_same(ref rh_.timer, eable_list_)) { return false; }
                if (seatIdx != rh_.seatIdx) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Smaller timer message with the seat index first and the embedded timer second, the
        /// reverse of P_Turn_Time_Data, where the timer comes before the seat.
        /// </summary>
        public class P_Turn_Time_Data2 : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public sbyte seatIdx;
            public gcs_base._s_timer timer;

            /////////////////////////////////////////////
            // public member function
            public P_Turn_Time_Data2() { _pk_type = _e_packet_type.GAME; timer = new gcs_base._s_timer(); }
            /// <summary>
            /// Because the timer is read last, the final length check runs on the cursor left by
            /// timer.ReadContent.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                if (!timer.ReadContent(buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) { return false; }
                if (!timer.WriteContent(buffer)) { return false; }

                return true;
            }
            /// <summary>
            /// Both parts take part: the seat must match and timer.is_same must return true.
            /// </summary>
            public bool is_same(ref P_Turn_Time_Data2 rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (seatIdx != rh_.seatIdx) { return false; }
                if (!timer.is_same(ref rh_.timer, eable_list_)) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Position record: a one-byte kind enum followed by latitude and longitude as doubles.
        /// </summary>
        public class P_Gps_info : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public _e_gps gpsTy;
		    public double latitude;
            public double longitude;

            /////////////////////////////////////////////
            // public member function
            public P_Gps_info() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Reads gpsTy as a byte, then the two doubles in the order latitude, longitude;
            /// swapping them would exchange the coordinates without any read failing.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref gpsTy, buf_, ref idx_)) { return false; }
                if (!read_double(ref latitude, buf_, ref idx_)) { return false; }
                if (!read_double(ref longitude, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)gpsTy)) { return false; }
                if (!write_double(buffer, latitude)) { return false; }
                if (!write_double(buffer, longitude)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares doubles with !=, which is exact, so 37.5 and 37.50000001 differ. If either
            /// value is NaN, the != test is true, so an instance holding NaN never matches, not
            /// even a copy of itself.
            /// </summary>
            public bool is_same(ref P_Gps_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (gpsTy != rh_.gpsTy) { return false; }
                if (latitude != rh_.latitude) { return false; }
                if (longitude != rh_.longitude) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A stage number plus a list of _s_data log entries, each carrying integer codes and five
        /// wide strings.
        /// </summary>
        public class P_Hnd_Hst_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public long stage_no;
            public List<_s_data> data_list;

            /////////////////////////////////////////////
            // public member function
            public P_Hnd_Hst_Data() { _pk_type = _e_packet_type.GAME; data_list = new List<_s_data>(); }
            /// <summary>
            /// stage_no is read first; the log list follows and takes up the rest of this body.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref stage_no, buf_, ref idx_)) { return false; }
                if (!read_list(ref data_list, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, stage_no)) { return false; }
                if (!write_list(buffer, data_list)) { return false; }

                return true;
            }
            /// <summary>
            /// Only stage_no is compared; log entries are ignored.
            /// </summary>
            public bool is_same(ref P_Hnd_Hst_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (stage_no != rh_.stage_no) { return false; }

                return true;
            }

            /// <summary>
            /// One log entry: three enum codes carried as 32-bit ints and five wide strings. All
            /// five strings start empty, so a default entry writes without nulls.
            /// </summary>
            public class _s_data : pk_encoder
            {
                /////////////////////////////////////////////
                // public member variable
                public _e_game_log_code logCode;
                public _e_game_log_subcode subCode_1;
                public _e_game_log_subcode subCode_2;
                public string str_1;
                public string str_2;
                public string str_3;
                public string str_4;
                public string str_5;

                /////////////////////////////////////////////
                // public member function
                public _s_data() { _pk_type = _e_packet_type.GAME; str_1 = ""; str_2 = ""; str_3 = ""; str_4 = ""; str_5 = ""; }
                /// <summary>
                /// read_int fills the three enum fields through ref and WriteContent casts them
                /// back with (int), so the codes travel as plain ints in the order logCode,
                /// subCode_1, subCode_2. All five strings use the wide-string helper.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_int(ref logCode, buf_, ref idx_)) { return false; }
                    if (!read_int(ref subCode_1, buf_, ref idx_)) { return false; }
                    if (!read_int(ref subCode_2, buf_, ref idx_)) { return false; }
                    if (!read_wstring(ref str_1, buf_, ref idx_)) { return false; }
                    if (!read_wstring(ref str_2, buf_, ref idx_)) { return false; }
                    if (!read_wstring(ref str_3, buf_, ref idx_)) { return false; }
                    if (!read_wstring(ref str_4, buf_, ref idx_)) { return false; }
                    if (!read_wstring(ref str_5, buf_, ref idx_)) { return false; }

                    if (buf_.Length >= idx_) { return true; }
                    return false;
                }
                /// <summary>
                /// Writes the three codes and then str_1 through str_5 in order; an entry with
                /// unused strings still writes all five, as empty strings.
                /// </summary>
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_int(buffer, (int)logCode)) { return false; }
                    if (!write_int(buffer, (int)subCode_1)) { return false; }
                    if (!write_int(buffer, (int)subCode_2)) { return false; }
                    if (!write_wstring(buffer, str_1)) { return false; }
                    if (!write_wstring(buffer, str_2)) { return false; }
                    if (!write_wstring(buffer, str_3)) { return false; }
                    if (!write_wstring(buffer, str_4)) { return false; }
                    if (!write_wstring(buffer, str_5)) { return false; }

                    return true;
                }
                /// <summary>
                /// Compares all eight fields: codes by enum equality, strings by their text.
                /// </summary>
                public bool is_same(ref _s_data rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) { return false; }

                    if (logCode != rh_.logCode) { return false; }
                    if (subCode_1 != rh_.subCode_1) { return false; }
                    if (subCode_2 != rh_.subCode_2) { return false; }
                    if (str_1 != rh_.str_1) { return false; }
                    if (str_2 != rh_.str_2) { return false; }
                    if (str_3 != rh_.str_3) { return false; }
                    if (str_4 != rh_.str_4) { return false; }
                    if (str_5 != rh_.str_5) { return false; }

                    return true;
                }

            }
        }
        /// <summary>
        /// Outcome of a hand: a stage number, a showdown flag and a list of
        /// gcs_base.P_RealTime_Result_Winner records.
        /// </summary>
        public class P_RealTime_Result_Hnd : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public long stage_no;
            public bool is_showdown;
            public List<gcs_base.P_RealTime_Result_Winner> winners;

            /////////////////////////////////////////////
            // public member function
            public P_RealTime_Result_Hnd() { _pk_type = _e_packet_type.GAME; winners = new List<gcs_base.P_RealTime_Result_Winner>(); }
            /// <summary>
            /// Reads the long, the bool and then the winner list. The winner layout belongs to
            /// gcs_base, so a change there changes this packet's bytes too.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref stage_no, buf_, ref idx_)) { return false; }
                if (!read_bool(ref is_showdown, buf_, ref idx_)) { return false; }
                if (!read_list(ref winners, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, stage_no)) { return false; }
                if (!write_bool(buffer, is_showdown)) { return false; }
                if (!write_list(buffer, winners)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares stage_no and is_showdown; the winners list is not compared.
            /// </summary>
            public bool is_same(ref P_RealTime_Result_Hnd rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (stage_no != rh_.stage_no) { return false; }
                if (is_showdown != rh_.is_showdown) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Per-seat outcome: a seat index, chip amounts split into high and low parts, the chip
        /// count afterward, a fold flag, a ushort statistic and a one-byte icon enum.
        /// </summary>
        public class P_ResultSeatInfo : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public sbyte seatIdx;

            // 획득 칩(High)
            public long returnHiChip;

            // 획득 칩(Low)
            public long returnLoChip;

            // 결과 이후 게임 칩
            public long userChip;

            // 폴드처리 인가
            public bool isFold;

            /// <summary>
            /// A ushort, so it holds 0 through 65535; it is followed on the wire by the one-byte
            /// run_icon.
            /// </summary>
            public ushort vpip_bps;
            public _e_run_icon_t run_icon;

            /////////////////////////////////////////////
            // public member function
            public P_ResultSeatInfo() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Seven fields in fixed order: sbyte, three longs, bool, ushort, then the icon byte.
            /// seatIdx is signed, so a value such as -1 can be carried, which an unsigned byte
            /// could not.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                if (!read_long(ref returnHiChip, buf_, ref idx_)) { return false; }
                if (!read_long(ref returnLoChip, buf_, ref idx_)) { return false; }
                if (!read_long(ref userChip, buf_, ref idx_)) { return false; }
                if (!read_bool(ref isFold, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref vpip_bps, buf_, ref idx_)) { return false; }
                if (!read_byte(ref run_icon, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Writes the same seven fields in the same order; run_icon is cast to byte, so its
            /// values must fit in 0 through 255.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) { return false; }
                if (!write_long(buffer, returnHiChip)) { return false; }
                if (!write_long(buffer, returnLoChip)) { return false; }
                if (!write_long(buffer, userChip)) { return false; }
                if (!write_bool(buffer, isFold)) { return false; }
                if (!write_ushort(buffer, vpip_bps)) { return false; }
                if (!write_byte(buffer, (byte)run_icon)) { return false; }

                return true;
            }
            /// <summary>
            /// Every field is compared, so any difference in chips, fold flag, statistic or icon
            /// makes two results unequal.
            /// </summary>
            public bool is_same(ref P_ResultSeatInfo rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (seatIdx != rh_.seatIdx) { return false; }
                if (returnHiChip != rh_.returnHiChip) { return false; }
                if (returnLoChip != rh_.returnLoChip) { return false; }
                if (userChip != rh_.userChip) { return false; }
                if (isFold != rh_.isFold) { return false; }
                if (vpip_bps != rh_.vpip_bps) { return false; }
                if (run_icon != rh_.run_icon) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Field for field identical to P_User_Base, with the same names, types, order and helpers,
        /// but declared as a separate class, so the two layouts are kept in step by hand.
        /// </summary>
        public class P_Spectator : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public long user_no;
            public string user_id;
            public string nickname;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;

            /////////////////////////////////////////////
            // public member function
            public P_Spectator() { _pk_type = _e_packet_type.GAME; user_id = ""; nickname = ""; country_code = ""; user_img = ""; user_img_prev = ""; }
            /// <summary>
            /// Same read sequence as P_User_Base, with the nickname again the only wide string.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref user_no, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_id, buf_, ref idx_)) { return false; }
                if (!read_wstring(ref nickname, buf_, ref idx_)) { return false; }
                if (!read_string(ref country_code, buf_, ref idx_)) { return false; }
                if (!read_byte(ref user_membership, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img_prev, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, user_no)) { return false; }
                if (!write_string(buffer, user_id)) { return false; }
                if (!write_wstring(buffer, nickname)) { return false; }
                if (!write_string(buffer, country_code)) { return false; }
                if (!write_byte(buffer, (byte)user_membership)) { return false; }
                if (!write_string(buffer, user_img)) { return false; }
                if (!write_string(buffer, user_img_prev)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all seven fields, strings by their text.
            /// </summary>
            public bool is_same(ref P_Spectator rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (user_no != rh_.user_no) { return false; }
                if (user_id != rh_.user_id) { return false; }
                if (nickname != rh_.nickname) { return false; }
                if (country_code != rh_.country_code) { return false; }
                if (user_membership != rh_.user_membership) { return false; }
                if (user_img != rh_.user_img) { return false; }
                if (user_img_prev != rh_.user_img_prev) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A hand count followed by seven ushort statistics. Every value is fixed-size, so unlike
        /// the user records this body has no variable-length parts.
        /// </summary>
        public class P_Profile_Self_Statistics : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public int hand_cnt;
            public ushort vpip_bps;
            public ushort per_bps;
            public ushort win_bps;
            public ushort cbet_bps;
            public ushort n3bet_bps;
            public ushort wtsd_bps;
            public ushort wmsd_bps;

            /////////////////////////////////////////////
            // public member function
            public P_Profile_Self_Statistics() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// hand_cnt is an int; each of the seven ushorts after it is limited to 0 through
            /// 65535, in the order vpip_bps, per_bps, win_bps, cbet_bps, n3bet_bps, wtsd_bps,
            /// wmsd_bps.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref hand_cnt, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref vpip_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref per_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref win_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref cbet_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref n3bet_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref wtsd_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref wmsd_bps, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Mirrors ReadContent exactly; inserting a statistic anywhere but the end shifts every
            /// later value on the other side.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, hand_cnt)) { return false; }
                if (!write_ushort(buffer, vpip_bps)) { return false; }
                if (!write_ushort(buffer, per_bps)) { return false; }
                if (!write_ushort(buffer, win_bps)) { return false; }
                if (!write_ushort(buffer, cbet_bps)) { return false; }
                if (!write_ushort(buffer, n3bet_bps)) { return false; }
                if (!write_ushort(buffer, wtsd_bps)) { return false; }
                if (!write_ushort(buffer, wmsd_bps)) { return false; }

                return true;
            }
            /// <summary>
            /// All eight fields are compared.
            /// </summary>
            public bool is_same(ref P_Profile_Self_Statistics rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (hand_cnt != rh_.hand_cnt) { return false; }
                if (vpip_bps != rh_.vpip_bps) { return false; }
                if (per_bps != rh_.per_bps) { return false; }
                if (win_bps != rh_.win_bps) { return false; }
                if (cbet_bps != rh_.cbet_bps) { return false; }
                if (n3bet_bps != rh_.n3bet_bps) { return false; }
                if (wtsd_bps != rh_.wtsd_bps) { return false; }
                if (wmsd_bps != rh_.wmsd_bps) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A smaller statistics set: a hand count, a one-byte icon enum and three ushort values.
        /// </summary>
        public class P_Profile_Player_Statistics : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public int hand_cnt;
            public _e_run_icon_t run_icon;
            public ushort vpip_bps;
            public ushort per_bps;
            public ushort win_bps;

            /////////////////////////////////////////////
            // public member function
            public P_Profile_Player_Statistics() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// The order is hand_cnt, run_icon, vpip_bps, per_bps, win_bps. run_icon sits second
            /// here, whereas P_ResultSeatInfo writes it last.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref hand_cnt, buf_, ref idx_)) { return false; }
                if (!read_byte(ref run_icon, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref vpip_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref per_bps, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref win_bps, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, hand_cnt)) { return false; }
                if (!write_byte(buffer, (byte)run_icon)) { return false; }
                if (!write_ushort(buffer, vpip_bps)) { return false; }
                if (!write_ushort(buffer, per_bps)) { return false; }
                if (!write_ushort(buffer, win_bps)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all five fields.
            /// </summary>
            public bool is_same(ref P_Profile_Player_Statistics rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (hand_cnt != rh_.hand_cnt) { return false; }
                if (run_icon != rh_.run_icon) { return false; }
                if (vpip_bps != rh_.vpip_bps) { return false; }
                if (per_bps != rh_.per_bps) { return false; }
                if (win_bps != rh_.win_bps) { return false; }

                return true;
            }
        }
        /// <summary>
        /// One row of a final-table list: profile strings, a membership byte, a chip count, a
        /// signed short rank, a second long and a one-byte percentage.
        /// </summary>
        public class P_MTT_Final_Table_Entry : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public string user_nickname;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            public long chip;
            public short rank;
            public long bbs;
            /// <summary>
            /// A byte, so 0 to 255; WriteContent passes it without a cast because it is already a
            /// byte.
            /// </summary>
            public byte chip_percent;

            /////////////////////////////////////////////
            // public member function
            public P_MTT_Final_Table_Entry() { _pk_type = _e_packet_type.GAME; user_nickname = ""; country_code = ""; user_img = ""; user_img_prev = ""; }
            /// <summary>
            /// user_nickname is read with read_string here, while P_User_Base and P_Spectator read
            /// their nickname with read_wstring, so nickname text is encoded differently in this
            /// packet.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_string(ref user_nickname, buf_, ref idx_)) { return false; }
                if (!read_string(ref country_code, buf_, ref idx_)) { return false; }
                if (!read_byte(ref user_membership, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img_prev, buf_, ref idx_)) { return false; }
                if (!read_long(ref chip, buf_, ref idx_)) { return false; }
                // rank is a signed short read between the two longs chip and bbs; its helper must
                // match write_short on the writing side.
                if (!read_short(ref rank, buf_, ref idx_)) { return false; }
                if (!read_long(ref bbs, buf_, ref idx_)) { return false; }
                if (!read_byte(ref chip_percent, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Writes the nine fields in ReadContent's order; user_membership is narrowed to a byte
            /// as in the other user records.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_string(buffer, user_nickname)) { return false; }
                if (!write_string(buffer, country_code)) { return false; }
                if (!write_byte(buffer, (byte)user_membership)) { return false; }
                if (!write_string(buffer, user_img)) { return false; }
                if (!write_string(buffer, user_img_prev)) { return false; }
                if (!write_long(buffer, chip)) { return false; }
                if (!write_short(buffer, rank)) { return false; }
                if (!write_long(buffer, bbs)) { return false; }
                if (!write_byte(buffer, chip_percent)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all nine fields.
            /// </summary>
            public bool is_same(ref P_MTT_Final_Table_Entry rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (user_nickname != rh_.user_nickname) { return false; }
                if (country_code != rh_.country_code) { return false; }
                if (user_membership != rh_.user_membership) { return false; }
                if (user_img != rh_.user_img) { return false; }
                if (user_img_prev != rh_.user_img_prev) { return false; }
                if (chip != rh_.chip) { return false; }
                if (rank != rh_.rank) { return false; }
                if (bbs != rh_.bbs) { return false; }
                if (chip_percent != rh_.chip_percent) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A single card placement: a byte position number and a ushort card value.
        /// </summary>
        public class RIT_ADD_BCARD : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public byte posNum;
            public ushort cardVal;

            /////////////////////////////////////////////
            // public member function
            public RIT_ADD_BCARD() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// posNum first, cardVal second; both are fixed-size, so this body always has the same
            /// length.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref posNum, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref cardVal, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, posNum)) { return false; }
                if (!write_ushort(buffer, cardVal)) { return false; }

                return true;
            }
            /// <summary>
            /// Both fields are compared.
            /// </summary>
            public bool is_same(ref RIT_ADD_BCARD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (posNum != rh_.posNum) { return false; }
                if (cardVal != rh_.cardVal) { return false; }

                return true;
            }
        }
	    /// <summary>
	    /// A byte card count followed by a list of UserWinProb entries, each pairing a seat with a
	    /// ushort value winProb10k.
	    /// </summary>
	    public class RIT_WinProb : pk_encoder
	    {
		    /////////////////////////////////////////////
		    // public member variable
		    public byte bcardCnt;
            public List<UserWinProb> userWinProbList;

		    /////////////////////////////////////////////
		    // public member function
		    public RIT_WinProb() { _pk_type = _e_packet_type.GAME; userWinProbList = new List<UserWinProb>(); }
            /// <summary>
            /// bcardCnt comes first and the entry list takes the rest of the body.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref bcardCnt, buf_, ref idx_)) { return false; }
                if (!read_list(ref userWinProbList, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, bcardCnt)) { return false; }
                if (!write_list(buffer, userWinProbList)) { return false; }

                return true;
            }
            /// <summary>
            /// Only bcardCnt is compared; the entries are ignored.
            /// </summary>
            public bool is_same(ref RIT_WinProb rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (bcardCnt != rh_.bcardCnt) { return false; }

                return true;
            }
            /// <summary>
            /// One entry of the list: a signed seat index and winProb10k, a ushort that holds 0
            /// through 65535.
            /// </summary>
            public class UserWinProb : pk_encoder
            {
                /////////////////////////////////////////////
                // public member variable
                public sbyte seatIdx;
                public ushort winProb10k;

                /////////////////////////////////////////////
                // public member function
                public UserWinProb() { _pk_type = _e_packet_type.GAME; }
                /// <summary>
                /// Reads seatIdx and then winProb10k; the relaxed length check lets further entries
                /// follow in the same buffer.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                    if (!read_ushort(ref winProb10k, buf_, ref idx_)) { return false; }

                    if (buf_.Length >= idx_) { return true; }
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) { return false; }
                    if (!write_ushort(buffer, winProb10k)) { return false; }

                    return true;
                }
                /// <summary>
                /// Both the seat and the value must match.
                /// </summary>
                public bool is_same(ref UserWinProb rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) { return false; }

                    if (seatIdx != rh_.seatIdx) { return false; }
                    if (winProb10k != rh_.winProb10k) { return false; }

                    return true;
                }
            }
        }
	    /// <summary>
	    /// A byte card count followed by one User_Card_Hand per entry, each holding its own list of
	    /// gcs_base.P_CardHand. That gives two levels of list: the outer list of users and, inside
	    /// each user, a list of card hands.
	    /// </summary>
	    public class RIT_Card_Hand : pk_encoder
	    {
            /////////////////////////////////////////////
            // public member variable
            public byte bcardCnt;
            public List<User_Card_Hand> user_list;

            /////////////////////////////////////////////
            // public member function
            public RIT_Card_Hand() { _pk_type = _e_packet_type.GAME; user_list = new List<User_Card_Hand>(); }
            /// <summary>
            /// After bcardCnt, the whole nested structure comes from one read_list call.
            /// User_Card_Hand.ReadContent reads its seat and then its own inner list, all on the
            /// same idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref bcardCnt, buf_, ref idx_)) { return false; }
                if (!read_list(ref user_list, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, bcardCnt)) { return false; }
                if (!write_list(buffer, user_list)) { return false; }

                return true;
            }
            /// <summary>
            /// Only bcardCnt is compared; neither list level is examined.
            /// </summary>
            public bool is_same(ref RIT_Card_Hand rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (bcardCnt != rh_.bcardCnt) { return false; }

                return true;
            }

            /// <summary>
            /// One seat's hands: a signed seat index and a list of gcs_base.P_CardHand.
            /// </summary>
            public class User_Card_Hand : pk_encoder
            {
                /////////////////////////////////////////////
                // public member variable
                public sbyte seatIdx;
                public List<gcs_base.P_CardHand> card_hands;

                /////////////////////////////////////////////
                // public member function
                public User_Card_Hand() { _pk_type = _e_packet_type.GAME; card_hands = new List<gcs_base.P_CardHand>(); }
                /// <summary>
                /// Reads the seat and then the inner list; the length check allows the next
                /// User_Card_Hand to follow.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                    if (!read_list(ref card_hands, buf_, ref idx_)) { return false; }

                    if (buf_.Length >= idx_) { return true; }
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) { return false; }
                    if (!write_list(buffer, card_hands)) { return false; }

                    return true;
                }
                /// <summary>
                /// Compares seatIdx only.
                /// </summary>
                public bool is_same(ref User_Card_Hand rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) { return false; }

                    if (seatIdx != rh_.seatIdx) { return false; }

                    return true;
                }
            }
        }
        /// <summary>
        /// A result hand kind as a one-byte enum followed by a ushort list of cards.
        /// </summary>
        public class P_TG_Result_Hand : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public _e_mtt_result_hand hand_ty;
            public List<ushort> pcards;

            /////////////////////////////////////////////
            // public member function
            public P_TG_Result_Hand() { _pk_type = _e_packet_type.GAME; pcards = new List<ushort>(); }
            /// <summary>
            /// hand_ty is read as a byte into the enum, then the card list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref hand_ty, buf_, ref idx_)) { return false; }
                if (!read_ushorts(ref pcards, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)hand_ty)) { return false; }
                if (!write_ushorts(buffer, pcards)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares hand_ty only; pcards is not compared.
            /// </summary>
            public bool is_same(ref P_TG_Result_Hand rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (hand_ty != rh_.hand_ty) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Profile fields like the user records, without user_no or user_id, plus a one-byte
        /// entry_no at the end. The nickname here is a wide string, as in P_User_Base.
        /// </summary>
        public class P_TG_Knock_Out_User_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public string nickname;
            public string country_code;
            public _e_user_membership user_membership;
            public string user_img;
            public string user_img_prev;
            /// <summary>
            /// A byte, so entry numbers range from 0 to 255.
            /// </summary>
            public byte entry_no;

            /////////////////////////////////////////////
            // public member function
            public P_TG_Knock_Out_User_Data() { _pk_type = _e_packet_type.GAME; nickname = ""; country_code = ""; user_img = ""; user_img_prev = ""; }
            /// <summary>
            /// Reads nickname, country_code, membership, the two image strings and entry_no, in the
            /// same order WriteContent writes them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_wstring(ref nickname, buf_, ref idx_)) { return false; }
                if (!read_string(ref country_code, buf_, ref idx_)) { return false; }
                if (!read_byte(ref user_membership, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img, buf_, ref idx_)) { return false; }
                if (!read_string(ref user_img_prev, buf_, ref idx_)) { return false; }
                if (!read_byte(ref entry_no, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_wstring(buffer, nickname)) { return false; }
                if (!write_string(buffer, country_code)) { return false; }
                if (!write_byte(buffer, (byte)user_membership)) { return false; }
                if (!write_string(buffer, user_img)) { return false; }
                if (!write_string(buffer, user_img_prev)) { return false; }
                if (!write_byte(buffer, entry_no)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all six fields.
            /// </summary>
            public bool is_same(ref P_TG_Knock_Out_User_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (nickname != rh_.nickname) { return false; }
                if (country_code != rh_.country_code) { return false; }
                if (user_membership != rh_.user_membership) { return false; }
                if (user_img != rh_.user_img) { return false; }
                if (user_img_prev != rh_.user_img_prev) { return false; }
                if (entry_no != rh_.entry_no) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A flat per-seat record of winProb10k with no nested list: a hand index byte, a signed
        /// seat and the ushort value.
        /// </summary>
        public class Win_Prob_Seat_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public byte hand_idx;
            public sbyte seat;
            public ushort winProb10k;

            /////////////////////////////////////////////
            // public member function
            public Win_Prob_Seat_Data() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Three fixed-size reads in the order hand_idx, seat, winProb10k.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref hand_idx, buf_, ref idx_)) { return false; }
                if (!read_sbyte(ref seat, buf_, ref idx_)) { return false; }
                if (!read_ushort(ref winProb10k, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, hand_idx)) { return false; }
                if (!write_sbyte(buffer, seat)) { return false; }
                if (!write_ushort(buffer, winProb10k)) { return false; }

                return true;
            }
            /// <summary>
            /// All three fields must match.
            /// </summary>
            public bool is_same(ref Win_Prob_Seat_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (hand_idx != rh_.hand_idx) { return false; }
                if (seat != rh_.seat) { return false; }
                if (winProb10k != rh_.winProb10k) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Level data for a schedule: the current level, a break flag, two time values, and current
        /// and next values for sb, bb and ante.
        /// </summary>
        public class Tour_Level_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public int curr_level;
            public bool curr_break_time_in_yn;
            /// <summary>
            /// Declared as long but serialized with read_time/write_time instead of the long
            /// helpers, so its wire form is whatever those time helpers define.
            /// </summary>
            public long break_time_sv_time;
            public long curr_sb;
            public long curr_bb;
            public long curr_ante;
            /// <summary>
            /// Also goes through the time helpers rather than the long ones; keep it paired with
            /// write_time if its type or helper changes.
            /// </summary>
            public long curr_blind_end_time;
            public int next_level;
            public long next_sb;
            public long next_bb;
            public long next_ante;

            /////////////////////////////////////////////
            // public member function
            public Tour_Level_Data() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Eleven fields of mixed types (int, bool, time, three longs, time, int, three longs),
            /// so the order must match WriteContent exactly. The current and next groups have the
            /// same shape, which makes a swap between them easy to miss.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref curr_level, buf_, ref idx_)) { return false; }
                if (!read_bool(ref curr_break_time_in_yn, buf_, ref idx_)) { return false; }
                if (!read_time(ref break_time_sv_time, buf_, ref idx_)) { return false; }
                if (!read_long(ref curr_sb, buf_, ref idx_)) { return false; }
                if (!read_long(ref curr_bb, buf_, ref idx_)) { return false; }
                if (!read_long(ref curr_ante, buf_, ref idx_)) { return false; }
                if (!read_time(ref curr_blind_end_time, buf_, ref idx_)) { return false; }
                if (!read_int(ref next_level, buf_, ref idx_)) { return false; }
                if (!read_long(ref next_sb, buf_, ref idx_)) { return false; }
                if (!read_long(ref next_bb, buf_, ref idx_)) { return false; }
                if (!read_long(ref next_ante, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            /// <summary>
            /// Writes the eleven fields in the same sequence, using write_time for the two time
            /// fields.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, curr_level)) { return false; }
                if (!write_bool(buffer, curr_break_time_in_yn)) { return false; }
                if (!write_time(buffer, break_time_sv_time)) { return false; }
                if (!write_long(buffer, curr_sb)) { return false; }
                if (!write_long(buffer, curr_bb)) { return false; }
                if (!write_long(buffer, curr_ante)) { return false; }
                if (!write_time(buffer, curr_blind_end_time)) { return false; }
                if (!write_int(buffer, next_level)) { return false; }
                if (!write_long(buffer, next_sb)) { return false; }
                if (!write_long(buffer, next_bb)) { return false; }
                if (!write_long(buffer, next_ante)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all eleven fields, including both time values as plain longs.
            /// </summary>
            public bool is_same(ref Tour_Level_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (curr_level != rh_.curr_level) { return false; }
                if (curr_break_time_in_yn != rh_.curr_break_time_in_yn) { return false; }
                if (break_time_sv_time != rh_.break_time_sv_time) { return false; }
                if (curr_sb != rh_.curr_sb) { return false; }
                if (curr_bb != rh_.curr_bb) { return false; }
                if (curr_ante != rh_.curr_ante) { return false; }
                if (curr_blind_end_time != rh_.curr_blind_end_time) { return false; }
                if (next_level != rh_.next_level) { return false; }
                if (next_sb != rh_.next_sb) { return false; }
                if (next_bb != rh_.next_bb) { return false; }
                if (next_ante != rh_.next_ante) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A signed seat index followed by a list of RETURN_CHIP_INFO entries.
        /// </summary>
        public class RIT_RESULT_DATA : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public sbyte seatIdx;
            public List<RETURN_CHIP_INFO> returnChips;

            /////////////////////////////////////////////
            // public member function
            public RIT_RESULT_DATA() { _pk_type = _e_packet_type.GAME; returnChips = new List<RETURN_CHIP_INFO>(); }
            /// <summary>
            /// Reads the seat first and then the entry list, which ends the body.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                if (!read_list(ref returnChips, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) { return false; }
                if (!write_list(buffer, returnChips)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares seatIdx only; the entries are not compared.
            /// </summary>
            public bool is_same(ref RIT_RESULT_DATA rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (seatIdx != rh_.seatIdx) { return false; }

                return true;
            }

            /// <summary>
            /// A bool followed by two longs. It has no seat field of its own; the seat is held by
            /// the enclosing RIT_RESULT_DATA.
            /// </summary>
            public class RETURN_CHIP_INFO : pk_encoder
            {
                public bool is_high_card;
                public long returnChip;
                public long returnPotChip;

                public RETURN_CHIP_INFO() { _pk_type = _e_packet_type.GAME; }
                /// <summary>
                /// is_high_card, then returnChip, then returnPotChip; the check allows later
                /// entries to follow in the buffer.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_bool(ref is_high_card, buf_, ref idx_)) { return false; }
                    if (!read_long(ref returnChip, buf_, ref idx_)) { return false; }
                    if (!read_long(ref returnPotChip, buf_, ref idx_)) { return false; }

                    if (buf_.Length >= idx_) { return true; }
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_bool(buffer, is_high_card)) { return false; }
                    if (!write_long(buffer, returnChip)) { return false; }
                    if (!write_long(buffer, returnPotChip)) { return false; }

                    return true;
                }

                /// <summary>
                /// All three fields must match.
                /// </summary>
                public bool is_same(ref RETURN_CHIP_INFO rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) { return false; }

                    if (is_high_card != rh_.is_high_card) { return false; }
                    if (returnChip != rh_.returnChip) { return false; }
                    if (returnPotChip != rh_.returnPotChip) { return false; }

                    return true;
                }
            }
        }
        /// <summary>
        /// A pot amount and a list of ReturnChip entries, each with a seat and a high and a low
        /// chip amount, the same split as returnHiChip and returnLoChip in P_ResultSeatInfo.
        /// </summary>
        public class P_ResultPotReturn : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
		    public long potChip;
            public List<ReturnChip> returnChipList;

            /////////////////////////////////////////////
            // public member function
            public P_ResultPotReturn() { _pk_type = _e_packet_type.GAME; returnChipList = new List<ReturnChip>(); }
            /// <summary>
            /// potChip comes first, then the ReturnChip list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref potChip, buf_, ref idx_)) { return false; }
                if (!read_list(ref returnChipList, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, potChip)) { return false; }
                if (!write_list(buffer, returnChipList)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares potChip only.
            /// </summary>
            public bool is_same(ref P_ResultPotReturn rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (potChip != rh_.potChip) { return false; }

                return true;
            }
            /// <summary>
            /// One seat's share of a pot: a signed seat and the two long amounts chip_hi and
            /// chip_lo.
            /// </summary>
            public class ReturnChip : pk_encoder
		    {
                /////////////////////////////////////////////
                // public member variable
                public sbyte seatIdx;
                public long chip_hi;
                public long chip_lo;

                /////////////////////////////////////////////
                // public member function
                public ReturnChip() { _pk_type = _e_packet_type.GAME; } 
                /// <summary>
                /// Reads the seat, then chip_hi before chip_lo; reversing them would swap the two
                /// amounts without any read failing.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                    if (!read_long(ref chip_hi, buf_, ref idx_)) { return false; }
                    if (!read_long(ref chip_lo, buf_, ref idx_)) { return false; }

                    if (buf_.Length >= idx_) { return true; }
                    return false;
                }
                public override bool WriteContent(ArrayList buffer)
                {
                    if (!write_sbyte(buffer, seatIdx)) { return false; }
                    if (!write_long(buffer, chip_hi)) { return false; }
                    if (!write_long(buffer, chip_lo)) { return false; }

                    return true;
                }
                /// <summary>
                /// All three fields must match.
                /// </summary>
                public bool is_same(ref ReturnChip rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) { return false; }

                    if (seatIdx != rh_.seatIdx) { return false; }
                    if (chip_hi != rh_.chip_hi) { return false; }
                    if (chip_lo != rh_.chip_lo) { return false; }

                    return true;
                }
            }
        }
        /// <summary>
        /// A prize entry: a one-byte currency enum, a long amount and a wide-string name.
        /// </summary>
        public class P_Rank_Prize : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public _e_currency ty;
            public long amount;
            /// <summary>
            /// Starts as an empty string; it is the only string here and goes through the wide
            /// helper.
            /// </summary>
            public string name;

            /////////////////////////////////////////////
            // public member function
            public P_Rank_Prize() { _pk_type = _e_packet_type.GAME; name = ""; }
            /// <summary>
            /// ty is read as a byte, then amount and name.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref ty, buf_, ref idx_)) { return false; }
                if (!read_long(ref amount, buf_, ref idx_)) { return false; }
                if (!read_wstring(ref name, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, (byte)ty)) { return false; }
                if (!write_long(buffer, amount)) { return false; }
                if (!write_wstring(buffer, name)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares all three fields, with name compared by its text.
            /// </summary>
            public bool is_same(ref P_Rank_Prize rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (ty != rh_.ty) { return false; }
                if (amount != rh_.amount) { return false; }
                if (name != rh_.name) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A seat and a long bounty_chip value.
        /// </summary>
        public class P_Bounty_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public sbyte seat;
            public long bounty_chip;

            /////////////////////////////////////////////
            // public member function
            public P_Bounty_Data() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Both fields are fixed-size, so this body always has the same length.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seat, buf_, ref idx_)) { return false; }
                if (!read_long(ref bounty_chip, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seat)) { return false; }
                if (!write_long(buffer, bounty_chip)) { return false; }

                return true;
            }
            /// <summary>
            /// Both fields must match.
            /// </summary>
            public bool is_same(ref P_Bounty_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (seat != rh_.seat) { return false; }
                if (bounty_chip != rh_.bounty_chip) { return false; }

                return true;
            }
        }
        /// <summary>
        /// Starts with the same two fields as P_Bounty_Data, in the same order, then adds
        /// bounty_prize, so its bytes begin exactly like a P_Bounty_Data body.
        /// </summary>
        public class P_Bounty_Result_Data : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public sbyte seat;
            public long bounty_chip;
            public long bounty_prize;

            /////////////////////////////////////////////
            // public member function
            public P_Bounty_Result_Data() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Reads seat, bounty_chip and then bounty_prize.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seat, buf_, ref idx_)) { return false; }
                if (!read_long(ref bounty_chip, buf_, ref idx_)) { return false; }
                if (!read_long(ref bounty_prize, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seat)) { return false; }
                if (!write_long(buffer, bounty_chip)) { return false; }
                if (!write_long(buffer, bounty_prize)) { return false; }

                return true;
            }
            /// <summary>
            /// All three fields must match.
            /// </summary>
            public bool is_same(ref P_Bounty_Result_Data rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (seat != rh_.seat) { return false; }
                if (bounty_chip != rh_.bounty_chip) { return false; }
                if (bounty_prize != rh_.bounty_prize) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A byte handIdx and a list of gcs_base.P_CardHand. It uses the same element type as
        /// User_Card_Hand and P_SeatCardHand but is keyed by an unsigned byte instead of a signed
        /// seat.
        /// </summary>
        public class P_Round_Card_Hand : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public byte handIdx;
            public List<gcs_base.P_CardHand> cardHands;

            /////////////////////////////////////////////
            // public member function
            public P_Round_Card_Hand() { _pk_type = _e_packet_type.GAME; cardHands = new List<gcs_base.P_CardHand>(); }
            /// <summary>
            /// handIdx first, then the card hand list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref handIdx, buf_, ref idx_)) { return false; }
                if (!read_list(ref cardHands, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, handIdx)) { return false; }
                if (!write_list(buffer, cardHands)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares handIdx only.
            /// </summary>
            public bool is_same(ref P_Round_Card_Hand rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (handIdx != rh_.handIdx) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A signed seat and a list of gcs_base.P_CardHand, the same layout as User_Card_Hand.
        /// </summary>
        public class P_SeatCardHand : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public sbyte seat;
            public List<gcs_base.P_CardHand> cardHands;

            /////////////////////////////////////////////
            // public member function
            public P_SeatCardHand() { _pk_type = _e_packet_type.GAME; cardHands = new List<gcs_base.P_CardHand>(); }
            /// <summary>
            /// Reads the seat and then the list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seat, buf_, ref idx_)) { return false; }
                if (!read_list(ref cardHands, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seat)) { return false; }
                if (!write_list(buffer, cardHands)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares seat only; cardHands is not compared.
            /// </summary>
            public bool is_same(ref P_SeatCardHand rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (seat != rh_.seat) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A byte handIdx and a ushort card list, the same layout as P_BCard under different field
        /// names.
        /// </summary>
        public class P_RabbitCard : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public byte handIdx;
            public List<ushort> cardList;

            /////////////////////////////////////////////
            // public member function
            public P_RabbitCard() { _pk_type = _e_packet_type.GAME; cardList = new List<ushort>(); }
            /// <summary>
            /// Reads the byte and then the ushort list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref handIdx, buf_, ref idx_)) { return false; }
                if (!read_ushorts(ref cardList, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, handIdx)) { return false; }
                if (!write_ushorts(buffer, cardList)) { return false; }

                return true;
            }
            /// <summary>
            /// Compares handIdx only; cardList is not examined.
            /// </summary>
            public bool is_same(ref P_RabbitCard rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (handIdx != rh_.handIdx) { return false; }

                return true;
            }
        }
        /// <summary>
        /// A seat, its chip count and the ante amount posted, all fixed-size.
        /// </summary>
        public class P_AnteSeatData : pk_encoder
        {
            /////////////////////////////////////////////
            // public member variable
            public sbyte seatIdx;
            public long userChip;
            public long postedAnteChip;

            /////////////////////////////////////////////
            // public member function
            public P_AnteSeatData() { _pk_type = _e_packet_type.GAME; }
            /// <summary>
            /// Reads seatIdx, then userChip before postedAnteChip; both longs are told apart only
            /// by position.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_sbyte(ref seatIdx, buf_, ref idx_)) { return false; }
                if (!read_long(ref userChip, buf_, ref idx_)) { return false; }
                if (!read_long(ref postedAnteChip, buf_, ref idx_)) { return false; }

                if (buf_.Length >= idx_) { return true; }
                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_sbyte(buffer, seatIdx)) { return false; }
                if (!write_long(buffer, userChip)) { return false; }
                if (!write_long(buffer, postedAnteChip)) { return false; }

                return true;
            }
            /// <summary>
            /// All three fields must match.
            /// </summary>
            public bool is_same(ref P_AnteSeatData rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (seatIdx != rh_.seatIdx) { return false; }
                if (userChip != rh_.userChip) { return false; }
                if (postedAnteChip != rh_.postedAnteChip) { return false; }

                return true;
            }
        }
    }
}
