/*
 * Defines the packet bodies for club TLB template listing, editing, viewing, deleting and club
 * selection, plus the manage-list and detail-view exchanges, each as an hs_network.pk_encoder that
 * serializes its public fields. Constructors mark each packet as req or res, call set with its
 * packet id, and create any nested template or list so that field starts non-null. WriteContent
 * appends fields to an ArrayList in a fixed order, and ReadContent consumes them from a byte array
 * in that same order. ReadContent advances one index passed by ref, so nested templates and lists
 * continue from where the outer read stopped. Both methods stop and return false at the first
 * failed step. The is_same methods compare scalar fields and nested templates but leave list
 * fields out.
 */
namespace RALVEREL
{
    public partial class lcs_club
    {
        public partial class P_Club_TLB_Template_List_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Decodes this response in the exact order WriteContent below emits it: error code,
            /// club number, start template number, page size, total count, then the row list. If
            /// the two orders ever diverge, every field after the divergence is read from the wrong
            /// bytes.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The generic argument makes read_int fill the enum field directly, while the
                // writer sends the same value as a plain int cast.
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref start_tmp_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref page_size, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref total_cnt, buf_, ref idx_)) return false;
                // read_list continues from the shared idx_ left by the scalar reads, so it must
                // stay last, matching write_list's position in WriteContent.
                if (!read_list<lcs.P_Club_TLB_Template_List_Data>(ref datas, buf_, ref idx_)) return false;

                // Final bounds guard: idx_ may equal buf_.Length when the body ended exactly at
                // the buffer's end, but it must not pass it. For example, a 20-byte buffer passes
                // if idx_ stops at 20 and fails if it stops at 21.
                if (buf_.Length < idx_) return false;

                return true;
            }
            /// <summary>
            /// Appends the same six values in read order, and returns false as soon as any single
            /// write reports failure, leaving whatever was already appended in the buffer.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                // The enum is cast to int because write_int is called with an int here, which
                // mirrors read_int<_e_err_t> on the reading side.
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, start_tmp_no)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                if (!write_list<lcs.P_Club_TLB_Template_List_Data>(buffer, datas)) return false;

                return true;
            }

            /// <summary>
            /// Field-by-field equality against another instance of this response; eable_list_ is
            /// accepted but never used in this body.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_Template_List_RES rh_, bool eable_list_ = false)
            {
                // A null comparand counts as different rather than throwing.
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (start_tmp_no != rh_.start_tmp_no) return false;
                if (page_size != rh_.page_size) return false;
                if (total_cnt != rh_.total_cnt) return false;
                // The datas rows are not compared, so two responses that differ only in their row
                // contents are reported as equal.
                return true;
            }
        }
        /// <summary>
        /// Request carrying a club number, a create flag and a full template body.
        /// </summary>
        public class P_Club_TLB_Template_Edit_REQ : hs_network.pk_encoder
        {
            public System.Int32 club_no;
            public System.Boolean is_create;
            /// <summary>
            /// Nested template whose own ReadContent, WriteContent and is_same are delegated to
            /// from this packet.
            /// </summary>
            public lcs.P_Club_TLB_Template templ;

            /// <summary>
            /// Marks the packet as a request and registers its packet id before any fields are
            /// encoded.
            /// </summary>
            public P_Club_TLB_Template_Edit_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_TLB_Template_Edit_REQ);
                // The template is created up front because ReadContent calls templ.ReadContent
                // directly, with no null check on this reference.
                templ = new lcs.P_Club_TLB_Template();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_bool(ref is_create, buf_, ref idx_)) return false;
                // The template decodes itself from the same buffer and shared idx_, so it begins
                // right after the is_create flag and leaves idx_ at its own end for the bounds
                // check below.
                if (!templ.ReadContent(buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_bool(buffer, is_create)) return false;
                // Written last so the template's bytes follow club_no and is_create, the same
                // position ReadContent expects them in.
                if (!templ.WriteContent(buffer)) return false;

                return true;
            }

            /// <summary>
            /// Compares the scalars and then defers to the template's own is_same, which receives
            /// the eable_list_ flag.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_Template_Edit_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (is_create != rh_.is_create) return false;
                // eable_list_ is passed straight through, so any list comparison inside the
                // template is controlled by the caller of this method.
                if (!templ.is_same(ref rh_.templ, eable_list_)) return false;
                return true;
            }
        }
        /// <summary>
        /// Response to the edit request: it echoes club_no, is_create and the template, preceded by
        /// an error code.
        /// </summary>
        public class P_Club_TLB_Template_Edit_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 club_no;
            public System.Boolean is_create;
            public lcs.P_Club_TLB_Template templ;

            public P_Club_TLB_Template_Edit_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Template_Edit_RES);
                templ = new lcs.P_Club_TLB_Template();
            }

            /// <summary>
            /// Layout is err_cd, club_no, is_create and the template, which is the edit request's
            /// layout with the error code placed in front.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_bool(ref is_create, buf_, ref idx_)) return false;
                if (!templ.ReadContent(buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            /// <summary>
            /// Mirrors ReadContent field for field; the template's bytes are appended by the
            /// template itself.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_bool(buffer, is_create)) return false;
                if (!templ.WriteContent(buffer)) return false;

                return true;
            }

            /// <summary>
            /// Unlike the list response, this comparison includes the nested template.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_Template_Edit_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (is_create != rh_.is_create) return false;
                if (!templ.is_same(ref rh_.templ, eable_list_)) return false;
                return true;
            }
        }
        /// <summary>
        /// Request identifying a single template by club number and template number.
        /// </summary>
        public class P_Club_TLB_Template_View_REQ : hs_network.pk_encoder
        {
            public System.Int32 club_no;
            public System.Int32 tmp_no;

            public P_Club_TLB_Template_View_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_TLB_Template_View_REQ);
            }

            /// <summary>
            /// Two ints and nothing else, so a buffer holding only these two values leaves idx_
            /// exactly at its length and passes the guard.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref tmp_no, buf_, ref idx_)) return false;

                // Rejects the body if reading moved idx_ beyond the end of buf_.
                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, tmp_no)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Template_View_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (tmp_no != rh_.tmp_no) return false;
                return true;
            }
        }
        /// <summary>
        /// Response carrying the requested template's numbers, an error code and the decoded
        /// template body.
        /// </summary>
        public class P_Club_TLB_Template_View_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 club_no;
            public System.Int32 tmp_no;
            public lcs.P_Club_TLB_Template templ;

            public P_Club_TLB_Template_View_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Template_View_RES);
                // Created here so that both decoding and encoding can reach the template without a
                // null check.
                templ = new lcs.P_Club_TLB_Template();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref tmp_no, buf_, ref idx_)) return false;
                // The template is read after the three ints, matching the order of the writes in
                // WriteContent below.
                if (!templ.ReadContent(buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, tmp_no)) return false;
                if (!templ.WriteContent(buffer)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Template_View_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (tmp_no != rh_.tmp_no) return false;
                if (!templ.is_same(ref rh_.templ, eable_list_)) return false;
                return true;
            }
        }
        /// <summary>
        /// Delete request: the same two-int layout as the view request, but registered under its
        /// own packet id.
        /// </summary>
        public class P_Club_TLB_Template_Del_REQ : hs_network.pk_encoder
        {
            public System.Int32 club_no;
            public System.Int32 tmp_no;

            public P_Club_TLB_Template_Del_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_TLB_Template_Del_REQ);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref tmp_no, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, tmp_no)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Template_Del_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (tmp_no != rh_.tmp_no) return false;
                return true;
            }
        }
        /// <summary>
        /// Delete response: the error code, then the echoed club and template numbers, with no
        /// body.
        /// </summary>
        public class P_Club_TLB_Template_Del_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 club_no;
            public System.Int32 tmp_no;

            public P_Club_TLB_Template_Del_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Template_Del_RES);
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Error code first, as in every response in this group that carries one.
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref tmp_no, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, tmp_no)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Template_Del_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (tmp_no != rh_.tmp_no) return false;
                return true;
            }
        }
        /// <summary>
        /// Request for a page of clubs starting at s_idx, with up to page_size entries, filtered by
        /// a search string.
        /// </summary>
        public class P_Club_TLB_Template_Select_Clubs_REQ : hs_network.pk_encoder
        {
            public System.Int32 club_no;
            public System.Int32 s_idx;
            public System.Int32 page_size;
            /// <summary>
            /// Encoded as a wide string through write_wstring and read_wstring.
            /// </summary>
            public System.String search;

            public P_Club_TLB_Template_Select_Clubs_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_TLB_Template_Select_Clubs_REQ);
                // Starts as an empty string rather than null, so a request sent without setting a
                // search still has a string value to pass to write_wstring.
                search = "";
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref page_size, buf_, ref idx_)) return false;
                // The string comes last, so the bounds check below also covers its length.
                if (!read_wstring(ref search, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                // Order here must match ReadContent: three ints, then the search string.
                if (!write_wstring(buffer, search)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Template_Select_Clubs_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                // C# string == compares contents, so two separately built but equal strings count
                // as the same.
                if (search != rh_.search) return false;
                return true;
            }
        }
        /// <summary>
        /// Response echoing the paging and search inputs, followed by the total count and the rows
        /// of the returned page.
        /// </summary>
        public class P_Club_TLB_Template_Select_Clubs_RES : hs_network.pk_encoder
        {
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 club_no;
            public System.Int32 s_idx;
            public System.Int32 page_size;
            public System.String search;
            public System.Int32 total_cnt;
            /// <summary>
            /// Rows of the current page. total_cnt is a separate value, so it need not equal
            /// datas.Count.
            /// </summary>
            public System.Collections.Generic.List<lcs.P_Club_TLB_SelectClub> datas;

            public P_Club_TLB_Template_Select_Clubs_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Template_Select_Clubs_RES);
                search = "";
                // Both the string and the list are initialized so that WriteContent has non-null
                // values to encode on a freshly built response.
                datas = new System.Collections.Generic.List<lcs.P_Club_TLB_SelectClub>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref club_no, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref page_size, buf_, ref idx_)) return false;
                if (!read_wstring(ref search, buf_, ref idx_)) return false;
                if (!read_int<System.Int32>(ref total_cnt, buf_, ref idx_)) return false;
                // The rows follow total_cnt in the stream, the same position write_list uses
                // below.
                if (!read_list<lcs.P_Club_TLB_SelectClub>(ref datas, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_wstring(buffer, search)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                // The list is written last, after the wide string and the count.
                if (!write_list<lcs.P_Club_TLB_SelectClub>(buffer, datas)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Template_Select_Clubs_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (search != rh_.search) return false;
                if (total_cnt != rh_.total_cnt) return false;
                // The search text and total_cnt take part in the comparison, but the datas rows do
                // not.
                return true;
            }
        }

        /// <summary>
        /// 클럽 리더보드 관리 탭 리스트 시작
        /// </summary>
        public class P_Club_TLB_Manage_List_Start_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// view_uid is echoed in the start response and in both the update and end notices,
            /// which lets a receiver tie those later packets back to this request.
            /// </summary>
            public System.Int32 view_uid;
            public System.Int32 club_no;
            public System.Int32 s_idx;
            public System.Int32 page_size;
            public System.Boolean is_create_tab;

            public P_Club_TLB_Manage_List_Start_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_TLB_Manage_List_Start_REQ);
            }

            /// <summary>
            /// These read_int calls have no type argument; the type is inferred from the Int32
            /// field passed by ref.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                // In this request is_create_tab comes last; the start response places it right
                // after club_no instead.
                if (!read_bool(ref is_create_tab, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            /// <summary>
            /// Writes view_uid, club_no, s_idx, page_size and then the flag, the same sequence
            /// ReadContent expects.
            /// </summary>
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_bool(buffer, is_create_tab)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Manage_List_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (view_uid != rh_.view_uid) return false;
                if (club_no != rh_.club_no) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (is_create_tab != rh_.is_create_tab) return false;
                return true;
            }
        }

        /// <summary>
        /// 클럽 리더보드 관리 탭 리스트 시작 응답
        /// </summary>
        public class P_Club_TLB_Manage_List_Start_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Field declaration order matches the wire order below: is_create_tab comes before
            /// s_idx and page_size.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 view_uid;
            public System.Int32 club_no;
            public System.Boolean is_create_tab;
            public System.Int32 s_idx;
            public System.Int32 page_size;

            public P_Club_TLB_Manage_List_Start_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Manage_List_Start_RES);
            }

            /// <summary>
            /// The order differs from the request's order, so the two packet types cannot share one
            /// reader.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                // The bool sits between club_no and s_idx in this response, and WriteContent
                // places it there too.
                if (!read_bool(ref is_create_tab, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, club_no)) return false;
                // Must stay in step with the read position of is_create_tab in ReadContent above.
                if (!write_bool(buffer, is_create_tab)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Manage_List_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (view_uid != rh_.view_uid) return false;
                if (club_no != rh_.club_no) return false;
                if (is_create_tab != rh_.is_create_tab) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                return true;
            }
        }

        /// <summary>
        /// 클럽 리더보드 관리 리스트 갱신 알림
        /// </summary>
        public class P_Club_TLB_Manage_List_Update_INFO : hs_network.pk_encoder
        {
            /// <summary>
            /// Carries the same header as the start response plus total_cnt and one page of manage
            /// rows.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 view_uid;
            public System.Int32 club_no;
            public System.Boolean is_create_tab;
            public System.Int32 s_idx;
            public System.Int32 page_size;
            public System.Int32 total_cnt;
            public System.Collections.Generic.List<lcs.P_Club_TLB_List_Data_Manage> datas;

            public P_Club_TLB_Manage_List_Update_INFO()
            {
                // This notice is marked as a res packet, not a req, when it is encoded.
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Manage_List_Update_INFO);
                // The row list is created so that it is non-null before any read or write.
                datas = new System.Collections.Generic.List<lcs.P_Club_TLB_List_Data_Manage>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_bool(ref is_create_tab, buf_, ref idx_)) return false;
                if (!read_int(ref s_idx, buf_, ref idx_)) return false;
                if (!read_int(ref page_size, buf_, ref idx_)) return false;
                if (!read_int(ref total_cnt, buf_, ref idx_)) return false;
                // Rows are read after total_cnt, continuing from the shared idx_.
                if (!read_list<lcs.P_Club_TLB_List_Data_Manage>(ref datas, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_bool(buffer, is_create_tab)) return false;
                if (!write_int(buffer, s_idx)) return false;
                if (!write_int(buffer, page_size)) return false;
                if (!write_int(buffer, total_cnt)) return false;
                // write_list appends the rows last, matching read_list's position in ReadContent.
                if (!write_list<lcs.P_Club_TLB_List_Data_Manage>(buffer, datas)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Manage_List_Update_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (view_uid != rh_.view_uid) return false;
                if (club_no != rh_.club_no) return false;
                if (is_create_tab != rh_.is_create_tab) return false;
                if (s_idx != rh_.s_idx) return false;
                if (page_size != rh_.page_size) return false;
                if (total_cnt != rh_.total_cnt) return false;
                // The header fields and total_cnt are compared, while the row list is not.
                return true;
            }
        }

        /// <summary>
        /// 클럽 리더보드 관리 리스트 완료 알림
        /// </summary>
        public class P_Club_TLB_Manage_List_End_INFO : hs_network.pk_encoder
        {
            /// <summary>
            /// Only identifiers are carried: view_uid and the club number, with no error code and
            /// no rows.
            /// </summary>
            public System.Int32 view_uid;
            public System.Int32 club_no;

            public P_Club_TLB_Manage_List_End_INFO()
            {
                // Like the update notice, this notice is also marked as a res packet.
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Manage_List_End_INFO);
            }

            /// <summary>
            /// Reads view_uid before club_no, the same order used by every other manage packet in
            /// this group.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, club_no)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Manage_List_End_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (view_uid != rh_.view_uid) return false;
                if (club_no != rh_.club_no) return false;
                return true;
            }
        }

        /// <summary>
        /// 클럽 리더보드 관리 리더보드 상세
        /// </summary>
        public class P_Club_TLB_Manage_View_Detail_Start_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Request for the detail view of one numbered item, lb_no, within a club, tagged with
            /// view_uid.
            /// </summary>
            public System.Int32 view_uid;
            public System.Int32 club_no;
            public System.Int32 lb_no;

            public P_Club_TLB_Manage_View_Detail_Start_REQ()
            {
                _pk_type = hs_network._e_packet_type.req;
                set(Club_TLB_Manage_View_Detail_Start_REQ);
            }

            /// <summary>
            /// Three ints in a fixed order: view_uid, club_no, then lb_no.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref lb_no, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, lb_no)) return false;

                return true;
            }

            public bool is_same(ref lcs_club.P_Club_TLB_Manage_View_Detail_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (view_uid != rh_.view_uid) return false;
                if (club_no != rh_.club_no) return false;
                if (lb_no != rh_.lb_no) return false;
                return true;
            }
        }

        /// <summary>
        /// 클럽 리더보드 관리 리더보드 상세
        /// </summary>
        public class P_Club_TLB_Manage_View_Detail_Start_RES : hs_network.pk_encoder
        {
            /// <summary>
            /// Response echoing the three request ids, preceded by an error code.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 view_uid;
            public System.Int32 club_no;
            public System.Int32 lb_no;

            public P_Club_TLB_Manage_View_Detail_Start_RES()
            {
                _pk_type = hs_network._e_packet_type.res;
                set(Club_TLB_Manage_View_Detail_Start_RES);
            }

            /// <summary>
            /// Error code first, then the echoed ids in the request's own order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<RALVEREL.ls._e_err_t>(ref err_cd, buf_, ref idx_)) return false;
                if (!read_int(ref view_uid, buf_, ref idx_)) return false;
                if (!read_int(ref club_no, buf_, ref idx_)) return false;
                if (!read_int(ref lb_no, buf_, ref idx_)) return false;

                if (buf_.Length < idx_) return false;

                return true;
            }
            public override bool WriteContent(System.Collections.ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd)) return false;
                if (!write_int(buffer, view_uid)) return false;
                if (!write_int(buffer, club_no)) return false;
                if (!write_int(buffer, lb_no)) return false;

                return true;
            }

            /// <summary>
            /// All four fields are compared, and there are no nested or list fields to skip.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_Manage_View_Detail_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null) return false;
                if (err_cd != rh_.err_cd) return false;
                if (view_uid != rh_.view_uid) return false;
                if (club_no != rh_.club_no) return false;
                if (lb_no != rh_.lb_no) return false;
                return true;
            }
        }


        /// <summary>
        /// 클럽 리더보드 관리 리더보드 상세 갱신
        /// </summary>
        public partial class P_Club_TLB_Manage_View_Detail_Update_INFO : hs_network.pk_encoder
        {
            /// <summary>
            /// The detail-update notice's fields: the error code and echoed ids, followed by one
            /// lb_data record and a list of reward entries.
            /// </summary>
            public RALVEREL.ls._e_err_t err_cd;
            public System.Int32 view_uid;
            public System.Int32 club_no;
            public System.Int32 lb_no;
            /// <summary>
            /// A single nested record, unlike datas below, which holds many entries.
            /// </summary>
            public lcs.P_Club_TLB_Data2 lb_data;
            /// <summary>
            /// Reward entries use a type from lcs_base, not lcs like the other nested types in this
            /// group.
            /// </summary>
            public System.Collections.Generic.List<lcs_base.P_Club_TLB_Reward> datas;
        }
    }
}
