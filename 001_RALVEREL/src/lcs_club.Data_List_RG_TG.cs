/*
 * Defines request and response packets for club statistics: a paged game data list, RG and TG game
 * records with their paged rankings, and an e-mail export. Each class derives from
 * hs_network.pk_encoder. Its constructor tags it with a packet kind (req or res) and an lcs_club
 * message id, and it then moves its public fields to and from the wire through the base class
 * helpers. ReadContent walks a byte array with a shared cursor idx_, and WriteContent appends to
 * an ArrayList. Both must visit the fields in the same order with the same helper kind, because
 * only position identifies a field on the wire. is_same compares two instances field by field and
 * returns false at the first difference or when the other side is null.
 */
namespace RALVEREL
{
    public partial class lcs_club
    {
        public partial class P_Club_Data_List_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Marks the packet as a response and binds it to the Club_Data_List_RES id. data_list
            /// starts as an empty list of lcs.P_Data_Game, so the list field is not null on a
            /// freshly built instance.
            /// </summary>
            public P_Club_Data_List_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Data_List_RES);
                this.data_list = new System.Collections.Generic.List<lcs.P_Data_Game>();
            }

            /// <summary>
            /// Decodes fields in wire order: err_cd, club_no, s_idx, page_size, total_cnt,
            /// player_winnings, total_fee, time_zone_minute, then the game list. Each helper reads
            /// at idx_ and moves it forward. The first helper that returns false makes the whole
            /// read return false. This method does not rewind idx_ after a failure, so the cursor
            /// then points somewhere inside the packet.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // err_cd leads the payload, as it does in every response class here, so its
                // position must not move when fields are added.
                if (!read_int(ref this.err_cd, buf_, ref idx_))
                {
                    return false;
                }
                // club_no, s_idx, page_size and total_cnt follow as four ints. Their order must
                // match WriteContent exactly, because an int read in the wrong slot still succeeds
                // but yields the wrong value.
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.total_cnt, buf_, ref idx_))
                {
                    return false;
                }
                // Two longs follow the five leading ints. Reading either with read_int would
                // misplace every field after it, including the list.
                if (!read_long(ref this.player_winnings, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.total_fee, buf_, ref idx_))
                {
                    return false;
                }
                // time_zone_minute is a short here, sitting after the money totals. The writer
                // must use write_short at the same position or the list would start at the wrong
                // byte.
                if (!read_short(ref this.time_zone_minute, buf_, ref idx_))
                {
                    return false;
                }
                // read_list gets data_list by ref, so the helper can fill or replace the list
                // built in the constructor. The list comes last, after every fixed-size field.
                if (!read_list(ref this.data_list, buf_, ref idx_))
                {
                    return false;
                }
                // Final bounds test: succeed only if the cursor has not run past the buffer. With
                // a 40-byte buffer, idx_ ending at 40 gives 40 >= 40 and true, while ending at 41
                // gives false. Bytes left over after the list do not cause a failure.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Encodes the same nine items in the same order ReadContent reads them, appending to
            /// buffer. Any helper returning false ends the write with false. Fields already
            /// appended are not removed, so the buffer then holds a partial packet.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // err_cd is cast to int, so the enum travels as a plain int that read_int can
                // decode on the other side.
                if (!write_int(buffer, (int)this.err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, this.page_size))
                {
                    return false;
                }
                if (!write_int(buffer, this.total_cnt))
                {
                    return false;
                }
                if (!write_long(buffer, this.player_winnings))
                {
                    return false;
                }
                if (!write_long(buffer, this.total_fee))
                {
                    return false;
                }
                if (!write_short(buffer, this.time_zone_minute))
                {
                    return false;
                }
                // The list is written last. Moving it ahead of the fixed fields would break
                // ReadContent, which expects it right after time_zone_minute.
                if (!write_list(buffer, this.data_list))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Returns true only when rh_ is non-null and err_cd, club_no, s_idx, page_size,
            /// total_cnt, player_winnings, total_fee and time_zone_minute all match. The entries of
            /// data_list take no part in the result. rh_ is passed by ref but only read here.
            /// </summary>
            public bool is_same(ref P_Club_Data_List_RES rh_, bool eable_list_ = false)
            {
                // A null rh_ counts as a difference instead of throwing on the first field access.
                if (rh_ == null)
                {
                    return false;
                }
                if (this.err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (this.page_size != rh_.page_size)
                {
                    return false;
                }
                if (this.total_cnt != rh_.total_cnt)
                {
                    return false;
                }
                if (this.player_winnings != rh_.player_winnings)
                {
                    return false;
                }
                if (this.total_fee != rh_.total_fee)
                {
                    return false;
                }
                if (this.time_zone_minute != rh_.time_zone_minute)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Request packet for Club_Data_RG_Game_REQ, carrying two ints and one string.
        /// </summary>
        public class P_Club_Data_RG_Game_REQ : hs_network.pk_encoder
        {
            public int club_no;
            public int table_option_no;
            /// <summary>
            /// date travels as a plain string. This class neither parses nor checks its format, so
            /// whatever text is set is what gets sent.
            /// </summary>
            public string date;

            /// <summary>
            /// Marks the packet as a request with the Club_Data_RG_Game_REQ id. date starts as "",
            /// so a fresh instance holds an empty string rather than null when written or compared.
            /// </summary>
            public P_Club_Data_RG_Game_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Data_RG_Game_REQ);
                this.date = "";
            }

            /// <summary>
            /// Reads club_no, then table_option_no, then date with read_string. It returns false at
            /// the first failing helper and otherwise applies the same end-of-buffer test as the
            /// other packets.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.table_option_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.date, buf_, ref idx_))
                {
                    return false;
                }
                // idx_ equal to buf_.Length passes. Only a cursor beyond the end fails, so a
                // 12-byte buffer consumed up to 12 returns true.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes the three fields in the order ReadContent reads them. Reordering one side
            /// only would make the other side decode table_option_no as club_no, or try to read
            /// date from int bytes.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.table_option_no))
                {
                    return false;
                }
                if (!write_string(buffer, this.date))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// True when rh_ is non-null and both ints and the date string match. The string !=
            /// operator compares by value, so two separate "" strings count as equal.
            /// </summary>
            public bool is_same(ref P_Club_Data_RG_Game_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.table_option_no != rh_.table_option_no)
                {
                    return false;
                }
                if (this.date != rh_.date)
                {
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Response to the RG game request. It echoes club_no and table_option_no, then adds
        /// time_zone_minute, start and end times, creator name and id, buy_in_min and buy_in_max,
        /// the ints sb, bb and ante, fee_bps, total_player, insurance, total_fee, a state byte and
        /// a name.
        /// </summary>
        public class P_Club_Data_RG_Game_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// err_cd uses the RALVEREL.ls error enum. It is written as an int and read back
            /// through read_int, so the enum's values must fit that int encoding.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public int table_option_no;
            public short time_zone_minute;
            /// <summary>
            /// start_time and end_time are stored as long but go through read_time and write_time
            /// rather than the long helpers. Both sides must keep using the time helpers at these
            /// two positions.
            /// </summary>
            public long start_time;
            public long end_time;
            /// <summary>
            /// creator_name travels as a wide string and creator_user_id as a plain string.
            /// Swapping the helper kind on one side would misalign every later field.
            /// </summary>
            public string creator_name;
            public string creator_user_id;
            public long buy_in_min;
            public long buy_in_max;
            public int sb;
            public int bb;
            public int ante;
            public short fee_bps;
            public int total_player;
            public long insurance;
            public long total_fee;
            /// <summary>
            /// state is a single byte on the wire. Its values are not checked in this class.
            /// </summary>
            public byte state;
            public string name;

            /// <summary>
            /// Tags the packet as a Club_Data_RG_Game_RES response and sets all three string fields
            /// to "", so a fresh instance holds no null strings.
            /// </summary>
            public P_Club_Data_RG_Game_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Data_RG_Game_RES);
                this.creator_name = "";
                this.creator_user_id = "";
                this.name = "";
            }

            /// <summary>
            /// Reads nineteen fields in the declared order, each with the helper that matches its
            /// wire type. The first helper failure ends the read with false, with idx_ left
            /// wherever it got to.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.table_option_no, buf_, ref idx_))
                {
                    return false;
                }
                // time_zone_minute sits right after the two key ints here, unlike the list
                // response where it follows the money totals. Each class has its own layout and
                // layouts cannot be copied between them.
                if (!read_short(ref this.time_zone_minute, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_time(ref this.start_time, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_time(ref this.end_time, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_wstring(ref this.creator_name, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.creator_user_id, buf_, ref idx_))
                {
                    return false;
                }
                // buy_in_min and buy_in_max are longs, while the following sb, bb and ante are
                // ints. Widths must match the writer exactly at each position.
                if (!read_long(ref this.buy_in_min, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.buy_in_max, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.sb, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.bb, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.ante, buf_, ref idx_))
                {
                    return false;
                }
                // fee_bps is a short, like time_zone_minute. It sits between the int ante and the
                // int total_player.
                if (!read_short(ref this.fee_bps, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.total_player, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.insurance, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.total_fee, buf_, ref idx_))
                {
                    return false;
                }
                // state is read as one byte between the long total_fee and the wide-string name.
                if (!read_byte(ref this.state, buf_, ref idx_))
                {
                    return false;
                }
                // name is the last field and a wide string. After it only the end-of-buffer test
                // remains, so extra bytes after name are tolerated.
                if (!read_wstring(ref this.name, buf_, ref idx_))
                {
                    return false;
                }
                // Same bounds rule as elsewhere: true when idx_ <= buf_.Length.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Mirrors ReadContent field for field. At each position the write helper matches the
            /// read helper's kind (int, short, time, wstring, string, long or byte). A new field
            /// has to be added at the same position, with the same kind, on both sides.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // The cast keeps the enum as an int on the wire, matching read_int in ReadContent.
                if (!write_int(buffer, (int)this.err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.table_option_no))
                {
                    return false;
                }
                if (!write_short(buffer, this.time_zone_minute))
                {
                    return false;
                }
                if (!write_time(buffer, this.start_time))
                {
                    return false;
                }
                if (!write_time(buffer, this.end_time))
                {
                    return false;
                }
                if (!write_wstring(buffer, this.creator_name))
                {
                    return false;
                }
                if (!write_string(buffer, this.creator_user_id))
                {
                    return false;
                }
                if (!write_long(buffer, this.buy_in_min))
                {
                    return false;
                }
                if (!write_long(buffer, this.buy_in_max))
                {
                    return false;
                }
                if (!write_int(buffer, this.sb))
                {
                    return false;
                }
                if (!write_int(buffer, this.bb))
                {
                    return false;
                }
                if (!write_int(buffer, this.ante))
                {
                    return false;
                }
                if (!write_short(buffer, this.fee_bps))
                {
                    return false;
                }
                if (!write_int(buffer, this.total_player))
                {
                    return false;
                }
                if (!write_long(buffer, this.insurance))
                {
                    return false;
                }
                if (!write_long(buffer, this.total_fee))
                {
                    return false;
                }
                if (!write_byte(buffer, this.state))
                {
                    return false;
                }
                if (!write_wstring(buffer, this.name))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Compares all nineteen fields in declaration order. It returns false at the first
            /// mismatch or for a null rh_, and strings compare by value.
            /// </summary>
            public bool is_same(ref P_Club_Data_RG_Game_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.table_option_no != rh_.table_option_no)
                {
                    return false;
                }
                if (this.time_zone_minute != rh_.time_zone_minute)
                {
                    return false;
                }
                if (this.start_time != rh_.start_time)
                {
                    return false;
                }
                if (this.end_time != rh_.end_time)
                {
                    return false;
                }
                if (this.creator_name != rh_.creator_name)
                {
                    return false;
                }
                if (this.creator_user_id != rh_.creator_user_id)
                {
                    return false;
                }
                if (this.buy_in_min != rh_.buy_in_min)
                {
                    return false;
                }
                if (this.buy_in_max != rh_.buy_in_max)
                {
                    return false;
                }
                if (this.sb != rh_.sb)
                {
                    return false;
                }
                if (this.bb != rh_.bb)
                {
                    return false;
                }
                if (this.ante != rh_.ante)
                {
                    return false;
                }
                if (this.fee_bps != rh_.fee_bps)
                {
                    return false;
                }
                if (this.total_player != rh_.total_player)
                {
                    return false;
                }
                if (this.insurance != rh_.insurance)
                {
                    return false;
                }
                if (this.total_fee != rh_.total_fee)
                {
                    return false;
                }
                if (this.state != rh_.state)
                {
                    return false;
                }
                if (this.name != rh_.name)
                {
                    return false;
                }
                return true;
            }
        }


        /// <summary>
        /// Request for the RG ranking. It carries club_no and table_option_no, then order_field,
        /// s_idx, page_size and date.
        /// </summary>
        public class P_Club_Data_RG_Rank_REQ : hs_network.pk_encoder
        {
            public int club_no;
            public int table_option_no;
            /// <summary>
            /// order_field is a free string that this class sends unchanged. It is neither checked
            /// nor limited here.
            /// </summary>
            public string order_field;
            public int s_idx;
            public int page_size;
            public string date;
            /// <summary>
            /// Request id Club_Data_RG_Rank_REQ. order_field and date both start as "".
            /// </summary>
            public P_Club_Data_RG_Rank_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Data_RG_Rank_REQ);
                this.order_field = "";
                this.date = "";
            }

            /// <summary>
            /// Wire order is club_no, table_option_no, order_field, s_idx, page_size, date. The two
            /// strings are not adjacent, so the reader must switch between int and string helpers
            /// in exactly this sequence.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.table_option_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.order_field, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.date, buf_, ref idx_))
                {
                    return false;
                }
                // idx_ at or before the end of buf_ passes. For example, idx_ 30 in a 30-byte
                // buffer returns true.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes the six fields in the order ReadContent reads them. The two strings use
            /// write_string, matching read_string.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.table_option_no))
                {
                    return false;
                }
                if (!write_string(buffer, this.order_field))
                {
                    return false;
                }
                if (!write_int(buffer, this.s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, this.page_size))
                {
                    return false;
                }
                if (!write_string(buffer, this.date))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// True when rh_ is non-null and all six fields match, with both strings compared by
            /// value.
            /// </summary>
            public bool is_same(ref P_Club_Data_RG_Rank_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.table_option_no != rh_.table_option_no)
                {
                    return false;
                }
                if (this.order_field != rh_.order_field)
                {
                    return false;
                }
                if (this.s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (this.page_size != rh_.page_size)
                {
                    return false;
                }
                if (this.date != rh_.date)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Response for the RG ranking. Unlike the RG game response, it does not echo club_no or
        /// table_option_no. It returns err_cd, order_field, the paging ints s_idx, page_size and
        /// total_cnt, and a list of lcs.P_Data_Game_RG_Rank rows.
        /// </summary>
        public class P_Club_Data_RG_Rank_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public string order_field;
            public int s_idx;
            public int page_size;
            public int total_cnt;
            /// <summary>
            /// Row list, created empty in the constructor and filled through read_list when a
            /// packet is decoded.
            /// </summary>
            public System.Collections.Generic.List<lcs.P_Data_Game_RG_Rank> data_list;
            /// <summary>
            /// Response id Club_Data_RG_Rank_RES. order_field starts as "" and data_list as an
            /// empty list.
            /// </summary>
            public P_Club_Data_RG_Rank_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Data_RG_Rank_RES);
                this.order_field = "";
                this.data_list = new System.Collections.Generic.List<lcs.P_Data_Game_RG_Rank>();
            }

            /// <summary>
            /// Reads err_cd, order_field, s_idx, page_size, total_cnt and then the row list. The
            /// list must stay last because it is the only variable-length part after the header
            /// ints.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.order_field, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.total_cnt, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_list(ref this.data_list, buf_, ref idx_))
                {
                    return false;
                }
                // Same end test: the decode fails only when idx_ has moved past buf_.Length.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes in the order ReadContent expects. err_cd is cast to int and the list is
            /// appended last.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_string(buffer, this.order_field))
                {
                    return false;
                }
                if (!write_int(buffer, this.s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, this.page_size))
                {
                    return false;
                }
                if (!write_int(buffer, this.total_cnt))
                {
                    return false;
                }
                if (!write_list(buffer, this.data_list))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Compares err_cd, order_field, s_idx, page_size and total_cnt. Rows in data_list take
            /// no part, so two responses with equal headers but different rows compare equal.
            /// </summary>
            public bool is_same(ref P_Club_Data_RG_Rank_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (this.order_field != rh_.order_field)
                {
                    return false;
                }
                if (this.s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (this.page_size != rh_.page_size)
                {
                    return false;
                }
                if (this.total_cnt != rh_.total_cnt)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Request for a TG game, carrying just two ints: club_no and tour_no.
        /// </summary>
        public class P_Club_Data_TG_Game_REQ : hs_network.pk_encoder
        {
            public int club_no;
            public int tour_no;

            /// <summary>
            /// Request id Club_Data_TG_Game_REQ. There are no string or list fields, so nothing
            /// else needs setting.
            /// </summary>
            public P_Club_Data_TG_Game_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Data_TG_Game_REQ);
            }

            /// <summary>
            /// Reads club_no and then tour_no, and applies the end-of-buffer test.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes club_no and then tour_no, matching ReadContent.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.tour_no))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// True when rh_ is non-null and both ints match.
            /// </summary>
            public bool is_same(ref P_Club_Data_TG_Game_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.tour_no != rh_.tour_no)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Response to the TG game request. It follows the RG game response up to creator_user_id
        /// (err_cd, club_no, an id int, time_zone_minute, two times, creator name and id), with
        /// tour_no in place of table_option_no. After that come six longs, the int entries, the
        /// long overlay, a state byte and a name.
        /// </summary>
        public class P_Club_Data_TG_Game_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public int tour_no;
            public short time_zone_minute;
            public long start_time;
            public long end_time;
            public string creator_name;
            public string creator_user_id;
            /// <summary>
            /// buy_in through total_fee are six longs in a row on the wire, and entries is the only
            /// int between them and overlay.
            /// </summary>
            public long buy_in;
            public long fee;
            public long guaranteed;
            public long total_buy_in;
            public long total_re_entry;
            public long total_fee;
            public int entries;
            public long overlay;
            public byte state;
            public string name;

            /// <summary>
            /// Response id Club_Data_TG_Game_RES. creator_name, creator_user_id and name all start
            /// as "".
            /// </summary>
            public P_Club_Data_TG_Game_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Data_TG_Game_RES);
                this.creator_name = "";
                this.creator_user_id = "";
                this.name = "";
            }

            /// <summary>
            /// Reads eighteen fields in declared order and stops with false at the first failing
            /// helper.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_short(ref this.time_zone_minute, buf_, ref idx_))
                {
                    return false;
                }
                // Like the RG response, the two times use read_time even though the fields are
                // longs.
                if (!read_time(ref this.start_time, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_time(ref this.end_time, buf_, ref idx_))
                {
                    return false;
                }
                // creator_name is a wide string and creator_user_id a plain string, matching the
                // writer's helper kinds at the same positions.
                if (!read_wstring(ref this.creator_name, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.creator_user_id, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.buy_in, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.fee, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.guaranteed, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.total_buy_in, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.total_re_entry, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.total_fee, buf_, ref idx_))
                {
                    return false;
                }
                // entries is an int read between the long total_fee and the long overlay. Reading
                // it with read_long would shift overlay, state and name.
                if (!read_int(ref this.entries, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref this.overlay, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_byte(ref this.state, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_wstring(ref this.name, buf_, ref idx_))
                {
                    return false;
                }
                // Same end test: true while idx_ <= buf_.Length.
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes the eighteen fields mirroring ReadContent, with err_cd cast to int and name
            /// last as a wide string.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.tour_no))
                {
                    return false;
                }
                if (!write_short(buffer, this.time_zone_minute))
                {
                    return false;
                }
                if (!write_time(buffer, this.start_time))
                {
                    return false;
                }
                if (!write_time(buffer, this.end_time))
                {
                    return false;
                }
                if (!write_wstring(buffer, this.creator_name))
                {
                    return false;
                }
                if (!write_string(buffer, this.creator_user_id))
                {
                    return false;
                }
                if (!write_long(buffer, this.buy_in))
                {
                    return false;
                }
                if (!write_long(buffer, this.fee))
                {
                    return false;
                }
                if (!write_long(buffer, this.guaranteed))
                {
                    return false;
                }
                if (!write_long(buffer, this.total_buy_in))
                {
                    return false;
                }
                if (!write_long(buffer, this.total_re_entry))
                {
                    return false;
                }
                if (!write_long(buffer, this.total_fee))
                {
                    return false;
                }
                if (!write_int(buffer, this.entries))
                {
                    return false;
                }
                if (!write_long(buffer, this.overlay))
                {
                    return false;
                }
                if (!write_byte(buffer, this.state))
                {
                    return false;
                }
                if (!write_wstring(buffer, this.name))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Compares all eighteen fields in order. It returns false for a null rh_ or at the
            /// first mismatch, and strings compare by value.
            /// </summary>
            public bool is_same(ref P_Club_Data_TG_Game_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (this.time_zone_minute != rh_.time_zone_minute)
                {
                    return false;
                }
                if (this.start_time != rh_.start_time)
                {
                    return false;
                }
                if (this.end_time != rh_.end_time)
                {
                    return false;
                }
                if (this.creator_name != rh_.creator_name)
                {
                    return false;
                }
                if (this.creator_user_id != rh_.creator_user_id)
                {
                    return false;
                }
                if (this.buy_in != rh_.buy_in)
                {
                    return false;
                }
                if (this.fee != rh_.fee)
                {
                    return false;
                }
                if (this.guaranteed != rh_.guaranteed)
                {
                    return false;
                }
                if (this.total_buy_in != rh_.total_buy_in)
                {
                    return false;
                }
                if (this.total_re_entry != rh_.total_re_entry)
                {
                    return false;
                }
                if (this.total_fee != rh_.total_fee)
                {
                    return false;
                }
                if (this.entries != rh_.entries)
                {
                    return false;
                }
                if (this.overlay != rh_.overlay)
                {
                    return false;
                }
                if (this.state != rh_.state)
                {
                    return false;
                }
                if (this.name != rh_.name)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Request for the TG ranking. It has club_no, tour_no, order_field, s_idx and page_size,
        /// and unlike the RG ranking request it carries no date.
        /// </summary>
        public class P_Club_Data_TG_Rank_REQ : hs_network.pk_encoder
        {
            public int club_no;
            public int tour_no;
            public string order_field;
            public int s_idx;
            public int page_size;
            /// <summary>
            /// Request id Club_Data_TG_Rank_REQ. order_field starts as "".
            /// </summary>
            public P_Club_Data_TG_Rank_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Data_TG_Rank_REQ);
                this.order_field = "";
            }

            /// <summary>
            /// Reads five fields, with the string order_field third between the ids and the paging
            /// ints.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.order_field, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes the five fields in the same order, using write_string for order_field.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.tour_no))
                {
                    return false;
                }
                if (!write_string(buffer, this.order_field))
                {
                    return false;
                }
                if (!write_int(buffer, this.s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, this.page_size))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// True when rh_ is non-null and all five fields match.
            /// </summary>
            public bool is_same(ref P_Club_Data_TG_Rank_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (this.order_field != rh_.order_field)
                {
                    return false;
                }
                if (this.s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (this.page_size != rh_.page_size)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Response for the TG ranking. Unlike the RG ranking response, it echoes club_no and
        /// tour_no after err_cd, then order_field, the paging ints and a list of
        /// lcs.P_Data_Game_TG_Rank rows.
        /// </summary>
        public class P_Club_Data_TG_Rank_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public int tour_no;
            public string order_field;
            public int s_idx;
            public int page_size;
            public int total_cnt;
            public System.Collections.Generic.List<lcs.P_Data_Game_TG_Rank> data_list;
            /// <summary>
            /// Response id Club_Data_TG_Rank_RES. order_field starts as "" and data_list as an
            /// empty list.
            /// </summary>
            public P_Club_Data_TG_Rank_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Data_TG_Rank_RES);
                this.order_field = "";
                this.data_list = new System.Collections.Generic.List<lcs.P_Data_Game_TG_Rank>();
            }

            /// <summary>
            /// Reads eight items: err_cd, club_no, tour_no, order_field, s_idx, page_size,
            /// total_cnt and the list. The order must match WriteContent position by position.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_string(ref this.order_field, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref this.total_cnt, buf_, ref idx_))
                {
                    return false;
                }
                // The row list comes last and is filled through the ref passed to read_list.
                if (!read_list(ref this.data_list, buf_, ref idx_))
                {
                    return false;
                }
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Mirrors ReadContent: err_cd is cast to int, the seven header items are written in
            /// order, and the list goes last.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (!write_int(buffer, this.tour_no))
                {
                    return false;
                }
                if (!write_string(buffer, this.order_field))
                {
                    return false;
                }
                if (!write_int(buffer, this.s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, this.page_size))
                {
                    return false;
                }
                if (!write_int(buffer, this.total_cnt))
                {
                    return false;
                }
                if (!write_list(buffer, this.data_list))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Compares the seven header fields. The rows in data_list are not consulted, so equal
            /// headers are enough for true.
            /// </summary>
            public bool is_same(ref P_Club_Data_TG_Rank_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                if (this.tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (this.order_field != rh_.order_field)
                {
                    return false;
                }
                if (this.s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (this.page_size != rh_.page_size)
                {
                    return false;
                }
                if (this.total_cnt != rh_.total_cnt)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Request for an e-mail export, carrying only club_no.
        /// </summary>
        public class P_Club_Data_Export_EMail_REQ : hs_network.pk_encoder
        {
            public int club_no;

            /// <summary>
            /// Request id Club_Data_Export_EMail_REQ. There is nothing else to set.
            /// </summary>
            public P_Club_Data_Export_EMail_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(lcs_club.Club_Data_Export_EMail_REQ);
            }

            /// <summary>
            /// Reads club_no and applies the end-of-buffer test, so any bytes after the int are
            /// tolerated.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                if (buf_.Length >= idx_)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Writes club_no as the only field.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// True when rh_ is non-null and club_no matches.
            /// </summary>
            public bool is_same(ref P_Club_Data_Export_EMail_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                return true;
            }
        }
        public partial class P_Club_Data_Export_EMail_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public int club_no;
            public string email;

            /// <summary>
            /// Tags the e-mail export response with its kind and the Club_Data_Export_EMail_RES id,
            /// and sets email to "", so a fresh instance holds an empty string rather than null.
            /// </summary>
            public P_Club_Data_Export_EMail_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(lcs_club.Club_Data_Export_EMail_RES);
                email = "";
            }
        }
    }
}
