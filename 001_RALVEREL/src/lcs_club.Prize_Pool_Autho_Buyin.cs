/*
 * Defines pk_encoder packet classes for club features: blind level and prize pool lists,
 * tournament buy-in approval, auto-approve and SNG auto-create settings, paged user lookups and
 * list icon refresh. Most classes have a constructor that tags the packet kind (request, response,
 * info or command) and passes the class's own constant to set. ReadContent pulls fields from a
 * byte array by advancing one shared index, and WriteContent appends the same fields in the same
 * order to an ArrayList. Both stop at the first helper that returns false. is_same compares fields
 * one by one and never looks inside a list.
 */
using hs_network;
using System.Collections;
using System.Collections.Generic;
using static RALVEREL.lcs_club;

namespace RALVEREL
{
    public partial class lcs_club
    {
        #region 블라인드

        /// <summary>
        /// TAAS -> client
        /// 클럽 내 블라인드 레벨 조회
        /// </summary>
        public partial class P_Club_Blind_Struct_RES : pk_encoder
        {
            /// <summary>
            /// Writes err_cd, s_idx, page_size, total_cnt and then the list, the same layout
            /// P_Club_Prize_Pool_RES uses. Whatever reads this packet must consume the fields in
            /// exactly this order, or every value after the first mismatch is misread.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // The (int) cast puts the error enum on the wire as its integer value. Each write
                // returns false on failure and the method returns at once, so fields after a
                // failed one are never written.
                if (write_int(buffer, (int)err_cd) == false) return false;
                if (write_int(buffer, s_idx) == false) return false;
                if (write_int(buffer, page_size) == false) return false;
                if (write_int(buffer, total_cnt) == false) return false;
                if (write_list(buffer, list) == false) return false;
                return true;
            }

            /// <summary>
            /// Checks only err_cd and the three counters, not the list. Two responses with equal
            /// counters but different list contents therefore compare equal. A null argument gives
            /// false.
            /// </summary>
            public bool is_same(ref P_Club_Blind_Struct_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (total_cnt != rh_.total_cnt) return false;
                return true;
            }
        }
        #endregion

        #region 상금 정보 리스트 요청
        /// <summary>
        /// client -> TAAS
        /// 상금 정보 리스트 요청
        /// </summary>
        public class P_Club_Prize_Pool_REQ : pk_encoder
        {
            /// <summary>
            /// 토너먼트 실행 게임 종류 : SI_NO_TEXAS, SI_NO_PLO...
            /// </summary>
            public _e_si_no game_type = _e_si_no.RING;
            /// <summary>
            /// 테이블 번호
            /// < -1 이면 무시
            /// </summary>
            public int s_idx = 0;
            /// <summary>
            /// 요청한 한 페이지에 보여줄 리스트 개수
            /// </summary>
            public int page_size = 0;


            /// <summary>
            /// Marks the instance as a request and passes Club_Prize_Pool_REQ to set. game_type
            /// keeps its RING default until the caller changes it.
            /// </summary>
            public P_Club_Prize_Pool_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Club_Prize_Pool_REQ);
            }
            /// <summary>
            /// Reads game_type as a ushort, then s_idx and page_size as ints, each call advancing
            /// idx_. The order mirrors WriteContent, so reordering only one side shifts every later
            /// field.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_ushort(ref game_type, buf_, ref idx_) == false) return false;
                if (read_int(ref s_idx, buf_, ref idx_) == false) return false;
                if (read_int(ref page_size, buf_, ref idx_) == false) return false;
                // Succeeds when the read position has not run past the end of buf_. An index equal
                // to the length (every byte consumed) and an index short of it (bytes left after
                // page_size) both return true.
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The enum is cast to ushort to match the read_ushort call in ReadContent. Both
                // sides must use the same width for the fields behind it to line up.
                if (write_ushort(buffer, (ushort)game_type) == false) return false;
                if (write_int(buffer, s_idx) == false) return false;
                if (write_int(buffer, page_size) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all three request fields, so here equality covers the whole payload.
            /// </summary>
            public bool is_same(ref P_Club_Prize_Pool_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (game_type != rh_.game_type) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                return true;
            }
        }
        /// <summary>
        /// TAAS -> client
        /// 상금 정보 리스트 응답
        /// </summary>
        public class P_Club_Prize_Pool_RES : pk_encoder
        {
            /// <summary>에러 코드 : RALVEREL.ls._e_err_t</summary>
            public ls._e_err_t err_cd = new ls._e_err_t();
            /// <summary>
            /// 테이블 번호
            /// < -1 이면 무시
            /// </summary>
            public int s_idx = 0;
            /// <summary>
            /// 요청한 한 페이지에 보여줄 리스트 개수
            /// </summary>
            public int page_size = 0;
            /// <summary>
            /// 전체 리스트 개수
            /// </summary>
            public int total_cnt = 0;
            /// <summary>
            /// 리스트
            /// </summary>
            public List<lcs._s_club_prize> list = null;


            /// <summary>
            /// Replaces the null field value with an empty list. A new response therefore hands
            /// read_list and write_list a list object rather than null.
            /// </summary>
            public P_Club_Prize_Pool_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Club_Prize_Pool_RES);
                list = new List<lcs._s_club_prize>();
            }
            /// <summary>
            /// err_cd is an ls._e_err_t but travels as an int. It is read with read_int here, and
            /// WriteContent casts it back with (int).
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) return false;
                if (read_int(ref s_idx, buf_, ref idx_) == false) return false;
                if (read_int(ref page_size, buf_, ref idx_) == false) return false;
                if (read_int(ref total_cnt, buf_, ref idx_) == false) return false;
                // The list is read last, after total_cnt. A page holds up to page_size entries,
                // while total_cnt counts all entries, so the two numbers need not match the list's
                // length.
                if (read_list(ref list, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (int)err_cd) == false) return false;
                if (write_int(buffer, s_idx) == false) return false;
                if (write_int(buffer, page_size) == false) return false;
                if (write_int(buffer, total_cnt) == false) return false;
                if (write_list(buffer, list) == false) return false;
                return true;
            }

            /// <summary>
            /// Like the blind response, compares err_cd and the counters but not the entries of
            /// list.
            /// </summary>
            public bool is_same(ref P_Club_Prize_Pool_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (total_cnt != rh_.total_cnt) return false;
                return true;
            }
        }
        #endregion
        #region 토너먼트 참가 권한
        /// <summary>
        /// Info packet carrying a tournament number, a club number and the is_remain_req_list flag.
        /// The wire order is two ints followed by one bool.
        /// </summary>
        public class P_Club_Autho_Buyin_Register_INFO : pk_encoder
        {
            public int tour_no = 0;                             // 토너먼트 번호 
            public int club_no = 0;                             // 클럽 번호
            public bool is_remain_req_list;              // true(리스트가 가득차서 TOP만 받았다. -> h= TOP을타게 하자 / false(10보다 작게 리스트가 왔으니 h= 자기자신 부분만 타게 하자.

            /// <summary>
            /// Tags the packet as info, which is neither a request nor a response, and passes
            /// Club_Autho_Buyin_Register_INFO to set. No list or string needs setting up.
            /// </summary>
            public P_Club_Autho_Buyin_Register_INFO()
            {
                _pk_type = _e_packet_type.info;

                this.set(Club_Autho_Buyin_Register_INFO);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                // The bool comes after both ints. WriteContent writes it in the same position.
                if (read_bool(ref is_remain_req_list, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_bool(buffer, is_remain_req_list) == false) return false;
                return true;
            }

            /// <summary>
            /// Every field of this packet takes part in the comparison.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Buyin_Register_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (is_remain_req_list != rh_.is_remain_req_list) return false;
                return true;
            }
        }
        /// <summary>
        /// Request to approve or reject one user's buy-in for a tournament. On the wire it is three
        /// ints (tour_no, club_no, union_no), then a long user number, then the approve flag.
        /// </summary>
        public class P_Club_Autho_Buyin_Approve_REQ : pk_encoder
        {
            public int tour_no = 0;                             // 토너먼트 번호 
            public int club_no = 0;                             // 클럽 번호
            public int union_no = 0;                                // 자신의 유니온 번호
            /// <summary>
            /// The only long in the request. It is read with read_long and written with write_long,
            /// and the response carries it back with the same type.
            /// </summary>
            public long target_user_no = 0;                      // 타겟이 될 유저
            public bool is_approve;                             // 토너먼트 승인 여부

            public P_Club_Autho_Buyin_Approve_REQ()
            {
                _pk_type = _e_packet_type.req;

                this.set(Club_Autho_Buyin_Approve_REQ);
            }

            /// <summary>
            /// The read order must stay tour_no, club_no, union_no, target_user_no, is_approve to
            /// match WriteContent below.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_int(ref union_no, buf_, ref idx_) == false) return false;
                // A long is read here, not an int. Swapping it for read_int would leave idx_ short
                // and misalign is_approve.
                if (read_long(ref target_user_no, buf_, ref idx_) == false) return false;
                if (read_bool(ref is_approve, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_int(buffer, union_no) == false) return false;
                if (write_long(buffer, target_user_no) == false) return false;
                if (write_bool(buffer, is_approve) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all five fields, union_no included.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Buyin_Approve_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (union_no != rh_.union_no) return false;
                if (target_user_no != rh_.target_user_no) return false;
                if (is_approve != rh_.is_approve) return false;
                return true;
            }
        }
        /// <summary>
        /// Response to P_Club_Autho_Buyin_Approve_REQ. It puts err_cd first, echoes tour_no,
        /// club_no, target_user_no and is_approve, and adds is_remain_list at the end. union_no is
        /// not carried back.
        /// </summary>
        public class P_Club_Autho_Buyin_Approve_RES : pk_encoder
        {
            public ls._e_err_t err_cd = new ls._e_err_t();            // 리절트 값 : 정상이면 _e_club_err.OK, 에러면 _e_club_err.ERR
            public int tour_no = 0;                             // 토너먼트 번호 
            public int club_no = 0;                             // 클럽 번호
            public long target_user_no = 0;                      // 타겟이 될 유저
            public bool is_approve;                             // 토너먼트 승인 여부
            public bool is_remain_list;                  // true(이제 해당 유저가 처리해야할 리스트는 없다 -> 사라지게 만들자)

            public P_Club_Autho_Buyin_Approve_RES()
            {
                _pk_type = _e_packet_type.res;

                this.set(Club_Autho_Buyin_Approve_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // err_cd is read as an int before any of the echoed request fields.
                if (read_int(ref err_cd, buf_, ref idx_) == false) return false;
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_long(ref target_user_no, buf_, ref idx_) == false) return false;
                if (read_bool(ref is_approve, buf_, ref idx_) == false) return false;
                // is_remain_list is the last field on the wire. A field added later must take the
                // same position in ReadContent, WriteContent and is_same.
                if (read_bool(ref is_remain_list, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (int)err_cd) == false) return false;
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_long(buffer, target_user_no) == false) return false;
                if (write_bool(buffer, is_approve) == false) return false;
                if (write_bool(buffer, is_remain_list) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares err_cd, the echoed fields and is_remain_list, which is every field this
            /// response carries.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Buyin_Approve_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (target_user_no != rh_.target_user_no) return false;
                if (is_approve != rh_.is_approve) return false;
                if (is_remain_list != rh_.is_remain_list) return false;
                return true;
            }
        }
        /// <summary>
        /// Info packet describing a table seat: club, reserved seat, gs_no, tournament, table, game
        /// kind, game name, sb, bb and maximum seat, in that wire order.
        /// </summary>
        public class P_Club_Autho_Buyin_Approve_INFO : pk_encoder
        {
            public int club_no = 0;             // 클럽 번호
            /// <summary>
            /// sbyte limits the value to -128..127. max_seat below uses the same type and the same
            /// sbyte helpers.
            /// </summary>
            public sbyte reserve_seat;                    // 테이블 접속 예약 좌석
            public int gs_no;
            public int tour_no = 0;             // 토너먼트 번호 
            public int table_no;// 테이블 번호
            /// <summary>
            /// Starts at the enum type's default value until ReadContent or the caller sets it.
            /// </summary>
            public _e_si_no si_no_ = new _e_si_no();       // 게임 종류
            public string game_name;                // 게임 이름
            public int sb;
            public int bb;
            public sbyte max_seat;                        // 테이블 최대 인원
            public P_Club_Autho_Buyin_Approve_INFO()
            {
                _pk_type = _e_packet_type.info;

                this.set(Club_Autho_Buyin_Approve_INFO);
                // Starts game_name as an empty string, so WriteContent's write_wstring gets a
                // string even when the sender never assigns one.
                game_name = "";
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_sbyte(ref reserve_seat, buf_, ref idx_) == false) return false;
                if (read_int(ref gs_no, buf_, ref idx_) == false) return false;
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref table_no, buf_, ref idx_) == false) return false;
                // Read as a ushort into the enum, matching the (ushort) cast in WriteContent.
                if (read_ushort(ref si_no_, buf_, ref idx_) == false) return false;
                // The only variable-length field. Where sb, bb and max_seat start depends on the
                // encoded length of game_name, so they cannot be located at fixed offsets.
                if (read_wstring(ref game_name, buf_, ref idx_) == false) return false;
                if (read_int(ref sb, buf_, ref idx_) == false) return false;
                if (read_int(ref bb, buf_, ref idx_) == false) return false;
                if (read_sbyte(ref max_seat, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, club_no) == false) return false;
                if (write_sbyte(buffer, reserve_seat) == false) return false;
                if (write_int(buffer, gs_no) == false) return false;
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, table_no) == false) return false;
                if (write_ushort(buffer, (ushort)si_no_) == false) return false;
                if (write_wstring(buffer, game_name) == false) return false;
                if (write_int(buffer, sb) == false) return false;
                if (write_int(buffer, bb) == false) return false;
                if (write_sbyte(buffer, max_seat) == false) return false;
                return true;
            }

            /// <summary>
            /// C# string != compares contents, so two packets with equal but separately built game
            /// names still count as the same.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Buyin_Approve_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (reserve_seat != rh_.reserve_seat) return false;
                if (gs_no != rh_.gs_no) return false;
                if (tour_no != rh_.tour_no) return false;
                if (table_no != rh_.table_no) return false;
                if (si_no_ != rh_.si_no_) return false;
                if (game_name != rh_.game_name) return false;
                if (sb != rh_.sb) return false;
                if (bb != rh_.bb) return false;
                if (max_seat != rh_.max_seat) return false;
                return true;
            }
        }
        #endregion
        #region 토너먼트 참가 권한 자동 승인 설정
        /// <summary>
        /// 토너먼트 참가 권한 자동 승인 설정 요청
        /// </summary>
        public class P_Club_Autho_Buyin_Edit_REQ : pk_encoder
        {
            public int tour_no = 0;                             // 토너먼트 번호 
            public int club_no = 0;                             // 클럽 번호
            public bool autho_buyin_yn;                              // 자동 승인 옵션 여부

            /// <summary>
            /// Tags the packet as a request and passes Club_Autho_Buyin_Edit_REQ to set.
            /// </summary>
            public P_Club_Autho_Buyin_Edit_REQ()
            {
                _pk_type = _e_packet_type.req;

                this.set(Club_Autho_Buyin_Edit_REQ);
            }

            /// <summary>
            /// Reads two ints and a bool, the same three-field layout used by the register info and
            /// SNG edit request, but under this packet's own constant.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_bool(ref autho_buyin_yn, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_bool(buffer, autho_buyin_yn) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares tour_no, club_no and the auto-approve flag.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Buyin_Edit_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (autho_buyin_yn != rh_.autho_buyin_yn) return false;
                return true;
            }
        }
        /// <summary>
        /// 토너먼트 참가 권한 자동 승인 설정 응답
        /// </summary>
        public class P_Club_Autho_Buyin_Edit_RES : pk_encoder
        {
            public ls._e_err_t err_cd = new ls._e_err_t();            // 리절트 값 : 정상이면 _e_club_err.OK, 에러면 _e_club_err.ERR
            public int tour_no = 0;                             // 토너먼트 번호 
            public int club_no = 0;                             // 클럽 번호
            public bool autho_buyin_yn;                              // 자동 승인 옵션 여부

            /// <summary>
            /// Response counterpart of the edit request, tagged as res and registered under
            /// Club_Autho_Buyin_Edit_RES.
            /// </summary>
            public P_Club_Autho_Buyin_Edit_RES()
            {
                _pk_type = _e_packet_type.res;

                this.set(Club_Autho_Buyin_Edit_RES);
            }

            /// <summary>
            /// err_cd comes first, then the echoed tour_no, club_no and autho_buyin_yn, in the
            /// order WriteContent uses.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) return false;
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_bool(ref autho_buyin_yn, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (int)err_cd) == false) return false;
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_bool(buffer, autho_buyin_yn) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares the error code and all three echoed fields.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Buyin_Edit_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (autho_buyin_yn != rh_.autho_buyin_yn) return false;
                return true;
            }
        }
        /// <summary>
        /// 토너먼트 참가 권한 알림(OFF)
        /// </summary>
        public class P_Club_Autho_Buyin_Edit_INFO : pk_encoder
        {
            public int tour_no = 0;                             // 토너먼트 번호 
            public int club_no = 0;                             // 클럽 번호
            public bool is_on;                                      // ON, OFF 알림 여부

            /// <summary>
            /// Info packet with the same two-int-plus-bool body as the edit request. Its flag is
            /// named is_on and it uses the Club_Autho_Buyin_Edit_INFO constant.
            /// </summary>
            public P_Club_Autho_Buyin_Edit_INFO()
            {
                _pk_type = _e_packet_type.info;

                this.set(Club_Autho_Buyin_Edit_INFO);
            }

            /// <summary>
            /// Reads tour_no, club_no and is_on in that order. The bool must be last to match
            /// WriteContent.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_bool(ref is_on, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_bool(buffer, is_on) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all three fields.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Buyin_Edit_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (is_on != rh_.is_on) return false;
                return true;
            }
        }
        #endregion

        #region SNG 토너먼트 참가 자동 생성/제고 시작 자동 생성 설정
        /// <summary>
        /// Request to turn automatic creation on or off for one tournament in one club. The body is
        /// an int, an int and a bool, the same shape as the buy-in edit request but with a
        /// different packet constant.
        /// </summary>
        public class P_Club_Sng_Auto_Create_Edit_REQ : pk_encoder
        {
            public int tour_no = 0;                             // 토너먼트 번호 (저장시 필요)
            public int club_no = 0;                             // 클럽 번호(저장시 필요)
            public bool auto_create_yn;                              // 자동 생성 옵션 여부

            public P_Club_Sng_Auto_Create_Edit_REQ()
            {
                _pk_type = _e_packet_type.req;

                this.set(Club_Sng_Auto_Create_Edit_REQ);
            }

            /// <summary>
            /// Reads tour_no, club_no and auto_create_yn in the order WriteContent writes them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_bool(ref auto_create_yn, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_bool(buffer, auto_create_yn) == false) return false;
                return true;
            }

            public bool is_same(ref P_Club_Sng_Auto_Create_Edit_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (auto_create_yn != rh_.auto_create_yn) return false;
                return true;
            }
        }

        /// <summary>
        /// Response to the SNG auto-create request. It puts err_cd in front of the three echoed
        /// request fields.
        /// </summary>
        public class P_Club_Sng_Auto_Create_Edit_RES : pk_encoder
        {
            public ls._e_err_t err_cd = new ls._e_err_t();            // 리절트 값 : 정상이면 _e_club_err.OK, 에러면 _e_club_err.ERR
            public int tour_no = 0;                             // 토너먼트 번호 
            public int club_no = 0;                             // 클럽 번호
            public bool auto_create_yn;                              // 자동 생성 옵션 여부

            public P_Club_Sng_Auto_Create_Edit_RES()
            {
                _pk_type = _e_packet_type.res;

                this.set(Club_Sng_Auto_Create_Edit_RES);
            }

            /// <summary>
            /// err_cd is read as an int first, then the same three fields as the request.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) return false;
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_bool(ref auto_create_yn, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (int)err_cd) == false) return false;
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_bool(buffer, auto_create_yn) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares the error code and every echoed field.
            /// </summary>
            public bool is_same(ref P_Club_Sng_Auto_Create_Edit_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (auto_create_yn != rh_.auto_create_yn) return false;
                return true;
            }
        }
        #endregion 

        /// <summary>
        /// 유저 조회 요청 구조체 c -> s 
        /// </summary>
        public class P_Club_Autho_Ask_List_REQ : pk_encoder
        {
            /// <summary>
            /// tour_no and club_no come before the paging fields on the wire.
            /// </summary>
            public int tour_no = 0;             // 토너먼트 번호 
            public int club_no = 0;             // 클럽 번호
            /// <summary>
            /// 해당 테이블에 자리 인덱스 < -1 무시
            /// </summary>
            public int s_idx = 0;
            /// <summary>
            /// 요청한 한 페이지에 보여줄 리스트 개수
            /// </summary>
            public int page_size = 0;



            /// <summary>
            /// Tags the packet as a request and passes Club_Autho_Ask_List_REQ to set.
            /// </summary>
            public P_Club_Autho_Ask_List_REQ()
            {
                _pk_type = _e_packet_type.req;

                set(Club_Autho_Ask_List_REQ);
            }

            /// <summary>
            /// Reads four ints: tour_no, club_no, s_idx, page_size. The response echoes all four
            /// and then adds total_cnt and the user list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_int(ref s_idx, buf_, ref idx_) == false) return false;
                if (read_int(ref page_size, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_int(buffer, s_idx) == false) return false;
                if (write_int(buffer, page_size) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares all four request fields.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Ask_List_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                return true;
            }
        }
        /// <summary>
        /// 유저 조회 결과 구조체 s -> c
        /// </summary>
        public class P_Club_Autho_Ask_List_RES : pk_encoder
        {
            /// <summary>
            /// 처리결과 OK, ERROR
            /// </summary>
            public ls._e_err_t err_cd = new ls._e_err_t();

            /// <summary>
            /// Echoed from the request so the receiver can tell which tournament and club the page
            /// belongs to.
            /// </summary>
            public int tour_no = 0;             // 토너먼트 번호 
            public int club_no = 0;             // 클럽 번호

            /// <summary>
            /// 선택한 대기방 번호
            /// </summary>
            public int s_idx = 0;
            /// <summary>
            /// 요청한 한 페이지에 보여줄 리스트 개수
            /// </summary>
            public int page_size = 0;
            /// <summary>
            /// 전체 유저 리스트 개수
            /// </summary>
            public int total_cnt = 0;
            /// <summary>
            /// 리스트
            /// </summary>
            public List<lcs_base.P_Other_User_Data> list = new List<lcs_base.P_Other_User_Data>();



            /// <summary>
            /// Tags the packet as a response and passes Club_Autho_Ask_List_RES to set. It then
            /// assigns another fresh empty list, so every new instance starts with an empty,
            /// non-null list.
            /// </summary>
            public P_Club_Autho_Ask_List_RES()
            {
                _pk_type = _e_packet_type.res;

                set(Club_Autho_Ask_List_RES);

                list = new List<lcs_base.P_Other_User_Data>();
            }

            /// <summary>
            /// Reads err_cd and the five ints before the list. The list must come last because its
            /// length is only known while read_list runs.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (read_int(ref err_cd, buf_, ref idx_) == false) return false;
                if (read_int(ref tour_no, buf_, ref idx_) == false) return false;
                if (read_int(ref club_no, buf_, ref idx_) == false) return false;
                if (read_int(ref s_idx, buf_, ref idx_) == false) return false;
                if (read_int(ref page_size, buf_, ref idx_) == false) return false;
                if (read_int(ref total_cnt, buf_, ref idx_) == false) return false;
                // Fills list with lcs_base.P_Other_User_Data entries. Each entry's own layout is
                // handled by that type, not by this method.
                if (read_list(ref list, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_int(buffer, (int)err_cd) == false) return false;
                if (write_int(buffer, tour_no) == false) return false;
                if (write_int(buffer, club_no) == false) return false;
                if (write_int(buffer, s_idx) == false) return false;
                if (write_int(buffer, page_size) == false) return false;
                if (write_int(buffer, total_cnt) == false) return false;
                if (write_list(buffer, list) == false) return false;
                return true;
            }

            /// <summary>
            /// Compares err_cd and the five ints. Differences inside list are not detected.
            /// </summary>
            public bool is_same(ref P_Club_Autho_Ask_List_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (tour_no != rh_.tour_no) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (total_cnt != rh_.total_cnt) return false;
                return true;
            }
        }
        /// <summary>
        /// TAAS -> client
        /// 권한 리스트 아이콘 갱신 알림
        /// </summary>
        public class P_Club_Autho_List_Update_Icon_CMD : pk_encoder
        {
            /// <summary>
            /// The packet's only field. A one-byte body is read and written even though the command
            /// carries no other data.
            /// </summary>
            public byte nothing = 0;

            /// <summary>
            /// Tags the packet as a command (cmd), unlike the request, response and info packets in
            /// this file, and passes Club_Autho_List_Update_Icon_CMD to set.
            /// </summary>
            public P_Club_Autho_List_Update_Icon_CMD()
            {
                _pk_type = _e_packet_type.cmd;
                set(Club_Autho_List_Update_Icon_CMD);
            }
            /// <summary>
            /// Consumes the single byte, then applies the usual check that idx_ has not passed the
            /// end of buf_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {

                if (read_byte(ref nothing, buf_, ref idx_) == false) return false;
                if (buf_.Length >= idx_) return true;
                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (write_byte(buffer, nothing) == false) return false;
                return true;
            }

            /// <summary>
            /// Equality comes down to the one byte field.
            /// </summary>
            public bool is_same(ref P_Club_Autho_List_Update_Icon_CMD rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (nothing != rh_.nothing) return false;
                return true;
            }
        }
        /// <summary>
        /// client -> TAAS
        /// 권한 리스트 아이콘 갱신 요청
        /// </summary>
        public partial class P_Club_Autho_List_Update_Icon_REQ : pk_encoder
        {
            /// <summary>
            /// Numbers of the tournament and club whose permission list icon is to be refreshed.
            /// </summary>
            public int tour_no = 0;             // 토너먼트 번호 
            public int club_no = 0;             // 클럽 번호
            /// <summary>
            /// Tags the packet as a request and passes Club_Autho_List_Update_Icon_REQ to set.
            /// tour_no and club_no stay 0 until the caller assigns them.
            /// </summary>
            public P_Club_Autho_List_Update_Icon_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Club_Autho_List_Update_Icon_REQ);

            }
        }
    }
}
