/*
 * Defines request and response packets, nested in lcs_sys and deriving from hs_network.pk_encoder,
 * for profile note and label edits, coupon rewards, T-dollar history and redemption, and ticket
 * and live-ticket usage history. Each constructor shown marks its packet as req or res and binds
 * it to a packet id from lcs_sys through set(). WriteContent appends fields to an ArrayList in a
 * fixed order, and ReadContent consumes them from a byte array in that same order, moving a shared
 * ref index forward as it goes. Any failing field stops the whole read or write with false. The
 * is_same methods compare scalar fields one by one and leave list fields out.
 */
using System.Collections.Generic;
using System.Collections;

namespace RALVEREL
{
    public partial class lcs_sys
    {
        /////////////////////////////////////////
        public partial class P_Profile_Game_Player_Label_Edit_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Decodes in the order err_cd, gc_key, opponent_user_no, label_num, which is exactly
            /// the order WriteContent below emits. Reordering either method alone shifts every
            /// later field on the wire.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // A failed read returns false at once, so the fields after it are not touched and
                // keep the values they had before the call.
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_long(ref gc_key, buf_, ref idx_)) return false;
                if (!read_long(ref opponent_user_no, buf_, ref idx_)) return false;
                if (!read_byte(ref label_num, buf_, ref idx_)) return false;
                // Final guard: the result is true only if the cursor has not moved past the end of
                // the buffer. For example, with a 21-byte buffer an idx_ of 21 passes and 22
                // fails. Unread trailing bytes do not count as an error.
                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // err_cd goes out as its int value, which ReadContent takes back with read_int.
                // Changing the enum's numeric values therefore changes the bytes sent.
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_long(buffer, gc_key)) return false;
                if (!write_long(buffer, opponent_user_no)) return false;
                if (!write_byte(buffer, label_num)) return false;
                return true;
            }

            /// [의해]  :   동일 여부  
            public bool is_same(ref P_Profile_Game_Player_Label_Edit_RES rh_, bool eable_list_ = false)
            {
                // A null counterpart is never treated as equal.
                if (rh_ == null) return false;

                // The four wire fields are compared in wire order, and the first mismatch returns
                // false.
                if (err_cd != rh_.err_cd) return false;
                if (gc_key != rh_.gc_key) return false;
                if (opponent_user_no != rh_.opponent_user_no) return false;
                if (label_num != rh_.label_num) return false;

                return true;
            }
        }

        /////////////////////////////////////////
        public class P_Profile_Game_Player_Note_Edit_REQ : hs_network.pk_encoder
        {
            public long gc_key_relay;
            public long opponent_user_no;
            /// <summary>
            /// note is carried with read_wstring/write_wstring, while coupon_code and email below
            /// use the plain string routines. Sender and receiver must use the same variant for the
            /// same field.
            /// </summary>
            public string note;

            public P_Profile_Game_Player_Note_Edit_REQ()
            {
                // Marks this object as a request. The set() call that follows ties it to the
                // Profile_Game_Player_Note_Edit_REQ id in lcs_sys.
                base._pk_type = hs_network._e_packet_type.req;
                set(lcs_sys.Profile_Game_Player_Note_Edit_REQ);
                // note starts as an empty string rather than null, so a request sent without
                // setting it carries an empty note.
                note = "";
            }

            /// <summary>
            /// Reads gc_key_relay, opponent_user_no and then note. This mirrors WriteContent, and
            /// both must change together.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref gc_key_relay, buf_, ref idx_)) return false;
                if (!read_long(ref opponent_user_no, buf_, ref idx_)) return false;
                if (!read_wstring(ref note, buf_, ref idx_)) return false;
                // Passes as long as idx_ ends at or before buf_.Length, as in every ReadContent
                // here.
                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // The two longs come first and the variable-length note comes last.
                if (!write_long(buffer, gc_key_relay)) return false;
                if (!write_long(buffer, opponent_user_no)) return false;
                if (!write_wstring(buffer, note)) return false;
                return true;
            }

            /// [의해]  :   동일 여부  
            public bool is_same(ref P_Profile_Game_Player_Note_Edit_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;

                if (gc_key_relay != rh_.gc_key_relay) return false;
                if (opponent_user_no != rh_.opponent_user_no) return false;
                // In C#, != on strings compares by value, so two notes with equal text match even
                // when they are different string instances.
                if (note != rh_.note) return false;

                return true;
            }
        }

        /////////////////////////////////////////
        public class P_Profile_Game_Player_Note_Edit_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;              // 에러코드
            public long gc_key_relay;
            public long opponent_user_no;
            public bool exist_note_yn;

            public P_Profile_Game_Player_Note_Edit_RES()
            {
                // Marks this object as a response. The id set next must pair with
                // Profile_Game_Player_Note_Edit_REQ on the other side.
                base._pk_type = hs_network._e_packet_type.res;
                set(lcs_sys.Profile_Game_Player_Note_Edit_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The error code comes first in the response, at the same position where
                // WriteContent writes it.
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_long(ref gc_key_relay, buf_, ref idx_)) return false;
                if (!read_long(ref opponent_user_no, buf_, ref idx_)) return false;
                // exist_note_yn is the last field, so the buffer-length check right after it
                // covers the whole packet.
                if (!read_bool(ref exist_note_yn, buf_, ref idx_)) return false;
                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // The enum is cast to int for the wire, which matches read_int in ReadContent.
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_long(buffer, gc_key_relay)) return false;
                if (!write_long(buffer, opponent_user_no)) return false;
                if (!write_bool(buffer, exist_note_yn)) return false;
                return true;
            }

            /// [의해]  :   동일 여부  
            public bool is_same(ref P_Profile_Game_Player_Note_Edit_RES rh_, bool eable_list_ = false)
            {
                // The comparison covers all four fields that are sent on the wire.
                if (rh_ == null) return false;

                if (err_cd != rh_.err_cd) return false;
                if (gc_key_relay != rh_.gc_key_relay) return false;
                if (opponent_user_no != rh_.opponent_user_no) return false;
                if (exist_note_yn != rh_.exist_note_yn) return false;

                return true;
            }
        }

        // 쿠폰 보상
        public class P_ME_Coupon_Reward_REQ : hs_network.pk_encoder
        {
            public string coupon_code;
            public P_ME_Coupon_Reward_REQ()
            {
                base._pk_type = hs_network._e_packet_type.req;
                set(lcs_sys.ME_Coupon_Reward_REQ);
                // coupon_code starts as an empty string, so a fresh request writes an empty code
                // rather than passing null to write_string.
                coupon_code = "";
            }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The coupon code is the only field in this packet, so it is read with the plain
                // string routine and then the length is checked.
                if (!read_string(ref coupon_code, buf_, ref idx_)) return false;
                return buf_.Length >= idx_ ? true : false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                // The layout is a single string, matching ReadContent above.
                if (!write_string(buffer, coupon_code)) return false;
                return true;
            }
            public bool is_same(ref P_ME_Coupon_Reward_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_) return false;

                // Two requests are the same exactly when their coupon codes match by value.
                if (coupon_code != rh_.coupon_code) return false;

                return true;
            }
        }
        // 쿠폰 보상
        public class P_ME_Coupon_Reward_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;              // 에러코드
            public string coupon_code;
            /// <summary>
            /// List of reward entries that travels after coupon_code. Its element type is
            /// lcs.P_Coupon_Reward.
            /// </summary>
            public List<lcs.P_Coupon_Reward> reward_list;

            public P_ME_Coupon_Reward_RES()
            {
                base._pk_type = hs_network._e_packet_type.res;
                set(lcs_sys.ME_Coupon_Reward_RES);

                coupon_code = "";
                // Both reference fields are created in the constructor, so a response with no
                // rewards still has a non-null list to hand to write_list.
                reward_list = new List<lcs.P_Coupon_Reward>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Layout: err_cd as an int, then coupon_code, then reward_list. WriteContent uses
                // the same order.
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;

                // coupon_code sits between the fixed-size error code and the list, and must stay
                // in that position on both sides.
                if (!read_string(ref coupon_code, buf_, ref idx_)) return false;

                //------------------------------------------------------------------------------------------
                if (!read_list(ref reward_list, buf_, ref idx_)) return false;

                // The list is the last field, so this check confirms the decode did not run past
                // the buffer.
                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;

                // The string is written before the list, mirroring ReadContent.
                if (!write_string(buffer, coupon_code)) return false;

                //------------------------------------------------------------------------------------------
                if (!write_list(buffer, reward_list)) return false;

                return true;
            }

            /// [의해]  :   동일 여부
            public bool is_same(ref P_ME_Coupon_Reward_RES rh_, bool eable_list_ = false)
            {
                // Only err_cd and coupon_code are compared, so two responses that differ only in
                // reward_list are reported as the same.
                if (null == rh_) return false;

                if (err_cd != rh_.err_cd) return false;
                if (coupon_code != rh_.coupon_code) return false;

                return true;
            }
        }

        /// <summary>
        /// Paged query for T-dollar history. view_uid, the filter byte, s_idx, page_size and
        /// db_start_idx are the same fields, in the same order, that P_ME_TDollar_History_RES
        /// carries after its error code.
        /// </summary>
        public class P_ME_TDollar_History_REQ : hs_network.pk_encoder
        {
            public int view_uid;
            public _e_filter_tdollar_history ft_history_ty; // 요청 타입
            public int s_idx;
            public int page_size;
            public long db_start_idx;

            /// <summary>
            /// No reference fields are set up here; all of the fields are value types that start at
            /// zero or the enum default.
            /// </summary>
            public P_ME_TDollar_History_REQ()
            {
                base._pk_type = hs_network._e_packet_type.req;
                set(lcs_sys.ME_TDollar_History_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;

                // The filter travels as a single byte. WriteContent casts it with (byte), which
                // keeps only the low 8 bits, so its values must fit in 0..255 to survive the round
                // trip.
                if (!read_byte(ref ft_history_ty, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                // db_start_idx is the only 64-bit field in this request and is read last.
                if (!read_long(ref db_start_idx, buf_, ref idx_)) return false;

                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The write order view_uid, filter, s_idx, page_size, db_start_idx must match
                // ReadContent exactly.
                if (!write_int(buffer, view_uid)) return false;

                if (!write_byte(buffer, (byte)ft_history_ty)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_long(buffer, db_start_idx)) return false;

                return true;
            }

            public bool is_same(ref P_ME_TDollar_History_REQ rh_, bool eable_list_ = false)
            {
                // Every one of the five fields has to match for the requests to be the same.
                if (null == rh_) return false;

                if (view_uid != rh_.view_uid) return false;

                if (ft_history_ty != rh_.ft_history_ty) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (db_start_idx != rh_.db_start_idx) return false;

                return true;
            }
        }

        /// <summary>
        /// Response to P_ME_TDollar_History_REQ. It repeats the query fields and adds total_cnt,
        /// verified_of_kyc and the page of history entries in datas.
        /// </summary>
        public class P_ME_TDollar_History_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;              // 에러코드

            public int view_uid;
            public _e_filter_tdollar_history ft_history_ty;
            public int s_idx;
            public int page_size;
            public long db_start_idx;
            public int total_cnt;
            public bool verified_of_kyc;

            public List<lcs.P_TDollar_History> datas;

            public P_ME_TDollar_History_RES()
            {
                base._pk_type = hs_network._e_packet_type.res;
                set(lcs_sys.ME_TDollar_History_RES);

                // datas is created up front so that a response with no entries still has a list to
                // write.
                datas = new List<lcs.P_TDollar_History>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The error code comes first, ahead of the query fields, just as in WriteContent.
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;

                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                // The filter is read as one byte, which matches the (byte) cast in WriteContent.
                if (!read_byte(ref ft_history_ty, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_long(ref db_start_idx, buf_, ref idx_)) return false;
                // total_cnt and verified_of_kyc come after the query fields and before the list.
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;
                if (!read_bool(ref verified_of_kyc, buf_, ref idx_)) return false;
                // The variable-length list is decoded last, so the length check below covers it as
                // well.
                if (!read_list(ref datas, buf_, ref idx_)) return false;

                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // Write order: err_cd, view_uid, filter byte, s_idx, page_size, db_start_idx,
                // total_cnt, verified_of_kyc, then datas.
                if (!write_int(buffer, (int)err_cd)) return false;

                if (!write_int(buffer, view_uid)) return false;

                if (!write_byte(buffer, (byte)ft_history_ty)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_long(buffer, db_start_idx)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                if (!write_bool(buffer, verified_of_kyc)) return false;

                // The list is appended last, mirroring read_list in ReadContent.
                if (!write_list(buffer, datas)) return false;

                return true;
            }

            /// [의해]  :   동일 여부  
            public bool is_same(ref P_ME_TDollar_History_RES rh_, bool eable_list_ = false)
            {
                // Compares the error code and all scalar fields. datas is not compared, so
                // responses with different entry lists can still be reported as the same.
                if (null == rh_) return false;

                if (err_cd != rh_.err_cd) return false;

                if (view_uid != rh_.view_uid) return false;
                if (ft_history_ty != rh_.ft_history_ty) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (db_start_idx != rh_.db_start_idx) return false;
                if (total_cnt != rh_.total_cnt) return false;
                if (verified_of_kyc != rh_.verified_of_kyc) return false;

                return true;
            }
        }

        public class P_ME_TDollar_Redeem_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// The single field of the request, sent as one long.
            /// </summary>
            public long tdollar_amount;

            public P_ME_TDollar_Redeem_REQ()
            {
                base._pk_type = hs_network._e_packet_type.req;
                set(lcs_sys.ME_TDollar_Redeem_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // A lone long, followed by the standard guard that the index did not pass the
                // buffer end.
                if (!read_long(ref tdollar_amount, buf_, ref idx_)) return false;
                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_long(buffer, tdollar_amount)) return false;
                return true;
            }

            public bool is_same(ref P_ME_TDollar_Redeem_REQ rh_, bool eable_list_ = false)
            {
                // The requests are the same exactly when their amounts are equal.
                if (rh_ == null) return false;

                if (tdollar_amount != rh_.tdollar_amount) return false;

                return true;
            }
        }
        public class P_ME_TDollar_Redeem_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;              // 에러코드
            public long tdollar_amount;             // 테라달러 교환 수량
            public long tdollar;                    // 교환 후 보유 테라달러
            public string email;                    // 테라달러 교환 이메일

            public P_ME_TDollar_Redeem_RES()
            {
                base._pk_type = hs_network._e_packet_type.res;
                set(lcs_sys.ME_TDollar_Redeem_RES);

                // email starts as an empty string, so a response built without it carries an empty
                // value rather than null.
                email = "";
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Order: err_cd, tdollar_amount, tdollar, email. The string comes last, after the
                // fixed-size fields.
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;
                if (!read_long(ref tdollar_amount, buf_, ref idx_)) return false;
                if (!read_long(ref tdollar, buf_, ref idx_)) return false;
                // email uses the plain string routine, not the wide one used for note above.
                if (!read_string(ref email, buf_, ref idx_)) return false;

                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // Mirrors ReadContent field for field, with the error code cast to int.
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_long(buffer, tdollar_amount)) return false;
                if (!write_long(buffer, tdollar)) return false;
                if (!write_string(buffer, email)) return false;

                return true;
            }

            /// [의해]  :   동일 여부  
            public bool is_same(ref P_ME_TDollar_Redeem_RES rh_, bool eable_list_ = false)
            {
                // Compares all four fields, including email by string value.
                if (null == rh_) return false;

                if (err_cd != rh_.err_cd) return false;
                if (tdollar_amount != rh_.tdollar_amount) return false;
                if (tdollar != rh_.tdollar) return false;
                if (email != rh_.email) return false;

                return true;
            }
        }

        // 이용권 사용 내역
        public class P_ME_Ticket_History_REQ : hs_network.pk_encoder
        {
            public int view_uid;                            // 확인할 유저 unique_no
            public int ticket_no;                           // 이용권
            public _e_filter_ticket_history ft_history_ty;  // 요청 타입
            public int s_idx;
            public int page_size;
            public long db_start_idx;
            public bool is_request_ticket_list;             // true : 응답 P_ME_Ticket_History_RES에 ticket_list에 유저가 가진 모든 이용권 목록을 주세요.

            public P_ME_Ticket_History_REQ()
            {
                base._pk_type = hs_network._e_packet_type.req;
                set(lcs_sys.ME_Ticket_History_REQ);
            }

            /// <summary>
            /// The layout leads with view_uid and ticket_no, then the paging block shared with the
            /// T-dollar request, and ends with the is_request_ticket_list flag.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref ticket_no, buf_, ref idx_)) return false;

                // The ticket filter is one byte on the wire, written with a (byte) cast, so its
                // values must fit in 0..255.
                if (!read_byte(ref ft_history_ty, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_long(ref db_start_idx, buf_, ref idx_)) return false;

                // The flag is the final field, so the length check runs right after it.
                if (!read_bool(ref is_request_ticket_list, buf_, ref idx_)) return false;

                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The write order must stay identical to ReadContent: two ints, filter byte, two
                // ints, long, bool.
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, ticket_no)) return false;

                if (!write_byte(buffer, (byte)ft_history_ty)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_long(buffer, db_start_idx)) return false;

                if (!write_bool(buffer, is_request_ticket_list)) return false;

                return true;
            }

            public bool is_same(ref P_ME_Ticket_History_REQ rh_, bool eable_list_ = false)
            {
                // All seven fields take part in the comparison.
                if (null == rh_) return false;

                if (view_uid != rh_.view_uid) return false;
                if (ticket_no != rh_.ticket_no) return false;

                if (ft_history_ty != rh_.ft_history_ty) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (db_start_idx != rh_.db_start_idx) return false;

                if (is_request_ticket_list != rh_.is_request_ticket_list) return false;

                return true;
            }
        }

        // 이용권 사용 내역
        public class P_ME_Ticket_History_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;              // 에러코드

            public int view_uid;                    // 조회된 유저 unique_no
            public int ticket_no;                   // 조회된 게임 이용권
            public _e_filter_ticket_history ft_history_ty;

            public int s_idx;
            public int page_size;
            public long db_start_idx;
            public bool is_request_ticket_list;    // true : 응답 P_ME_Ticket_History_RES에 ticket_list에 유저가 가진 모든 이용권 목록을 주세요.
            /// <summary>
            /// Count of history rows that is sent alongside the page in datas. It is read after the
            /// flag and before the lists.
            /// </summary>
            public int total_cnt;

            public List<lcs.P_Ticket> ticket_list; // 유저가 사용할 수 있는 모든 이용권의 종류와 이용 가능한 시간
            public List<lcs.P_Ticket_History> datas;             // 이력 데이터

            public P_ME_Ticket_History_RES()
            {
                base._pk_type = hs_network._e_packet_type.res;
                set(lcs_sys.ME_Ticket_History_RES);

                // Both lists are created so that a response can be written with either or both
                // left empty.
                ticket_list = new List<lcs.P_Ticket>();
                datas = new List<lcs.P_Ticket_History>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // err_cd comes first, then the same seven query fields as the request, then
                // total_cnt.
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;

                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref ticket_no, buf_, ref idx_)) return false;

                if (!read_byte(ref ft_history_ty, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_long(ref db_start_idx, buf_, ref idx_)) return false;
                if (!read_bool(ref is_request_ticket_list, buf_, ref idx_)) return false;
                // total_cnt is the last fixed-size field before the two lists.
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;

                // ticket_list is decoded before datas. WriteContent emits them in the same order,
                // and swapping them on only one side would misread both lists.
                if (!read_list(ref ticket_list, buf_, ref idx_)) return false;
                if (!read_list(ref datas, buf_, ref idx_)) return false;

                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The error code is written as an int, matching read_int on the receiving side.
                if (!write_int(buffer, (int)err_cd)) return false;

                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, ticket_no)) return false;

                // The byte cast keeps only the low 8 bits of the filter, matching read_byte in
                // ReadContent.
                if (!write_byte(buffer, (byte)ft_history_ty)) return false;

                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_long(buffer, db_start_idx)) return false;
                if (!write_bool(buffer, is_request_ticket_list)) return false;
                if (!write_int(buffer, total_cnt)) return false;

                // The lists come last, ticket_list first and then datas, the same as in
                // ReadContent.
                if (!write_list(buffer, ticket_list)) return false;
                if (!write_list(buffer, datas)) return false;

                return true;
            }

            /// [의해]  :   동일 여부  
            public bool is_same(ref P_ME_Ticket_History_RES rh_, bool eable_list_ = false)
            {
                // Compares err_cd and every scalar field. ticket_list and datas are not compared.
                if (null == rh_) return false;

                if (err_cd != rh_.err_cd) return false;

                if (view_uid != rh_.view_uid) return false;
                if (ticket_no != rh_.ticket_no) return false;

                if (ft_history_ty != rh_.ft_history_ty) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (db_start_idx != rh_.db_start_idx) return false;
                if (is_request_ticket_list != rh_.is_request_ticket_list) return false;
                if (total_cnt != rh_.total_cnt) return false;

                return true;
            }
        }

        //-----------------------------------------------------------------------------
        // 실시간 라이브 이용권 사용 내역
        public class P_ME_Live_Ticket_History_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Same layout as P_ME_Ticket_History_REQ, but with live_ticket_no and the live-ticket
            /// filter type in place of the ticket ones.
            /// </summary>
            public int view_uid;                            // 확인할 유저 unique_no
            public int live_ticket_no;                      // 이용권
            public _e_filter_live_ticket_history ft_history_ty;   // 요청 타입
            public int s_idx;
            public int page_size;
            public long db_start_idx;
            public bool is_request_ticket_list;             // true : 응답 P_ME_Live_Ticket_History_RES에 ticket_list에 유저가 가진 모든 이용권 목록을 주세요.

            public P_ME_Live_Ticket_History_REQ()
            {
                base._pk_type = hs_network._e_packet_type.req;
                set(lcs_sys.ME_Live_Ticket_History_REQ);
            }

            /// <summary>
            /// Reads view_uid, live_ticket_no, the filter byte, s_idx, page_size, db_start_idx,
            /// then is_request_ticket_list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref live_ticket_no, buf_, ref idx_)) return false;

                // The live filter is carried as one byte, so its values must fit in 0..255.
                if (!read_byte(ref ft_history_ty, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_long(ref db_start_idx, buf_, ref idx_)) return false;

                if (!read_bool(ref is_request_ticket_list, buf_, ref idx_)) return false;

                return buf_.Length >= idx_ ? true : false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The write order must match ReadContent above exactly.
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, live_ticket_no)) return false;

                if (!write_byte(buffer, (byte)ft_history_ty)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_long(buffer, db_start_idx)) return false;

                if (!write_bool(buffer, is_request_ticket_list)) return false;

                return true;
            }

            public bool is_same(ref P_ME_Live_Ticket_History_REQ rh_, bool eable_list_ = false)
            {
                // All seven request fields must match for the requests to be the same.
                if (null == rh_) return false;

                if (view_uid != rh_.view_uid) return false;
                if (live_ticket_no != rh_.live_ticket_no) return false;

                if (ft_history_ty != rh_.ft_history_ty) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (db_start_idx != rh_.db_start_idx) return false;

                if (is_request_ticket_list != rh_.is_request_ticket_list) return false;

                return true;
            }
        }

        // 실시간 라이브 이용권 사용 내역
        public partial class P_ME_Live_Ticket_History_RES : hs_network.pk_encoder
        {
            public ls._e_err_t err_cd;              // 에러코드

            public int view_uid;                    // 조회된 유저 unique_no
            public int live_ticket_no;                     // 조회된 게임 이용권
            public _e_filter_live_ticket_history ft_history_ty;

            public int s_idx;
            public int page_size;
            public long db_start_idx;
            public bool is_request_ticket_list;    // true : 응답 P_ME_Live_Ticket_History_RES에 ticket_list에 유저가 가진 모든 이용권 목록을 주세요.
            public int total_cnt;

            public List<lcs.P_Live_Ticket> ticket_list; // 유저가 사용할 수 있는 모든 이용권의 종류와 이용 가능한 시간
            public List<lcs.P_Live_Ticket_History> datas;             // 이력 데이터

            /// <summary>
            /// Both lists start empty rather than null, ready for read_list to fill.
            /// </summary>
            public P_ME_Live_Ticket_History_RES()
            {
                base._pk_type = hs_network._e_packet_type.res;
                set(lcs_sys.ME_Live_Ticket_History_RES);

                ticket_list = new List<lcs.P_Live_Ticket>();
                datas = new List<lcs.P_Live_Ticket_History>();
            }

            /// <summary>
            /// Reads the live-ticket response in the same shape as P_ME_Ticket_History_RES: err_cd,
            /// the query fields, total_cnt, then ticket_list and datas.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_)) return false;

                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref live_ticket_no, buf_, ref idx_)) return false;

                if (!read_byte(ref ft_history_ty, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_long(ref db_start_idx, buf_, ref idx_)) return false;
                if (!read_bool(ref is_request_ticket_list, buf_, ref idx_)) return false;
                // total_cnt comes right before the two lists, as in the non-live ticket response.
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;

                if (!read_list(ref ticket_list, buf_, ref idx_)) return false;
                // datas is the last field. The guard below then checks that idx_ has not passed
                // buf_.Length.
                if (!read_list(ref datas, buf_, ref idx_)) return false;

                return buf_.Length >= idx_ ? true : false;
            }
        }
    }
}
