/*
 * Encodes and decodes tournament listings, club game table entries, club profiles and per-user
 * club state as fixed-order binary records, each as a pk_encoder subclass. ReadContent walks a
 * byte buffer through a shared idx_ cursor passed by ref to the static pk_encoder read helpers,
 * returning false at the first helper that fails and then checking that the cursor did not pass
 * the buffer end. WriteContent appends the same fields in the same order to an ArrayList, and
 * is_same compares two instances field by field. The constructors here tag each instance with the
 * info packet type and start string fields as empty text. Because fields carry no tags and are
 * known only by position, each type's read order, its write order and the peer's layout must stay
 * identical.
 */
namespace RALVEREL
{
    public partial class lcs
    {
        public partial class _s_open_tour_info : hs_network.pk_encoder
        {
            /// <summary>
            /// Fields are read in the exact order WriteContent writes them, and that order is the
            /// byte layout on the wire. Inserting, removing or reordering a read without the same
            /// change in WriteContent and on the server shifts every later field.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // si_no is carried as two bytes, so its enum values must fit in 0..65535.
                if (false == hs_network.pk_encoder.read_ushort(ref this.si_no, buf_, ref idx_))
                {
                    // The method does not roll back fields already set by earlier successful
                    // reads, so after a false return the object is only partly filled and should
                    // not be used as a valid listing.
                    return false;
                }
                // gs_no and tour_no are adjacent ints of the same type. If one side swapped them,
                // no read would fail; the two numbers would just trade places silently.
                if (false == hs_network.pk_encoder.read_int(ref this.gs_no, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.tour_no, buf_, ref idx_))
                {
                    return false;
                }
                // Display names go through the wide-string reader, while colour and id fields
                // below use the plain string reader. Swapping the two changes how many bytes are
                // consumed.
                if (false == hs_network.pk_encoder.read_wstring(ref this.name, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_string(ref this.name_color, buf_, ref idx_))
                {
                    return false;
                }
                // reg_players and remain_players are read as two independent ints. Nothing here
                // relates them to each other or to max_players, so they arrive exactly as sent.
                if (false == hs_network.pk_encoder.read_int(ref this.reg_players, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.remain_players, buf_, ref idx_))
                {
                    return false;
                }
                // Three time fields follow in a row: time_start, time_start_reg and time_end. All
                // use the same reader, so only their position tells them apart.
                if (false == hs_network.pk_encoder.read_time(ref this.time_start, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_time(ref this.time_start_reg, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_time(ref this.time_end, buf_, ref idx_))
                {
                    return false;
                }
                // The state and other enum fields travel as one byte each, so their values must
                // stay within 0..255.
                if (false == hs_network.pk_encoder.read_byte(ref this.state, buf_, ref idx_))
                {
                    return false;
                }
                // lr_minute sits between the two one-byte state fields, so state and lr_state are
                // not neighbours on the wire even though they are both enums.
                if (false == hs_network.pk_encoder.read_int(ref this.lr_minute, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_byte(ref this.lr_state, buf_, ref idx_))
                {
                    return false;
                }
                // lr_end_time and standby_end_time come after lr_state and use the same time
                // reader as the three earlier time fields.
                if (false == hs_network.pk_encoder.read_time(ref this.lr_end_time, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_time(ref this.standby_end_time, buf_, ref idx_))
                {
                    return false;
                }
                // max_players is read here, after the late-registration fields, rather than next
                // to reg_players and remain_players.
                if (false == hs_network.pk_encoder.read_int(ref this.max_players, buf_, ref idx_))
                {
                    return false;
                }
                // award_ty is the first of the prize block fields: the type, then the amount as a
                // long, the name as a wide string, the currency symbol as a byte and the
                // same-for-all flag.
                if (false == hs_network.pk_encoder.read_byte(ref this.award_ty, buf_, ref idx_))
                {
                    return false;
                }
                // total_prize_amount is read as a long, so the prize total is not limited to the
                // int range used for the player counts.
                if (false == hs_network.pk_encoder.read_long(ref this.total_prize_amount, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_wstring(ref this.total_prize_name, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_byte(ref this.total_prize_curr_symbol, buf_, ref idx_))
                {
                    return false;
                }
                // total_prize_is_same_all is the last fixed-size field before the variable-length
                // prize list that follows.
                if (false == hs_network.pk_encoder.read_bool(ref this.total_prize_is_same_all, buf_, ref idx_))
                {
                    return false;
                }
                // This is the only list in the message. It is read in place at this point of the
                // stream, so anything read after it depends on the list being consumed in full.
                if (false == hs_network.pk_encoder.read_list(ref this.multi_prize_list, buf_, ref idx_))
                {
                    return false;
                }
                // first_prize_ty comes straight after the list. Its position is known only once
                // read_list has consumed every list element.
                if (false == hs_network.pk_encoder.read_byte(ref this.first_prize_ty, buf_, ref idx_))
                {
                    return false;
                }
                // brand is a wide string and buyin_txt right after it is a plain string. Both are
                // text, but each must keep its own reader to consume the right bytes.
                if (false == hs_network.pk_encoder.read_wstring(ref this.brand, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_string(ref this.buyin_txt, buf_, ref idx_))
                {
                    return false;
                }
                // The satellite block is an int number followed by two byte-sized enums, group and
                // stage, in that order.
                if (false == hs_network.pk_encoder.read_int(ref this.satellite_no, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_byte(ref this.satellite_group, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_byte(ref this.satellite_stage, buf_, ref idx_))
                {
                    return false;
                }
                // Three bools close the message: venue_event_yn, is_pin_top and invitation_yn. A
                // field added to the end of the server layout would be read after invitation_yn.
                if (false == hs_network.pk_encoder.read_bool(ref this.venue_event_yn, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.is_pin_top, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.invitation_yn, buf_, ref idx_))
                {
                    return false;
                }
                // A final guard: reading is rejected if the cursor ended past the end of the
                // buffer. A cursor exactly at the end, meaning every byte was used, still passes.
                if (buf_.Length < idx_)
                {
                    return false;
                }
                // On success idx_ points just past this record, so a caller that reads more data
                // from the same buffer continues from that position.
                return true;
            }
            /// <summary>
            /// Writes the same fields in the same order ReadContent expects. Any field added here
            /// must be added to ReadContent at the same position.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // The cast keeps only the low 16 bits of si_no. If the enum held 65537, it would
                // be sent as 1 and read back as a different value.
                if (false == hs_network.pk_encoder.write_ushort(buffer, (ushort)this.si_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.gs_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.tour_no))
                {
                    return false;
                }
                // write_wstring here matches read_wstring for name. Using the plain writer would
                // change the byte count and shift every later field for the reader.
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.name))
                {
                    return false;
                }
                // name_color is written with the plain string writer, matching its plain read.
                if (false == hs_network.pk_encoder.write_string(buffer, this.name_color))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.reg_players))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.remain_players))
                {
                    return false;
                }
                // The three times go out through write_time in the order time_start,
                // time_start_reg, time_end, which is the only thing that lets the reader tell them
                // apart.
                if (false == hs_network.pk_encoder.write_time(buffer, this.time_start))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.time_start_reg))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.time_end))
                {
                    return false;
                }
                // Enum fields are cast down to a byte, so a value above 255 would be cut to its
                // low byte and read back as a different state.
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.state))
                {
                    return false;
                }
                // lr_minute is written between the two state bytes, mirroring its position in
                // ReadContent.
                if (false == hs_network.pk_encoder.write_int(buffer, this.lr_minute))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.lr_state))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.lr_end_time))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.standby_end_time))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.max_players))
                {
                    return false;
                }
                // award_ty is cast down to one byte, like the other enum fields in this record.
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.award_ty))
                {
                    return false;
                }
                // total_prize_amount goes out as a long, the same width as read_long expects.
                if (false == hs_network.pk_encoder.write_long(buffer, this.total_prize_amount))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.total_prize_name))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.total_prize_curr_symbol))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.total_prize_is_same_all))
                {
                    return false;
                }
                // The prize list is written at the same point in the stream where ReadContent
                // reads it, between total_prize_is_same_all and first_prize_ty.
                if (false == hs_network.pk_encoder.write_list(buffer, this.multi_prize_list))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.first_prize_ty))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.brand))
                {
                    return false;
                }
                // buyin_txt uses the plain string writer, unlike brand just before it.
                if (false == hs_network.pk_encoder.write_string(buffer, this.buyin_txt))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.satellite_no))
                {
                    return false;
                }
                // satellite_group and satellite_stage are each cast to a byte, so values above 255
                // keep only their low byte.
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.satellite_group))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.satellite_stage))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.venue_event_yn))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.is_pin_top))
                {
                    return false;
                }
                // invitation_yn is the last field written. Nothing is appended after it, so the
                // record ends here.
                if (false == hs_network.pk_encoder.write_bool(buffer, this.invitation_yn))
                {
                    return false;
                }
                // After a false return, this method does not remove entries that earlier writes
                // added, so the ArrayList may hold part of the record.
                return true;
            }
            /// <summary>
            /// Field-by-field equality used to tell whether a listing changed. A null argument
            /// counts as different. The ref parameter means callers must pass a variable rather
            /// than an expression.
            /// </summary>
            public bool is_same(ref lcs._s_open_tour_info rh_, bool eable_list_ = false)
            {
                // Checking null first means every later comparison can read rh_ fields without a
                // further check.
                if (null == rh_)
                {
                    return false;
                }
                // The identifying fields si_no, gs_no and tour_no are compared first, so listings
                // for different tournaments are told apart within three comparisons.
                if (this.si_no != rh_.si_no)
                {
                    return false;
                }
                if (this.gs_no != rh_.gs_no)
                {
                    return false;
                }
                if (this.tour_no != rh_.tour_no)
                {
                    return false;
                }
                // String fields are compared with the == operator, which compares content, not
                // reference. An empty string and null count as different.
                if (this.name != rh_.name)
                {
                    return false;
                }
                if (this.name_color != rh_.name_color)
                {
                    return false;
                }
                if (this.reg_players != rh_.reg_players)
                {
                    return false;
                }
                if (this.remain_players != rh_.remain_players)
                {
                    return false;
                }
                // Times are compared as raw values. A one-unit difference in time_start already
                // makes the two listings differ.
                if (this.time_start != rh_.time_start)
                {
                    return false;
                }
                if (this.time_start_reg != rh_.time_start_reg)
                {
                    return false;
                }
                if (this.time_end != rh_.time_end)
                {
                    return false;
                }
                // Enum fields compare by their underlying value, so state and lr_state match only
                // when they hold the same member.
                if (this.state != rh_.state)
                {
                    return false;
                }
                if (this.lr_minute != rh_.lr_minute)
                {
                    return false;
                }
                if (this.lr_state != rh_.lr_state)
                {
                    return false;
                }
                if (this.lr_end_time != rh_.lr_end_time)
                {
                    return false;
                }
                if (this.standby_end_time != rh_.standby_end_time)
                {
                    return false;
                }
                if (this.max_players != rh_.max_players)
                {
                    return false;
                }
                if (this.award_ty != rh_.award_ty)
                {
                    return false;
                }
                // total_prize_amount must match exactly. There is no tolerance, so any change to
                // the prize total counts as a change.
                if (this.total_prize_amount != rh_.total_prize_amount)
                {
                    return false;
                }
                if (this.total_prize_name != rh_.total_prize_name)
                {
                    return false;
                }
                if (this.total_prize_curr_symbol != rh_.total_prize_curr_symbol)
                {
                    return false;
                }
                if (this.total_prize_is_same_all != rh_.total_prize_is_same_all)
                {
                    return false;
                }
                // Comparison skips from total_prize_is_same_all straight to first_prize_ty,
                // matching the rule above that the prize list is left out.
                if (this.first_prize_ty != rh_.first_prize_ty)
                {
                    return false;
                }
                // brand and buyin_txt are compared as text, the same way as name and name_color.
                if (this.brand != rh_.brand)
                {
                    return false;
                }
                if (this.buyin_txt != rh_.buyin_txt)
                {
                    return false;
                }
                if (this.satellite_no != rh_.satellite_no)
                {
                    return false;
                }
                if (this.satellite_group != rh_.satellite_group)
                {
                    return false;
                }
                if (this.satellite_stage != rh_.satellite_stage)
                {
                    return false;
                }
                if (this.venue_event_yn != rh_.venue_event_yn)
                {
                    return false;
                }
                if (this.is_pin_top != rh_.is_pin_top)
                {
                    return false;
                }
                // invitation_yn is the last field checked. Reaching the return below means every
                // compared field matched.
                if (this.invitation_yn != rh_.invitation_yn)
                {
                    return false;
                }
                // eable_list_ is never read, so passing true does not add multi_prize_list to the
                // comparison. Two listings that differ only in their prize list entries return
                // true.
                return true;
            }
        }
        /// <summary>
        /// A single club game table entry for the lobby list, sent as a lobby push message.
        /// </summary>
        public class _s_club_game_data : hs_network.pk_encoder
        {
            /// <summary>
            /// The packet type is fixed at construction so every instance is tagged as a lobby
            /// push. The name starts empty rather than null.
            /// </summary>
            public _s_club_game_data()
            {
                // Every instance is tagged with the info packet type at construction, before any
                // field is set.
                this._pk_type = hs_network._e_packet_type.info;
                // Starting name as empty text means is_same and WriteContent see an empty string
                // rather than null when name was never assigned.
                this.name = "";
            }
            /// <summary>
            /// union_no is the first field on the wire for a table entry.
            /// </summary>
            public int union_no;
            /// <summary>
            /// si_no travels as a ushort, matching the cast in WriteContent.
            /// </summary>
            public _e_si_no si_no;
            public int gs_no;
            /// <summary>
            /// tour_no and table_no are separate ints, so a table entry carries both its tournament
            /// number and its own table number.
            /// </summary>
            public int tour_no;
            public int table_no;
            public string name;
            /// <summary>
            /// sb, bb and ante are ints while buyin is a long, so buy-in amounts allow a wider
            /// range than these three.
            /// </summary>
            public int sb;
            public int bb;
            public int ante;
            public long buyin;
            public bool is_start;
            public int vpip;
            /// <summary>
            /// start_time, start_reg_time and expire_time are longs filled by read_time, and they
            /// share whatever unit that reader produces.
            /// </summary>
            public long start_time;
            public long start_reg_time;
            public long expire_time;
            public int time_length;
            /// <summary>
            /// min and max here are ints, unlike the long min and max of P_Club_RestrictGame.
            /// </summary>
            public int min;
            public int max;
            /// <summary>
            /// max_seat is a plain byte, so it is written without a cast.
            /// </summary>
            public byte max_seat;
            /// <summary>
            /// state uses the enum from the tour class and travels as one byte.
            /// </summary>
            public RALVEREL.tour._e_state state;
            public bool rat_holing;
            public bool authorized;
            public bool restrict_ip;
            public bool restrict_gps;
            /// <summary>
            /// game_option is an enum sent as one byte.
            /// </summary>
            public _e_game_option game_option;
            public RALVEREL.tour._e_lr_state lr_state;
            public int lr_minute;
            public long lr_end_time;
            public long standby_end_time;
            /// <summary>
            /// prize_pool is a long, like buyin.
            /// </summary>
            public long prize_pool;
            public bool is_final_table;
            public bool private_yn;
            public bool straddle_yn;
            public RALVEREL.tour._e_bounty bounty_ty;
            public bool double_board_yn;
            public _e_bomb_pot bomb_pot_ty;
            public int multiday_no;
            /// <summary>
            /// mutiday_step uses the tour class multiday step enum and is sent as one byte.
            /// </summary>
            public RALVEREL.tour._e_multiday_step mutiday_step;
            public int satellite_next_tour_no;
            public RALVEREL.tour._e_satellite_stage satellite_stage;
            /// <summary>
            /// pin_of_top is the last field in the layout.
            /// </summary>
            public bool pin_of_top;
            /// <summary>
            /// The read order here defines the table entry layout. union_no comes first, before
            /// si_no, unlike the tournament listing.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Reading starts with union_no, so a reader that expects si_no first would misread
                // every field in this record.
                if (false == hs_network.pk_encoder.read_int(ref this.union_no, buf_, ref idx_))
                {
                    return false;
                }
                // si_no is an enum but is read as an unsigned two-byte value, so the enum must be
                // able to hold that range.
                if (false == hs_network.pk_encoder.read_ushort(ref this.si_no, buf_, ref idx_))
                {
                    return false;
                }
                // gs_no, tour_no and table_no are three adjacent ints. A swap on one side would
                // not make any read fail; the numbers would only trade places.
                if (false == hs_network.pk_encoder.read_int(ref this.gs_no, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.table_no, buf_, ref idx_))
                {
                    return false;
                }
                // name is read as a wide string, the same as the tournament listing name.
                if (false == hs_network.pk_encoder.read_wstring(ref this.name, buf_, ref idx_))
                {
                    return false;
                }
                // sb, bb and ante are three ints known only by position. For example, if the peer
                // sent 50, 100, 10 and this side read bb before sb, the entry would show sb 100
                // and bb 50 with no error.
                if (false == hs_network.pk_encoder.read_int(ref this.sb, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.bb, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.ante, buf_, ref idx_))
                {
                    return false;
                }
                // buyin is the first long in the record, read after the three int stakes.
                if (false == hs_network.pk_encoder.read_long(ref this.buyin, buf_, ref idx_))
                {
                    return false;
                }
                // is_start is one bool between the buyin long and the vpip int.
                if (false == hs_network.pk_encoder.read_bool(ref this.is_start, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.vpip, buf_, ref idx_))
                {
                    return false;
                }
                // The three time fields are read with the time reader into long fields, so they
                // share whatever unit that reader produces. Mixing them with values from other
                // sources needs the same unit.
                if (false == hs_network.pk_encoder.read_time(ref this.start_time, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_time(ref this.start_reg_time, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_time(ref this.expire_time, buf_, ref idx_))
                {
                    return false;
                }
                // time_length is an int, not a time field, so it uses read_int even though it sits
                // next to the three time reads.
                if (false == hs_network.pk_encoder.read_int(ref this.time_length, buf_, ref idx_))
                {
                    return false;
                }
                // min and max are read as two plain ints right after time_length. Their meaning
                // comes only from position, so these three must not be reordered.
                if (false == hs_network.pk_encoder.read_int(ref this.min, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.max, buf_, ref idx_))
                {
                    return false;
                }
                // max_seat is already a byte and is written without a cast, so seat counts are
                // limited to 0..255.
                if (false == hs_network.pk_encoder.read_byte(ref this.max_seat, buf_, ref idx_))
                {
                    return false;
                }
                // state follows max_seat as another single byte.
                if (false == hs_network.pk_encoder.read_byte(ref this.state, buf_, ref idx_))
                {
                    return false;
                }
                // Four bools follow in a fixed order: rat_holing, authorized, restrict_ip,
                // restrict_gps. Each is known only by position, so reordering them would swap
                // meanings without any read failing.
                if (false == hs_network.pk_encoder.read_bool(ref this.rat_holing, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.authorized, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.restrict_ip, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.restrict_gps, buf_, ref idx_))
                {
                    return false;
                }
                // game_option is read as one byte into its enum.
                if (false == hs_network.pk_encoder.read_byte(ref this.game_option, buf_, ref idx_))
                {
                    return false;
                }
                // Here lr_state comes before lr_minute, the reverse of the tournament listing,
                // where lr_minute is read first. Each record keeps its own order.
                if (false == hs_network.pk_encoder.read_byte(ref this.lr_state, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.lr_minute, buf_, ref idx_))
                {
                    return false;
                }
                // lr_end_time and standby_end_time use the time reader, like the three earlier
                // times.
                if (false == hs_network.pk_encoder.read_time(ref this.lr_end_time, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_time(ref this.standby_end_time, buf_, ref idx_))
                {
                    return false;
                }
                // prize_pool is read as a long.
                if (false == hs_network.pk_encoder.read_long(ref this.prize_pool, buf_, ref idx_))
                {
                    return false;
                }
                // is_final_table, private_yn and straddle_yn are three bools in a row, again known
                // only by position.
                if (false == hs_network.pk_encoder.read_bool(ref this.is_final_table, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.private_yn, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.straddle_yn, buf_, ref idx_))
                {
                    return false;
                }
                // bounty_ty is a one-byte enum from the tour class.
                if (false == hs_network.pk_encoder.read_byte(ref this.bounty_ty, buf_, ref idx_))
                {
                    return false;
                }
                // double_board_yn is a single bool placed between the two byte enums bounty_ty and
                // bomb_pot_ty.
                if (false == hs_network.pk_encoder.read_bool(ref this.double_board_yn, buf_, ref idx_))
                {
                    return false;
                }
                // bomb_pot_ty is read as one byte into its enum.
                if (false == hs_network.pk_encoder.read_byte(ref this.bomb_pot_ty, buf_, ref idx_))
                {
                    return false;
                }
                // multiday_no is an int and is followed by the one-byte step enum.
                if (false == hs_network.pk_encoder.read_int(ref this.multiday_no, buf_, ref idx_))
                {
                    return false;
                }
                // The field name is spelled mutiday_step, and that spelling is what the rest of
                // the program must use.
                if (false == hs_network.pk_encoder.read_byte(ref this.mutiday_step, buf_, ref idx_))
                {
                    return false;
                }
                // satellite_next_tour_no is an int, and satellite_stage after it is a byte.
                if (false == hs_network.pk_encoder.read_int(ref this.satellite_next_tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_byte(ref this.satellite_stage, buf_, ref idx_))
                {
                    return false;
                }
                // pin_of_top is the last read, matching the last write in WriteContent.
                if (false == hs_network.pk_encoder.read_bool(ref this.pin_of_top, buf_, ref idx_))
                {
                    return false;
                }
                // As in the other messages, reading fails only if the cursor ran past the buffer
                // end, not if bytes are left over.
                if (buf_.Length < idx_)
                {
                    return false;
                }
                // On success idx_ sits just past this entry, ready for whatever the caller reads
                // next from the same buffer.
                return true;
            }
            /// <summary>
            /// This mirrors ReadContent one to one. Keep both lists aligned whenever a field is
            /// added.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // union_no is written first, matching the first read.
                if (false == hs_network.pk_encoder.write_int(buffer, this.union_no))
                {
                    return false;
                }
                // The enum is cast to ushort to match the two-byte read in ReadContent.
                if (false == hs_network.pk_encoder.write_ushort(buffer, (ushort)this.si_no))
                {
                    return false;
                }
                // The three identifier ints go out in the order gs_no, tour_no, table_no, exactly
                // as ReadContent takes them.
                if (false == hs_network.pk_encoder.write_int(buffer, this.gs_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.tour_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.table_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.name))
                {
                    return false;
                }
                // sb, bb and ante are written in the same order they are read.
                if (false == hs_network.pk_encoder.write_int(buffer, this.sb))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.bb))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.ante))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_long(buffer, this.buyin))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.is_start))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.vpip))
                {
                    return false;
                }
                // The three times go out through write_time in the same sequence ReadContent reads
                // them.
                if (false == hs_network.pk_encoder.write_time(buffer, this.start_time))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.start_reg_time))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.expire_time))
                {
                    return false;
                }
                // time_length, min and max are written as three plain ints, so their meaning
                // depends only on this order.
                if (false == hs_network.pk_encoder.write_int(buffer, this.time_length))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.min))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.max))
                {
                    return false;
                }
                // max_seat is already a byte and needs no cast, unlike the enum byte fields around
                // it.
                if (false == hs_network.pk_encoder.write_byte(buffer, this.max_seat))
                {
                    return false;
                }
                // state is cast to a byte, so only its low byte is sent.
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.state))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.rat_holing))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.authorized))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.restrict_ip))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.restrict_gps))
                {
                    return false;
                }
                // game_option and lr_state are each cast to a byte.
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.game_option))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.lr_state))
                {
                    return false;
                }
                // lr_minute is written after lr_state, matching this record's read order rather
                // than the tournament listing's.
                if (false == hs_network.pk_encoder.write_int(buffer, this.lr_minute))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.lr_end_time))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_time(buffer, this.standby_end_time))
                {
                    return false;
                }
                // prize_pool is written as a long, matching read_long.
                if (false == hs_network.pk_encoder.write_long(buffer, this.prize_pool))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.is_final_table))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.private_yn))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.straddle_yn))
                {
                    return false;
                }
                // bounty_ty, bomb_pot_ty, mutiday_step and satellite_stage are all cast to a byte
                // before writing.
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.bounty_ty))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.double_board_yn))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.bomb_pot_ty))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.multiday_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.mutiday_step))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.satellite_next_tour_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_byte(buffer, (byte)this.satellite_stage))
                {
                    return false;
                }
                // pin_of_top is the last write. The record ends here.
                if (false == hs_network.pk_encoder.write_bool(buffer, this.pin_of_top))
                {
                    return false;
                }
                // A true return means every field was appended. After a false return, whatever
                // earlier writes added stays in the ArrayList.
                return true;
            }
            /// <summary>
            /// Compares every field of the table entry, with no lists involved. A null argument
            /// returns false. The first differing field decides, so the check order affects only
            /// speed, never the result.
            /// </summary>
            public bool is_same(ref lcs._s_club_game_data rh_, bool eable_list_ = false)
            {
                // The null check comes first, so the field reads below never touch a null rh_.
                if (null == rh_)
                {
                    return false;
                }
                // union_no is compared first, so entries from different unions differ at the first
                // step.
                if (this.union_no != rh_.union_no)
                {
                    return false;
                }
                if (this.si_no != rh_.si_no)
                {
                    return false;
                }
                if (this.gs_no != rh_.gs_no)
                {
                    return false;
                }
                if (this.tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (this.table_no != rh_.table_no)
                {
                    return false;
                }
                // name is compared as text, so an empty name and a null name are not equal.
                if (this.name != rh_.name)
                {
                    return false;
                }
                // The stake fields are compared exactly, so a change in any one of sb, bb or ante
                // makes the entries differ.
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
                if (this.buyin != rh_.buyin)
                {
                    return false;
                }
                if (this.is_start != rh_.is_start)
                {
                    return false;
                }
                if (this.vpip != rh_.vpip)
                {
                    return false;
                }
                // The three times are compared as raw longs.
                if (this.start_time != rh_.start_time)
                {
                    return false;
                }
                if (this.start_reg_time != rh_.start_reg_time)
                {
                    return false;
                }
                if (this.expire_time != rh_.expire_time)
                {
                    return false;
                }
                if (this.time_length != rh_.time_length)
                {
                    return false;
                }
                if (this.min != rh_.min)
                {
                    return false;
                }
                if (this.max != rh_.max)
                {
                    return false;
                }
                if (this.max_seat != rh_.max_seat)
                {
                    return false;
                }
                if (this.state != rh_.state)
                {
                    return false;
                }
                if (this.rat_holing != rh_.rat_holing)
                {
                    return false;
                }
                if (this.authorized != rh_.authorized)
                {
                    return false;
                }
                if (this.restrict_ip != rh_.restrict_ip)
                {
                    return false;
                }
                if (this.restrict_gps != rh_.restrict_gps)
                {
                    return false;
                }
                if (this.game_option != rh_.game_option)
                {
                    return false;
                }
                if (this.lr_state != rh_.lr_state)
                {
                    return false;
                }
                if (this.lr_minute != rh_.lr_minute)
                {
                    return false;
                }
                if (this.lr_end_time != rh_.lr_end_time)
                {
                    return false;
                }
                if (this.standby_end_time != rh_.standby_end_time)
                {
                    return false;
                }
                if (this.prize_pool != rh_.prize_pool)
                {
                    return false;
                }
                if (this.is_final_table != rh_.is_final_table)
                {
                    return false;
                }
                if (this.private_yn != rh_.private_yn)
                {
                    return false;
                }
                if (this.straddle_yn != rh_.straddle_yn)
                {
                    return false;
                }
                // The enum fields bounty_ty, bomb_pot_ty, mutiday_step and satellite_stage compare
                // by their underlying value.
                if (this.bounty_ty != rh_.bounty_ty)
                {
                    return false;
                }
                if (this.double_board_yn != rh_.double_board_yn)
                {
                    return false;
                }
                if (this.bomb_pot_ty != rh_.bomb_pot_ty)
                {
                    return false;
                }
                if (this.multiday_no != rh_.multiday_no)
                {
                    return false;
                }
                if (this.mutiday_step != rh_.mutiday_step)
                {
                    return false;
                }
                if (this.satellite_next_tour_no != rh_.satellite_next_tour_no)
                {
                    return false;
                }
                if (this.satellite_stage != rh_.satellite_stage)
                {
                    return false;
                }
                if (this.pin_of_top != rh_.pin_of_top)
                {
                    return false;
                }
                // Reaching here means every field matched. eable_list_ is never read.
                return true;
            }
        }
        /// <summary>
        /// A club profile for the lobby, sent as a lobby push message.
        /// </summary>
        public class _s_club_info : hs_network.pk_encoder
        {
            /// <summary>
            /// Every string field starts empty, so a freshly built profile never holds null text.
            /// </summary>
            public _s_club_info()
            {
                // The profile is tagged with the info packet type, the same as the table entry.
                this._pk_type = hs_network._e_packet_type.info;
                // All eight string fields start empty, so is_same compares empty text rather than
                // null on an unfilled profile.
                this.club_id = "";
                this.club_name = "";
                this.contry_code = "";
                this.club_notice = "";
                this.club_img = "";
                this.club_image_prve = "";
                this.club_cover_img = "";
                this.club_cover_img_prev = "";
            }
            /// <summary>
            /// club_no is the first field on the wire.
            /// </summary>
            public int club_no;
            public string club_id;
            public string club_name;
            /// <summary>
            /// contry_code is spelled this way in the field name and must be used as spelled.
            /// </summary>
            public string contry_code;
            public string club_notice;
            public string club_img;
            public string club_image_prve;
            public string club_cover_img;
            public string club_cover_img_prev;
            /// <summary>
            /// union_no and is_union_master come after the image fields and before the three
            /// counts.
            /// </summary>
            public int union_no;
            public bool is_union_master;
            /// <summary>
            /// club_user_cnt, players and club_game_cnt are three adjacent ints known only by
            /// position.
            /// </summary>
            public int club_user_cnt;
            public int players;
            public int club_game_cnt;
            /// <summary>
            /// membership_level is a plain byte and is written without a cast.
            /// </summary>
            public byte membership_level;
            /// <summary>
            /// membership_expire_time is a long filled by read_time.
            /// </summary>
            public long membership_expire_time;
            /// <summary>
            /// The profile layout is fixed by this order. The name and notice are wide strings,
            /// while the id, country code and image fields are plain strings.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // club_no is read first as an int.
                if (false == hs_network.pk_encoder.read_int(ref this.club_no, buf_, ref idx_))
                {
                    return false;
                }
                // club_id uses the plain reader and club_name right after it uses the wide reader.
                // The readers alternate through these first fields, so each must match its writer.
                if (false == hs_network.pk_encoder.read_string(ref this.club_id, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_wstring(ref this.club_name, buf_, ref idx_))
                {
                    return false;
                }
                // contry_code is a plain string.
                if (false == hs_network.pk_encoder.read_string(ref this.contry_code, buf_, ref idx_))
                {
                    return false;
                }
                // club_notice is a wide string, like club_name.
                if (false == hs_network.pk_encoder.read_wstring(ref this.club_notice, buf_, ref idx_))
                {
                    return false;
                }
                // club_img is the first of four plain-string image fields.
                if (false == hs_network.pk_encoder.read_string(ref this.club_img, buf_, ref idx_))
                {
                    return false;
                }
                // The club image fields come as current and previous pairs, each pair read in that
                // order. The preview name is spelled club_image_prve and must be used as spelled.
                if (false == hs_network.pk_encoder.read_string(ref this.club_image_prve, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_string(ref this.club_cover_img, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_string(ref this.club_cover_img_prev, buf_, ref idx_))
                {
                    return false;
                }
                // union_no is read as an int after the last image field.
                if (false == hs_network.pk_encoder.read_int(ref this.union_no, buf_, ref idx_))
                {
                    return false;
                }
                // is_union_master is one bool between union_no and the counts.
                if (false == hs_network.pk_encoder.read_bool(ref this.is_union_master, buf_, ref idx_))
                {
                    return false;
                }
                // The three counts are read as ints in the order club_user_cnt, players,
                // club_game_cnt. Swapping two of them would not fail any read.
                if (false == hs_network.pk_encoder.read_int(ref this.club_user_cnt, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.players, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_int(ref this.club_game_cnt, buf_, ref idx_))
                {
                    return false;
                }
                // membership_level is a single byte, so levels run from 0 to 255.
                if (false == hs_network.pk_encoder.read_byte(ref this.membership_level, buf_, ref idx_))
                {
                    return false;
                }
                // The membership expiry is read with the time reader, like the other time fields,
                // into a long.
                if (false == hs_network.pk_encoder.read_time(ref this.membership_expire_time, buf_, ref idx_))
                {
                    return false;
                }
                // Fails only if reading ran past the end of the buffer.
                if (buf_.Length < idx_)
                {
                    return false;
                }
                // On success idx_ points just past the profile.
                return true;
            }
            /// <summary>
            /// Writes the profile in the same order ReadContent reads it.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // club_no is written first, matching the first read.
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_string(buffer, this.club_id))
                {
                    return false;
                }
                // club_name is written wide, matching read_wstring. The plain writer would change
                // the byte count.
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.club_name))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_string(buffer, this.contry_code))
                {
                    return false;
                }
                // club_notice is written wide, like club_name.
                if (false == hs_network.pk_encoder.write_wstring(buffer, this.club_notice))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_string(buffer, this.club_img))
                {
                    return false;
                }
                // The image fields go out in the order club_img, club_image_prve, club_cover_img,
                // club_cover_img_prev, all as plain strings.
                if (false == hs_network.pk_encoder.write_string(buffer, this.club_image_prve))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_string(buffer, this.club_cover_img))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_string(buffer, this.club_cover_img_prev))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.union_no))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_bool(buffer, this.is_union_master))
                {
                    return false;
                }
                // The three counts are written in the same order they are read.
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_user_cnt))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.players))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.write_int(buffer, this.club_game_cnt))
                {
                    return false;
                }
                // membership_level is written as a byte with no cast.
                if (false == hs_network.pk_encoder.write_byte(buffer, this.membership_level))
                {
                    return false;
                }
                // write_time matches the read_time used for this field in ReadContent.
                if (false == hs_network.pk_encoder.write_time(buffer, this.membership_expire_time))
                {
                    return false;
                }
                // A true return means every profile field was appended.
                return true;
            }
            /// <summary>
            /// Compares every profile field. Image names are compared as text, so a change in any
            /// of the current or previous image names counts as a change. A null argument returns
            /// false.
            /// </summary>
            public bool is_same(ref lcs._s_club_info rh_, bool eable_list_ = false)
            {
                // The null check comes first, so the reads of rh_ below never see null.
                if (null == rh_)
                {
                    return false;
                }
                // club_no is compared first, so different clubs differ at the first step.
                if (this.club_no != rh_.club_no)
                {
                    return false;
                }
                // String fields are compared with the != operator, which compares content, so an
                // empty string and null are not equal.
                if (this.club_id != rh_.club_id)
                {
                    return false;
                }
                if (this.club_name != rh_.club_name)
                {
                    return false;
                }
                if (this.contry_code != rh_.contry_code)
                {
                    return false;
                }
                if (this.club_notice != rh_.club_notice)
                {
                    return false;
                }
                if (this.club_img != rh_.club_img)
                {
                    return false;
                }
                if (this.club_image_prve != rh_.club_image_prve)
                {
                    return false;
                }
                if (this.club_cover_img != rh_.club_cover_img)
                {
                    return false;
                }
                if (this.club_cover_img_prev != rh_.club_cover_img_prev)
                {
                    return false;
                }
                if (this.union_no != rh_.union_no)
                {
                    return false;
                }
                if (this.is_union_master != rh_.is_union_master)
                {
                    return false;
                }
                if (this.club_user_cnt != rh_.club_user_cnt)
                {
                    return false;
                }
                if (this.players != rh_.players)
                {
                    return false;
                }
                if (this.club_game_cnt != rh_.club_game_cnt)
                {
                    return false;
                }
                if (this.membership_level != rh_.membership_level)
                {
                    return false;
                }
                // The expiry time is compared as a raw long, so any change to it counts as a
                // change.
                if (this.membership_expire_time != rh_.membership_expire_time)
                {
                    return false;
                }
                // Reaching here means every profile field matched. eable_list_ is never read.
                return true;
            }
        }
        public partial class _s_club_user_info : hs_network.pk_encoder
        {
            /// <summary>
            /// The role starts empty rather than null.
            /// </summary>
            public _s_club_user_info()
            {
                // The user record is tagged with the info packet type, like the other records
                // here.
                this._pk_type = hs_network._e_packet_type.info;
                // role starts as empty text, not null.
                this.role = "";
            }
            /// <summary>
            /// role is read with the plain string reader.
            /// </summary>
            public string role;
            /// <summary>
            /// club_balance and club_chip are longs and travel as longs.
            /// </summary>
            public long club_balance;
            public long club_chip;
            /// <summary>
            /// The four notice flags are plain bools known only by their position on the wire.
            /// </summary>
            public bool is_inbox_noti;
            public bool is_applicant_noti;
            public bool is_chip_request_noti;
            public bool is_union_applicant_noti;
            /// <summary>
            /// curr_symbol is read as one byte into its enum.
            /// </summary>
            public _e_currency_symbol curr_symbol;
            /// <summary>
            /// is_can_create_game is the last field in the layout.
            /// </summary>
            public bool is_can_create_game;
            /// <summary>
            /// The read order is role, the two amounts, four notice flags, the currency symbol,
            /// then the create permission. The sender must use this same order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // role is read first, with the plain string reader.
                if (false == hs_network.pk_encoder.read_string(ref this.role, buf_, ref idx_))
                {
                    return false;
                }
                // The balance and chips are each read as eight-byte longs.
                if (false == hs_network.pk_encoder.read_long(ref this.club_balance, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_long(ref this.club_chip, buf_, ref idx_))
                {
                    return false;
                }
                // The four notice flags are read in the order inbox, applicant, chip request,
                // union applicant. Reordering them would swap their meanings without any read
                // failing.
                if (false == hs_network.pk_encoder.read_bool(ref this.is_inbox_noti, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.is_applicant_noti, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.is_chip_request_noti, buf_, ref idx_))
                {
                    return false;
                }
                if (false == hs_network.pk_encoder.read_bool(ref this.is_union_applicant_noti, buf_, ref idx_))
                {
                    return false;
                }
                // The currency symbol enum travels as one byte, so its values must fit in 0..255.
                if (false == hs_network.pk_encoder.read_byte(ref this.curr_symbol, buf_, ref idx_))
                {
                    return false;
                }
                // is_can_create_game is the last field read.
                if (false == hs_network.pk_encoder.read_bool(ref this.is_can_create_game, buf_, ref idx_))
                {
                    return false;
                }
                // Fails only if reading overran the buffer. Extra trailing bytes are accepted.
                if (buf_.Length < idx_)
                {
                    return false;
                }
                // On success idx_ points just past this record.
                return true;
            }
        }
    }
}
