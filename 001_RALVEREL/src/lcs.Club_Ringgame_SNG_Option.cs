/*
 * Reads, writes and compares the settings records a club uses to open a ring-game table, a
 * sit-and-go and a multi-table tournament, plus small blind-level and prize-share entries. Each
 * record extends pk_encoder. ReadContent pulls fields one after another from a byte array, moving
 * a cursor idx_ that it shares with the caller. WriteContent appends the same fields in the same
 * order to an ArrayList. No field tags or lengths are written at this level, so the read order,
 * the write order and the peer's layout must match exactly; moving one field shifts every field
 * after it. is_same checks fields in wire order and stops at the first difference.
 */
using hs_network;
using System.Collections;
using System.Collections.Generic;
using static RALVEREL.lcs_base;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public partial class lcs
    {
        public partial class _s_club_ringgame_option : pk_encoder
        {
            /// <summary>
            /// Reads the ring-game fields in a fixed order starting at idx_. Every reader takes
            /// idx_ by ref, so after a full read idx_ points just past this record, ready for
            /// whatever the caller reads next from the same buffer. Any step that fails returns
            /// false at once, and fields read before it keep their new values, so the object can be
            /// left partly updated.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_bool(ref is_union_game, buf_, ref idx_))
                    return false;

                // si_no is read in ushort width, and WriteContent casts it to ushort so both sides
                // use the same size.
                if (!read_ushort(ref si_no, buf_, ref idx_))
                    return false;

                // name is read with the wide-string reader. Its encoded length decides where sb
                // starts, so the wide-string format must match on both sides.
                if (!read_wstring(ref name, buf_, ref idx_))
                    return false;

                if (!read_int(ref sb, buf_, ref idx_))
                    return false;

                if (!read_int(ref bb, buf_, ref idx_))
                    return false;

                if (!read_int(ref ante, buf_, ref idx_))
                    return false;

                if (!read_int(ref min_buyin_multiply, buf_, ref idx_))
                    return false;

                if (!read_int(ref max_buyin_multiply, buf_, ref idx_))
                    return false;

                if (!read_int(ref max_players, buf_, ref idx_))
                    return false;

                if (!read_int(ref rake_bps, buf_, ref idx_))
                    return false;

                if (!read_int(ref rake_cap, buf_, ref idx_))
                    return false;

                if (!read_byte(ref auto_start_player_cnt, buf_, ref idx_))
                    return false;

                if (!read_bool(ref autho_buyin_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref rit_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref insurance_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref restrict_gps_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref restrict_ip_yn, buf_, ref idx_))
                    return false;

                if (!read_int(ref action_time, buf_, ref idx_))
                    return false;

                if (!read_int(ref game_length_minute, buf_, ref idx_))
                    return false;

                if (!read_bool(ref restrict_device_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref restrict_chat_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref anonymous_yn, buf_, ref idx_))
                    return false;

                // restrict_vpip_bps uses ushort width on both sides, with no cast needed in
                // WriteContent.
                if (!read_ushort(ref restrict_vpip_bps, buf_, ref idx_))
                    return false;

                if (!read_byte(ref restrict_vpip_hand, buf_, ref idx_))
                    return false;

                if (!read_byte(ref auto_extention_cnt, buf_, ref idx_))
                    return false;

                if (!read_byte(ref time_bank_time, buf_, ref idx_))
                    return false;

                if (!read_byte(ref time_bank_add_hand, buf_, ref idx_))
                    return false;

                if (!read_byte(ref time_bank_add_time, buf_, ref idx_))
                    return false;

                // private_pwd is a second variable-length string in the middle of the record.
                // Every field after it is found only by reading it completely.
                if (!read_wstring(ref private_pwd, buf_, ref idx_))
                    return false;

                if (!read_int(ref ratholing_time, buf_, ref idx_))
                    return false;

                if (!read_bool(ref straddle_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref double_board_yn, buf_, ref idx_))
                    return false;

                // bomb_pot_ty is read as a byte, and WriteContent casts it back to byte to keep
                // the width the same.
                if (!read_byte(ref bomb_pot_ty, buf_, ref idx_))
                    return false;
                // The four bomb-pot fields close the record. A field added after them must also be
                // added at the same place in WriteContent and on the peer.
                if(!read_byte(ref bomb_pot_ante_multiple_of_bb, buf_, ref idx_))
                    return false;
                if(!read_bool(ref bomb_pot_invoke_ty_hand, buf_, ref idx_))
                    return false;
                if(!read_byte(ref bomb_pot_invoke_value, buf_, ref idx_))
                    return false;
                // Succeeds while the cursor has not passed the end of the array. For example, with
                // a 40-byte buf_, idx_ of 40 means the whole buffer was used, and idx_ of 32 also
                // succeeds, leaving 8 bytes for the caller. Only a cursor past 40 returns false
                // here.
                if (buf_.Length >= idx_)
                    return true;

                return false;
            }

            /// <summary>
            /// Writes the same fields in the same order as ReadContent. It returns false at the
            /// first writer that fails, and whatever earlier writers appended stays in buffer, so a
            /// caller that reuses buffer after a failure gets a partial record.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no))
                    return false;

                if (!write_bool(buffer, is_union_game))
                    return false;

                // The cast gives si_no the ushort width that ReadContent's read_ushort expects.
                if (!write_ushort(buffer, (ushort)si_no))
                    return false;

                // name is written as a wide string to match read_wstring, so its byte size changes
                // with its content.
                if (!write_wstring(buffer, name))
                    return false;

                if (!write_int(buffer, sb))
                    return false;

                if (!write_int(buffer, bb))
                    return false;

                if (!write_int(buffer, ante))
                    return false;

                if (!write_int(buffer, min_buyin_multiply))
                    return false;

                if (!write_int(buffer, max_buyin_multiply))
                    return false;

                if (!write_int(buffer, max_players))
                    return false;

                if (!write_int(buffer, rake_bps))
                    return false;

                if (!write_int(buffer, rake_cap))
                    return false;

                if (!write_byte(buffer, auto_start_player_cnt))
                    return false;

                if (!write_bool(buffer, autho_buyin_yn))
                    return false;

                if (!write_bool(buffer, rit_yn))
                    return false;

                if (!write_bool(buffer, insurance_yn))
                    return false;

                if (!write_bool(buffer, restrict_gps_yn))
                    return false;

                if (!write_bool(buffer, restrict_ip_yn))
                    return false;

                if (!write_int(buffer, action_time))
                    return false;

                if (!write_int(buffer, game_length_minute))
                    return false;

                if (!write_bool(buffer, restrict_device_yn))
                    return false;

                if (!write_bool(buffer, restrict_chat_yn))
                    return false;

                if (!write_bool(buffer, anonymous_yn))
                    return false;

                if (!write_ushort(buffer, restrict_vpip_bps))
                    return false;

                if (!write_byte(buffer, restrict_vpip_hand))
                    return false;

                if (!write_byte(buffer, auto_extention_cnt))
                    return false;

                if (!write_byte(buffer, time_bank_time))
                    return false;

                if (!write_byte(buffer, time_bank_add_hand))
                    return false;

                if (!write_byte(buffer, time_bank_add_time))
                    return false;

                if (!write_wstring(buffer, private_pwd))
                    return false;

                if (!write_int(buffer, ratholing_time))
                    return false;

                if (!write_bool(buffer, straddle_yn))
                    return false;

                if (!write_bool(buffer, double_board_yn))
                    return false;

                // Cast to byte to match the read_byte for bomb_pot_ty in ReadContent.
                if (!write_byte(buffer, (byte)bomb_pot_ty))
                    return false;
                if(!write_byte(buffer, bomb_pot_ante_multiple_of_bb))
                    return false;
                if(!write_bool(buffer, bomb_pot_invoke_ty_hand))
                    return false;
                if(!write_byte(buffer, bomb_pot_invoke_value))
                    return false;

                return true;
            }

            /// <summary>
            /// Returns false if rh_ is null or at the first field that differs, and returns true
            /// only after every field in the list matches. Strings are compared with the string !=
            /// operator, which compares characters, so two separately decoded equal names count as
            /// the same, while null and "" count as different.
            /// </summary>
            public bool is_same(ref _s_club_ringgame_option rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (club_no != rh_.club_no)
                    return false;
                if (is_union_game != rh_.is_union_game)
                    return false;
                if (si_no != rh_.si_no)
                    return false;
                if (name != rh_.name)
                    return false;
                if (sb != rh_.sb)
                    return false;
                if (bb != rh_.bb)
                    return false;
                if (ante != rh_.ante)
                    return false;
                if (min_buyin_multiply != rh_.min_buyin_multiply)
                    return false;
                if (max_buyin_multiply != rh_.max_buyin_multiply)
                    return false;
                if (max_players != rh_.max_players)
                    return false;
                if (rake_bps != rh_.rake_bps)
                    return false;
                if (rake_cap != rh_.rake_cap)
                    return false;
                if (auto_start_player_cnt != rh_.auto_start_player_cnt)
                    return false;
                if (autho_buyin_yn != rh_.autho_buyin_yn)
                    return false;
                if (rit_yn != rh_.rit_yn)
                    return false;
                if (insurance_yn != rh_.insurance_yn)
                    return false;
                if (restrict_gps_yn != rh_.restrict_gps_yn)
                    return false;
                if (restrict_ip_yn != rh_.restrict_ip_yn)
                    return false;
                if (action_time != rh_.action_time)
                    return false;
                if (game_length_minute != rh_.game_length_minute)
                    return false;
                if (restrict_device_yn != rh_.restrict_device_yn)
                    return false;
                if (restrict_chat_yn != rh_.restrict_chat_yn)
                    return false;
                if (anonymous_yn != rh_.anonymous_yn)
                    return false;
                if (restrict_vpip_bps != rh_.restrict_vpip_bps)
                    return false;
                if (restrict_vpip_hand != rh_.restrict_vpip_hand)
                    return false;
                if (auto_extention_cnt != rh_.auto_extention_cnt)
                    return false;
                if (time_bank_time != rh_.time_bank_time)
                    return false;
                if (time_bank_add_hand != rh_.time_bank_add_hand)
                    return false;
                if (time_bank_add_time != rh_.time_bank_add_time)
                    return false;
                if (private_pwd != rh_.private_pwd)
                    return false;
                if (ratholing_time != rh_.ratholing_time)
                    return false;
                if (straddle_yn != rh_.straddle_yn)
                    return false;
                if (double_board_yn != rh_.double_board_yn)
                    return false;
                if (bomb_pot_ty != rh_.bomb_pot_ty)
                    return false;
                if (bomb_pot_ante_multiple_of_bb != rh_.bomb_pot_ante_multiple_of_bb)
                    return false;
                if (bomb_pot_invoke_ty_hand != rh_.bomb_pot_invoke_ty_hand)
                    return false;
                if (bomb_pot_invoke_value != rh_.bomb_pot_invoke_value)
                    return false;

                return true;
            }
        }


        /// <summary>
        /// Holds one blind entry: a speed byte and two ints, serialized in that order.
        /// </summary>
        public class _s_club_blind : pk_encoder
        {
            public byte game_speed; // 블라인드 속도
            public int level; // 단계
            /// <summary>
            /// This value goes on the wire as a full int, whatever range it is given in practice.
            /// </summary>
            public int interval_no; // 구간 번호 (0 ~ 9)


            /// <summary>
            /// Sets the inherited packet type to none and leaves all three fields at zero until
            /// they are read or assigned.
            /// </summary>
            public _s_club_blind()
            {
                _pk_type = hs_network._e_packet_type.none;
            }

            /// <summary>
            /// Reads game_speed, then level, then interval_no, sharing the caller's cursor. The
            /// order must stay the same as in WriteContent.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref game_speed, buf_, ref idx_))
                    return false;

                if (!read_int(ref level, buf_, ref idx_))
                    return false;

                if (!read_int(ref interval_no, buf_, ref idx_))
                    return false;

                // Same end check as the other records: the cursor may sit at the end of buf_ or
                // before it, but not past it.
                if (buf_.Length >= idx_)
                    return true;

                return false;
            }

            /// <summary>
            /// Appends the three fields in ReadContent's order and stops at the first writer that
            /// fails.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, game_speed))
                    return false;

                if (!write_int(buffer, level))
                    return false;

                if (!write_int(buffer, interval_no))
                    return false;

                return true;
            }

            /// <summary>
            /// Compares the three fields in wire order. A null rh_ never matches.
            /// </summary>
            public bool is_same(ref _s_club_blind rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (game_speed != rh_.game_speed)
                    return false;
                if (level != rh_.level)
                    return false;
                if (interval_no != rh_.interval_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Holds one prize entry: a percent byte followed by an int interval number.
        /// </summary>
        public class _s_club_prize : pk_encoder
        {
            /// <summary>
            /// Because this is a byte, only values from 0 to 255 can be sent.
            /// </summary>
            public byte percent; // 상금 비율
            public int interval_no; // 구간 번호 (0 ~ 9)

            /// <summary>
            /// Sets the packet type to none. percent and interval_no stay zero until assigned.
            /// </summary>
            public _s_club_prize()
            {
                _pk_type = hs_network._e_packet_type.none;
            }

            /// <summary>
            /// Reads percent, then interval_no. This order must mirror WriteContent.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_byte(ref percent, buf_, ref idx_))
                    return false;

                if (!read_int(ref interval_no, buf_, ref idx_))
                    return false;

                // Fails only when the cursor has run past the end of buf_.
                if (buf_.Length >= idx_)
                    return true;

                return false;
            }

            /// <summary>
            /// Writes percent, then interval_no, so ReadContent can decode them in the same order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_byte(buffer, percent))
                    return false;

                if (!write_int(buffer, interval_no))
                    return false;

                return true;
            }

            /// <summary>
            /// Matches only when rh_ is non-null and both fields are equal.
            /// </summary>
            public bool is_same(ref _s_club_prize rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (percent != rh_.percent)
                    return false;
                if (interval_no != rh_.interval_no)
                    return false;

                return true;
            }
        }


        // SNG 방 만들기
        public class _s_club_sng_option : pk_encoder
        {
            public int club_no; // 클럽 No. 미설정은 0.
            public _e_si_no si_no; // 사이노
            public string name; // 방 이름 (테이블 이름)
            public byte table_max_seat; // 테이블별 최대 인원 수
            public int action_time; // 액션시간 (단위: 초)
            public P_MTT_Buyin_Cost buyin_cost; // 바이인 비용
            public int start_chip; // 스타팅 칩
            public _e_bliend_up_speed blind_speed; // 블라인드 증가 속도
            public byte blind_interval; // 블라인드 증가 분
            public tour._e_auto_payout_type payout_ty; // 자동 상금 타입
            public bool autho_buyin_yn; // 자동바이인 여부
            public bool auto_create_yn; // 자동생성 설정값
            public byte time_bank_time; // 타임뱅크 시간 (초)
            public byte time_bank_add_hand; // 타임뱅크 추가 핸드수
            public byte time_bank_add_time; // 타임뱅크 추가 시간 (초)
            public string private_pwd; // 테이블비밀번호
            public string memo; // 메모

            /// <summary>
            /// Sets the strings to "" and creates buyin_cost up front. ReadContent, WriteContent
            /// and is_same all call into buyin_cost directly and would throw on a null one, and the
            /// string fields start non-null for writing.
            /// </summary>
            public _s_club_sng_option()
            {
                _pk_type = hs_network._e_packet_type.none;
                name = "";
                buyin_cost = new P_MTT_Buyin_Cost();
                private_pwd = "";
                memo = "";
            }

            /// <summary>
            /// Reads the table settings in order. buyin_cost decodes itself in the middle of the
            /// sequence from the same buffer and cursor.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                // Reads the _e_si_no enum in ushort width. WriteContent casts it back to ushort.
                if (!read_ushort(ref si_no, buf_, ref idx_))
                    return false;

                if (!read_wstring(ref name, buf_, ref idx_))
                    return false;

                if (!read_byte(ref table_max_seat, buf_, ref idx_))
                    return false;

                if (!read_int(ref action_time, buf_, ref idx_))
                    return false;

                // The nested buy-in cost decodes its own fields inline, with no length prefix at
                // this level. Any change to its layout moves start_chip and every field after it.
                if (!buyin_cost.ReadContent(buf_, ref idx_))
                    return false;

                if (!read_int(ref start_chip, buf_, ref idx_))
                    return false;

                // blind_speed is read as a byte and written with a byte cast, so the enum must
                // stay within a byte on the wire.
                if (!read_byte(ref blind_speed, buf_, ref idx_))
                    return false;

                if (!read_byte(ref blind_interval, buf_, ref idx_))
                    return false;

                // payout_ty is read as an int and written with an int cast. It is wider on the
                // wire than blind_speed.
                if (!read_int(ref payout_ty, buf_, ref idx_))
                    return false;

                if (!read_bool(ref autho_buyin_yn, buf_, ref idx_))
                    return false;

                if (!read_bool(ref auto_create_yn, buf_, ref idx_))
                    return false;

                if (!read_byte(ref time_bank_time, buf_, ref idx_))
                    return false;

                if (!read_byte(ref time_bank_add_hand, buf_, ref idx_))
                    return false;

                if (!read_byte(ref time_bank_add_time, buf_, ref idx_))
                    return false;

                // The two strings at the end are read one after the other. memo starts exactly
                // where private_pwd's encoded bytes end.
                if (!read_wstring(ref private_pwd, buf_, ref idx_))
                    return false;

                if (!read_wstring(ref memo, buf_, ref idx_))
                    return false;

                // Returns true when the cursor is at or before the end of buf_, so trailing bytes
                // are left for the caller.
                if (buf_.Length >= idx_)
                    return true;

                return false;
            }

            /// <summary>
            /// Appends the fields in the same order ReadContent reads them. The enums are cast to
            /// the widths ReadContent expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no))
                    return false;

                if (!write_ushort(buffer, (ushort)si_no))
                    return false;

                if (!write_wstring(buffer, name))
                    return false;

                if (!write_byte(buffer, table_max_seat))
                    return false;

                if (!write_int(buffer, action_time))
                    return false;

                // Writes the nested buy-in cost inline. If it fails, the whole write fails, and
                // the fields before it have already been appended.
                if (!buyin_cost.WriteContent(buffer))
                    return false;

                if (!write_int(buffer, start_chip))
                    return false;

                if (!write_byte(buffer, (byte)blind_speed))
                    return false;

                if (!write_byte(buffer, blind_interval))
                    return false;

                if (!write_int(buffer, (int)payout_ty))
                    return false;

                if (!write_bool(buffer, autho_buyin_yn))
                    return false;

                if (!write_bool(buffer, auto_create_yn))
                    return false;

                if (!write_byte(buffer, time_bank_time))
                    return false;

                if (!write_byte(buffer, time_bank_add_hand))
                    return false;

                if (!write_byte(buffer, time_bank_add_time))
                    return false;

                if (!write_wstring(buffer, private_pwd))
                    return false;

                if (!write_wstring(buffer, memo))
                    return false;

                return true;
            }

            /// <summary>
            /// Compares in wire order and stops at the first mismatch. eable_list_ is only
            /// forwarded to the nested buy-in comparison. Every other field is compared directly.
            /// </summary>
            public bool is_same(ref _s_club_sng_option rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;
                if (club_no != rh_.club_no)
                    return false;
                if (si_no != rh_.si_no)
                    return false;
                if (name != rh_.name)
                    return false;
                if (table_max_seat != rh_.table_max_seat)
                    return false;
                if (action_time != rh_.action_time)
                    return false;
                // Uses the buy-in cost's own comparison and passes rh_.buyin_cost by ref. This
                // needs this object's buyin_cost to be non-null, which the constructor provides.
                if (!buyin_cost.is_same(ref rh_.buyin_cost, eable_list_))
                    return false;
                if (start_chip != rh_.start_chip)
                    return false;
                if (blind_speed != rh_.blind_speed)
                    return false;
                if (blind_interval != rh_.blind_interval)
                    return false;
                if (payout_ty != rh_.payout_ty)
                    return false;
                if (autho_buyin_yn != rh_.autho_buyin_yn)
                    return false;
                if (auto_create_yn != rh_.auto_create_yn)
                    return false;
                if (time_bank_time != rh_.time_bank_time)
                    return false;
                if (time_bank_add_hand != rh_.time_bank_add_hand)
                    return false;
                if (time_bank_add_time != rh_.time_bank_add_time)
                    return false;
                // Compares string contents, so "" and null count as different.
                if (private_pwd != rh_.private_pwd)
                    return false;
                if (memo != rh_.memo)
                    return false;

                return true;
            }
        }

        // MTT 방 만들기
        public partial class _s_club_mtt_option : pk_encoder
        {
            public int club_no; // 클럽 No. 미설정은 0.
            public _e_si_no si_no; // 사이노
            public bool is_union_game; // 공용게임 여부
            public string name; // 방 이름 (테이블 이름)
            public byte table_max_seat; // 테이블별 최대 인원 수
            public int min_players; // 최소인원 (v3008)
            public int max_players; // 최대인원
            public int action_time; // 액션시간 (단위: 초)
            public P_MTT_Buyin_Cost buyin_cost; // 바이인 비용
            public int start_chip; // 스타팅 칩
            public _e_bliend_up_speed blind_speed; // 블라인드 증가 속도
            public byte blind_interval; // 블라인드 증가 분
            public tour._e_auto_payout_type payout_ty; // 자동 상금 타입
            public long guaranteed; // 개런티 금액  (v3008)
            public bool autho_buyin_yn; // 자동바이인 여부
            public int lr_minute; // 리엔트리 시간, 0 은 무제한 분 (v3008)
            public bool break_time_yn; // 휴식 시간 (v3008)
            public byte re_entry_cnt; // 리바인 횟수
            public long start_dt; // 시작 시간
            public long reg_start_dt; // 리엔트리 가능시간
            public bool re_entry_diff_buyin_yn; // 리엔트리 시간 별도 설정 여부 (v3008)
            public List<P_MTT_Buyin_Cost> re_entry_cost_list; // 재바인금 비용, 별도 설정이면 갯수는 최대 리바인 횟수(re_entry_cnt) 만큼이며 이외에는 0 으로 설정 (v3008)
            public byte time_bank_time; // 타임뱅크 시간 (초) (v3008)
            public byte time_bank_add_hand; // 타임뱅크 추가 핸드수 (v3008)
            public byte time_bank_add_time; // 타임뱅크 추가 시간 (초) (v3008)
            public string private_pwd; // 테이블비밀번호 (v3008)
            public string memo; // 메모 (v3008)
            public tour._e_bounty bount_ty; // 바운티 타입 (v3008)
            public _e_bounty_amt bounty_amt_ty; // 바운티 설정, bount_ty 가 bt_none 가 아니면 bt_own 으로 설정 (v3008)
            public int multiday_day1_end_blind_level; // 1일 차 종료 블라인드 레벨 (v3008)
            public List<long> multiday_day1_start_dt_list; // 1 ~ 3일차 시작 시간 (v3008)
            public List<P_Multiday_Day2_More> multiday_day2_more_list; // 2 ~ 3일차 라인 추가 (v3008)
            public int satellite_next_tour_no; // 다음 토너 번호, 위성 ==> 토너, 위성 예선 을 구현하기 위해
            public bool pin_of_top; // 등록시 클럽 상단 고정 여부

            /// <summary>
            /// Creates the three lists and the buy-in cost, and sets the strings to "", so
            /// ReadContent can pass non-null targets by ref to read_list, read_times and the nested
            /// reader.
            /// </summary>
            public _s_club_mtt_option()
            {
                _pk_type = hs_network._e_packet_type.none;
                name = "";
                buyin_cost = new P_MTT_Buyin_Cost();
                re_entry_cost_list = new List<P_MTT_Buyin_Cost>();
                private_pwd = "";
                memo = "";
                multiday_day1_start_dt_list = new List<long>();
                multiday_day2_more_list = new List<P_Multiday_Day2_More>();
            }

            /// <summary>
            /// Reads the tournament settings in a fixed order, with the nested buy-in cost, three
            /// lists and two time values mixed in. Each of these advances the shared cursor by its
            /// own encoded size. A failure at any step returns false with the earlier fields
            /// already updated.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if(!read_int(ref club_no, buf_, ref idx_))
                    return false;
                // si_no uses ushort width here, as in the other option records.
                if(!read_ushort(ref si_no, buf_, ref idx_))
                    return false;
                // In this record, is_union_game comes after si_no, while the ring-game record
                // reads it before si_no. The two layouts cannot be read with each other's code.
                if(!read_bool(ref is_union_game, buf_, ref idx_))
                    return false;
                if(!read_wstring(ref name, buf_, ref idx_))
                    return false;
                if(!read_byte(ref table_max_seat, buf_, ref idx_))
                    return false;
                if(!read_int(ref min_players, buf_, ref idx_))
                    return false;
                if(!read_int(ref max_players, buf_, ref idx_))
                    return false;
                if(!read_int(ref action_time, buf_, ref idx_))
                    return false;
                // The nested buy-in cost is decoded inline, exactly as in the sit-and-go record.
                if(!buyin_cost.ReadContent(buf_, ref idx_))
                    return false;
                if(!read_int(ref start_chip, buf_, ref idx_))
                    return false;
                if(!read_byte(ref blind_speed, buf_, ref idx_))
                    return false;
                if(!read_byte(ref blind_interval, buf_, ref idx_))
                    return false;
                if(!read_int(ref payout_ty, buf_, ref idx_))
                    return false;
                // guaranteed is the one field read with read_long. It is wider than the int fields
                // around it.
                if(!read_long(ref guaranteed, buf_, ref idx_))
                    return false;
                if(!read_bool(ref autho_buyin_yn, buf_, ref idx_))
                    return false;
                if(!read_int(ref lr_minute, buf_, ref idx_))
                    return false;
                if(!read_bool(ref break_time_yn, buf_, ref idx_))
                    return false;
                if(!read_byte(ref re_entry_cnt, buf_, ref idx_))
                    return false;
                // start_dt and reg_start_dt use read_time rather than read_long, so whatever
                // writes them must use the matching time encoding.
                if(!read_time(ref start_dt, buf_, ref idx_))
                    return false;
                if(!read_time(ref reg_start_dt, buf_, ref idx_))
                    return false;
                if(!read_bool(ref re_entry_diff_buyin_yn, buf_, ref idx_))
                    return false;
                // The re-entry cost list is always present on the wire. Nothing here branches on
                // re_entry_diff_buyin_yn, so the flag just comes before the list, and an empty
                // list is sent when it is not needed. read_list decodes both the element count and
                // the elements.
                if(!read_list(ref re_entry_cost_list, buf_, ref idx_))
                    return false;
                if (!read_byte(ref time_bank_time, buf_, ref idx_))
                    return false;
                if(!read_byte(ref time_bank_add_hand, buf_, ref idx_))
                    return false;
                if (!read_byte(ref time_bank_add_time, buf_, ref idx_))
                    return false;
                if (!read_wstring(ref private_pwd, buf_, ref idx_))
                    return false;
                if (!read_wstring(ref memo, buf_, ref idx_))
                    return false;
                // bount_ty and bounty_amt_ty are each read as a single byte.
                if (!read_byte(ref bount_ty, buf_, ref idx_))
                    return false;
                if (!read_byte(ref bounty_amt_ty, buf_, ref idx_))
                    return false;
                if (!read_int(ref multiday_day1_end_blind_level, buf_, ref idx_))
                    return false;
                // The day-one start times are read with read_times, the list form of read_time,
                // into the list created by the constructor.
                if(!read_times(ref multiday_day1_start_dt_list, buf_, ref idx_))
                    return false;
                // The extra multiday entries are read as a list of P_Multiday_Day2_More. Each
                // element uses its own layout.
                if(!read_list(ref multiday_day2_more_list, buf_, ref idx_))
                    return false;
                if (!read_int(ref satellite_next_tour_no, buf_, ref idx_))
                    return false;
                if(!read_bool(ref pin_of_top, buf_, ref idx_))
                    return false;
                // The final check lets the cursor stop at or before the end of buf_. It fails only
                // if reading ran past the array's length.
                if (buf_.Length >= idx_)
                    return true;

                return false;
            }
        }
    }
}
