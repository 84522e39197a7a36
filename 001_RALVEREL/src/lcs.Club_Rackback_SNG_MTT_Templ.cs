/*
 * Defines lobby packet bodies for club applicants, club rake-back member lists, and club game and
 * table templates. Each is a nested class of lcs that serializes itself through the pk_encoder
 * read_ and write_ helpers. Every ReadContent walks a byte array with a shared ref index, reading
 * fields one after another in a fixed order, and returns false at the first helper that fails.
 * WriteContent appends the same fields in the same order to an ArrayList. The format carries no
 * field tags, so reader and writer agree only through that order and each field's helper width. A
 * change to one method must be mirrored in the other and on the peer side. Nested payloads such as
 * requester and buyin_cost are read from, or written to, the same index or buffer inline, and
 * is_same compares two instances field by field.
 */
using hs_network;
using System.Collections;
using System.Collections.Generic;
using RALVEREL.club;
using static RALVEREL.lcs_base;
using RALVEREL.tour;

//***********   라이브 서버 프로토콜 코드 자동 생성기(csv2cs) 에 의해서 자동으로 만들어진 파일입니다.   *********** 
namespace RALVEREL
{
    public partial class lcs
    {
        public partial class _s_club_applicants : pk_encoder
        {
            /// <summary>
            /// Appends the applicant body to buffer: the nested requester first, then message,
            /// referrer_user_id and referrer_nickname. requester writes into the same buffer, so
            /// its bytes sit directly in front of the message. The method stops at the first failed
            /// step, but anything appended before that stays in buffer. A false result therefore
            /// means buffer may hold a partial body.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!requester.WriteContent(buffer))
                {
                    return false;
                }

                if (!write_wstring(buffer, message))
                {
                    return false;
                }

                // referrer_user_id goes through write_string while the text fields on either side
                // use write_wstring. The reading side must use the matching helper for each field,
                // or every field after this one is read from the wrong position.
                if (!write_string(buffer, referrer_user_id))
                {
                    return false;
                }

                if (!write_wstring(buffer, referrer_nickname))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Returns true only when rh_ is non-null and every field matches. The requester
            /// comparison is handed to its own is_same with the same eable_list_ flag. The string
            /// fields use C# value equality, so "" and null count as different.
            /// </summary>
            public bool is_same(ref _s_club_applicants rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (!requester.is_same(ref rh_.requester, eable_list_)) { return false; }

                if (message != rh_.message) { return false; }

                if (referrer_user_id != rh_.referrer_user_id) { return false; }

                if (referrer_nickname != rh_.referrer_nickname) { return false; }

                return true;
            }

        }

        /// <summary>
        /// One row of a club rake-back member list: a user number, a name, a role text, an int
        /// rake_back and a signed one-byte leave value. Its body is the agent-member body with the
        /// leave byte added at the end. A reader expecting one layout will therefore misread the
        /// other.
        /// </summary>
        public class _s_club_rackback_member : pk_encoder
        {
            public long user_no;
            public string name;
            public string role;
            public int rake_back;
            /// <summary>
            /// One signed byte, the last field of the body, read with read_sbyte and written with
            /// write_sbyte.
            /// </summary>
            public sbyte leave = 0;
            /// <summary>
            /// Marks the packet as lobby traffic and starts both text fields as empty strings
            /// instead of null.
            /// </summary>
            public _s_club_rackback_member()
            {
                _pk_type = _e_packet_type.lobby;
                name = "";
                role = "";
            }

            /// <summary>
            /// Fills the fields from buf_ starting at idx_, and each helper advances idx_ past what
            /// it consumed. On success idx_ ends just after leave, so any data that follows can be
            /// read from that position. The order and widths must match WriteContent: long, wide
            /// string, narrow string, int, then sbyte. On failure the fields read so far have
            /// already been overwritten, so the instance is only meaningful after a true result.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref user_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref name, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_string(ref role, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref rake_back, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_sbyte(ref leave, buf_, ref idx_))
                {
                    return false;
                }

                // The helpers have already moved idx_. This final test accepts the body as long as
                // idx_ has not run past the end of buf_, and trailing bytes are allowed. For
                // example, with a 40-byte buffer and idx_ finishing at 32, the result is true and
                // idx_ stays at 32.
                if (buf_.Length >= idx_) return true;
                else return false;
            }

            /// <summary>
            /// Appends the five fields in the order ReadContent reads them. name goes out as a wide
            /// string and role as a narrow one, matching read_wstring and read_string on the read
            /// side.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, user_no))
                {
                    return false;
                }

                if (!write_wstring(buffer, name))
                {
                    return false;
                }

                if (!write_string(buffer, role))
                {
                    return false;
                }

                if (!write_int(buffer, rake_back))
                {
                    return false;
                }

                if (!write_sbyte(buffer, leave))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Stops at the first differing field, and a null rh_ is never equal. The order of the
            /// checks only decides which mismatch ends the comparison, not the result.
            /// </summary>
            public bool is_same(ref _s_club_rackback_member rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (user_no != rh_.user_no) { return false; }

                if (name != rh_.name) { return false; }

                if (role != rh_.role) { return false; }

                if (rake_back != rh_.rake_back) { return false; }

                if (leave != rh_.leave) { return false; }

                return true;
            }

        }

        /// <summary>
        /// Same layout as _s_club_rackback_member without the leave byte: four fields, ending with
        /// rake_back.
        /// </summary>
        public class _s_club_rackback_agentmember : pk_encoder
        {
            public long user_no;
            public string name;
            public string role;
            public int rake_back;
            /// <summary>
            /// Lobby packet type, and empty rather than null text fields for a new instance.
            /// </summary>
            public _s_club_rackback_agentmember()
            {
                _pk_type = _e_packet_type.lobby;
                name = "";
                role = "";
            }

            /// <summary>
            /// Reads user_no, name, role and rake_back in the order WriteContent writes them,
            /// advancing idx_ for each. As with the member body, a failure partway through leaves
            /// the earlier fields already replaced.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref user_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref name, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_string(ref role, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref rake_back, buf_, ref idx_))
                {
                    return false;
                }

                // Same end check as the member body: true whenever idx_ is at or before
                // buf_.Length.
                if (buf_.Length >= idx_) return true;
                else return false;
            }

            /// <summary>
            /// Writes the four fields with the same helpers, in the same order, that ReadContent
            /// uses to read them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, user_no))
                {
                    return false;
                }

                if (!write_wstring(buffer, name))
                {
                    return false;
                }

                if (!write_string(buffer, role))
                {
                    return false;
                }

                if (!write_int(buffer, rake_back))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// All four fields must be equal; a null rh_ gives false.
            /// </summary>
            public bool is_same(ref _s_club_rackback_agentmember rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (user_no != rh_.user_no) { return false; }

                if (name != rh_.name) { return false; }

                if (role != rh_.role) { return false; }

                if (rake_back != rh_.rake_back) { return false; }

                return true;
            }

        }

        /// <summary>
        /// A club template summary with fourteen fields. It holds a template number, two
        /// wide-string names, a run of int settings, and three fields carried as single bytes:
        /// gamespeed, authorized_buyin and double_buyin.
        /// </summary>
        public class _s_club_templ_public : pk_encoder
        {
            public int template_no;
            public string preset_name;
            public string name;
            public int players;
            public int action_time;
            public int buy_in;
            public int fee;
            public int starting_chip_amount;
            public int blinds_up;
            public byte gamespeed;
            /// <summary>
            /// Carried as a byte, not a bool, so it goes through read_byte and write_byte.
            /// </summary>
            public byte authorized_buyin;
            public int rebuyin_Amount;
            public int addon_Amount;
            public byte double_buyin;
            /// <summary>
            /// Sets the lobby packet type and starts preset_name and name as empty strings.
            /// </summary>
            public _s_club_templ_public()
            {
                _pk_type = _e_packet_type.lobby;
                preset_name = "";
                name = "";
            }

            /// <summary>
            /// Reads the fourteen fields in declaration order. The byte-wide fields sit among the
            /// int ones: gamespeed and authorized_buyin come after blinds_up, and double_buyin
            /// comes last. Widening or moving one of them shifts every later field for the reader.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref template_no, buf_, ref idx_))
                {
                    return false;
                }

                // preset_name and name are both wide strings read one after the other.
                if (!read_wstring(ref preset_name, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref name, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref players, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref action_time, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref buy_in, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref fee, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref starting_chip_amount, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref blinds_up, buf_, ref idx_))
                {
                    return false;
                }

                // gamespeed and authorized_buyin are single bytes; the writer uses write_byte for
                // both at the same position.
                if (!read_byte(ref gamespeed, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref authorized_buyin, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref rebuyin_Amount, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref addon_Amount, buf_, ref idx_))
                {
                    return false;
                }

                // double_buyin is the last field, so idx_ ends just after it.
                if (!read_byte(ref double_buyin, buf_, ref idx_))
                {
                    return false;
                }

                // Accepts the body while idx_ is still within buf_; extra trailing bytes do not
                // cause a failure.
                if (buf_.Length >= idx_) return true;
                else return false;
            }

            /// <summary>
            /// Mirrors ReadContent field for field. Any field added here needs a matching read at
            /// the same position.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, template_no))
                {
                    return false;
                }

                if (!write_wstring(buffer, preset_name))
                {
                    return false;
                }

                if (!write_wstring(buffer, name))
                {
                    return false;
                }

                if (!write_int(buffer, players))
                {
                    return false;
                }

                if (!write_int(buffer, action_time))
                {
                    return false;
                }

                if (!write_int(buffer, buy_in))
                {
                    return false;
                }

                if (!write_int(buffer, fee))
                {
                    return false;
                }

                if (!write_int(buffer, starting_chip_amount))
                {
                    return false;
                }

                if (!write_int(buffer, blinds_up))
                {
                    return false;
                }

                if (!write_byte(buffer, gamespeed))
                {
                    return false;
                }

                if (!write_byte(buffer, authorized_buyin))
                {
                    return false;
                }

                if (!write_int(buffer, rebuyin_Amount))
                {
                    return false;
                }

                if (!write_int(buffer, addon_Amount))
                {
                    return false;
                }

                if (!write_byte(buffer, double_buyin))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// All fourteen fields are compared with !=; the first mismatch returns false.
            /// </summary>
            public bool is_same(ref _s_club_templ_public rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (template_no != rh_.template_no) { return false; }

                if (preset_name != rh_.preset_name) { return false; }

                if (name != rh_.name) { return false; }

                if (players != rh_.players) { return false; }

                if (action_time != rh_.action_time) { return false; }

                if (buy_in != rh_.buy_in) { return false; }

                if (fee != rh_.fee) { return false; }

                if (starting_chip_amount != rh_.starting_chip_amount) { return false; }

                if (blinds_up != rh_.blinds_up) { return false; }

                if (gamespeed != rh_.gamespeed) { return false; }

                if (authorized_buyin != rh_.authorized_buyin) { return false; }

                if (rebuyin_Amount != rh_.rebuyin_Amount) { return false; }

                if (addon_Amount != rh_.addon_Amount) { return false; }

                if (double_buyin != rh_.double_buyin) { return false; }

                return true;
            }

        }

        /// <summary>
        /// A club template of the sng kind with seventeen fields. It holds table size, action time,
        /// a nested P_MTT_Buyin_Cost, start chips, blind settings, payout type, two bools, three
        /// time-bank bytes, a private_pwd text and a memo.
        /// </summary>
        public class _s_club_sng_templ : pk_encoder
        {
            public int template_no;
            public bool is_union_game;
            public string name;
            public byte table_max_seat;
            public int action_time;
            /// <summary>
            /// Serialized inline in the middle of the body by its own ReadContent and WriteContent.
            /// Whatever it consumes moves idx_ for every field after it.
            /// </summary>
            public P_MTT_Buyin_Cost buyin_cost;
            public int start_chip;
            /// <summary>
            /// An enum carried as one byte. WriteContent casts it to byte and ReadContent uses
            /// read_byte. An underlying value above 255 would be cut down by the cast and come back
            /// different.
            /// </summary>
            public _e_bliend_up_speed blind_speed;
            public byte blind_interval;
            /// <summary>
            /// An enum carried as an int: it is cast to int on write and read back with read_int.
            /// </summary>
            public _e_auto_payout_type payout_ty;
            public bool autho_buyin_yn;
            public bool auto_create_yn;
            public byte time_bank_time;
            public byte time_bank_add_hand;
            public byte time_bank_add_time;
            public string private_pwd;
            public string memo;
            /// <summary>
            /// buyin_cost is created here because ReadContent calls buyin_cost.ReadContent
            /// directly, and a null reference would throw. The text fields start empty.
            /// </summary>
            public _s_club_sng_templ()
            {
                _pk_type = _e_packet_type.lobby;
                name = "";
                buyin_cost = new P_MTT_Buyin_Cost();
                private_pwd = "";
                memo = "";
            }

            /// <summary>
            /// Reads the seventeen fields in order, passing the same buf_ and idx_ to every helper
            /// and to the nested cost. Returns false at the first failure, leaving the fields read
            /// so far already replaced.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref template_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref is_union_game, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref name, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref table_max_seat, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref action_time, buf_, ref idx_))
                {
                    return false;
                }

                // The nested cost continues from the current idx_. When it returns, idx_ points at
                // start_chip.
                if (!buyin_cost.ReadContent(buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref start_chip, buf_, ref idx_))
                {
                    return false;
                }

                // Read as a single byte into the enum, matching the (byte) cast in WriteContent.
                if (!read_byte(ref blind_speed, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref blind_interval, buf_, ref idx_))
                {
                    return false;
                }

                // payout_ty takes an int's width here, unlike blind_speed just before it.
                if (!read_int(ref payout_ty, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref autho_buyin_yn, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref auto_create_yn, buf_, ref idx_))
                {
                    return false;
                }

                // The three time-bank values are consecutive single bytes.
                if (!read_byte(ref time_bank_time, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref time_bank_add_hand, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref time_bank_add_time, buf_, ref idx_))
                {
                    return false;
                }

                // private_pwd and memo are the last two fields, both wide strings.
                if (!read_wstring(ref private_pwd, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref memo, buf_, ref idx_))
                {
                    return false;
                }

                // True while idx_ has not passed the end of buf_; trailing bytes are accepted.
                if (buf_.Length >= idx_) return true;
                else return false;
            }

            /// <summary>
            /// Writes the seventeen fields in the order ReadContent reads them. Each enum is cast
            /// to the width its reader expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, template_no))
                {
                    return false;
                }

                if (!write_bool(buffer, is_union_game))
                {
                    return false;
                }

                if (!write_wstring(buffer, name))
                {
                    return false;
                }

                if (!write_byte(buffer, table_max_seat))
                {
                    return false;
                }

                if (!write_int(buffer, action_time))
                {
                    return false;
                }

                // buyin_cost appends its own bytes here, between action_time and start_chip.
                if (!buyin_cost.WriteContent(buffer))
                {
                    return false;
                }

                if (!write_int(buffer, start_chip))
                {
                    return false;
                }

                // The byte cast must stay in step with read_byte in ReadContent.
                if (!write_byte(buffer, (byte)blind_speed))
                {
                    return false;
                }

                if (!write_byte(buffer, blind_interval))
                {
                    return false;
                }

                // The int cast must stay in step with read_int in ReadContent.
                if (!write_int(buffer, (int)payout_ty))
                {
                    return false;
                }

                if (!write_bool(buffer, autho_buyin_yn))
                {
                    return false;
                }

                if (!write_bool(buffer, auto_create_yn))
                {
                    return false;
                }

                if (!write_byte(buffer, time_bank_time))
                {
                    return false;
                }

                if (!write_byte(buffer, time_bank_add_hand))
                {
                    return false;
                }

                if (!write_byte(buffer, time_bank_add_time))
                {
                    return false;
                }

                if (!write_wstring(buffer, private_pwd))
                {
                    return false;
                }

                if (!write_wstring(buffer, memo))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// The nested buyin_cost is compared through its own is_same, which receives
            /// eable_list_. Every other field is compared with != and a null rh_ gives false.
            /// </summary>
            public bool is_same(ref _s_club_sng_templ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (template_no != rh_.template_no) { return false; }

                if (is_union_game != rh_.is_union_game) { return false; }

                if (name != rh_.name) { return false; }

                if (table_max_seat != rh_.table_max_seat) { return false; }

                if (action_time != rh_.action_time) { return false; }

                if (!buyin_cost.is_same(ref rh_.buyin_cost, eable_list_)) { return false; }

                if (start_chip != rh_.start_chip) { return false; }

                if (blind_speed != rh_.blind_speed) { return false; }

                if (blind_interval != rh_.blind_interval) { return false; }

                if (payout_ty != rh_.payout_ty) { return false; }

                if (autho_buyin_yn != rh_.autho_buyin_yn) { return false; }

                if (auto_create_yn != rh_.auto_create_yn) { return false; }

                if (time_bank_time != rh_.time_bank_time) { return false; }

                if (time_bank_add_hand != rh_.time_bank_add_hand) { return false; }

                if (time_bank_add_time != rh_.time_bank_add_time) { return false; }

                if (private_pwd != rh_.private_pwd) { return false; }

                if (memo != rh_.memo) { return false; }

                return true;
            }

        }

        /// <summary>
        /// A club template of the mtt kind with twenty-seven fields. It adds player limits, a long
        /// guaranteed value, a late-registration minute count, re-entry settings with a list of
        /// costs, two bounty enums and pin_of_top. It has no auto_create_yn and places min_players
        /// and max_players right after table_max_seat. Its body is therefore laid out differently
        /// from _s_club_sng_templ, and neither ReadContent can parse the other's bytes.
        /// </summary>
        public class _s_club_mtt_templ : pk_encoder
        {
            public int template_no;
            public bool is_union_game;
            public string name;
            public byte table_max_seat;
            public int min_players;
            public int max_players;
            public int action_time;
            public P_MTT_Buyin_Cost buyin_cost;
            public int start_chip;
            public _e_bliend_up_speed blind_speed;
            public byte blind_interval;
            public _e_auto_payout_type payout_ty;
            /// <summary>
            /// The only long in this body, read and written with the long helpers.
            /// </summary>
            public long guaranteed;
            public bool autho_buyin_yn;
            public int lr_minute;
            public bool break_time_yn;
            public byte re_entry_cnt;
            public bool re_entry_diff_buyin_yn;
            /// <summary>
            /// Serialized with read_list and write_list right after re_entry_diff_buyin_yn. Its
            /// elements are the same P_MTT_Buyin_Cost type as buyin_cost. The code keeps no link
            /// between re_entry_cnt and this list's Count, and each is serialized on its own.
            /// </summary>
            public List<P_MTT_Buyin_Cost> re_entry_cost_list;
            public byte time_bank_time;
            public byte time_bank_add_hand;
            public byte time_bank_add_time;
            public string private_pwd;
            public string memo;
            /// <summary>
            /// Carried as a single byte, like bounty_amt_ty below.
            /// </summary>
            public _e_bounty bount_ty;
            public _e_bounty_amt bounty_amt_ty;
            public bool pin_of_top;
            /// <summary>
            /// Creates buyin_cost and an empty re_entry_cost_list, and starts the text fields
            /// empty. ReadContent calls buyin_cost.ReadContent on the existing object, so it must
            /// be non-null.
            /// </summary>
            public _s_club_mtt_templ()
            {
                _pk_type = _e_packet_type.lobby;
                name = "";
                buyin_cost = new P_MTT_Buyin_Cost();
                re_entry_cost_list = new List<P_MTT_Buyin_Cost>();
                private_pwd = "";
                memo = "";
            }

            /// <summary>
            /// Reads the twenty-seven fields in order through one shared idx_. The nested cost and
            /// the list both advance idx_ by however much they consume. Any helper failure returns
            /// false with the earlier fields already replaced.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref template_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref is_union_game, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref name, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref table_max_seat, buf_, ref idx_))
                {
                    return false;
                }

                // min_players and max_players are ints read here, before action_time; the sng body
                // has neither.
                if (!read_int(ref min_players, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref max_players, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref action_time, buf_, ref idx_))
                {
                    return false;
                }

                // The nested cost continues from the current idx_, and on return idx_ points at
                // start_chip.
                if (!buyin_cost.ReadContent(buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref start_chip, buf_, ref idx_))
                {
                    return false;
                }

                // blind_speed takes one byte and payout_ty an int, matching the casts in
                // WriteContent.
                if (!read_byte(ref blind_speed, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref blind_interval, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref payout_ty, buf_, ref idx_))
                {
                    return false;
                }

                // guaranteed is read as a long, so it has a different width from the int fields
                // around it.
                if (!read_long(ref guaranteed, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref autho_buyin_yn, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref lr_minute, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref break_time_yn, buf_, ref idx_))
                {
                    return false;
                }

                // re_entry_cnt is a single byte read just before the re-entry flag and the cost
                // list.
                if (!read_byte(ref re_entry_cnt, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref re_entry_diff_buyin_yn, buf_, ref idx_))
                {
                    return false;
                }

                // The list is read at this exact position, from the same buffer and index as the
                // scalar fields.
                if (!read_list(ref re_entry_cost_list, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref time_bank_time, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref time_bank_add_hand, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref time_bank_add_time, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref private_pwd, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref memo, buf_, ref idx_))
                {
                    return false;
                }

                // bount_ty and bounty_amt_ty are read as single bytes into their enums, matching
                // the (byte) casts on write.
                if (!read_byte(ref bount_ty, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref bounty_amt_ty, buf_, ref idx_))
                {
                    return false;
                }

                // pin_of_top is the last field; after it idx_ sits at the end of this body.
                if (!read_bool(ref pin_of_top, buf_, ref idx_))
                {
                    return false;
                }

                // True while idx_ has not passed the end of buf_; trailing bytes are accepted.
                if (buf_.Length >= idx_) return true;
                else return false;
            }

            /// <summary>
            /// Writes the twenty-seven fields in the order ReadContent reads them. Enums are cast
            /// to byte or int to match the read side's widths.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, template_no))
                {
                    return false;
                }

                if (!write_bool(buffer, is_union_game))
                {
                    return false;
                }

                if (!write_wstring(buffer, name))
                {
                    return false;
                }

                if (!write_byte(buffer, table_max_seat))
                {
                    return false;
                }

                if (!write_int(buffer, min_players))
                {
                    return false;
                }

                if (!write_int(buffer, max_players))
                {
                    return false;
                }

                if (!write_int(buffer, action_time))
                {
                    return false;
                }

                // buyin_cost appends its bytes here, between action_time and start_chip.
                if (!buyin_cost.WriteContent(buffer))
                {
                    return false;
                }

                if (!write_int(buffer, start_chip))
                {
                    return false;
                }

                if (!write_byte(buffer, (byte)blind_speed))
                {
                    return false;
                }

                if (!write_byte(buffer, blind_interval))
                {
                    return false;
                }

                if (!write_int(buffer, (int)payout_ty))
                {
                    return false;
                }

                // guaranteed goes out through write_long, matching read_long on the read side.
                if (!write_long(buffer, guaranteed))
                {
                    return false;
                }

                if (!write_bool(buffer, autho_buyin_yn))
                {
                    return false;
                }

                if (!write_int(buffer, lr_minute))
                {
                    return false;
                }

                if (!write_bool(buffer, break_time_yn))
                {
                    return false;
                }

                if (!write_byte(buffer, re_entry_cnt))
                {
                    return false;
                }

                if (!write_bool(buffer, re_entry_diff_buyin_yn))
                {
                    return false;
                }

                // The list is appended at the same position read_list expects, between
                // re_entry_diff_buyin_yn and time_bank_time.
                if (!write_list(buffer, re_entry_cost_list))
                {
                    return false;
                }

                if (!write_byte(buffer, time_bank_time))
                {
                    return false;
                }

                if (!write_byte(buffer, time_bank_add_hand))
                {
                    return false;
                }

                if (!write_byte(buffer, time_bank_add_time))
                {
                    return false;
                }

                if (!write_wstring(buffer, private_pwd))
                {
                    return false;
                }

                if (!write_wstring(buffer, memo))
                {
                    return false;
                }

                // Both bounty enums are cast to byte; an underlying value above 255 would not
                // survive the cast.
                if (!write_byte(buffer, (byte)bount_ty))
                {
                    return false;
                }

                if (!write_byte(buffer, (byte)bounty_amt_ty))
                {
                    return false;
                }

                if (!write_bool(buffer, pin_of_top))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// buyin_cost is compared through its own is_same, with eable_list_ passed on. The
            /// remaining fields are compared with !=, and the first mismatch returns false.
            /// </summary>
            public bool is_same(ref _s_club_mtt_templ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) { return false; }

                if (template_no != rh_.template_no) { return false; }

                if (is_union_game != rh_.is_union_game) { return false; }

                if (name != rh_.name) { return false; }

                if (table_max_seat != rh_.table_max_seat) { return false; }

                if (min_players != rh_.min_players) { return false; }

                if (max_players != rh_.max_players) { return false; }

                if (action_time != rh_.action_time) { return false; }

                if (!buyin_cost.is_same(ref rh_.buyin_cost, eable_list_)) { return false; }

                if (start_chip != rh_.start_chip) { return false; }

                if (blind_speed != rh_.blind_speed) { return false; }

                if (blind_interval != rh_.blind_interval) { return false; }

                if (payout_ty != rh_.payout_ty) { return false; }

                if (guaranteed != rh_.guaranteed) { return false; }

                if (autho_buyin_yn != rh_.autho_buyin_yn) { return false; }

                if (lr_minute != rh_.lr_minute) { return false; }

                if (break_time_yn != rh_.break_time_yn) { return false; }

                if (re_entry_cnt != rh_.re_entry_cnt) { return false; }

                if (re_entry_diff_buyin_yn != rh_.re_entry_diff_buyin_yn) { return false; }

                if (time_bank_time != rh_.time_bank_time) { return false; }

                if (time_bank_add_hand != rh_.time_bank_add_hand) { return false; }

                if (time_bank_add_time != rh_.time_bank_add_time) { return false; }

                if (private_pwd != rh_.private_pwd) { return false; }

                if (memo != rh_.memo) { return false; }

                if (bount_ty != rh_.bount_ty) { return false; }

                if (bounty_amt_ty != rh_.bounty_amt_ty) { return false; }

                if (pin_of_top != rh_.pin_of_top) { return false; }

                return true;
            }

        }

        public partial class _s_club_templ_base : pk_encoder
        {
            /// <summary>
            /// An enum carried as a ushort: written with a (ushort) cast and read with read_ushort.
            /// A value outside the ushort range would change in the cast.
            /// </summary>
            public _e_si_no si_no;
            public int template_no;
            public string name;
            public int sb;
            public int bb;
            public int ante;
            /// <summary>
            /// A long on the wire, between the int ante and the byte max_seat.
            /// </summary>
            public long gameLengthMins;
            public byte max_seat;
            public bool is_union_game;
            public bool private_yn;
            public bool restrict_gps;
            public bool restrict_ip;
            public bool restrict_vpip;
            public bool straddle_yn;
            public bool double_board_yn;
            /// <summary>
            /// bomb_pot_ty and bounty_ty are each carried as one byte.
            /// </summary>
            public _e_bomb_pot bomb_pot_ty;
            public _e_bounty bounty_ty;
            /// <summary>
            /// Sets the lobby packet type and starts name as an empty string.
            /// </summary>
            public _s_club_templ_base()
            {
                _pk_type = _e_packet_type.lobby;
                name = "";
            }

            /// <summary>
            /// Reads seventeen fields in order. It starts with si_no, the template number, name,
            /// the three ints sb, bb and ante, and a long gameLengthMins. Then come max_seat, a run
            /// of seven bools, and two byte enums. A failure partway through returns false with the
            /// earlier fields already replaced.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // si_no is the first field and takes a ushort's width, so it sits ahead of
                // template_no in the body.
                if (!read_ushort(ref si_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref template_no, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_wstring(ref name, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref sb, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref bb, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_int(ref ante, buf_, ref idx_))
                {
                    return false;
                }

                // gameLengthMins is read as a long, unlike sb, bb and ante just before it.
                if (!read_long(ref gameLengthMins, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref max_seat, buf_, ref idx_))
                {
                    return false;
                }

                // Seven bools follow in a fixed run. Swapping two of them in only one of the two
                // methods would silently exchange their values, because each is matched only by
                // position.
                if (!read_bool(ref is_union_game, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref private_yn, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref restrict_gps, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref restrict_ip, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref restrict_vpip, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref straddle_yn, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_bool(ref double_board_yn, buf_, ref idx_))
                {
                    return false;
                }

                // The two enums at the end are read as single bytes, matching the (byte) casts in
                // WriteContent.
                if (!read_byte(ref bomb_pot_ty, buf_, ref idx_))
                {
                    return false;
                }

                if (!read_byte(ref bounty_ty, buf_, ref idx_))
                {
                    return false;
                }

                // True while idx_ has not passed the end of buf_; trailing bytes are accepted.
                if (buf_.Length >= idx_) return true;
                else return false;
            }

            /// <summary>
            /// Writes the seventeen fields in the order ReadContent reads them. Each enum is cast
            /// to the width its read helper uses.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // The ushort cast here pairs with read_ushort in ReadContent.
                if (!write_ushort(buffer, (ushort)si_no))
                {
                    return false;
                }

                if (!write_int(buffer, template_no))
                {
                    return false;
                }

                if (!write_wstring(buffer, name))
                {
                    return false;
                }

                if (!write_int(buffer, sb))
                {
                    return false;
                }

                if (!write_int(buffer, bb))
                {
                    return false;
                }

                if (!write_int(buffer, ante))
                {
                    return false;
                }

                if (!write_long(buffer, gameLengthMins))
                {
                    return false;
                }

                if (!write_byte(buffer, max_seat))
                {
                    return false;
                }

                if (!write_bool(buffer, is_union_game))
                {
                    return false;
                }

                if (!write_bool(buffer, private_yn))
                {
                    return false;
                }

                if (!write_bool(buffer, restrict_gps))
                {
                    return false;
                }

                if (!write_bool(buffer, restrict_ip))
                {
                    return false;
                }

                if (!write_bool(buffer, restrict_vpip))
                {
                    return false;
                }

                if (!write_bool(buffer, straddle_yn))
                {
                    return false;
                }

                if (!write_bool(buffer, double_board_yn))
                {
                    return false;
                }

                // The byte casts for bomb_pot_ty and bounty_ty pair with read_byte in ReadContent.
                if (!write_byte(buffer, (byte)bomb_pot_ty))
                {
                    return false;
                }

                if (!write_byte(buffer, (byte)bounty_ty))
                {
                    return false;
                }

                return true;
            }

        }
    }
}
