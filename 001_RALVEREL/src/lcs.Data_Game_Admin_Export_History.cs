/*
 * Declares eight record types nested in the partial lcs class, each deriving from
 * hs_network.pk_encoder and marked as a struct-kind packet in its constructor. Every type follows
 * one pattern. ReadContent decodes its fields from a byte array at a cursor passed by ref.
 * WriteContent appends the same fields, in the same order and through matching helpers, to an
 * ArrayList. is_same compares two instances field by field. The two ranking types embed a
 * lcs_base.P_User_Data_A and hand it the first part of each step, so its bytes come before theirs,
 * and each type's read and write order is the wire contract that both ends must keep.
 */
namespace RALVEREL
{
    public partial class lcs
    {
        /// <summary>
        /// Game listing record whose fields go onto the wire in the same order they are declared
        /// below, from is_union_game through satellite_stage.
        /// </summary>
        public class P_Data_Game : hs_network.pk_encoder
        {
            public P_Data_Game()
            {
                // Sets the packet kind kept by the pk_encoder base; every class in this file sets
                // pk_struct here, in its constructor.
                this._pk_type = hs_network._e_packet_type.pk_struct;
                // The three strings start as "" so a new instance can be passed to WriteContent
                // before a caller fills them; numeric and enum fields keep their zero defaults.
                date = "";
                time = "";
                name = "";
            }

            public bool is_union_game;
            public string date;
            public int game_cnt;
            public string time;
            public _e_si_no si_no;
            public int game_option_no;
            public byte state;
            public string name;
            public int sb;
            public int bb;
            public int ante;
            public long buy_in;
            public long fee;
            public tour._e_satellite_stage satellite_stage;

            /// <summary>
            /// Decodes the fields in a fixed order starting at idx_, and each helper moves idx_
            /// past what it read, so a caller can go on reading a following record from the same
            /// buffer. The first helper that returns false ends the method with false; fields read
            /// before it are already overwritten and idx_ stays where that helper left it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_bool(ref is_union_game, buf_, ref idx_) == false) return false;
                if (read_string(ref date, buf_, ref idx_) == false) return false;
                if (read_int(ref game_cnt, buf_, ref idx_) == false) return false;
                if (read_string(ref time, buf_, ref idx_) == false) return false;
                // si_no goes through the ushort helper here and through a ushort cast in
                // WriteContent; both sides must keep that width, since moving one side to an int
                // helper would misalign every field after it.
                if (read_ushort(ref si_no, buf_, ref idx_) == false) return false;
                if (read_int(ref game_option_no, buf_, ref idx_) == false) return false;
                if (read_byte(ref state, buf_, ref idx_) == false) return false;
                // name uses the wide-string helpers while date and time use the plain ones; each
                // field must be read with the same variant it was written with, or the cursor
                // lands in the wrong place.
                if (read_wstring(ref name, buf_, ref idx_) == false) return false;
                if (read_int(ref sb, buf_, ref idx_) == false) return false;
                if (read_int(ref bb, buf_, ref idx_) == false) return false;
                if (read_int(ref ante, buf_, ref idx_) == false) return false;
                if (read_long(ref buy_in, buf_, ref idx_) == false) return false;
                if (read_long(ref fee, buf_, ref idx_) == false) return false;
                // satellite_stage travels as one byte and WriteContent casts it with (byte), so
                // only enum values that fit in a byte survive the round trip unchanged.
                if (read_byte(ref satellite_stage, buf_, ref idx_) == false) return false;
                // End guard: the read is rejected only if the cursor ran past the buffer's end. An
                // idx_ equal to buf_.Length is accepted, so a record ending on the last byte
                // passes; with a 40-byte buffer, idx_ 40 returns true and idx_ 41 returns false.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Appends the same fields in the same order ReadContent consumes them; a false from
            /// any helper stops the method, and the fields written before it stay appended in
            /// buffer.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (write_bool(buffer, is_union_game) == false) return false;
                if (write_string(buffer, date) == false) return false;
                if (write_int(buffer, game_cnt) == false) return false;
                if (write_string(buffer, time) == false) return false;
                if (write_ushort(buffer, (ushort)si_no) == false) return false;
                if (write_int(buffer, game_option_no) == false) return false;
                if (write_byte(buffer, state) == false) return false;
                if (write_wstring(buffer, name) == false) return false;
                if (write_int(buffer, sb) == false) return false;
                if (write_int(buffer, bb) == false) return false;
                if (write_int(buffer, ante) == false) return false;
                if (write_long(buffer, buy_in) == false) return false;
                if (write_long(buffer, fee) == false) return false;
                if (write_byte(buffer, (byte)satellite_stage) == false) return false;
                return true;
            }

            /// <summary>
            /// Returns true only when rh_ is non-null and every serialized field matches, stopping
            /// at the first difference; eable_list_ is not read here. Strings compare by content
            /// because C# string != is value inequality, so two separately decoded names with the
            /// same text count as equal. Example: two records alike except fee 100 against 120 pass
            /// every check down to fee and return false there.
            /// </summary>
            public bool is_same(ref P_Data_Game rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;

                if (this.is_union_game != rh_.is_union_game) return false;
                if (this.date != rh_.date) return false;
                if (this.game_cnt != rh_.game_cnt) return false;
                if (this.time != rh_.time) return false;
                if (this.si_no != rh_.si_no) return false;
                if (this.game_option_no != rh_.game_option_no) return false;
                if (this.state != rh_.state) return false;
                if (this.name != rh_.name) return false;
                if (this.sb != rh_.sb) return false;
                if (this.bb != rh_.bb) return false;
                if (this.ante != rh_.ante) return false;
                if (this.buy_in != rh_.buy_in) return false;
                if (this.fee != rh_.fee) return false;
                if (this.satellite_stage != rh_.satellite_stage) return false;

                return true;
            }
        }

        /// <summary>
        /// Ranking row that puts a user record first and two longs after it on the wire: the user
        /// record's own bytes, then order_field_value, then winnings.
        /// </summary>
        public class P_Data_Game_RG_Rank : hs_network.pk_encoder
        {
            public P_Data_Game_RG_Rank()
            {
                this._pk_type = hs_network._e_packet_type.pk_struct;
                // ud must exist before ReadContent, WriteContent or is_same runs, because each
                // calls a method on it directly and a null ud would throw NullReferenceException.
                ud = new lcs_base.P_User_Data_A();
            }

            public lcs_base.P_User_Data_A ud;
            public long order_field_value;//해당 ORDER BY 순위정보가 order_field_value이다.
            public long winnings;

            /// <summary>
            /// Reads the embedded user record and then the two longs from the same cursor; a
            /// failure inside ud.ReadContent stops the method before either long is touched.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // ud.ReadContent advances the shared idx_ past its own bytes, so order_field_value
                // is read from the position right after the user record.
                if (ud.ReadContent(buf_, ref idx_) == false) return false;
                if (read_long(ref order_field_value, buf_, ref idx_) == false) return false;
                if (read_long(ref winnings, buf_, ref idx_) == false) return false;
                // Same end guard as every reader here: only an idx_ beyond buf_.Length fails.
                if (buf_.Length < idx_) return false;
                return true;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // ud is written before the longs to mirror ReadContent; reordering here alone
                // would make the reader take user bytes as the two longs.
                if (ud.WriteContent(buffer) == false) return false;
                if (write_long(buffer, order_field_value) == false) return false;
                if (write_long(buffer, winnings) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares the user part through ud.is_same, passing eable_list_ on, then the two
            /// longs; a null rh_ returns false before rh_.ud is touched.
            /// </summary>
            public bool is_same(ref P_Data_Game_RG_Rank rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;

                // A mismatch inside the user record returns false before order_field_value and
                // winnings are compared.
                if (ud.is_same(ref rh_.ud, eable_list_) == false) return false;
                if (this.order_field_value != rh_.order_field_value) return false;
                if (this.winnings != rh_.winnings) return false;

                return true;
            }
        }

        /// <summary>
        /// Same layout as P_Data_Game_RG_Rank with one wide string appended after winnings, so the
        /// two readers are not interchangeable on the same bytes.
        /// </summary>
        public class P_Data_Game_TG_Rank : hs_network.pk_encoder
        {
            public P_Data_Game_TG_Rank()
            {
                this._pk_type = hs_network._e_packet_type.pk_struct;
                ud = new lcs_base.P_User_Data_A();

                // auto_register_tour_name starts as "" like the other strings in this file, and ud
                // is built first for the same reason as in P_Data_Game_RG_Rank.
                auto_register_tour_name = "";
            }

            public lcs_base.P_User_Data_A ud;
            public long order_field_value;//해당 ORDER BY 순위정보가 order_field_value이다.
            public long winnings; //토너먼트에서는 상금임
            public string auto_register_tour_name;

            /// <summary>
            /// Reads the user record, the two longs and then the trailing name; each step depends
            /// on the one before having moved idx_ to the right place.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (ud.ReadContent(buf_, ref idx_) == false) return false;
                if (read_long(ref order_field_value, buf_, ref idx_) == false) return false;
                if (read_long(ref winnings, buf_, ref idx_) == false) return false;
                // Read last, so a buffer that holds only a P_Data_Game_RG_Rank record either fails
                // here or takes whatever bytes follow it as this name.
                if (read_wstring(ref auto_register_tour_name, buf_, ref idx_) == false) return false;
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Mirrors ReadContent: user record, two longs, then the wide-string name.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (ud.WriteContent(buffer) == false) return false;
                if (write_long(buffer, order_field_value) == false) return false;
                if (write_long(buffer, winnings) == false) return false;
                if (write_wstring(buffer, auto_register_tour_name) == false) return false;
                return true;
            }

            /// <summary>
            /// Same comparison as P_Data_Game_RG_Rank plus auto_register_tour_name, which is
            /// compared by string value.
            /// </summary>
            public bool is_same(ref P_Data_Game_TG_Rank rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;

                if (ud.is_same(ref rh_.ud, eable_list_) == false) return false;
                if (this.order_field_value != rh_.order_field_value) return false;
                if (this.winnings != rh_.winnings) return false;
                if (this.auto_register_tour_name != rh_.auto_register_tour_name) return false;

                return true;
            }

        }
    }
    public partial class lcs
    {
        /// <summary>
        /// Export request record: an int key, four strings, two time values and ten boolean
        /// selection flags, serialized in declaration order.
        /// </summary>
        public class P_Export_History : hs_network.pk_encoder
        {
            /// <summary>
            /// All four strings start as "", while the ten flags start as false and both time
            /// fields as zero.
            /// </summary>
            public P_Export_History()
            {
                this._pk_type = hs_network._e_packet_type.pk_struct;
                request_user_id = "";
                request_nickname = "";
                email = "";
                search_period = "";
            }

            public int export_no;                     //내보내기 서버 고유번호
            public string request_user_id;            //요청자 아이디
            public string request_nickname;           //요청자 닉네임
            public string email;                      //전송받을 이메일 주소
            /// <summary>
            /// request_time and last_send_time are long fields sent through the time helpers, not
            /// the long helpers; reader and writer must keep the same helper pair for each, so
            /// switching one side to read_long or write_long changes the wire format.
            /// </summary>
            public long request_time;                 //내보내기 요청 시각
            public bool sel_club_data;                //데이터 선택 항목
            public bool sel_club_member_balance;
            public bool sel_trade_record;
            public bool sel_diamond_statement;
            public bool sel_union_data;
            public bool sel_union_member_balance;
            public bool sel_leaderboard_result;
            public bool sel_agent_data;
            public bool sel_super_agent_data;
            public bool sel_downline_member_balance;
            public long last_send_time;               //마지막 전송시각
            public string search_period;              //기간

            /// <summary>
            /// Reads in declaration order; request_user_id, email and search_period use the plain
            /// string helper and request_nickname the wide one.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref export_no, buf_, ref idx_) == false) return false;
                if (read_string(ref request_user_id, buf_, ref idx_) == false) return false;
                if (read_wstring(ref request_nickname, buf_, ref idx_) == false) return false;
                if (read_string(ref email, buf_, ref idx_) == false) return false;
                if (read_time(ref request_time, buf_, ref idx_) == false) return false;
                // The ten selection flags follow in a fixed order that WriteContent repeats
                // exactly; adding a flag at a different position on one side shifts last_send_time
                // and search_period on the other.
                if (read_bool(ref sel_club_data, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_club_member_balance, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_trade_record, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_diamond_statement, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_union_data, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_union_member_balance, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_leaderboard_result, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_agent_data, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_super_agent_data, buf_, ref idx_) == false) return false;
                if (read_bool(ref sel_downline_member_balance, buf_, ref idx_) == false) return false;
                if (read_time(ref last_send_time, buf_, ref idx_) == false) return false;
                if (read_string(ref search_period, buf_, ref idx_) == false) return false;

                // The end guard runs only after search_period, so the whole seventeen-field record
                // must fit within buf_.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Mirrors ReadContent field for field, including the time helpers for the two time
            /// values; it stops at the first helper returning false.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (write_int(buffer, export_no) == false) return false;
                if (write_string(buffer, request_user_id) == false) return false;
                if (write_wstring(buffer, request_nickname) == false) return false;
                if (write_string(buffer, email) == false) return false;
                if (write_time(buffer, request_time) == false) return false;
                if (write_bool(buffer, sel_club_data) == false) return false;
                if (write_bool(buffer, sel_club_member_balance) == false) return false;
                if (write_bool(buffer, sel_trade_record) == false) return false;
                if (write_bool(buffer, sel_diamond_statement) == false) return false;
                if (write_bool(buffer, sel_union_data) == false) return false;
                if (write_bool(buffer, sel_union_member_balance) == false) return false;
                if (write_bool(buffer, sel_leaderboard_result) == false) return false;
                if (write_bool(buffer, sel_agent_data) == false) return false;
                if (write_bool(buffer, sel_super_agent_data) == false) return false;
                if (write_bool(buffer, sel_downline_member_balance) == false) return false;
                if (write_time(buffer, last_send_time) == false) return false;
                if (write_string(buffer, search_period) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all seventeen fields in declaration order and returns false for a null rh_;
            /// eable_list_ is unused.
            /// </summary>
            public bool is_same(ref P_Export_History rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (this.export_no != rh_.export_no) return false;
                if (this.request_user_id != rh_.request_user_id) return false;
                if (this.request_nickname != rh_.request_nickname) return false;
                if (this.email != rh_.email) return false;
                if (this.request_time != rh_.request_time) return false;
                if (this.sel_club_data != rh_.sel_club_data) return false;
                if (this.sel_club_member_balance != rh_.sel_club_member_balance) return false;
                if (this.sel_trade_record != rh_.sel_trade_record) return false;
                if (this.sel_diamond_statement != rh_.sel_diamond_statement) return false;
                if (this.sel_union_data != rh_.sel_union_data) return false;
                if (this.sel_union_member_balance != rh_.sel_union_member_balance) return false;
                if (this.sel_leaderboard_result != rh_.sel_leaderboard_result) return false;
                if (this.sel_agent_data != rh_.sel_agent_data) return false;
                if (this.sel_super_agent_data != rh_.sel_super_agent_data) return false;
                if (this.sel_downline_member_balance != rh_.sel_downline_member_balance) return false;
                if (this.last_send_time != rh_.last_send_time) return false;
                if (this.search_period != rh_.search_period) return false;
                return true;
            }
        }

        /// <summary>
        /// Three int-sized values on the wire: game_type, then play_game_cnt, then play_hand_cnt.
        /// </summary>
        public class P_Admin_Member_Statistics : hs_network.pk_encoder
        {
            public P_Admin_Member_Statistics()
            {
                this._pk_type = hs_network._e_packet_type.pk_struct;
            }

            /// <summary>
            /// Enum carried as an int: read through read_int straight into the enum and written
            /// with an (int) cast.
            /// </summary>
            public _e_club_game_type2 game_type;
            public int play_game_cnt;
            public int play_hand_cnt;

            /// <summary>
            /// The three reads share one cursor, so a failure in the first read stops the method
            /// before the two counts are read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref game_type, buf_, ref idx_) == false) return false;
                if (read_int(ref play_game_cnt, buf_, ref idx_) == false) return false;
                if (read_int(ref play_hand_cnt, buf_, ref idx_) == false) return false;
                if (buf_.Length < idx_) return false;
                return true;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (write_int(buffer, (int)game_type) == false) return false;
                if (write_int(buffer, play_game_cnt) == false) return false;
                if (write_int(buffer, play_hand_cnt) == false) return false;
                return true;
            }

            /// <summary>
            /// Null rh_ gives false; otherwise all three fields must match, and eable_list_ is
            /// unused.
            /// </summary>
            public bool is_same(ref P_Admin_Member_Statistics rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (this.game_type != rh_.game_type) return false;
                if (this.play_game_cnt != rh_.play_game_cnt) return false;
                if (this.play_hand_cnt != rh_.play_hand_cnt) return false;
                return true;
            }
        }

        /// <summary>
        /// Game detail record in which bb is a long while sb and ante stay int, unlike P_Data_Game
        /// where bb is an int; the bb helpers differ between the two types, so their bytes are not
        /// interchangeable.
        /// </summary>
        public class P_Admin_Game_Info : hs_network.pk_encoder
        {
            /// <summary>
            /// Only the two string fields need an initial value; the rest start at zero or false.
            /// </summary>
            public P_Admin_Game_Info()
            {
                this._pk_type = hs_network._e_packet_type.pk_struct;
                name = "";
                satellite_top_name = "";
            }

            public _e_si_no si_no;
            public string name;
            public int game_option_no;
            public int sb;
            public long bb;
            public int ante;
            public byte state;
            public long start_time;
            public long end_time;
            public bool is_union_game;
            public long bounty_chip;
            public long total_bounty_amount;
            public tour._e_multiday_step multiday_step;
            public tour._e_satellite_stage satellite_stage;
            public long satellite_top_buyin;
            public string satellite_top_name;

            /// <summary>
            /// Reads sixteen fields in declaration order; si_no comes first here, whereas
            /// P_Data_Game begins with is_union_game.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_ushort(ref si_no, buf_, ref idx_) == false) return false;
                if (read_wstring(ref name, buf_, ref idx_) == false) return false;
                if (read_int(ref game_option_no, buf_, ref idx_) == false) return false;
                if (read_int(ref sb, buf_, ref idx_) == false) return false;
                if (read_long(ref bb, buf_, ref idx_) == false) return false;
                if (read_int(ref ante, buf_, ref idx_) == false) return false;
                if (read_byte(ref state, buf_, ref idx_) == false) return false;
                // start_time and end_time go through the time helpers, and WriteContent pairs them
                // with write_time in the same order.
                if (read_time(ref start_time, buf_, ref idx_) == false) return false;
                if (read_time(ref end_time, buf_, ref idx_) == false) return false;
                if (read_bool(ref is_union_game, buf_, ref idx_) == false) return false;
                if (read_long(ref bounty_chip, buf_, ref idx_) == false) return false;
                if (read_long(ref total_bounty_amount, buf_, ref idx_) == false) return false;
                // multiday_step and satellite_stage each take one byte, and WriteContent casts
                // both back with (byte).
                if (read_byte(ref multiday_step, buf_, ref idx_) == false) return false;
                if (read_byte(ref satellite_stage, buf_, ref idx_) == false) return false;
                if (read_long(ref satellite_top_buyin, buf_, ref idx_) == false) return false;
                if (read_wstring(ref satellite_top_name, buf_, ref idx_) == false) return false;

                // The guard runs after satellite_top_name, the last field, so it covers the whole
                // record.
                if (buf_.Length < idx_) return false;
                return true;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // Writes in exactly ReadContent's order; si_no is narrowed to ushort to match
                // read_ushort.
                if (write_ushort(buffer, (ushort)si_no) == false) return false;
                if (write_wstring(buffer, name) == false) return false;
                if (write_int(buffer, game_option_no) == false) return false;
                if (write_int(buffer, sb) == false) return false;
                if (write_long(buffer, bb) == false) return false;
                if (write_int(buffer, ante) == false) return false;
                if (write_byte(buffer, state) == false) return false;
                if (write_time(buffer, start_time) == false) return false;
                if (write_time(buffer, end_time) == false) return false;
                if (write_bool(buffer, is_union_game) == false) return false;
                if (write_long(buffer, bounty_chip) == false) return false;
                if (write_long(buffer, total_bounty_amount) == false) return false;
                if (write_byte(buffer, (byte)multiday_step) == false) return false;
                if (write_byte(buffer, (byte)satellite_stage) == false) return false;
                if (write_long(buffer, satellite_top_buyin) == false) return false;
                if (write_wstring(buffer, satellite_top_name) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all sixteen fields; a null rh_ gives false, and eable_list_ is unused.
            /// </summary>
            public bool is_same(ref P_Admin_Game_Info rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;

                if (this.si_no != rh_.si_no) return false;
                if (this.name != rh_.name) return false;
                if (this.game_option_no != rh_.game_option_no) return false;
                if (this.sb != rh_.sb) return false;
                if (this.bb != rh_.bb) return false;
                if (this.ante != rh_.ante) return false;
                if (this.state != rh_.state) return false;
                if (this.start_time != rh_.start_time) return false;
                if (this.end_time != rh_.end_time) return false;
                if (this.is_union_game != rh_.is_union_game) return false;
                if (this.bounty_chip != rh_.bounty_chip) return false;
                if (this.total_bounty_amount != rh_.total_bounty_amount) return false;
                if (this.multiday_step != rh_.multiday_step) return false;
                if (this.satellite_stage != rh_.satellite_stage) return false;
                if (this.satellite_top_buyin != rh_.satellite_top_buyin) return false;
                if (this.satellite_top_name != rh_.satellite_top_name) return false;

                return true;
            }
        }

        /// <summary>
        /// Club record with a master user's details and a trailing long balance: one int, six
        /// strings, a one-byte enum and a long.
        /// </summary>
        public class P_Union_Credit_Mebmer : hs_network.pk_encoder
        {
            /// <summary>
            /// The six strings start as "" so an instance can be written before all of them are
            /// set.
            /// </summary>
            public P_Union_Credit_Mebmer()
            {
                this._pk_type = hs_network._e_packet_type.pk_struct;
                club_name = "";
                master_user_id = "";
                master_nickname = "";
                master_country_code = "";
                master_user_img = "";
                master_user_img_prev = "";
            }
            #region club_info
            public int club_no;                       // 클럽 고유 번호 (club_id가 아님)
            public string club_name;                  // 클럽 이름
            #endregion club_club

            #region user_info
            public string master_user_id;              //user_id
            public string master_nickname;             //user_name
            public string master_country_code;
            public _e_user_membership master_user_membership;
            public string master_user_img;          //user_img
            public string master_user_img_prev;     //user_img_prev
            #endregion user_info

            public long club_balance;                 //클럽 현재 크레딧

            /// <summary>
            /// Reads nine fields in declaration order; club_name and master_nickname use the wide
            /// helpers, and the other four strings use the plain ones.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_wstring(ref club_name, buf_, ref idx_) == false) return false;
                if (read_string(ref master_user_id, buf_, ref idx_) == false) return false;
                if (read_wstring(ref master_nickname, buf_, ref idx_) == false) return false;
                if (read_string(ref master_country_code, buf_, ref idx_) == false) return false;
                // master_user_membership is one byte on the wire; WriteContent casts it with
                // (byte), so only values that fit in a byte round-trip unchanged.
                if (read_byte(ref master_user_membership, buf_, ref idx_) == false) return false;
                if (read_string(ref master_user_img, buf_, ref idx_) == false) return false;
                if (read_string(ref master_user_img_prev, buf_, ref idx_) == false) return false;
                // club_balance is the last field, so the guard below checks the cursor after the
                // whole record.
                if (read_long(ref club_balance, buf_, ref idx_) == false) return false;
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Mirrors ReadContent's order and helper choice for every field.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) return false;
                if (write_wstring(buffer, club_name) == false) return false;
                if (write_string(buffer, master_user_id) == false) return false;
                if (write_wstring(buffer, master_nickname) == false) return false;
                if (write_string(buffer, master_country_code) == false) return false;
                if (write_byte(buffer, (byte)master_user_membership) == false) return false;
                if (write_string(buffer, master_user_img) == false) return false;
                if (write_string(buffer, master_user_img_prev) == false) return false;
                if (write_long(buffer, club_balance) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all nine fields in order; a null rh_ gives false, and eable_list_ is
            /// unused.
            /// </summary>
            public bool is_same(ref P_Union_Credit_Mebmer rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (this.club_no != rh_.club_no) return false;
                if (this.club_name != rh_.club_name) return false;
                if (this.master_user_id != rh_.master_user_id) return false;
                if (this.master_nickname != rh_.master_nickname) return false;
                if (this.master_country_code != rh_.master_country_code) return false;
                if (this.master_user_membership != rh_.master_user_membership) return false;
                if (this.master_user_img != rh_.master_user_img) return false;
                if (this.master_user_img_prev != rh_.master_user_img_prev) return false;
                if (this.club_balance != rh_.club_balance) return false;
                return true;
            }
        }

        /// <summary>
        /// Record of one played game with its club: club fields, then game fields, then three
        /// one-byte enums.
        /// </summary>
        public class P_Career_Game : hs_network.pk_encoder
        {
            /// <summary>
            /// club_name and game_name start as ""; the counters, winnings, time and enums start at
            /// zero.
            /// </summary>
            public P_Career_Game()
            {
                this._pk_type = hs_network._e_packet_type.pk_struct;
                club_name = "";
                game_name = "";
            }
            #region club_info
            public int club_no;                       // 클럽 고유 번호 (club_id가 아님)
            public string club_name;                  // 클럽 이름
            #endregion club_club
            #region game_info
            public _e_si_no si_no;                      // 시즌_번호
            public string game_name;                  // 게임_이름
            public int sb;                            // SB
            public int bb;                            // BB
            public int ante;                          // ANT
            public int hand_cnt;                      // 총_플레이한_핸드_수
            public int play_time;                     // 총_플레이한_시간
            public long winnings;                     // 상금
            public long game_end_time;                // 참여_게임_종료_시간_(UTC)
            public bool is_first_of_club;             // 참여 클럽의 첫 참여 여부 카운트
            public tour._e_multiday_step multiday_step;    // 토너먼트 1일차, 2일차 여부
            public tour._e_multiday_step multiday_next_step;    // 토너먼트 내 다음 단계 참가 정보
            public tour._e_satellite_stage satellite_stage;    // 새틀라이트 토너먼트 스테이지
            #endregion game_info

            /// <summary>
            /// Reads fifteen fields in declaration order from the shared cursor; game_end_time uses
            /// the time helper, and the three enums at the end use the byte helper.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_wstring(ref club_name, buf_, ref idx_) == false) return false;
                if (read_ushort(ref si_no, buf_, ref idx_) == false) return false;
                if (read_wstring(ref game_name, buf_, ref idx_) == false) return false;
                if (read_int(ref sb, buf_, ref idx_) == false) return false;
                if (read_int(ref bb, buf_, ref idx_) == false) return false;
                if (read_int(ref ante, buf_, ref idx_) == false) return false;
                if (read_int(ref hand_cnt, buf_, ref idx_) == false) return false;
                if (read_int(ref play_time, buf_, ref idx_) == false) return false;
                if (read_long(ref winnings, buf_, ref idx_) == false) return false;
                if (read_time(ref game_end_time, buf_, ref idx_) == false) return false;
                if (read_bool(ref is_first_of_club, buf_, ref idx_) == false) return false;
                // multiday_step and multiday_next_step share a type and a one-byte width, so
                // swapping their order in only one of ReadContent and WriteContent would exchange
                // the two values with no error, unlike a width mismatch.
                if (read_byte(ref multiday_step, buf_, ref idx_) == false) return false;
                if (read_byte(ref multiday_next_step, buf_, ref idx_) == false) return false;
                if (read_byte(ref satellite_stage, buf_, ref idx_) == false) return false;
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes in ReadContent's order: club fields, game fields, counts, winnings, end time,
            /// the flag, then the three byte-cast enums.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) return false;
                if (write_wstring(buffer, club_name) == false) return false;
                if (write_ushort(buffer, (ushort)si_no) == false) return false;
                if (write_wstring(buffer, game_name) == false) return false;
                if (write_int(buffer, sb) == false) return false;
                if (write_int(buffer, bb) == false) return false;
                if (write_int(buffer, ante) == false) return false;
                if (write_int(buffer, hand_cnt) == false) return false;
                if (write_int(buffer, play_time) == false) return false;
                if (write_long(buffer, winnings) == false) return false;
                if (write_time(buffer, game_end_time) == false) return false;
                if (write_bool(buffer, is_first_of_club) == false) return false;
                if (write_byte(buffer, (byte)multiday_step) == false) return false;
                if (write_byte(buffer, (byte)multiday_next_step) == false) return false;
                if (write_byte(buffer, (byte)satellite_stage) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all fifteen fields; a null rh_ gives false, and eable_list_ is unused.
            /// </summary>
            public bool is_same(ref P_Career_Game rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;
                if (this.club_no != rh_.club_no) return false;
                if (this.club_name != rh_.club_name) return false;
                if (this.si_no != rh_.si_no) return false;
                if (this.game_name != rh_.game_name) return false;
                if (this.sb != rh_.sb) return false;
                if (this.bb != rh_.bb) return false;
                if (this.ante != rh_.ante) return false;
                if (this.hand_cnt != rh_.hand_cnt) return false;
                if (this.play_time != rh_.play_time) return false;
                if (this.winnings != rh_.winnings) return false;
                if (this.game_end_time != rh_.game_end_time) return false;
                if (this.is_first_of_club != rh_.is_first_of_club) return false;
                if (this.multiday_step != rh_.multiday_step) return false;
                if (this.multiday_next_step != rh_.multiday_next_step) return false;
                if (this.satellite_stage != rh_.satellite_stage) return false;
                return true;
            }
        }
    }
}
