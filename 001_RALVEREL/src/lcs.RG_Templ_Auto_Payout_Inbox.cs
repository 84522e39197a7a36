/*
 * Serializable records for club game templates, rank ranges with percentages, enrollment ranges,
 * currency balances and inbox entries. Every constructor here tags its instance as pk_struct. Most
 * types pair ReadContent, which pulls fields from a byte array while advancing a shared index
 * passed by ref, with WriteContent, which appends the same fields in the same order to an
 * ArrayList. The two lists must stay in lockstep, or every later field is decoded from the wrong
 * position. Both methods stop at the first helper that returns false, and the is_same methods
 * return false at the first differing field or when the other instance is null.
 */
namespace RALVEREL
{
    using hs_network;
    using System.Collections;
    using System.Collections.Generic;
    using RALVEREL.tour;

    public partial class lcs
    {
        public partial class _s_club_templ_base : pk_encoder
        {
            /// <summary>
            /// Compares a set of settings on this part of the template base against rh_ and returns
            /// false as soon as one differs. For example, two templates equal in everything except
            /// ante pass the si_no through bb checks and fail at the ante check. Fields that are
            /// not named in this method take no part in the result. The ref on rh_ does not change
            /// how it is read here.
            /// </summary>
            public bool is_same(ref _s_club_templ_base rh_, bool eable_list_ = false)
            {
                // A null rh_ counts as different, so calling this method never fails on a null
                // argument.
                if (rh_ == null) return false;

                // si_no and template_no are checked before any game setting. Two entries that
                // differ in either one are rejected without comparing the rest.
                if (this.si_no != rh_.si_no) return false;

                if (this.template_no != rh_.template_no) return false;

                /// <summary>
                /// 게임 이름
                /// </summary>
                if (this.name != rh_.name) return false;

                /// <summary>
                /// 작은 블라인드
                /// </summary>
                if (this.sb != rh_.sb) return false;

                /// <summary>
                /// 큰 블라인드
                /// </summary>
                if (this.bb != rh_.bb) return false;

                /// <summary>
                /// Ante
                /// </summary>
                if (this.ante != rh_.ante) return false;

                /// <summary>
                /// 게임 레벨 터짐 타임
                /// </summary>
                if (this.gameLengthMins != rh_.gameLengthMins) return false;

                // max_seat is compared with != on whatever type the other part of the class
                // declares it as.
                if (this.max_seat != rh_.max_seat) return false;

                // is_union_game is compared by value. A union and a non-union template with
                // otherwise identical settings are therefore not the same.
                if (this.is_union_game != rh_.is_union_game) return false;

                /// <summary>
                /// 비공개 방 여부
                /// </summary>
                if (this.private_yn != rh_.private_yn) return false;

                /// <summary>
                /// GPS 
                /// </summary>
                if (this.restrict_gps != rh_.restrict_gps) return false;

                // The restriction fields are compared as stored. How restrict_vpip is represented
                // does not matter here, only whether the two values are equal.
                if (this.restrict_ip != rh_.restrict_ip) return false;

                if (this.restrict_vpip != rh_.restrict_vpip) return false;

                // The straddle and double-board flags must match exactly. Flipping either one on a
                // copy makes is_same return false.
                if (this.straddle_yn != rh_.straddle_yn) return false;

                if (this.double_board_yn != rh_.double_board_yn) return false;

                // Enum fields are compared by their underlying value, so two templates with
                // different bomb_pot_ty or bounty_ty values never match.
                if (this.bomb_pot_ty != rh_.bomb_pot_ty) return false;

                if (this.bounty_ty != rh_.bounty_ty) return false;

                // Reached only when every comparison above found equal values.
                return true;

            }
        }

        /// <summary>
        /// A full template record whose fields are declared in the same order as they are read and
        /// written. ReadContent, WriteContent and is_same each walk the fields in that order. A new
        /// field has to be added at the same position in all three, or the wire layout and the
        /// comparison drift apart.
        /// </summary>
        public class _s_club_rg_templ : pk_encoder
        {

            /// <summary>
            /// 게임 아이디
            /// </summary>
            public int template_no;

            /// <summary>
            /// Written and read second, right after template_no and before name. Moving it changes
            /// the byte position of every later field.
            /// </summary>
            public bool is_union_game;

            /// <summary>
            /// 게임 이름
            /// </summary>
            public string name;

            /// <summary>
            /// 작은 블라인드
            /// </summary>
            public int sb;

            /// <summary>
            /// 큰 블라인드
            /// </summary>
            public int bb;

            /// <summary>
            /// Ante
            /// </summary>
            public int ante;

            /// <summary>
            /// 최소 바이 인 배수
            /// </summary>
            public int min_buyin_multiply;

            /// <summary>
            /// 최대 바이 인 배수
            /// </summary>
            public int max_buyin_multiply;

            /// <summary>
            /// 최대 인원
            /// </summary>
            public int max_players;

            /// <summary>
            /// 레이크 BPS
            /// </summary>
            public int rake_bps;

            /// <summary>
            /// 레이크 캡
            /// </summary>
            public int rake_cap;

            /// <summary>
            /// 자동 시작 인원
            /// </summary>
            public byte auto_start_player_cnt;

            /// <summary>
            /// 자유롭게 바이인
            /// </summary>
            public bool autho_buyin_yn;

            /// <summary>
            /// 런잇 트와이스
            /// </summary>
            public bool rit_yn;

            /// <summary>
            /// 인슈어런스
            /// </summary>
            public bool insurance_yn;

            /// <summary>
            /// GPS인증 
            /// </summary>
            public bool restrict_gps_yn;

            /// <summary>
            /// IP 제한
            /// </summary>
            public bool restrict_ip_yn;

            /// <summary>
            /// 시간 제한
            /// </summary>
            public int action_time;

            /// <summary>
            /// 게임 레벨 터짐 타임
            /// </summary>
            public int game_length_minute;

            /// <summary>
            /// 다중 디바이스 접속 제한
            /// </summary>
            public bool restrict_device_yn;

            /// <summary>
            /// 채팅 제한
            /// </summary>
            public bool restrict_chat_yn;

            /// <summary>
            /// 핸들 비공개 유무
            /// </summary>
            public bool anonymous_yn;

            /// <summary>
            /// VPIP 제한
            /// </summary>
            public ushort restrict_vpip_bps;

            /// <summary>
            /// VPIP 게임수
            /// </summary>
            public byte restrict_vpip_hand;

            /// <summary>
            /// 익스텐션 횟수
            /// </summary>
            public byte auto_extention_cnt;

            /// <summary>
            /// 타임 뱅크 시간
            /// </summary>
            public byte time_bank_time;

            /// <summary>
            /// 타임 뱅크 추가 핸드수
            /// </summary>
            public byte time_bank_add_hand;

            /// <summary>
            /// 타임뱅크 추가 시간초
            /// </summary>
            public byte time_bank_add_time;

            /// <summary>
            /// 비공개방 암호
            /// </summary>
            public string private_pwd;

            /// <summary>
            /// 홀링 타임
            /// </summary>
            public int ratholing_time;

            /// <summary>
            /// 스트래들
            /// </summary>
            public bool straddle_yn;


            /// <summary>
            /// 더블 보드
            /// </summary>
            public bool double_board_yn;

            /// <summary>
            /// 봄팟 유무 
            /// </summary>
            public _e_bomb_pot bomb_pot_ty;

            /// <summary>
            /// 폼팟 ANTE 배수 BB 기군
            /// </summary>
            public byte bomb_pot_ante_multiple_of_bb;

            /// <summary>
            /// 폼팟 발동 매회 / 매라운드 구분
            /// </summary>
            public bool bomb_pot_invoke_ty_hand;

            /// <summary>
            ///  폼팟 발동 순환수
            /// </summary>
            public byte bomb_pot_invoke_value;

            /// <summary>
            /// Sets the packet kind and gives both string fields an empty value. This means a
            /// freshly built object has no null strings for write_wstring.
            /// </summary>
            public _s_club_rg_templ()
            {
                // Marks the object as a struct-kind packet in the base class's _pk_type.
                base._pk_type = _e_packet_type.pk_struct;
                // With name and private_pwd both starting as "", two new instances compare equal
                // in is_same. C# string != compares by value, so "" equals "" but differs from
                // null.
                this.name = "";
                this.private_pwd = "";
            }


            /// <summary>
            /// Fills the fields from buf_ starting at idx_, advancing idx_ by ref past each value
            /// so the caller's cursor ends after this record. If a read fails, the method returns
            /// false at once. Fields read before the failure keep their new values and later fields
            /// keep their old ones.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // template_no is the first value in the record. A misplaced idx_ from the caller
                // shifts everything from here on.
                if (read_int(ref this.template_no, buf_, ref idx_) == false)
                    return false;

                // Read with read_bool to match the write_bool at the same position in
                // WriteContent.
                if (read_bool(ref this.is_union_game, buf_, ref idx_) == false)
                    return false;


                // name is read as a wide string. This must pair with write_wstring on the writing
                // side, because mixing string kinds would leave idx_ at the wrong place for sb and
                // the rest.
                if (read_wstring(ref this.name, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 작은 블라인드
                /// </summary>
                if (read_int(ref this.sb, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 큰 블라인드
                /// </summary>
                if (read_int(ref this.bb, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// Ante
                /// </summary>
                if (read_int(ref this.ante, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 최소 바이 인 배수
                /// </summary>
                if (read_int(ref this.min_buyin_multiply, buf_, ref idx_) == false)
                    return false;


                /// <summary>
                /// 최대 바이 인 배수
                /// </summary>
                if (read_int(ref this.max_buyin_multiply, buf_, ref idx_) == false)
                    return false;


                /// <summary>
                /// 최대 인원
                /// </summary>
                if (read_int(ref this.max_players, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 레이크 BPS
                /// </summary>
                if (read_int(ref this.rake_bps, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 레이크 캡
                /// </summary>
                if (read_int(ref this.rake_cap, buf_, ref idx_) == false)
                    return false;


                /// <summary>
                /// 자동 시작 인원
                /// </summary>
                if (read_byte(ref this.auto_start_player_cnt, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 자유롭게 바이인
                /// </summary>
                if (read_bool(ref this.autho_buyin_yn, buf_, ref idx_) == false)
                    return false;


                /// <summary>
                /// 런잇 트와이스
                /// </summary>
                if (read_bool(ref this.rit_yn, buf_, ref idx_) == false)
                    return false;


                /// <summary>
                /// 인슈어런스
                /// </summary>
                if (read_bool(ref this.insurance_yn, buf_, ref idx_) == false)
                    return false;


                /// <summary>
                /// GPS인증 
                /// </summary>
                if (read_bool(ref this.restrict_gps_yn, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// IP 제한
                /// </summary>
                if (read_bool(ref this.restrict_ip_yn, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 시간 제한
                /// </summary>
                if (read_int(ref this.action_time, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 게임 레벨 터짐 타임
                /// </summary>
                if (read_int(ref this.game_length_minute, buf_, ref idx_) == false)
                    return false;


                /// <summary>
                /// 다중 디바이스 접속 제한
                /// </summary>
                if (read_bool(ref this.restrict_device_yn, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 채팅 제한
                /// </summary>
                if (read_bool(ref this.restrict_chat_yn, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 핸들 비공개 유무
                /// </summary>
                if (read_bool(ref this.anonymous_yn, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// VPIP 제한
                /// </summary>
                if (read_ushort(ref this.restrict_vpip_bps, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// VPIP 게임수
                /// </summary>
                if (read_byte(ref this.restrict_vpip_hand, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 익스텐션 횟수
                /// </summary>
                if (read_byte(ref this.auto_extention_cnt, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 타임 뱅크 시간
                /// </summary>
                if (read_byte(ref this.time_bank_time, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 타임 뱅크 추가 핸드수
                /// </summary>
                if (read_byte(ref this.time_bank_add_hand, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 타임뱅크 추가 시간초
                /// </summary>
                if (read_byte(ref this.time_bank_add_time, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 비공개방 암호
                /// </summary>
                if (read_wstring(ref this.private_pwd, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 홀링 타임 
                /// </summary>
                if (read_int(ref this.ratholing_time, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 스트래들
                /// </summary>
                if (read_bool(ref this.straddle_yn, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 더블 보드
                /// </summary>
                if (read_bool(ref this.double_board_yn, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 봄팟 유무 
                /// </summary>
                if (read_byte(ref this.bomb_pot_ty, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 폼팟 ANTE 배수 BB 기군
                /// </summary>
                if (read_byte(ref this.bomb_pot_ante_multiple_of_bb, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                /// 폼팟 발동 매회 / 매라운드 구분
                /// </summary>
                if (read_bool(ref this.bomb_pot_invoke_ty_hand, buf_, ref idx_) == false)
                    return false;

                /// <summary>
                ///  폼팟 발동 순환수
                /// </summary>
                if (read_byte(ref this.bomb_pot_invoke_value, buf_, ref idx_) == false)
                    return false;

                // Final guard. If the cursor ended past the end of buf_, the record is rejected
                // even though every reader returned true. An idx_ exactly equal to buf_.Length
                // passes, so a record that fills the buffer to the last byte is accepted.
                if (buf_.Length < idx_)
                    return false;
                // Success means every field was read and idx_ now points just after the record.
                return true;
            }

            /// <summary>
            /// Appends the fields to buffer in the same order ReadContent consumes them. It returns
            /// false at the first writer that fails, and this method does not remove anything
            /// earlier calls already appended. A caller that gets false should therefore not send
            /// the buffer as a whole record.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // template_no goes first, mirroring the first read in ReadContent.
                if (write_int(buffer, this.template_no) == false)
                    return false;


                // Written as a bool to match read_bool at the same position.
                if (write_bool(buffer, this.is_union_game) == false)
                    return false;

                // The wide-string writer is used here, and the reader uses read_wstring for the
                // same field.
                if (write_wstring(buffer, this.name) == false)
                    return false;


                /// <summary>
                /// 작은 블라인드
                /// </summary>
                if (write_int(buffer, this.sb) == false)
                    return false;

                /// <summary>
                /// 큰 블라인드
                /// </summary>
                if (write_int(buffer, this.bb) == false)
                    return false;

                /// <summary>
                /// Ante
                /// </summary>
                if (write_int(buffer, this.ante) == false)
                    return false;

                /// <summary>
                /// 최소 바이 인 배수
                /// </summary>
                if (write_int(buffer, this.min_buyin_multiply) == false)
                    return false;

                /// <summary>
                /// 최대 바이 인 배수
                /// </summary>
                if (write_int(buffer, this.max_buyin_multiply) == false)
                    return false;

                /// <summary>
                /// 최대 인원
                /// </summary>
                if (write_int(buffer, this.max_players) == false)
                    return false;

                /// <summary>
                /// 레이크 BPS
                /// </summary>
                if (write_int(buffer, this.rake_bps) == false)
                    return false;

                /// <summary>
                /// 레이크 캡
                /// </summary>
                if (write_int(buffer, this.rake_cap) == false)
                    return false;

                /// <summary>
                /// 자동 시작 인원
                /// </summary>
                if (write_byte(buffer, this.auto_start_player_cnt) == false)
                    return false;

                /// <summary>
                /// 자유롭게 바이인
                /// </summary>
                if (write_bool(buffer, this.autho_buyin_yn) == false)
                    return false;

                /// <summary>
                /// 런잇 트와이스
                /// </summary>
                if (write_bool(buffer, this.rit_yn) == false)
                    return false;

                /// <summary>
                /// 인슈어런스
                /// </summary>
                if (write_bool(buffer, this.insurance_yn) == false)
                    return false;

                /// <summary>
                /// GPS인증 
                /// </summary>
                if (write_bool(buffer, this.restrict_gps_yn) == false)
                    return false;

                /// <summary>
                /// IP 제한
                /// </summary>
                if (write_bool(buffer, this.restrict_ip_yn) == false)
                    return false;

                /// <summary>
                /// 시간 제한
                /// </summary>
                if (write_int(buffer, this.action_time) == false)
                    return false;

                /// <summary>
                /// 게임 레벨 터짐 타임
                /// </summary>
                if (write_int(buffer, this.game_length_minute) == false)
                    return false;

                /// <summary>
                /// 다중 디바이스 접속 제한
                /// </summary>
                if (write_bool(buffer, this.restrict_device_yn) == false)
                    return false;

                /// <summary>
                /// 채팅 제한
                /// </summary>
                if (write_bool(buffer, this.restrict_chat_yn) == false)
                    return false;

                /// <summary>
                /// 핸들 비공개 유무
                /// </summary>
                if (write_bool(buffer, this.anonymous_yn) == false)
                    return false;

                /// <summary>
                /// VPIP 제한
                /// </summary>
                if (write_ushort(buffer, this.restrict_vpip_bps) == false)
                    return false;

                /// <summary>
                /// VPIP 게임수
                /// </summary>
                if (write_byte(buffer, this.restrict_vpip_hand) == false)
                    return false;

                /// <summary>
                /// 익스텐션 횟수
                /// </summary>
                if (write_byte(buffer, this.auto_extention_cnt) == false)
                    return false;

                /// <summary>
                /// 타임 뱅크 시간
                /// </summary>
                if (write_byte(buffer, this.time_bank_time) == false)
                    return false;

                /// <summary>
                /// 타임 뱅크 추가 핸드수
                /// </summary>
                if (write_byte(buffer, this.time_bank_add_hand) == false)
                    return false;

                /// <summary>
                /// 타임뱅크 추가 시간초
                /// </summary>
                if (write_byte(buffer, this.time_bank_add_time) == false)
                    return false;

                /// <summary>
                /// 비공개방 암호
                /// </summary>
                if (write_wstring(buffer, this.private_pwd) == false)
                    return false;

                /// <summary>
                /// 홀링 타임
                /// </summary>
                if (write_int(buffer, this.ratholing_time) == false)
                    return false;

                /// <summary>
                /// 스트래들
                /// </summary>
                if (write_bool(buffer, this.straddle_yn) == false)
                    return false;

                /// <summary>
                /// 더블 보드
                /// </summary>
                if (write_bool(buffer, this.double_board_yn) == false)
                    return false;

                /// <summary>
                /// 봄팟 유무 
                /// </summary>
                if (write_byte(buffer, (byte)this.bomb_pot_ty) == false)
                    return false;

                /// <summary>
                /// 폼팟 ANTE 배수 BB 기군
                /// </summary>
                if (write_byte(buffer, this.bomb_pot_ante_multiple_of_bb) == false)
                    return false;

                /// <summary>
                /// 폼팟 발동 매회 / 매라운드 구분
                /// </summary>
                if (write_bool(buffer, this.bomb_pot_invoke_ty_hand) == false)
                    return false;

                /// <summary>
                ///  폼팟 발동 순환수
                /// </summary>
                if (write_byte(buffer, this.bomb_pot_invoke_value) == false)
                    return false;
                // Reached only after all fields were appended in order.
                return true;
            }

            /// <summary>
            /// Compares every field of this record in declaration order and returns false at the
            /// first difference. For example, two templates that differ only in
            /// bomb_pot_invoke_value pass every earlier check and fail at the last one. Strings are
            /// compared by value, so "" and "" match but "" and null do not.
            /// </summary>
            public bool is_same(ref lcs._s_club_rg_templ rh_, bool eable_list_ = false)
            {
                // A null rh_ is treated as not the same and never dereferenced.
                if (rh_ == null) return false;

                /// <summary>
                /// 게임 아이디
                /// </summary>
                if (this.template_no != rh_.template_no) return false;

                // is_union_game is compared right after template_no, following the same order as
                // the wire layout.
                if (this.is_union_game != rh_.is_union_game) return false;

                /// <summary>
                /// 게임 이름
                /// </summary>
                if (this.name != rh_.name) return false;

                /// <summary>
                /// 작은 블라인드
                /// </summary>
                if (this.sb != rh_.sb) return false;

                /// <summary>
                /// 큰 블라인드
                /// </summary>
                if (this.bb != rh_.bb) return false;

                /// <summary>
                /// Ante
                /// </summary>
                if (this.ante != rh_.ante) return false;

                /// <summary>
                /// 최소 바이 인 배수
                /// </summary>
                if (this.min_buyin_multiply != rh_.min_buyin_multiply) return false;

                /// <summary>
                /// 최대 바이 인 배수
                /// </summary>
                if (this.max_buyin_multiply != rh_.max_buyin_multiply) return false;

                /// <summary>
                /// 최대 인원
                /// </summary>
                if (this.max_players != rh_.max_players) return false;

                /// <summary>
                /// 레이크 BPS
                /// </summary>
                if (this.rake_bps != rh_.rake_bps) return false;

                /// <summary>
                /// 레이크 캡
                /// </summary>
                if (this.rake_cap != rh_.rake_cap) return false;

                /// <summary>
                /// 자동 시작 인원
                /// </summary>
                if (this.auto_start_player_cnt != rh_.auto_start_player_cnt) return false;

                /// <summary>
                /// 자유롭게 바이인
                /// </summary>
                if (this.autho_buyin_yn != rh_.autho_buyin_yn) return false;

                /// <summary>
                /// 런잇 트와이스
                /// </summary>
                if (this.rit_yn != rh_.rit_yn) return false;

                /// <summary>
                /// 인슈어런스
                /// </summary>
                if (this.insurance_yn != rh_.insurance_yn) return false;

                /// <summary>
                /// GPS인증 
                /// </summary>
                if (this.restrict_gps_yn != rh_.restrict_gps_yn) return false;

                /// <summary>
                /// IP 제한
                /// </summary>
                if (this.restrict_ip_yn != rh_.restrict_ip_yn) return false;

                /// <summary>
                /// 시간 제한
                /// </summary>
                if (this.action_time != rh_.action_time) return false;

                /// <summary>
                /// 게임 레벨 터짐 타임
                /// </summary>
                if (this.game_length_minute != rh_.game_length_minute) return false;

                /// <summary>
                /// 다중 디바이스 접속 제한
                /// </summary>
                if (this.restrict_device_yn != rh_.restrict_device_yn) return false;

                /// <summary>
                /// 채팅 제한
                /// </summary>
                if (this.restrict_chat_yn != rh_.restrict_chat_yn) return false;

                /// <summary>
                /// 핸들 비공개 유무
                /// </summary>
                if (this.anonymous_yn != rh_.anonymous_yn) return false;

                /// <summary>
                /// VPIP 제한
                /// </summary>
                if (this.restrict_vpip_bps != rh_.restrict_vpip_bps) return false;

                /// <summary>
                /// VPIP 게임수
                /// </summary>
                if (this.restrict_vpip_hand != rh_.restrict_vpip_hand) return false;

                /// <summary>
                /// 익스텐션 횟수
                /// </summary>
                if (this.auto_extention_cnt != rh_.auto_extention_cnt) return false;

                /// <summary>
                /// 타임 뱅크 시간
                /// </summary>
                if (this.time_bank_time != rh_.time_bank_time) return false;

                /// <summary>
                /// 타임 뱅크 추가 핸드수
                /// </summary>
                if (this.time_bank_add_hand != rh_.time_bank_add_hand) return false;

                /// <summary>
                /// 타임뱅크 추가 시간초
                /// </summary>
                if (this.time_bank_add_time != rh_.time_bank_add_time) return false;

                /// <summary>
                /// 비공개방 암호
                /// </summary>
                if (this.private_pwd != rh_.private_pwd) return false;

                /// <summary>
                /// 홀링 타임
                /// </summary>
                if (this.ratholing_time != rh_.ratholing_time) return false;

                /// <summary>
                /// 스트래들
                /// </summary>
                if (this.straddle_yn != rh_.straddle_yn) return false;

                /// <summary>
                /// 더블 보드
                /// </summary>
                if (this.double_board_yn != rh_.double_board_yn) return false;

                /// <summary>
                /// 봄팟 유무 
                /// </summary>
                if (this.bomb_pot_ty != rh_.bomb_pot_ty) return false;

                /// <summary>
                /// 폼팟 ANTE 배수 BB 기군
                /// </summary>
                if (this.bomb_pot_ante_multiple_of_bb != rh_.bomb_pot_ante_multiple_of_bb) return false;

                /// <summary>
                /// 폼팟 발동 매회 / 매라운드 구분
                /// </summary>
                if (this.bomb_pot_invoke_ty_hand != rh_.bomb_pot_invoke_ty_hand) return false;

                /// <summary>
                ///  폼팟 발동 순환수
                /// </summary>
                if (this.bomb_pot_invoke_value != rh_.bomb_pot_invoke_value) return false;

                // True only when all fields, private_pwd included, are equal.
                return true;

            }

        }

        /// <summary>
        /// A three-field record holding a pair of rank bounds and an integer percent. It uses the
        /// same read, write and compare pattern as the larger template, in the order rank_start,
        /// rank_end, percent.
        /// </summary>
        public class P_Auto_Payout_Step2_Range : pk_encoder
        {
            /// <summary>
            /// ushort, so the value is limited to 0 through 65535. A negative or larger rank cannot
            /// be stored.
            /// </summary>
            public ushort rank_start;
            /// <summary>
            /// Same range as rank_start. Nothing in this type checks that rank_end is not below
            /// rank_start.
            /// </summary>
            public ushort rank_end;
            /// <summary>
            /// A signed int, so this type does not stop it from holding negative values or values
            /// over 100.
            /// </summary>
            public int percent;

            /// <summary>
            /// Only tags the packet kind. All three fields start at 0.
            /// </summary>
            public P_Auto_Payout_Step2_Range()
            {
                base._pk_type = _e_packet_type.pk_struct;
            }


            /// <summary>
            /// Reads the two ushorts and then the int, advancing idx_ by ref. It returns false at
            /// the first failed read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_ushort(ref this.rank_start, buf_, ref idx_) == false) return false;
                if (read_ushort(ref this.rank_end, buf_, ref idx_) == false) return false;
                if (read_int(ref this.percent, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor ran beyond the buffer end. Ending exactly at
                // buf_.Length is accepted.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes in the same order as ReadContent reads, which keeps the two sides aligned.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_ushort(buffer, this.rank_start) == false) return false;
                if (write_ushort(buffer, this.rank_end) == false) return false;
                if (write_int(buffer, this.percent) == false) return false;
                return true;
            }


            /// <summary>
            /// Compares the bounds first and then percent. For example, ranges 1–3 at 50 and 1–3 at
            /// 40 match on both bounds and differ at the percent check, returning false.
            /// </summary>
            public bool is_same(ref lcs.P_Auto_Payout_Step2_Range rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.rank_start != rh_.rank_start) return false;
                if (this.rank_end != rh_.rank_end) return false;
                if (this.percent != rh_.percent) return false;

                return true;
            }

        }

        /// <summary>
        /// Pairs an enum kind with an int number. The enum travels as an int on the wire.
        /// </summary>
        public class P_Auto_Payout_Pair : pk_encoder
        {
            /// <summary>
            /// Stored as an enum, read with read_int and written after an (int) cast, so both sides
            /// use the int form.
            /// </summary>
            public _e_auto_payout_type payout_ty;
            /// <summary>
            /// A plain int carried unchanged in both directions.
            /// </summary>
            public int award_set_no;

            /// <summary>
            /// Only tags the packet kind. payout_ty starts at the enum's zero value and
            /// award_set_no at 0.
            /// </summary>
            public P_Auto_Payout_Pair()
            {
                base._pk_type = _e_packet_type.pk_struct;
            }


            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The enum is read through read_int. This must stay in step with the (int) cast in
                // WriteContent, or award_set_no would be read from the wrong position.
                if (read_int(ref this.payout_ty, buf_, ref idx_) == false) return false;
                if (read_int(ref this.award_set_no, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor moved past the buffer end.
                if (buf_.Length < idx_) return false;
                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The cast gives the writer the enum's integer value, which read_int turns back
                // into the enum on the other side.
                if (write_int(buffer, (int)this.payout_ty) == false) return false;
                if (write_int(buffer, this.award_set_no) == false) return false;
                return true;
            }


            /// <summary>
            /// Returns false for a null argument or when either the kind or the number differs.
            /// </summary>
            public bool is_same(ref lcs.P_Auto_Payout_Pair rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.payout_ty != rh_.payout_ty) return false;
                if (this.award_set_no != rh_.award_set_no) return false;

                return true;
            }

        }

        /// <summary>
        /// Three ushort values: two enrollment bounds and a count. They are written and read in the
        /// order enroll_start, enroll_end, prize_cnt.
        /// </summary>
        public class P_Auto_Payout_Step1 : pk_encoder
        {
            /// <summary>
            /// ushort, so values run from 0 to 65535. Nothing here checks the order of the two
            /// bounds.
            /// </summary>
            public ushort enroll_start;
            public ushort enroll_end;
            /// <summary>
            /// A ushort count, so it cannot be negative and cannot exceed 65535.
            /// </summary>
            public ushort prize_cnt;

            /// <summary>
            /// Only tags the packet kind. All counters start at 0.
            /// </summary>
            public P_Auto_Payout_Step1()
            {
                base._pk_type = _e_packet_type.pk_struct;
            }


            /// <summary>
            /// Reads the three ushorts in order and returns false at the first failure, leaving
            /// idx_ just after prize_cnt on success.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_ushort(ref this.enroll_start, buf_, ref idx_) == false) return false;
                if (read_ushort(ref this.enroll_end, buf_, ref idx_) == false) return false;
                if (read_ushort(ref this.prize_cnt, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor went beyond buf_.Length.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes in the same order that ReadContent reads.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_ushort(buffer, this.enroll_start) == false) return false;
                if (write_ushort(buffer, this.enroll_end) == false) return false;
                if (write_ushort(buffer, this.prize_cnt) == false) return false;
                return true;
            }


            /// <summary>
            /// Compares the three values in order. Entries differing only in prize_cnt are not the
            /// same.
            /// </summary>
            public bool is_same(ref lcs.P_Auto_Payout_Step1 rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.enroll_start != rh_.enroll_start) return false;
                if (this.enroll_end != rh_.enroll_end) return false;
                if (this.prize_cnt != rh_.prize_cnt) return false;

                return true;
            }

        }

        /// <summary>
        /// A balance entry made of a currency kind, a long amount and an int ticket_no. The
        /// currency kind travels as a single byte.
        /// </summary>
        public class _s_balance : pk_encoder
        {
            /// <summary>
            /// Written with a (byte) cast and read with read_byte. Only the low eight bits of the
            /// enum's value travel.
            /// </summary>
            public _e_currency curr_ty;
            /// <summary>
            /// A 64-bit signed amount, written with write_long and read with read_long.
            /// </summary>
            public long value;
            public int ticket_no;

            /// <summary>
            /// Only tags the packet kind. value and ticket_no start at 0.
            /// </summary>
            public _s_balance()
            {
                base._pk_type = _e_packet_type.pk_struct;
            }

            /// <summary>
            /// Reads the currency byte, the long amount and ticket_no in that order, returning
            /// false at the first failed read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_byte(ref this.curr_ty, buf_, ref idx_) == false) return false;
                if (read_long(ref this.value, buf_, ref idx_) == false) return false;
                if (read_int(ref this.ticket_no, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor ended past the buffer.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// The (byte) cast on curr_ty must mirror the read_byte in ReadContent, or the long
            /// amount would be read from the wrong offset.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_byte(buffer, (byte)this.curr_ty) == false) return false;
                if (write_long(buffer, this.value) == false) return false;
                if (write_int(buffer, this.ticket_no) == false) return false;
                return true;
            }


            /// <summary>
            /// Returns false for null, or when the currency, the amount or ticket_no differs.
            /// </summary>
            public bool is_same(ref lcs._s_balance rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.curr_ty != rh_.curr_ty) return false;
                if (this.value != rh_.value) return false;
                if (this.ticket_no != rh_.ticket_no) return false;

                return true;
            }

        }

        /// <summary>
        /// A club number followed by a list of nested Update_Data entries. The list goes through
        /// read_list and write_list, which handle each entry.
        /// </summary>
        public class _s_balance_update : pk_encoder
        {
            public int club_no;
            /// <summary>
            /// Created empty in the constructor. A freshly built instance therefore hands
            /// write_list a list rather than null.
            /// </summary>
            public List<Update_Data> balanceUpdataList;

            /// <summary>
            /// Tags the packet kind and creates the empty list. Code that adds entries before
            /// writing can rely on the list being present.
            /// </summary>
            public _s_balance_update()
            {
                base._pk_type = _e_packet_type.pk_struct;
                // Replacing this line with no list would leave balanceUpdataList null for callers
                // that call Add before any read.
                this.balanceUpdataList = new List<Update_Data>();
            }

            /// <summary>
            /// Reads club_no and then the list. read_list receives the field by ref, so it can fill
            /// or replace the list the constructor made.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref this.club_no, buf_, ref idx_) == false) return false;
                if (read_list(ref this.balanceUpdataList, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor ended past buf_.Length after the list.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes club_no first and then the list, matching the read order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, this.club_no) == false) return false;
                if (write_list(buffer, this.balanceUpdataList) == false) return false;
                return true;
            }


            /// <summary>
            /// The result depends only on club_no. Two updates for the same club whose
            /// balanceUpdataList entries differ still return true.
            /// </summary>
            public bool is_same(ref lcs._s_balance_update rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.club_no != rh_.club_no) return false;

                return true;
            }

            /// <summary>
            /// One entry of the update list: a currency kind, a long balance and an int seq_no. It
            /// is read and written in that order.
            /// </summary>
            public class Update_Data : pk_encoder
            {
                /// <summary>
                /// Travels as one byte through the (byte) cast and read_byte.
                /// </summary>
                public _e_currency currencyTy;
                public long balance;
                public int seq_no;

                /// <summary>
                /// Only tags the packet kind. balance and seq_no start at 0.
                /// </summary>
                public Update_Data()
                {
                    base._pk_type = _e_packet_type.pk_struct;
                }

                /// <summary>
                /// Reads the currency byte, the long balance and seq_no. It returns false at the
                /// first failed read, and the enclosing list read then sees that failure.
                /// </summary>
                public override bool ReadContent(byte[] buf_, ref int idx_)
                {
                    if (read_byte(ref this.currencyTy, buf_, ref idx_) == false) return false;
                    if (read_long(ref this.balance, buf_, ref idx_) == false) return false;
                    if (read_int(ref this.seq_no, buf_, ref idx_) == false) return false;

                    // Rejects the entry if the cursor ended past the buffer.
                    if (buf_.Length < idx_) return false;
                    return true;
                }

                /// <summary>
                /// Order and widths mirror ReadContent, so entries written here can be read back
                /// one after another in a list.
                /// </summary>
                public override bool WriteContent(ArrayList buffer)
                {
                    if (write_byte(buffer, (byte)this.currencyTy) == false) return false;
                    if (write_long(buffer, this.balance) == false) return false;
                    if (write_int(buffer, this.seq_no) == false) return false;
                    return true;
                }


                /// <summary>
                /// Returns false for null, or when the currency, the balance or seq_no differs.
                /// </summary>
                public bool is_same(ref lcs._s_balance_update.Update_Data rh_, bool eable_list_ = false)
                {
                    if (rh_ == null) return false;

                    if (this.currencyTy != rh_.currencyTy) return false;
                    if (this.balance != rh_.balance) return false;
                    if (this.seq_no != rh_.seq_no) return false;

                    return true;
                }
            }
        }

        /// <summary>
        /// An int sequence number, a wide-string title and a time value. The time uses the
        /// read_time/write_time pair, so its encoding is whatever those helpers share.
        /// </summary>
        public class P_Inbox_Sys_Info : pk_encoder
        {
            public int inbox_seq;
            public string title;
            /// <summary>
            /// Held as a long, but always moved through read_time and write_time rather than the
            /// long helpers.
            /// </summary>
            public long time;

            /// <summary>
            /// Sets title to "" so writing a fresh instance does not pass a null string.
            /// </summary>
            public P_Inbox_Sys_Info()
            {
                base._pk_type = _e_packet_type.pk_struct;
                this.title = "";
            }

            /// <summary>
            /// Reads inbox_seq, title and time in that order, returning false at the first failure.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref this.inbox_seq, buf_, ref idx_) == false) return false;
                if (read_wstring(ref this.title, buf_, ref idx_) == false) return false;
                if (read_time(ref this.time, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor ended past buf_.Length.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes in the same order. The time writer must stay paired with read_time on the
            /// reading side.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, this.inbox_seq) == false) return false;
                if (write_wstring(buffer, this.title) == false) return false;
                if (write_time(buffer, this.time) == false) return false;
                return true;
            }


            /// <summary>
            /// Compares the sequence, the title by string value and the time. A title of "" and one
            /// of null count as different.
            /// </summary>
            public bool is_same(ref lcs.P_Inbox_Sys_Info rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.inbox_seq != rh_.inbox_seq) return false;
                if (this.title != rh_.title) return false;
                if (this.time != rh_.time) return false;

                return true;
            }

        }

        /// <summary>
        /// An inbox entry that mixes three kinds of string handling. name and param_1 through
        /// param_5 use the wide-string helpers, while img and img_prev use read_string and
        /// write_string. Every field must keep the same helper kind on both sides, because swapping
        /// kinds for one field would throw off the cursor for all later fields.
        /// </summary>
        public class P_Inbox_Club_info : pk_encoder
        {
            /// <summary>
            /// An enum carried as a single byte via the (byte) cast and read_byte.
            /// </summary>
            public _e_inbox_sender sender_ty;
            public string name;
            public _e_user_membership user_membership;
            public string img;
            public string img_prev;
            /// <summary>
            /// A plain int carried between the two time and byte fields. Its position right after
            /// img_prev is part of the layout.
            /// </summary>
            public int string_code;
            public long time;
            /// <summary>
            /// Another byte-sized enum, placed between time and the five params.
            /// </summary>
            public _e_currency_symbol curr_symbol;
            /// <summary>
            /// The five params are written one after another, so their order matters as much as
            /// their kind.
            /// </summary>
            public string param_1;
            public string param_2;
            public string param_3;
            public string param_4;
            public string param_5;

            /// <summary>
            /// Sets every string field to "". WriteContent therefore never passes null for any of
            /// the eight strings on a fresh instance, and two fresh instances compare equal.
            /// </summary>
            public P_Inbox_Club_info()
            {
                base._pk_type = _e_packet_type.pk_struct;
                this.name = "";
                this.img = "";
                this.img_prev = "";
                this.param_1 = "";
                this.param_2 = "";
                this.param_3 = "";
                this.param_4 = "";
                this.param_5 = "";
            }

            /// <summary>
            /// Reads the thirteen fields in declaration order and returns false at the first
            /// failure. Values read before the failure stay in the object.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_byte(ref this.sender_ty, buf_, ref idx_) == false) return false;
                if (read_wstring(ref this.name, buf_, ref idx_) == false) return false;
                if (read_byte(ref this.user_membership, buf_, ref idx_) == false) return false;
                // img and img_prev switch to read_string. This matches write_string in
                // WriteContent, unlike the wide-string fields around them.
                if (read_string(ref this.img, buf_, ref idx_) == false) return false;
                if (read_string(ref this.img_prev, buf_, ref idx_) == false) return false;
                if (read_int(ref this.string_code, buf_, ref idx_) == false) return false;
                if (read_time(ref this.time, buf_, ref idx_) == false) return false;
                if (read_byte(ref this.curr_symbol, buf_, ref idx_) == false) return false;
                if (read_wstring(ref this.param_1, buf_, ref idx_) == false) return false;
                if (read_wstring(ref this.param_2, buf_, ref idx_) == false) return false;
                if (read_wstring(ref this.param_3, buf_, ref idx_) == false) return false;
                if (read_wstring(ref this.param_4, buf_, ref idx_) == false) return false;
                if (read_wstring(ref this.param_5, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor ended past the buffer end.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Writes the thirteen fields in the order ReadContent reads them, using the same
            /// helper kind for each field.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_byte(buffer, (byte)this.sender_ty) == false) return false;
                if (write_wstring(buffer, this.name) == false) return false;
                if (write_byte(buffer, (byte)this.user_membership) == false) return false;
                if (write_string(buffer, this.img) == false) return false;
                if (write_string(buffer, this.img_prev) == false) return false;
                if (write_int(buffer, this.string_code) == false) return false;
                if (write_time(buffer, this.time) == false) return false;
                if (write_byte(buffer, (byte)this.curr_symbol) == false) return false;
                if (write_wstring(buffer, this.param_1) == false) return false;
                if (write_wstring(buffer, this.param_2) == false) return false;
                if (write_wstring(buffer, this.param_3) == false) return false;
                if (write_wstring(buffer, this.param_4) == false) return false;
                if (write_wstring(buffer, this.param_5) == false) return false;
                return true;
            }


            /// <summary>
            /// Compares all thirteen fields in declaration order and stops at the first difference.
            /// For example, entries equal except param_5 fail only at the last check.
            /// </summary>
            public bool is_same(ref lcs.P_Inbox_Club_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.sender_ty != rh_.sender_ty) return false;
                if (this.name != rh_.name) return false;
                if (this.user_membership != rh_.user_membership) return false;
                if (this.img != rh_.img) return false;
                if (this.img_prev != rh_.img_prev) return false;
                if (this.string_code != rh_.string_code) return false;
                if (this.time != rh_.time) return false;
                if (this.curr_symbol != rh_.curr_symbol) return false;
                if (this.param_1 != rh_.param_1) return false;
                if (this.param_2 != rh_.param_2) return false;
                if (this.param_3 != rh_.param_3) return false;
                if (this.param_4 != rh_.param_4) return false;
                if (this.param_5 != rh_.param_5) return false;

                return true;
            }

        }

        /// <summary>
        /// A currency kind, a long balance and an int seq, with the same shape and wire order as
        /// the balance entries above.
        /// </summary>
        public class _s_inbox_collect_info : pk_encoder
        {
            /// <summary>
            /// Written as a byte through the cast and read back with read_byte.
            /// </summary>
            public _e_currency currency;
            public long balance;
            public int seq;

            /// <summary>
            /// Only tags the packet kind. balance and seq start at 0.
            /// </summary>
            public _s_inbox_collect_info()
            {
                base._pk_type = _e_packet_type.pk_struct;
            }

            /// <summary>
            /// Reads the currency byte, the long balance and seq in that order, returning false at
            /// the first failure.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_byte(ref this.currency, buf_, ref idx_) == false) return false;
                if (read_long(ref this.balance, buf_, ref idx_) == false) return false;
                if (read_int(ref this.seq, buf_, ref idx_) == false) return false;

                // Rejects the record if the cursor ended past buf_.Length.
                if (buf_.Length < idx_) return false;
                return true;
            }

            /// <summary>
            /// Mirrors ReadContent: a byte cast for currency, then the long, then the int.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_byte(buffer, (byte)this.currency) == false) return false;
                if (write_long(buffer, this.balance) == false) return false;
                if (write_int(buffer, this.seq) == false) return false;
                return true;
            }


            /// <summary>
            /// Returns false for null, or when the currency, the balance or seq differs.
            /// </summary>
            public bool is_same(ref lcs._s_inbox_collect_info rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;

                if (this.currency != rh_.currency) return false;
                if (this.balance != rh_.balance) return false;
                if (this.seq != rh_.seq) return false;

                return true;
            }
        }

        public partial class _s_dailybonus_info : pk_encoder
        {
            /// <summary>
            /// An enum currency kind. Like the other records, it starts at the enum's zero value
            /// until set.
            /// </summary>
            public _e_currency currency;
            /// <summary>
            /// An int count beside the long balance. The two numeric fields use different widths.
            /// </summary>
            public int add_currency_cnt;
            public long balance;
            public int seq;

            /// <summary>
            /// Only tags the packet kind. All four fields keep their default zero values.
            /// </summary>
            public _s_dailybonus_info()
            {
                base._pk_type = _e_packet_type.pk_struct;
            }
        }
    }
}
