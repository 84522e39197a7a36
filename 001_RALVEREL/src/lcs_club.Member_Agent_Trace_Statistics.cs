/*
 * Serializes and parses the club packets for agent lists, member-to-agent links, member tracing,
 * chat blocking and agent statistics. Each is a class derived from hs_network.pk_encoder. A sender
 * fills the public fields and calls WriteContent, which appends them to an ArrayList in a fixed
 * order through the base write helpers. A receiver calls ReadContent, which takes the same fields
 * in the same order from a byte array while moving a shared index forward, and a false from any
 * helper ends the call at once. Constructors tag each packet as request, response or info and pass
 * its identifier to set, and most classes add an is_same method that compares fields one at a
 * time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RALVEREL;

namespace RALVEREL
{
    public partial class lcs_club
    {
        // 클럽 멤버 에이전시 목록 응답
        public partial class P_Club_Member_Agent_List_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Reads the fields in exactly the order WriteContent writes them. idx_ is passed by
            /// reference to every helper, so each value is read from where the previous one
            /// stopped, and the first helper returning false ends the read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The result code is read as a plain integer and written with an Int32 cast, so
                // both sides must agree on the enum's numeric values.
                if (read_int(ref err_cd, buf_, ref idx_) == false) { return false; }
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref s_idx, buf_, ref idx_) == false) { return false; }
                if (read_int(ref page_size, buf_, ref idx_) == false) { return false; }
                if (read_int(ref total_cnt, buf_, ref idx_) == false) { return false; }
                // The agent entry list is read last. data_list is passed by reference, so
                // read_list can fill or replace the field.
                if (read_list<lcs._s_club_member_agent>(ref data_list, buf_, ref idx_) == false) { return false; }
                // Final guard: the read succeeds only if the cursor has not moved past the end of
                // buf_. For a 30-byte buffer, idx_ of 30 passes because the buffer was consumed
                // exactly, while 31 returns false.
                return buf_.Length >= idx_;
            }
            
            /// <summary>
            /// Appends in the same order ReadContent consumes. Reordering one side without the
            /// other makes the receiver assign values to the wrong fields.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // The enum is cast to Int32 so that it goes through the integer helper that
                // ReadContent's read_int pairs with.
                if (write_int(buffer, (Int32)err_cd) == false) { return false; }
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_int(buffer, s_idx) == false) { return false; }
                if (write_int(buffer, page_size) == false) { return false; }
                if (write_int(buffer, total_cnt) == false) { return false; }
                if (write_list<lcs._s_club_member_agent>(buffer, data_list) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Checks the five scalar fields in declaration order and returns false at the first
            /// difference. A null argument also gives false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Agent_List_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (s_idx != rh_.s_idx) { return false; }
                if (page_size != rh_.page_size) { return false; }
                if (total_cnt != rh_.total_cnt) { return false; }
                return true;
            }
        }

        // 회원 에이전트 연결 요청
        public class P_Club_Member_Agent_Upline_Link_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// The four fields below are written and read in this declaration order.
            /// </summary>
            public Int32 club_no;               // 클럽 번호
            public bool is_link;                // 연결/해제 여부
            public Int64 member_user_no;        // 멤버 유저 번호
            public Int64 agent_user_no;         // 에이전트 유저 번호
            
            /// <summary>
            /// Tags the instance as a request and passes set this packet's constant. The response
            /// class below does the same with its own constant and the res type.
            /// </summary>
            public P_Club_Member_Agent_Upline_Link_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_Member_Agent_Upline_Link_REQ);
            }

            /// <summary>
            /// member_user_no and agent_user_no are both Int64. If one side swapped their order,
            /// the packet would still parse without error and the two user numbers would change
            /// places.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                // One layout serves both linking and unlinking, chosen by this flag, which is read
                // with read_bool right after club_no.
                if (read_bool(ref is_link, buf_, ref idx_) == false) { return false; }
                if (read_long(ref member_user_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// The order here must mirror ReadContent above: club, flag, member, agent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_bool(buffer, is_link) == false) { return false; }
                if (write_long(buffer, member_user_no) == false) { return false; }
                if (write_long(buffer, agent_user_no) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Equal only when all four fields match; a null argument returns false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Agent_Upline_Link_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (is_link != rh_.is_link) { return false; }
                if (member_user_no != rh_.member_user_no) { return false; }
                if (agent_user_no != rh_.agent_user_no) { return false; }
                return true;
            }
        }

        // 회원-에이전트 연결 응답
        public class P_Club_Member_Agent_Upline_Link_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;          // 결과값
            public Int32 club_no;               // 클럽 번호
            public Int64 member_user_no;        // 멤버 유저 번호
            public Int64 agent_user_no;         // 에이전트 유저 번호
            public string member_user_id;       // 멤버 유저 아이디
            
            /// <summary>
            /// Tags the instance as a response with its own constant. It also starts member_user_id
            /// as an empty string rather than null, so a fresh instance already holds a string to
            /// write or compare.
            /// </summary>
            public P_Club_Member_Agent_Upline_Link_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_Member_Agent_Upline_Link_RES);
                member_user_id = "";
            }

            /// <summary>
            /// Reads the result code first, then the same club and user numbers the request
            /// carries, and finally the member id string.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) { return false; }
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref member_user_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
                // The id is the only variable-length field in this packet and comes last, so the
                // final length check also covers the bytes it consumed.
                if (read_string(ref member_user_id, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }
            
            /// <summary>
            /// The enum result is cast to Int32 to match the read_int on the receiving side, and
            /// the string goes last as in ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (Int32)err_cd) == false) { return false; }
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_long(buffer, member_user_no) == false) { return false; }
                if (write_long(buffer, agent_user_no) == false) { return false; }
                if (write_string(buffer, member_user_id) == false) { return false; }
                return true;
            }

            public bool is_same(ref P_Club_Member_Agent_Upline_Link_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (member_user_no != rh_.member_user_no) { return false; }
                if (agent_user_no != rh_.agent_user_no) { return false; }
                // In C# the string != operator compares contents, so two separately parsed ids
                // with the same characters count as equal.
                if (member_user_id != rh_.member_user_id) { return false; }
                return true;
            }
        }

        // 회원 상세 추적 시작 요청
        public class P_Club_Member_Trace_Start_REQ : hs_network.pk_encoder
        {
            public Int32 club_no;               // 클럽 번호
            public Int32 union_no;              // 유니온 번호
            public Int64 member_user_no;        // 멤버 유저 번호
            public Int32 member_club_no;        // 멤버 클럽 번호
            
            /// <summary>
            /// Tags the instance as a request under this packet's constant.
            /// </summary>
            public P_Club_Member_Trace_Start_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_Member_Trace_Start_REQ);
            }

            /// <summary>
            /// club_no, union_no and member_club_no are all Int32. A mismatch in their order
            /// between the two sides would parse cleanly but mix the values up, so keep this order
            /// identical to WriteContent.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref union_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref member_user_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref member_club_no, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// Writes club, union, member user and member club in the same order ReadContent
            /// expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_int(buffer, union_no) == false) { return false; }
                if (write_long(buffer, member_user_no) == false) { return false; }
                if (write_int(buffer, member_club_no) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all four fields; the first difference or a null argument returns false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Trace_Start_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (union_no != rh_.union_no) { return false; }
                if (member_user_no != rh_.member_user_no) { return false; }
                if (member_club_no != rh_.member_club_no) { return false; }
                return true;
            }
        }

        // 회원 상세 추적 시작 응답
        public class P_Club_Member_Trace_Start_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;          // 결과값
            public Int32 club_no;               // 클럽 번호
            public Int32 union_no;              // 유니온 번호
            public Int64 member_user_no;        // 멤버 유저 번호
            
            /// <summary>
            /// Tags the instance as a response. Unlike the request, it has no member_club_no field.
            /// </summary>
            public P_Club_Member_Trace_Start_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_Member_Trace_Start_RES);
            }

            /// <summary>
            /// Result code first, then club, union and member user number, matching WriteContent
            /// field for field.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) { return false; }
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref union_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref member_user_no, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }
            
            /// <summary>
            /// The enum result is cast to Int32 so that it lands where ReadContent's read_int looks
            /// for it.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (Int32)err_cd) == false) { return false; }
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_int(buffer, union_no) == false) { return false; }
                if (write_long(buffer, member_user_no) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Compares the result code and the three identifiers; a null argument returns false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Trace_Start_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (union_no != rh_.union_no) { return false; }
                if (member_user_no != rh_.member_user_no) { return false; }
                return true;
            }
        }

        // 회원 상세 추적 정보 업데이트
        public class P_Club_Member_Trace_Update_INFO : hs_network.pk_encoder
        {
            public Int32 club_no;               // 클럽 번호
            public Int64 member_user_no;        // 멤버 유저 번호
            public List<lcs._s_club_game_data> data_list;       // 게임 데이터 목록
            
            /// <summary>
            /// Tags the instance with the info packet type rather than req or res. It also creates
            /// an empty list, so callers can add game entries before writing without allocating
            /// one.
            /// </summary>
            public P_Club_Member_Trace_Update_INFO()
            {
                _pk_type = hs_network._e_packet_type.info;
                set(Club_Member_Trace_Update_INFO);
                data_list = new List<lcs._s_club_game_data>();
            }

            /// <summary>
            /// Club and member number come first, then the game data list. data_list is passed by
            /// reference, so read_list can fill or replace it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref member_user_no, buf_, ref idx_) == false) { return false; }
                if (read_list<lcs._s_club_game_data>(ref data_list, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// Writes the two scalars and then the list, in the order ReadContent consumes them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_long(buffer, member_user_no) == false) { return false; }
                if (write_list<lcs._s_club_game_data>(buffer, data_list) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Compares club_no and member_user_no; a null argument returns false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Trace_Update_INFO rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (member_user_no != rh_.member_user_no) { return false; }
                return true;
            }
        }

        // 회원 상세 추적 종료 요청
        public class P_Club_Member_Trace_End_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// This packet has no fields. The type and identifier set here are all it carries, so
            /// its read and write methods touch neither buffer nor cursor.
            /// </summary>
            public P_Club_Member_Trace_End_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_Member_Trace_End_REQ);
            }

            /// <summary>
            /// Returns true without reading, leaving idx_ unchanged and skipping the length check
            /// the other readers end with.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                return true;
            }

            /// <summary>
            /// Nothing is appended to the buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                return true;
            }

            /// <summary>
            /// With no fields to compare, any two instances count as equal.
            /// </summary>
            public bool is_same(ref P_Club_Member_Trace_End_REQ rh_, bool eable_list_ = false)
            {
                return true;
            }
        }

        // 회원 상세 추적 종료 응답
        public class P_Club_Member_Trace_End_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;          // 결과값
            
            /// <summary>
            /// Tags the instance as a response. The result code is its only content.
            /// </summary>
            public P_Club_Member_Trace_End_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_Member_Trace_End_RES);
            }

            /// <summary>
            /// Reads only the result code, then applies the usual check that the cursor stayed
            /// within the buffer.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// The result code is written as Int32, matching the read_int in ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (Int32)err_cd) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Equal when both result codes match; a null argument returns false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Trace_End_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                return true;
            }
        }

        // 채팅 금지 설정 요청
        public class P_Club_Member_Detail_ChatBlock_Set_REQ : hs_network.pk_encoder
        {
            public Int32 club_no;               // 클럽 번호
            public Int32 member_club_no;        // 멤버 클럽 번호
            public Int64 member_user_no;        // 멤버 유저 번호
            public _e_chat_block_period period; // 채팅 금지 기간
            
            /// <summary>
            /// Tags the instance as a request under this packet's constant.
            /// </summary>
            public P_Club_Member_Detail_ChatBlock_Set_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_Member_Detail_ChatBlock_Set_REQ);
            }

            /// <summary>
            /// Reads two Int32 club numbers, the Int64 user number and then the period. The two
            /// club numbers share a type, so their order must match WriteContent exactly.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref member_club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref member_user_no, buf_, ref idx_) == false) { return false; }
                // period is read with read_byte and written with a (byte) cast, so only enum
                // values from 0 to 255 survive the round trip. In the default unchecked context a
                // larger value wraps; for example, 256 becomes 0.
                if (read_byte(ref period, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_int(buffer, member_club_no) == false) { return false; }
                if (write_long(buffer, member_user_no) == false) { return false; }
                // This cast narrows the enum to a single byte to match read_byte on the other
                // side.
                if (write_byte(buffer, (byte)period) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all four request fields; a null argument returns false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Detail_ChatBlock_Set_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (member_club_no != rh_.member_club_no) { return false; }
                if (member_user_no != rh_.member_user_no) { return false; }
                if (period != rh_.period) { return false; }
                return true;
            }
        }

        // 채팅 금지 설정 응답
        public class P_Club_Member_Detail_ChatBlock_Set_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;          // 결과값
            public Int32 club_no;               // 클럽 번호
            public Int32 member_club_no;        // 멤버 클럽 번호
            public Int64 member_user_no;        // 멤버 유저 번호
            public _e_chat_block_period period; // 채팅 금지 기간
            /// <summary>
            /// Read and written with the bool helpers immediately after period.
            /// </summary>
            public bool is_chat_block;
            /// <summary>
            /// Held as Int64 but moved with read_time and write_time rather than the long helpers.
            /// Both sides must use this pair so that the encoding stays matched.
            /// </summary>
            public Int64 chat_block_expire_dt;
            
            /// <summary>
            /// Tags the instance as a response under this packet's constant.
            /// </summary>
            public P_Club_Member_Detail_ChatBlock_Set_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_Member_Detail_ChatBlock_Set_RES);
            }

            /// <summary>
            /// Repeats the request's fields in the same order after the result code, then adds the
            /// block flag and expiry.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) { return false; }
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref member_club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref member_user_no, buf_, ref idx_) == false) { return false; }
                if (read_byte(ref period, buf_, ref idx_) == false) { return false; }
                if (read_bool(ref is_chat_block, buf_, ref idx_) == false) { return false; }
                // The expiry is the last field, so the length check below also covers the bytes it
                // consumed.
                if (read_time(ref chat_block_expire_dt, buf_, ref idx_) == false) { return false; }

                return buf_.Length >= idx_;
            }
            
            /// <summary>
            /// The writes must follow the reader's sequence: result code, two club numbers, user
            /// number, period byte, flag and time.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (Int32)err_cd) == false) { return false; }
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_int(buffer, member_club_no) == false) { return false; }
                if (write_long(buffer, member_user_no) == false) { return false; }
                if (write_byte(buffer, (byte)period) == false) { return false; }
                if (write_bool(buffer, is_chat_block) == false) { return false; }
                if (write_time(buffer, chat_block_expire_dt) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all seven fields, including the flag and expiry; a null argument returns
            /// false.
            /// </summary>
            public bool is_same(ref P_Club_Member_Detail_ChatBlock_Set_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (member_club_no != rh_.member_club_no) { return false; }
                if (member_user_no != rh_.member_user_no) { return false; }
                if (period != rh_.period) { return false; }
                if (is_chat_block != rh_.is_chat_block) { return false; }
                if (chat_block_expire_dt != rh_.chat_block_expire_dt) { return false; }
                return true;
            }
        }

        // 에이전트 통계 조회 요청 (전체 게임)
        public class P_Club_Agent_Statistics_REQ : hs_network.pk_encoder
        {
            public Int32 club_no;               // 클럽 번호
            public Int64 agent_user_no;         // 에이전트 유저 번호
            public Int32 agent_club_no;         // 에이전트 클럽 번호
            public string client_local_time;    // 클라이언트 로컬 시간
            public Int16 time_zone_minute;      // 시간대 (분 단위)
            
            /// <summary>
            /// Tags the instance as a request and starts client_local_time as an empty string
            /// rather than null.
            /// </summary>
            public P_Club_Agent_Statistics_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_Agent_Statistics_REQ);
                client_local_time = "";
            }

            /// <summary>
            /// client_local_time travels as a string and time_zone_minute as a 16-bit offset in
            /// minutes. A nine-hour offset is 540, well inside the Int16 limit of 32767.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref agent_club_no, buf_, ref idx_) == false) { return false; }
                if (read_string(ref client_local_time, buf_, ref idx_) == false) { return false; }
                // read_short must pair with write_short in WriteContent. Any other helper would
                // leave the cursor at a different position.
                if (read_short(ref time_zone_minute, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// Writes the fields in the order ReadContent reads them: club, agent user, agent club,
            /// local time text, zone offset.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_long(buffer, agent_user_no) == false) { return false; }
                if (write_int(buffer, agent_club_no) == false) { return false; }
                if (write_string(buffer, client_local_time) == false) { return false; }
                if (write_short(buffer, time_zone_minute) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all five fields, with the time text compared by content; a null argument
            /// returns false.
            /// </summary>
            public bool is_same(ref P_Club_Agent_Statistics_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (agent_user_no != rh_.agent_user_no) { return false; }
                if (agent_club_no != rh_.agent_club_no) { return false; }
                if (client_local_time != rh_.client_local_time) { return false; }
                if (time_zone_minute != rh_.time_zone_minute) { return false; }
                return true;
            }
        }
        
        // 에이전트 통계 조회 응답 (전체 게임)
        public class P_Club_Agent_Statistics_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;          // 결과값
            public Int32 club_no;               // 클럽 번호
            public Int64 agent_user_no;         // 에이전트 유저 번호
            public Int32 agent_club_no;         // 에이전트 클럽 번호
            public lcs._s_club_agent_detail data;           // 에이전트 상세 데이터
            
            /// <summary>
            /// data is created here because ReadContent, WriteContent and is_same call its methods
            /// directly. Calling them on a null data would throw a NullReferenceException.
            /// </summary>
            public P_Club_Agent_Statistics_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_Agent_Statistics_RES);
                data = new lcs._s_club_agent_detail();
            }

            /// <summary>
            /// Reads the four header fields with the base helpers, then lets the nested detail
            /// record parse the rest.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) { return false; }
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref agent_club_no, buf_, ref idx_) == false) { return false; }
                // The nested record reads from the same buffer through the shared cursor. Its
                // bytes therefore start right after agent_club_no, and the final length check
                // covers them too.
                if (data.ReadContent(buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }
            
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (Int32)err_cd) == false) { return false; }
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_long(buffer, agent_user_no) == false) { return false; }
                if (write_int(buffer, agent_club_no) == false) { return false; }
                // The detail record appends its own bytes after the header, mirroring the nested
                // read in ReadContent.
                if (data.WriteContent(buffer) == false) { return false; }
                return true;
            }

            /// <summary>
            /// A null argument returns false before any field is touched.
            /// </summary>
            public bool is_same(ref P_Club_Agent_Statistics_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (agent_user_no != rh_.agent_user_no) { return false; }
                if (agent_club_no != rh_.agent_club_no) { return false; }
                // Hands the nested comparison to the detail record and passes eable_list_ through,
                // so that record receives the caller's setting.
                if (data.is_same(ref rh_.data, eable_list_) == false) { return false; }
                return true;
            }
        }

        // 에이전트 통계 필터 조회 요청 (특정 게임)
        public class P_Club_Agent_Statistics_Filter_REQ : hs_network.pk_encoder
        {
            public Int32 club_no;               // 클럽 번호
            public Int64 agent_user_no;         // 에이전트 유저 번호
            public Int32 agent_club_no;         // 에이전트 클럽 번호
            public _e_gametype game_ty;         // 게임 타입
            public string client_local_time;    // 클라이언트 로컬 시간
            public Int16 time_zone_minute;      // 시간대 (분 단위)
            
            /// <summary>
            /// Tags the instance as a request and starts client_local_time as an empty string
            /// rather than null.
            /// </summary>
            public P_Club_Agent_Statistics_Filter_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_Agent_Statistics_Filter_REQ);
                client_local_time = "";
            }

            /// <summary>
            /// Same layout as the unfiltered statistics request, with game_ty inserted between
            /// agent_club_no and client_local_time.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref agent_club_no, buf_, ref idx_) == false) { return false; }
                // The game type goes over the wire as an integer; WriteContent casts it to Int32
                // so that it matches this read.
                if (read_int(ref game_ty, buf_, ref idx_) == false) { return false; }
                if (read_string(ref client_local_time, buf_, ref idx_) == false) { return false; }
                if (read_short(ref time_zone_minute, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// The writes must keep the reader's order, including game_ty between the agent club
            /// number and the local time text.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_long(buffer, agent_user_no) == false) { return false; }
                if (write_int(buffer, agent_club_no) == false) { return false; }
                if (write_int(buffer, (Int32)game_ty) == false) { return false; }
                if (write_string(buffer, client_local_time) == false) { return false; }
                if (write_short(buffer, time_zone_minute) == false) { return false; }
                return true;
            }

            /// <summary>
            /// Compares all six fields; a null argument returns false.
            /// </summary>
            public bool is_same(ref P_Club_Agent_Statistics_Filter_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (agent_user_no != rh_.agent_user_no) { return false; }
                if (agent_club_no != rh_.agent_club_no) { return false; }
                if (game_ty != rh_.game_ty) { return false; }
                if (client_local_time != rh_.client_local_time) { return false; }
                if (time_zone_minute != rh_.time_zone_minute) { return false; }
                return true;
            }
        }

        // 에이전트 통계 필터 조회 응답 (특정 게임)
        public class P_Club_Agent_Statistics_Filter_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;          // 결과값
            public Int32 club_no;               // 클럽 번호
            public Int64 agent_user_no;         // 에이전트 유저 번호
            public Int32 agent_club_no;         // 에이전트 클럽 번호
            public _e_gametype game_ty;         // 게임 타입
            public lcs_base._s_agent_statistics statistics_data;     // 에이전트 통계 데이터
            
            /// <summary>
            /// Tags the instance as a response and creates statistics_data up front, because this
            /// class calls that object's methods directly.
            /// </summary>
            public P_Club_Agent_Statistics_Filter_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_Agent_Statistics_Filter_RES);
                statistics_data = new lcs_base._s_agent_statistics();
            }

            /// <summary>
            /// Reads the header with the base helpers, then lets statistics_data parse its own
            /// content from the same cursor.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) { return false; }
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref agent_club_no, buf_, ref idx_) == false) { return false; }
                if (read_int(ref game_ty, buf_, ref idx_) == false) { return false; }
                // The nested object continues from the current idx_, so the final length check
                // also covers its bytes.
                if (statistics_data.ReadContent(buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }
            
            /// <summary>
            /// The nested statistics are appended after the enum is written as Int32, mirroring the
            /// read order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (Int32)err_cd) == false) { return false; }
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_long(buffer, agent_user_no) == false) { return false; }
                if (write_int(buffer, agent_club_no) == false) { return false; }
                if (write_int(buffer, (Int32)game_ty) == false) { return false; }
                if (statistics_data.WriteContent(buffer) == false) { return false; }
                return true;
            }

            /// <summary>
            /// A null argument returns false before any field is compared.
            /// </summary>
            public bool is_same(ref P_Club_Agent_Statistics_Filter_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_) { return false; }
                if (err_cd != rh_.err_cd) { return false; }
                if (club_no != rh_.club_no) { return false; }
                if (agent_user_no != rh_.agent_user_no) { return false; }
                if (agent_club_no != rh_.agent_club_no) { return false; }
                if (game_ty != rh_.game_ty) { return false; }
                // Delegates the nested comparison and forwards eable_list_ unchanged.
                if (statistics_data.is_same(ref rh_.statistics_data, eable_list_) == false) { return false; }
                return true;
            }
        }

        // 에이전트 멤버 목록 조회 요청
        public partial class P_Club_Agent_Member_REQ : hs_network.pk_encoder
        {
            public Int32 club_no;               // 클럽 번호
            public Int64 agent_user_no;         // 에이전트 유저 번호
            public string order_field;          // 정렬 필드
            /// <summary>
            /// Sent as a raw byte rather than an enum.
            /// </summary>
            public byte order;                  // 정렬 순서
            public Int32 s_idx;                 // 시작 인덱스
            public Int32 page_size;             // 페이지 크기
            public string search;               // 검색어
            
            /// <summary>
            /// Tags the instance as a request and sets both text fields to empty strings rather
            /// than null.
            /// </summary>
            public P_Club_Agent_Member_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_Agent_Member_REQ);
                order_field = "";
                search = "";
            }

            /// <summary>
            /// order_field uses the plain string helpers and search uses the wide-string pair. Each
            /// field must be read and written with its own pair on both sides.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) { return false; }
                if (read_long(ref agent_user_no, buf_, ref idx_) == false) { return false; }
                if (read_string(ref order_field, buf_, ref idx_) == false) { return false; }
                if (read_byte(ref order, buf_, ref idx_) == false) { return false; }
                if (read_int(ref s_idx, buf_, ref idx_) == false) { return false; }
                if (read_int(ref page_size, buf_, ref idx_) == false) { return false; }
                // search is the last field and the only one using the wide-string helpers.
                if (read_wstring(ref search, buf_, ref idx_) == false) { return false; }
                return buf_.Length >= idx_;
            }

            /// <summary>
            /// Writes club, agent user, sort field, sort byte, start index, page size and search
            /// text, in the order ReadContent reads them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) { return false; }
                if (write_long(buffer, agent_user_no) == false) { return false; }
                if (write_string(buffer, order_field) == false) { return false; }
                if (write_byte(buffer, order) == false) { return false; }
                if (write_int(buffer, s_idx) == false) { return false; }
                if (write_int(buffer, page_size) == false) { return false; }
                // write_wstring pairs with the read_wstring used for search in ReadContent.
                if (write_wstring(buffer, search) == false) { return false; }
                return true;
            }
        }
    }
}
