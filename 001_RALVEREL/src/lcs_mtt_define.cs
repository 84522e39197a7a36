/*
 * Defines the wire packets for live tour list views (start response, page update, end, detail
 * request and response), a live tour redeem pre-check request and response, an MTT tour bust-out
 * message and satellite upcoming-list views (start request and response, page update, end
 * request). Every class derives from hs_network.pk_encoder. Its constructor sets _pk_type to req,
 * res or none and passes the matching lcs_mtt constant to base.set. ReadContent and WriteContent
 * are mirror-image chains of typed base-class read and write calls, so the order of those calls is
 * the wire layout. ReadContent moves a shared idx_ cursor through a byte array, WriteContent
 * appends to an ArrayList, and is_same compares two instances field by field.
 */
using System.Collections.Generic;

namespace RALVEREL
{
    public partial class lcs_mtt
    {
        public partial class P_Live_Tour_List_Start_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Decodes the fields in exactly the order WriteContent emits them, each read advancing
            /// idx_ past what it consumed. The first failed read returns false at once. Because
            /// each field is passed as an out target, fields after the failing one keep the values
            /// they held before the call. The two lists come last: ft_brand_list through the
            /// generic list reader and register_tour_list through the int-array reader.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // err_cd is read with the int reader and written below with an (int) cast, so the
                // enum takes an int-width slot on the wire on both sides.
                if (false == read_int(out err_cd, buf_, ref idx_))
                    return false;
                if (false == read_int(out view_uid, buf_, ref idx_))
                    return false;
                if (false == read_int(out s_idx, buf_, ref idx_))
                    return false;
                if (false == read_int(out page_size, buf_, ref idx_))
                    return false;
                if (false == read_string(out brand_2, buf_, ref idx_))
                    return false;
                // These four bools sit back to back on the wire. Swapping two of them here without
                // the same swap in WriteContent would not make a read fail; it would exchange
                // their values.
                if (false == read_bool(out is_reg_view_list, buf_, ref idx_))
					return false;
				if (false == read_bool(out is_req_filter_brand_list, buf_, ref idx_))
					return false;
                if (false == read_bool(out is_req_register_tour_list, buf_, ref idx_))
                    return false;
                if (false == read_bool(out only_register_tour, buf_, ref idx_))
                    return false;
                if (false == read_list(out ft_brand_list, buf_, ref idx_))
                    return false;
                if (false == read_ints(out register_tour_list, buf_, ref idx_))
                    return false;

                // Final bound check: the read succeeds while idx_ is at or before the end of the
                // buffer. With a 40-byte buffer, idx_ ending at 40 returns true, while 41 returns
                // false. Extra bytes after the last field are allowed.
                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            /// <summary>
            /// Appends each field in the order ReadContent expects and returns false at the first
            /// write that fails. Nothing already appended is undone here.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, (int)err_cd))
                    return false;
                if (false == write_int(buffer, view_uid))
                    return false;
                if (false == write_int(buffer, s_idx))
                    return false;
                if (false == write_int(buffer, page_size))
                    return false;
                if (false == write_string(buffer, brand_2))
                    return false;
                if (false == write_bool(buffer, is_reg_view_list))
					return false;
				if (false == write_bool(buffer, is_req_filter_brand_list))
					return false;
                if (false == write_bool(buffer, is_req_register_tour_list))
                    return false;
                if (false == write_bool(buffer, only_register_tour))
                    return false;
                if (false == write_list(buffer, ft_brand_list))
                    return false;
                if (false == write_ints(buffer, register_tour_list))
                    return false;
                return true;
            }

            /// <summary>
            /// Returns false for a null rh_. Otherwise it compares each scalar field with != and
            /// returns false at the first difference; strings compare by content under C# string
            /// equality. ft_brand_list and register_tour_list take no part in the result, so two
            /// packets that differ only in list contents count as the same.
            /// </summary>
            public bool is_same(ref P_Live_Tour_List_Start_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (err_cd != rh_.err_cd)
                    return false;
                if (view_uid != rh_.view_uid)
                    return false;
                if (s_idx != rh_.s_idx)
                    return false;
                if (page_size != rh_.page_size)
                    return false;
                if (brand_2 != rh_.brand_2)
                    return false;
                if (is_reg_view_list != rh_.is_reg_view_list)
					return false;
				if (is_req_filter_brand_list != rh_.is_req_filter_brand_list)
					return false;
                if (is_req_register_tour_list != rh_.is_req_register_tour_list)
                    return false;
                if (only_register_tour != rh_.only_register_tour)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Carries one page of a live tour list view. It echoes view_uid, s_idx, page_size,
        /// brand_2, is_reg_view_list and only_register_tour, then adds total_cnt and the datas
        /// page. Its layout has no filter-brand or register-tour fields, so its bytes cannot be
        /// decoded by the Start response above.
        /// </summary>
        public class P_Live_Tour_List_Update_INFO : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd; ///< 성공여부
            public int view_uid; ///< View Unique ID (요청을 보낼 때 할당해준 고유 ID로, 응답 시 같은 ID가 반환됨)
            public int s_idx; ///< 시작 rank
            public int page_size; ///< 페이지 사이즈
            public string brand_2; ///< 브랜드
            public bool is_reg_view_list; ///< 라이브보기 리스트 요청 여부
            
            // INPUT
            public bool only_register_tour; ///< 과거 메일에서 온 등록한 토너리 리스트로 보기 (등록 마감 토너리도 보인다.)

            // OUTPUT
            public int total_cnt; ///< 전체 개수
            /// <summary>
            /// datas holds at most one page, while total_cnt counts the whole list. For example,
            /// total_cnt 35 with page_size 10 spans four pages, the last holding five items.
            /// </summary>
            public List<lcs.P_Live_Tour_Item> datas; ///< 토너리 리스트
            // INPUT/OUTPUT

            public P_Live_Tour_List_Update_INFO() : base()
            {
                // none types the packet as neither request nor response. This matches the other
                // INFO classes, while the REQ and RES classes use req and res.
                _pk_type = hs_network._e_packet_type.none;

                base.set(RALVEREL.lcs_mtt.Live_Tour_List_Update_INFO);
                // brand_2 starts as empty text and datas as an empty list, so a freshly built
                // instance has a value in each reference field before WriteContent or is_same uses
                // it. ReadContent replaces both with the decoded values.
                brand_2 = "";
                
                datas = new List<lcs.P_Live_Tour_Item>();
            }

            /// <summary>
            /// Reads the seven echoed fields, then total_cnt, then datas. total_cnt precedes the
            /// list body on the wire, and the same bound check as the other packets closes the
            /// read.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(out err_cd, buf_, ref idx_))
                    return false;
                if (false == read_int(out view_uid, buf_, ref idx_))
                    return false;
                if (false == read_int(out s_idx, buf_, ref idx_))
                    return false;
                if (false == read_int(out page_size, buf_, ref idx_))
                    return false;
                if (false == read_string(out brand_2, buf_, ref idx_))
                    return false;
                if (false == read_bool(out is_reg_view_list, buf_, ref idx_))
                    return false;
                if (false == read_bool(out only_register_tour, buf_, ref idx_))
                    return false;
                if (false == read_int(out total_cnt, buf_, ref idx_))
                    return false;
                if (false == read_list(out datas, buf_, ref idx_))
                    return false;

                // Passes only when idx_ has not run past buf_.Length, the same rule as every
                // ReadContent in this class set.
                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            /// <summary>
            /// Mirror of ReadContent. only_register_tour follows is_reg_view_list directly here,
            /// whereas the Start response puts two more bools between them.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, (int)err_cd))
                    return false;
                if (false == write_int(buffer, view_uid))
                    return false;
                if (false == write_int(buffer, s_idx))
                    return false;
                if (false == write_int(buffer, page_size))
                    return false;
                if (false == write_string(buffer, brand_2))
                    return false;
                if (false == write_bool(buffer, is_reg_view_list))
                    return false;
                if (false == write_bool(buffer, only_register_tour))
                    return false;
                if (false == write_int(buffer, total_cnt))
                    return false;
                if (false == write_list(buffer, datas))
                    return false;
                return true;
            }

            /// <summary>
            /// Compares the eight scalar fields and stops at the first mismatch. datas is not
            /// compared.
            /// </summary>
            public bool is_same(ref P_Live_Tour_List_Update_INFO rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (err_cd != rh_.err_cd)
                    return false;
                if (view_uid != rh_.view_uid)
                    return false;
                if (s_idx != rh_.s_idx)
                    return false;
                if (page_size != rh_.page_size)
                    return false;
                if (brand_2 != rh_.brand_2)
                    return false;
                if (is_reg_view_list != rh_.is_reg_view_list)
                    return false;
                if (only_register_tour != rh_.only_register_tour)
                    return false;
                if (total_cnt != rh_.total_cnt)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Carries only view_uid, the same id used by the Start and Update packets above. A
        /// receiver can therefore tie the end to the view it opened.
        /// </summary>
        public class P_Live_Tour_List_End_INFO : hs_network.pk_encoder
        {
            public int view_uid; ///< View Unique ID (요청을 보낼 때 할당해준 고유 ID로, 응답 시 같은 ID가 반환됨)
            // INPUT/OUTPUT

            public P_Live_Tour_List_End_INFO() : base()
            {
                _pk_type = hs_network._e_packet_type.none;

                base.set(RALVEREL.lcs_mtt.Live_Tour_List_End_INFO);
            }

            /// <summary>
            /// A single int read. Any buffer long enough to hold it passes the bound check.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(out view_uid, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, view_uid))
                    return false;
                return true;
            }

            /// <summary>
            /// True exactly when rh_ is non-null and holds the same view_uid.
            /// </summary>
            public bool is_same(ref P_Live_Tour_List_End_INFO rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (view_uid != rh_.view_uid)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Requests one live tour's details by live_tour_no. It is typed req, and the Detail
        /// response below carries live_tour_no back as its second field.
        /// </summary>
        public class P_Live_Tour_List_Detail_REQ : hs_network.pk_encoder
        {
			// INPUT
			public int live_tour_no; ///< 라이브토너 번호
            // INPUT/OUTPUT

            public P_Live_Tour_List_Detail_REQ() : base()
            {
                _pk_type = hs_network._e_packet_type.req;
                base.set(RALVEREL.lcs_mtt.Live_Tour_List_Detail_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(out live_tour_no, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            /// <summary>
            /// live_tour_no is the packet's only content, so its four-field-free layout is just one
            /// int.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, live_tour_no))
                    return false;
                return true;
            }

            public bool is_same(ref P_Live_Tour_List_Detail_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (live_tour_no != rh_.live_tour_no)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Uses two different string routines. name, brand and venue go through the wstring reader
        /// and writer, while brand_2, venue_map_url, map_image_file_name and url use the plain
        /// string ones. Each field must use the same routine on both sides, or it and every later
        /// field are misread.
        /// </summary>
        public class P_Live_Tour_List_Detail_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd; ///< 성공여부
            public int live_tour_no; ///< 라이브토너 번호
            public string name; ///< 이름
            public string brand; ///< 브랜드
            public string brand_2; ///< 브랜드 (ASCII)
            public long buyin; ///< 바인
            /// <summary>
            /// start_time is a long but travels through read_time and write_time rather than the
            /// long routines. Its byte form is whatever those two define, and they must stay
            /// paired.
            /// </summary>
            public long start_time; ///< 시작 시간
            public string venue; ///< 카지노 명칭
            public string venue_map_url; ///< 카지노 위치 URL
            public string map_image_file_name; ///< 토너 맵 이미지 파일명
            public string url; ///< 이벤트 링크
            /// <summary>
            /// The fields from registered through cant_register_by_remain_time follow url on the
            /// wire in this declaration order. Among them, tdollar is a long and live_ticket an
            /// int; the rest are bools.
            /// </summary>
            public bool registered;
            public long tdollar;
            public bool created_live_ticket;
            public int live_ticket;
            public bool verified_of_kyc;
            public bool enable_register;
            public bool cant_register_by_remain_time; // 잔여시간 때문에 등록 못함


            /// <summary>
            /// Every string field starts as empty text, so none is null when WriteContent or
            /// is_same first runs on a fresh instance.
            /// </summary>
            public P_Live_Tour_List_Detail_RES() : base()
            {
                _pk_type = hs_network._e_packet_type.res;
                base.set(RALVEREL.lcs_mtt.Live_Tour_List_Detail_RES);
                name = ""; ///< 이름
                brand = ""; ///< 브랜드
                brand_2 = ""; ///< 브랜드 (ASCII)
                venue = ""; ///< 카지노 명칭
                venue_map_url = ""; ///< 카지노 위치 URL
                map_image_file_name = ""; ///< 토너 맵 이미지 파일명
                url = ""; ///< 이벤트 링크
            }

            /// <summary>
            /// Reads eighteen fields in declaration order and stops at the first failure. For
            /// example, a buffer that ends partway through venue leaves venue_map_url and every
            /// later field at their prior values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(out err_cd, buf_, ref idx_))
                    return false;
                if (false == read_int(out live_tour_no, buf_, ref idx_))
                    return false;
                if (false == read_wstring(out name, buf_, ref idx_))
                    return false;
                if (false == read_wstring(out brand, buf_, ref idx_))
                    return false;
                if (false == read_string(out brand_2, buf_, ref idx_))
                    return false;
                if (false == read_long(out buyin, buf_, ref idx_))
                    return false;
                // Read with the time routine to match write_time below, not with read_long, even
                // though the field is a long.
                if (false == read_time(out start_time, buf_, ref idx_))
                    return false;
                if (false == read_wstring(out venue, buf_, ref idx_))
                    return false;
                if (false == read_string(out venue_map_url, buf_, ref idx_))
                    return false;
                if (false == read_string(out map_image_file_name, buf_, ref idx_))
                    return false;
                if (false == read_string(out url, buf_, ref idx_))
                    return false;
                if (false == read_bool(out registered, buf_, ref idx_))
                    return false;
                if (false == read_long(out tdollar, buf_, ref idx_))
                    return false;
                if (false == read_bool(out created_live_ticket, buf_, ref idx_))
                    return false;
                if (false == read_int(out live_ticket, buf_, ref idx_))
                    return false;
                if (false == read_bool(out verified_of_kyc, buf_, ref idx_))
                    return false;
                if (false == read_bool(out enable_register, buf_, ref idx_))
                    return false;
                if (false == read_bool(out cant_register_by_remain_time, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            /// <summary>
            /// Writes the same eighteen fields in the same order, with name, brand and venue
            /// through write_wstring and err_cd cast to int.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, (int)err_cd))
                    return false;
                if (false == write_int(buffer, live_tour_no))
                    return false;
                if (false == write_wstring(buffer, name))
                    return false;
                if (false == write_wstring(buffer, brand))
                    return false;
                if (false == write_string(buffer, brand_2))
                    return false;
                if (false == write_long(buffer, buyin))
                    return false;
                if (false == write_time(buffer, start_time))
                    return false;
                if (false == write_wstring(buffer, venue))
                    return false;
                if (false == write_string(buffer, venue_map_url))
                    return false;
                if (false == write_string(buffer, map_image_file_name))
                    return false;
                if (false == write_string(buffer, url))
                    return false;
                if (false == write_bool(buffer, registered))
                    return false;
                if (false == write_long(buffer, tdollar))
                    return false;
                if (false == write_bool(buffer, created_live_ticket))
                    return false;
                if (false == write_int(buffer, live_ticket))
                    return false;
                if (false == write_bool(buffer, verified_of_kyc))
                    return false;
                if (false == write_bool(buffer, enable_register))
                    return false;
                if (false == write_bool(buffer, cant_register_by_remain_time))
                    return false;
                return true;
            }

            /// <summary>
            /// Compares all eighteen fields. This class has no list, so a true result means every
            /// serialized value matches.
            /// </summary>
            public bool is_same(ref P_Live_Tour_List_Detail_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (err_cd != rh_.err_cd)
                    return false;
                if (live_tour_no != rh_.live_tour_no)
                    return false;
                if (name != rh_.name)
                    return false;
                if (brand != rh_.brand)
                    return false;
                if (brand_2 != rh_.brand_2)
                    return false;
                if (buyin != rh_.buyin)
                    return false;
                if (start_time != rh_.start_time)
                    return false;
                if (venue != rh_.venue)
                    return false;
                if (venue_map_url != rh_.venue_map_url)
                    return false;
                if (map_image_file_name != rh_.map_image_file_name)
                    return false;
                if (url != rh_.url)
                    return false;
                if (registered != rh_.registered)
                    return false;
                if (tdollar != rh_.tdollar)
                    return false;
                if (created_live_ticket != rh_.created_live_ticket)
                    return false;
                if (live_ticket != rh_.live_ticket)
                    return false;
                if (verified_of_kyc != rh_.verified_of_kyc)
                    return false;
                if (enable_register != rh_.enable_register)
                    return false;
                if (cant_register_by_remain_time != rh_.cant_register_by_remain_time)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Carries one int, relay_client_val. Per the response's field comment, the value comes
        /// back unchanged, letting the caller match a response to its request.
        /// </summary>
        public class P_Live_Tour_Redeem_Before_REQ : hs_network.pk_encoder
        {
            // INPUT
            public int relay_client_val;

            public P_Live_Tour_Redeem_Before_REQ() : base()
            {
                _pk_type = hs_network._e_packet_type.req;
                base.set(RALVEREL.lcs_mtt.Live_Tour_Redeem_Before_REQ);
            }

            /// <summary>
            /// One int, followed by the shared bound check on idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(out relay_client_val, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, relay_client_val))
                    return false;
                return true;
            }


            public bool is_same(ref P_Live_Tour_Redeem_Before_REQ rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (relay_client_val != rh_.relay_client_val)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Answers the redeem pre-check with err_cd, the echoed relay_client_val, tdollar,
        /// verified_of_kyc and luxonpay_state, in that wire order.
        /// </summary>
        public class P_Live_Tour_Redeem_Before_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd; ///< 성공여부
            public int relay_client_val; ///< 결제 진행시 넘어간 값이 그대로 Response 로 옴.
            public long tdollar;
            public bool verified_of_kyc;
            public _e_luxonpay_state luxonpay_state;
            // INPUT/OUTPUT

            public P_Live_Tour_Redeem_Before_RES() : base()
            {
                _pk_type = hs_network._e_packet_type.res;
                base.set(RALVEREL.lcs_mtt.Live_Tour_Redeem_Before_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(out err_cd, buf_, ref idx_))
                    return false;
                if (false == read_int(out relay_client_val, buf_, ref idx_))
                    return false;
                if (false == read_long(out tdollar, buf_, ref idx_))
                    return false;
                if (false == read_bool(out verified_of_kyc, buf_, ref idx_))
                    return false;
                // luxonpay_state travels as a single byte and is written with a (byte) cast. Only
                // values from 0 through 255 come back unchanged after a round trip.
                if (false == read_byte(out luxonpay_state, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, (int)err_cd))
                    return false;
                if (false == write_int(buffer, relay_client_val))
                    return false;
                if (false == write_long(buffer, tdollar))
                    return false;
                if (false == write_bool(buffer, verified_of_kyc))
                    return false;
                // The (byte) cast keeps only the low eight bits of the enum value, matching the
                // one-byte read in ReadContent.
                if (false == write_byte(buffer, (byte)luxonpay_state))
                    return false;
                return true;
            }

            /// <summary>
            /// Compares all five fields, so it covers the full wire content of this packet.
            /// </summary>
            public bool is_same(ref P_Live_Tour_Redeem_Before_RES rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (err_cd != rh_.err_cd)
                    return false;
                if (relay_client_val != rh_.relay_client_val)
                    return false;
                if (tdollar != rh_.tdollar)
                    return false;
                if (verified_of_kyc != rh_.verified_of_kyc)
                    return false;
                if (luxonpay_state != rh_.luxonpay_state)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// A two-int message, club_no then tour_no, typed none like the other INFO packets.
        /// </summary>
        public class P_MTT_Tour_Bust_Out_INFO : hs_network.pk_encoder
        {
            // INPUT
            public int club_no; ///< 클럽 번호
            public int tour_no; ///< 토너리 번호
            // INPUT/OUTPUT

            public P_MTT_Tour_Bust_Out_INFO() : base()
            {
                _pk_type = hs_network._e_packet_type.none;
                base.set(RALVEREL.lcs_mtt.MTT_Tour_Bust_Out_INFO);
            }

            /// <summary>
            /// club_no must be read before tour_no. Both are ints, so swapping the order would not
            /// make the read fail; it would only exchange the two values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (false == read_int(out club_no, buf_, ref idx_))
                    return false;
                if (false == read_int(out tour_no, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_)
                    return true;
                return false;
            }

            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (false == write_int(buffer, club_no))
                    return false;
                if (false == write_int(buffer, tour_no))
                    return false;
                return true;
            }

            /// <summary>
            /// True only when both club_no and tour_no match.
            /// </summary>
            public bool is_same(ref P_MTT_Tour_Bust_Out_INFO rh_, bool eable_list_ = false)
            {
                if (null == rh_)
                    return false;
                if (club_no != rh_.club_no)
                    return false;
                if (tour_no != rh_.tour_no)
                    return false;
                return true;
            }
        }

		/// <summary>
		/// Opens a paged view of the tours tied to a satellite source_tour_no. The sender picks
		/// view_uid, and the response echoes it. Per its field comment, relay_gc_index carries a
		/// value when the call is made with relay gc rights.
		/// </summary>
		public class P_Satellite_Upcoming_List_Start_REQ : hs_network.pk_encoder
		{
            // INPUT
            public int source_tour_no; ///< 새틸라이트 토너먼트 번호 또는 새틸라이트 토너 번호
            /// <summary>
            /// s_idx counts from 0. For example, s_idx 0 with page_size 20 asks for ranks 0 through
            /// 19.
            /// </summary>
            public int s_idx; ///< 시작 rank, 0부터
            public int page_size; ///< 페이지 사이즈
            public bool ended_tour_view; ///< 종료된 현황 보기

            public int view_uid; ///< View Unique ID (요청을 보낼 때 할당해준 고유 ID로, 응답 시 같은 ID가 반환됨)
            public int relay_gc_index; ///< relay gc 권한으로 호출될 경우 값이 넘어온다. 
            public P_Satellite_Upcoming_List_Start_REQ() : base()
			{
				_pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_mtt.Satellite_Upcoming_List_Start_REQ);
			}

			/// <summary>
			/// Reads source_tour_no, s_idx, page_size and ended_tour_view, then the two trailing
			/// ints view_uid and relay_gc_index. This is the exact order WriteContent uses.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
                if (false == read_int(out source_tour_no, buf_, ref idx_))
                    return false;
                if (false == read_int(out s_idx, buf_, ref idx_))
                    return false;
                if (false == read_int(out page_size, buf_, ref idx_))
                    return false;
                if (false == read_bool(out ended_tour_view, buf_, ref idx_))
                    return false;
                if (false == read_int(out view_uid, buf_, ref idx_))
                    return false;
                if (false == read_int(out relay_gc_index, buf_, ref idx_))
                    return false;
				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			/// <summary>
			/// Mirror of ReadContent. The single bool ended_tour_view sits between page_size and
			/// view_uid.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
                if (false == write_int(buffer, source_tour_no))
                    return false;
                if (false == write_int(buffer, s_idx))
                    return false;
                if (false == write_int(buffer, page_size))
                    return false;
                if (false == write_bool(buffer, ended_tour_view))
                    return false;
                if (false == write_int(buffer, view_uid))
                    return false;
                if (false == write_int(buffer, relay_gc_index))
                    return false;
                return true;
            }


			/// <summary>
			/// Compares all six fields and returns false at the first difference.
			/// </summary>
			public bool is_same(ref P_Satellite_Upcoming_List_Start_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (source_tour_no != rh_.source_tour_no)
					return false;
				if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
                if (ended_tour_view != rh_.ended_tour_view)
                    return false;
                if (view_uid != rh_.view_uid)
                    return false;
                if (relay_gc_index != rh_.relay_gc_index)
                    return false;
				return true;
			}
		}

		/// <summary>
		/// Answers the start request. It places target_tour_info before view_uid and relay_gc_index
		/// and ends with the re_entry_cnt byte. The satellite update packet below orders its fields
		/// differently, so the two cannot share a reader.
		/// </summary>
		public class P_Satellite_Upcoming_List_Start_RES : hs_network.pk_encoder
		{
			public RALVEREL.ls._e_err_t err_cd; ///< 성공여부
            public int source_tour_no; ///< 새틸라이트 토너먼트 번호 또는 새틸라이트 토너 번호
			public int s_idx; ///< 시작 rank
			public int page_size; ///< 페이지 사이즈
			public List<lcs_base._s_open_tour_base> target_tour_info; ///< 새틸라이트에 의해 생성되는 토너들에 대한 정보</param>
            public int view_uid; ///< View Unique ID (요청을 보낼 때 할당해준 고유 ID로, 응답 시 같은 ID가 반환됨)
            public int relay_gc_index; ///< relay gc 권한으로 호출될 경우 값이 넘어온다. 

			public byte re_entry_cnt;

            public P_Satellite_Upcoming_List_Start_RES() : base()
			{
				_pk_type = hs_network._e_packet_type.res;
				base.set(RALVEREL.lcs_mtt.Satellite_Upcoming_List_Start_RES);
				// target_tour_info starts as an empty list. ReadContent replaces it with the
				// decoded list.
				target_tour_info = new List<lcs_base._s_open_tour_base>();
			}

			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				if (false == read_int(out err_cd, buf_, ref idx_))
					return false;
                if (false == read_int(out source_tour_no, buf_, ref idx_))
                    return false;
                if (false == read_int(out s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(out page_size, buf_, ref idx_))
					return false;
				// The list is decoded before view_uid, so a list that fails to parse stops the
				// read before the view id is known.
				if (false == read_list(out target_tour_info, buf_, ref idx_))
					return false;
                if (false == read_int(out view_uid, buf_, ref idx_))
                    return false;
                if (false == read_int(out relay_gc_index, buf_, ref idx_))
                    return false;

				// re_entry_cnt is a byte and the last field. It is read after the two trailing
				// ints, and WriteContent writes it in the same final slot.
				if (false == read_byte(out re_entry_cnt, buf_, ref idx_))
					return false;




				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				if (false == write_int(buffer, (int)err_cd))
					return false;
                if (false == write_int(buffer, source_tour_no))
                    return false;
                if (false == write_int(buffer, s_idx))
					return false;
				if (false == write_int(buffer, page_size))
					return false;
				if (false == write_list(buffer, target_tour_info))
					return false;
                if (false == write_int(buffer, view_uid))
                    return false;
                if (false == write_int(buffer, relay_gc_index))
                    return false;

				if (false == write_byte(buffer, re_entry_cnt))
					return false;




				return true;
			}

			/// <summary>
			/// Compares err_cd, source_tour_no, s_idx, page_size, view_uid, relay_gc_index and
			/// re_entry_cnt. target_tour_info is not compared.
			/// </summary>
			public bool is_same(ref P_Satellite_Upcoming_List_Start_RES rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
				if (err_cd != rh_.err_cd)
					return false;
                if (source_tour_no != rh_.source_tour_no)
                    return false;
                if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
                if (view_uid != rh_.view_uid)
                    return false;
                if (relay_gc_index != rh_.relay_gc_index)
                    return false;

				if (re_entry_cnt != rh_.re_entry_cnt)
					return false;
				return true;
			}
		}

		/// <summary>
		/// Wire order: err_cd, source_tour_no, relay_gc_index, s_idx, page_size, total_cnt, datas.
		/// relay_gc_index comes third here, while in the start response it follows the list. There
		/// is no view_uid field in this packet.
		/// </summary>
		public class P_Satellite_Upcoming_List_Update_INFO : hs_network.pk_encoder
		{
            // OUTPUT
            public RALVEREL.ls._e_err_t err_cd; ///< 성공여부
            public int source_tour_no; ///< 새틸라이트 토너먼트 번호 또는 새틸라이트 토너 번호
            public int relay_gc_index; ///< relay gc 권한으로 호출될 경우 값이 넘어온다. 
			public int s_idx; ///< 시작 rank
			public int page_size; ///< 페이지 사이즈
            public int total_cnt; ///< 전체 개수
            public List<lcs._s_open_tour_info> datas; ///< 현황

			public P_Satellite_Upcoming_List_Update_INFO() : base()
			{
				_pk_type = hs_network._e_packet_type.none;
				base.set(RALVEREL.lcs_mtt.Satellite_Upcoming_List_Update_INFO);
				// datas starts empty. ReadContent replaces it with the decoded page.
				datas = new List<lcs._s_open_tour_info>(); ///< 현황</param>
			}

			/// <summary>
			/// Reads six ints, then datas. total_cnt is the size of the whole list, while datas
			/// holds only the page that starts at s_idx.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
                if (false == read_int(out err_cd, buf_, ref idx_))
                    return false;
                if (false == read_int(out source_tour_no, buf_, ref idx_))
                    return false;
                if (false == read_int(out relay_gc_index, buf_, ref idx_))
                    return false;                                        
                if (false == read_int(out s_idx, buf_, ref idx_))
					return false;
				if (false == read_int(out page_size, buf_, ref idx_))
					return false;
                if (false == read_int(out total_cnt, buf_, ref idx_))
                    return false;
                if (false == read_list(out datas, buf_, ref idx_))
					return false;

				if (buf_.Length >= idx_)
					return true;
				return false;
			}

			/// <summary>
			/// Writes the same seven values in the same order ReadContent reads them, with err_cd
			/// cast to int.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
                if (false == write_int(buffer, (int)err_cd))
                    return false;
                if (false == write_int(buffer, source_tour_no))
                    return false;
                if (false == write_int(buffer, relay_gc_index))
                    return false;
                if (false == write_int(buffer, s_idx))
					return false;
				if (false == write_int(buffer, page_size))
					return false;
                if (false == write_int(buffer, total_cnt))
                    return false;
                if (false == write_list(buffer, datas))
					return false;

				return true;
			}

			/// <summary>
			/// Compares the six scalar fields and stops at the first mismatch. datas is not
			/// compared.
			/// </summary>
			public bool is_same(ref P_Satellite_Upcoming_List_Update_INFO rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
                if (err_cd != rh_.err_cd)
                    return false;
                if (source_tour_no != rh_.source_tour_no)
                    return false;
                if (relay_gc_index != rh_.relay_gc_index)
                    return false;                
                if (s_idx != rh_.s_idx)
					return false;
				if (page_size != rh_.page_size)
					return false;
                if (total_cnt != rh_.total_cnt)
                    return false;

				return true;
			}
		}

		/// <summary>
		/// Closes a satellite view by view_uid. It is typed req, while the live tour end packet
		/// above is typed none.
		/// </summary>
		public class P_Satellite_Upcoming_List_End_REQ : hs_network.pk_encoder
		{
            // INPUT
            public int view_uid; ///< View Unique ID (요청을 보낼 때 할당해준 고유 ID로, 응답 시 같은 ID가 반환됨)

            public P_Satellite_Upcoming_List_End_REQ() : base()
			{
				_pk_type = hs_network._e_packet_type.req;
				base.set(RALVEREL.lcs_mtt.Satellite_Upcoming_List_End_REQ);
			}

			/// <summary>
			/// A single int read followed by the shared bound check.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
                if (false == read_int(out view_uid, buf_, ref idx_))
                    return false;
                if (buf_.Length >= idx_)
					return true;
				return false;
			}

			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
                if (false == write_int(buffer, view_uid))
                    return false;
                return true;
			}


			/// <summary>
			/// True exactly when rh_ is non-null and carries the same view_uid.
			/// </summary>
			public bool is_same(ref P_Satellite_Upcoming_List_End_REQ rh_, bool eable_list_ = false)
			{
				if (null == rh_)
					return false;
                if (view_uid != rh_.view_uid)
                    return false;
                return true;
			}
		}        
    }
}
