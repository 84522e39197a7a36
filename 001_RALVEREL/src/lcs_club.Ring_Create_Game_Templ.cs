/*
 * Defines the club packets for several operations: listing closed rooms, creating ring games one
 * at a time or in bulk from a template, checking a table password, the check made before creating
 * a temporary room, and listing, viewing, saving and deleting templates. Each operation has a
 * request class and a response class derived from hs_network.pk_encoder. Every constructor shown
 * marks its packet as req or res and binds it to its lcs_club packet id through set. WriteContent
 * writes the fields to an ArrayList buffer in a fixed order, and ReadContent decodes them from a
 * byte array in that same order while the helpers advance the shared idx_, so the two methods of a
 * class must change together. Nested option and template structures encode themselves within that
 * sequence, and is_same compares two packets field by field, returning false for a null argument
 * or at the first difference.
 */
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using hs_network;
using UnityEngine;

/// <summary>
/// 클럽 domain.
/// </summary>
namespace RALVEREL
{
    public partial class lcs_club
    {
        #region Game List End

        /// <summary>
        /// 마감 방 리스트 요청
        /// </summary>
        public partial class P_Club_Game_List_End_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Decodes the request body from buf_ starting at idx_, which each read helper moves
            /// forward past what it consumed. The two ints must be read in the order WriteContent
            /// emits them, club_no then view_uid, or each value lands in the other field.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // A false return from any reader ends decoding at once. Later fields are then
                // never read, while fields read earlier keep the values already stored.
                if (!read_int<int>(ref club_no, buf_, ref idx_))
                    return false;

                // view_uid is the second int on the wire. Its field comment on the response class
                // says 0 means the requesting user and any other value means someone else.
                if (!read_int<int>(ref view_uid, buf_, ref idx_))
                    return false;

                // Final bounds guard: if the reads left idx_ beyond the end of buf_, the packet is
                // rejected. Equality passes, so on a 10-byte buffer an ending idx_ of 10 is
                // accepted and 11 is refused.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            /// <summary>
            /// Encodes the request as club_no followed by view_uid. This order is the wire layout
            /// ReadContent expects, so reordering one method without the other corrupts both
            /// fields.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_int(buffer, this.view_uid))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Game_List_End_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                // Only club_no and view_uid take part in the comparison, and the first mismatch
                // returns false.
                if (this.club_no != rh_.club_no)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Response for the closed-room list request. It carries the result code err_cd plus the
        /// same club_no and view_uid fields as the request.
        /// </summary>
        public class P_Club_Game_List_End_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;

            /// <summary> 클럽 No </summary>
            public int club_no;

            /// <summary>
            /// 조회 uid. 0이면 본인, 그 외 다른 사람.
            /// </summary>
            public int view_uid;

            /// <summary>
            /// Fixes the packet type and the Club_Game_List_End_RES id at construction, so callers
            /// do not have to set them before encoding.
            /// </summary>
            public P_Club_Game_List_End_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Game_List_End_RES);
            }

            /// <summary>
            /// Reads err_cd first, then club_no and view_uid. Every response class in this file
            /// that has a ReadContent puts the result code at the front of the body.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // read_int is instantiated with the enum type ls._e_err_t, so the raw integer is
                // stored directly as the error code. WriteContent mirrors this with an explicit
                // (int) cast.
                if (!read_int<ls._e_err_t>(ref this.err_cd, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref view_uid, buf_, ref idx_))
                    return false;

                // Same bounds guard as the request: an idx_ that ended past buf_.Length makes the
                // whole read fail, even though every field read reported success.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            /// <summary>
            /// Writes err_cd, club_no and view_uid in the exact order ReadContent consumes them.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // The enum is cast to int so that it goes through the same integer writer that
                // read_int<ls._e_err_t> decodes on the other side.
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_int(buffer, this.view_uid))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Game_List_End_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                // err_cd is compared first, so two responses with different result codes differ
                // even when club_no and view_uid match.
                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                return true;
            }
        }

        #endregion

        #region Rule Set

        /// <summary>
        /// 즉시 생성
        /// </summary>
        public class P_Club_Ring_Create_Game_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// The whole ring-game option set travels as one nested structure. Its own ReadContent
            /// and WriteContent define this packet's entire body, so the packet adds no fields of
            /// its own on the wire.
            /// </summary>
            public lcs._s_club_ringgame_option data;

            /// <summary>
            /// Marks the packet as a request bound to Club_Ring_Create_Game_REQ and prepares the
            /// nested option structure.
            /// </summary>
            public P_Club_Ring_Create_Game_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Ring_Create_Game_REQ);
                // data is created here so that the first ReadContent or WriteContent already has
                // an instance to fill in or to encode.
                data = new lcs._s_club_ringgame_option();
            }

            /// <summary>
            /// The body is exactly the nested option structure, decoded in place from idx_. The
            /// bounds check afterwards covers whatever length that structure consumed.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!this.data.ReadContent(buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // Encoding is delegated entirely to the option structure. A failure there is
                // passed straight back as false.
                if (!this.data.WriteContent(buffer))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Create_Game_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                // Equality is delegated to the option structure, and eable_list_ is passed
                // through, so how nested lists are compared is decided inside that structure.
                if (!this.data.is_same(ref rh_.data, eable_list_))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 즉시 생성
        /// </summary>
        public class P_Club_Ring_Create_Game_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;

            /// <summary>
            /// The only field after err_cd. It is a single option_no, whereas the bulk template
            /// response carries a list of them in option_no_list.
            /// </summary>
            public int option_no;

            /// <summary>
            /// Marks the packet as the response bound to Club_Ring_Create_Game_RES. No other state
            /// needs initializing because both fields are plain values.
            /// </summary>
            public P_Club_Ring_Create_Game_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Ring_Create_Game_RES);
            }

            /// <summary>
            /// Layout is two ints: err_cd, then option_no.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<ls._e_err_t>(ref this.err_cd, buf_, ref idx_))
                    return false;

                // If err_cd decoded but this read fails, err_cd keeps its new value while
                // option_no keeps its previous one.
                if (!read_int<int>(ref option_no, buf_, ref idx_))
                    return false;

                // Rejects the packet when the two reads advanced idx_ beyond the buffer length.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // The error code is written as an int, matching read_int<ls._e_err_t> in
                // ReadContent.
                if (!write_int(buffer, (int)this.err_cd))
                    return false;

                if (!write_int(buffer, this.option_no))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Create_Game_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                // Compares the result code first, then option_no, and stops at the first
                // difference.
                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.option_no != rh_.option_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿으로 일괄 생성
        /// </summary>
        public class P_Club_Ring_Templ_Create_Game_REQ : hs_network.pk_encoder
        {
            /// <summary> 클럽 No </summary>
            public int club_no;

            /// <summary> 브랜드 번호 </summary>
            public _e_si_no si_no;

            /// <summary>
            /// Selects the stored template to create from. On the wire it sits between si_no and
            /// create_cnt.
            /// </summary>
            public int template_no;

            /// <summary>
            /// Number of games requested from the template, sent as a plain int. No range check is
            /// made in this packet, so zero or negative values are encoded unchanged.
            /// </summary>
            public int create_cnt;

            /// <summary>
            /// Marks the packet as a request bound to Club_Ring_Templ_Create_Game_REQ. The int and
            /// enum fields start at their default values until the caller sets them.
            /// </summary>
            public P_Club_Ring_Templ_Create_Game_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Ring_Templ_Create_Game_REQ);
            }

            /// <summary>
            /// Layout is int, ushort, int, int: club_no, si_no, template_no, create_cnt.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                // si_no is carried as an unsigned 16-bit value, narrower than the ints around it,
                // so both sides must keep using the ushort helpers. Otherwise template_no and
                // create_cnt would be read from shifted positions.
                if (!read_ushort<_e_si_no>(ref this.si_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.template_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.create_cnt, buf_, ref idx_))
                    return false;

                // Bounds guard after all four fields. A buffer that ends in the middle of
                // create_cnt is rejected here when the reader itself did not already return false.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                    return false;

                // The enum is cast to ushort to match read_ushort<_e_si_no> in ReadContent. Moving
                // only one side to an int helper would misalign every later field.
                if (!write_ushort(buffer, (ushort) this.si_no))
                    return false;

                if (!write_int(buffer, this.template_no))
                    return false;

                if (!write_int(buffer, this.create_cnt))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Templ_Create_Game_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                // si_no is compared as an enum value, so it must be equal exactly, just like the
                // int fields around it.
                if (this.si_no != rh_.si_no)
                    return false;

                if (this.template_no != rh_.template_no)
                    return false;

                if (this.create_cnt != rh_.create_cnt)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿으로 일괄 생성
        /// </summary>
        public class P_Club_Ring_Templ_Create_Game_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;

            /// <summary> 클럽 No </summary>
            public int club_no;

            /// <summary> 브랜드 번호 </summary>
            public _e_si_no si_no;

            /// <summary>
            /// Echoes the same template_no field that the request carries, placed after si_no on
            /// the wire.
            /// </summary>
            public int template_no;

            /// <summary>
            /// Holds the option numbers that come back from a bulk creation. It is decoded by
            /// read_ints and encoded by write_ints.
            /// </summary>
            public List<int> option_no_list;

            /// <summary>
            /// Marks the packet as the response bound to Club_Ring_Templ_Create_Game_RES and
            /// prepares the option list.
            /// </summary>
            public P_Club_Ring_Templ_Create_Game_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Ring_Templ_Create_Game_RES);

                // The list starts empty, so a freshly built response has a list to pass to
                // read_ints by ref or to write_ints.
                option_no_list = new List<int>();
            }

            /// <summary>
            /// Layout is err_cd, club_no, si_no as ushort, template_no, then the variable-length
            /// option_no_list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<ls._e_err_t>(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_ushort<_e_si_no>(ref this.si_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.template_no, buf_, ref idx_))
                    return false;

                // The list is the last field, so its variable length never shifts the position of
                // a fixed field. read_ints receives the field by ref and may store a different
                // list in it.
                if (!read_ints(ref this.option_no_list, buf_, ref idx_))
                    return false;

                // The guard runs after the list as well, so a list that claims more entries than
                // buf_ holds fails here if read_ints itself did not fail.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd))
                    return false;

                if (!write_int(buffer, this.club_no))
                    return false;

                // Same ushort encoding for si_no as in the request, keeping the two-byte slot
                // between the int fields.
                if (!write_ushort(buffer, (ushort) this.si_no))
                    return false;

                if (!write_int(buffer, this.template_no))
                    return false;

                // Written last to mirror ReadContent. Any new fixed field must go before this list
                // in both methods or its position would depend on the list length.
                if (!write_ints(buffer, this.option_no_list))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Templ_Create_Game_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                // Scalar fields are compared in wire order, starting with the result code.
                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.si_no != rh_.si_no)
                    return false;

                if (this.template_no != rh_.template_no)
                    return false;

                return true;
            }
        }

        #endregion

        #region 클럽 스처

        /// <summary>
        /// 클럽 - 테이블 비번 체크. 트리 토너먼트도 하나의 방의 개념.
        /// </summary>
        public class P_Club_Check_Password_REQ : hs_network.pk_encoder
        {
            /// <summary> 클럽 No </summary>
            public int club_no;

            /// <summary> 토너먼트 No </summary>
            public int tour_no;

            /// <summary> 테이블 No </summary>
            public int table_no;

            /// <summary> 비번 </summary>
            public string private_pwd;

            /// <summary>
            /// Marks the packet as a request bound to Club_Check_Password_REQ and gives the
            /// password a non-null starting value.
            /// </summary>
            public P_Club_Check_Password_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Check_Password_REQ);
                // Starts the password as an empty string rather than null. A packet built without
                // setting it then still has a string to write and to compare in is_same.
                this.private_pwd = "";
            }

            /// <summary>
            /// Layout is three ints followed by a wide string: club_no, tour_no, table_no,
            /// private_pwd.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.tour_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.table_no, buf_, ref idx_))
                    return false;

                // The string is the final field and is read with the wide-string helper.
                // WriteContent must use write_wstring for it so that both sides agree on its
                // encoding.
                if (!read_wstring(ref this.private_pwd, buf_, ref idx_))
                    return false;

                // Checked after the variable-length string, so a string whose stated length runs
                // past the buffer is caught here if read_wstring let it through.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_int(buffer, this.tour_no))
                    return false;

                if (!write_int(buffer, this.table_no))
                    return false;

                // Pairs with read_wstring. Placing a fixed-size field after the string would make
                // that field's offset depend on the password length.
                if (!write_wstring(buffer, this.private_pwd))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Check_Password_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.tour_no != rh_.tour_no)
                    return false;

                if (this.table_no != rh_.table_no)
                    return false;

                // C# string != compares content ordinally and case-sensitively, so "abc" and "ABC"
                // count as different. Two nulls count as equal.
                if (this.private_pwd != rh_.private_pwd)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 클럽 - 테이블 비번 체크. 트리 토너먼트도 하나의 방의 개념.
        /// </summary>
        public class P_Club_Check_Password_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;

            /// <summary> 클럽 No </summary>
            public int club_no;

            /// <summary> 토너먼트 No </summary>
            public int tour_no;

            /// <summary> 테이블 No </summary>
            public int table_no;
            
            /// <summary> 비번 </summary>
            public string private_pwd;
            
            /// <summary>
            /// Marks the packet as the response bound to Club_Check_Password_RES and, like the
            /// request, starts private_pwd as an empty string.
            /// </summary>
            public P_Club_Check_Password_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Check_Password_RES);
                this.private_pwd = "";
            }

            /// <summary>
            /// Same layout as the request with err_cd in front: error code, club_no, tour_no,
            /// table_no, then the wide string.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<ls._e_err_t>(ref this.err_cd, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.tour_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.table_no, buf_, ref idx_))
                    return false;

                // The wide string is again last, so the fixed-size fields keep stable offsets
                // whatever the string length.
                if (!read_wstring(ref this.private_pwd, buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd))
                    return false;

                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_int(buffer, this.tour_no))
                    return false;

                if (!write_int(buffer, this.table_no))
                    return false;

                // Written with write_wstring to match read_wstring in ReadContent.
                if (!write_wstring(buffer, this.private_pwd))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Check_Password_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                // The result code is compared before the identifiers and the password string.
                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.tour_no != rh_.tour_no)
                    return false;

                if (this.table_no != rh_.table_no)
                    return false;

                if (this.private_pwd != rh_.private_pwd)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 임시 방 생성전 확인
        /// </summary>
        public class P_Club_Create_Game_Before_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Club whose room creation is being checked, sent first as an int.
            /// </summary>
            public int club_no;
            /// <summary>
            /// Sent as a bool after club_no. read_bool and write_bool must stay paired on the two
            /// sides.
            /// </summary>
            public bool is_union;

            /// <summary>
            /// Marks the packet as a request bound to Club_Create_Game_Before_REQ. Both fields
            /// start at their defaults, 0 and false.
            /// </summary>
            public P_Club_Create_Game_Before_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Create_Game_Before_REQ);
            }

            /// <summary>
            /// Layout is an int followed by a bool: club_no, is_union.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                // The bool follows the int directly. If this read fails, club_no has already been
                // overwritten.
                if (!read_bool(ref this.is_union, buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                    return false;

                // Written after club_no to match the read order.
                if (!write_bool(buffer, this.is_union))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Create_Game_Before_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.is_union != rh_.is_union)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 임시 방 생성전 확인
        /// </summary>
        public class P_Club_Create_Game_Before_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;

            /// <summary>
            /// Same club_no as in the request, placed right after err_cd in the response.
            /// </summary>
            public int club_no;

            /// <summary>
            /// Same is_union flag as the request, carried back before can_create_union_game.
            /// </summary>
            public bool is_union;

            /// <summary> 연합운영에 방 생성 가능 여부 로비 입장시 사업자에게 받아온 값. </summary>
            public bool can_create_union_game;

            /// <summary>
            /// Marks the packet as the response bound to Club_Create_Game_Before_RES. All four
            /// fields start at their defaults.
            /// </summary>
            public P_Club_Create_Game_Before_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Create_Game_Before_RES);
            }

            /// <summary>
            /// Layout is err_cd, club_no, then two bools: is_union and can_create_union_game.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<ls._e_err_t>(ref this.err_cd, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_bool(ref this.is_union, buf_, ref idx_))
                    return false;

                // The second bool is the last field. Swapping it with is_union on only one side
                // would silently exchange the two flags, because both have the same wire type.
                if (!read_bool(ref this.can_create_union_game, buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd))
                    return false;

                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_bool(buffer, this.is_union))
                    return false;

                // Must stay after is_union, mirroring ReadContent.
                if (!write_bool(buffer, this.can_create_union_game))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Create_Game_Before_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.is_union != rh_.is_union)
                    return false;

                // All four fields take part, and the two bools are compared separately.
                if (this.can_create_union_game != rh_.can_create_union_game)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿 리스트
        /// </summary>
        public class P_Club_Templ_List_REQ : hs_network.pk_encoder
        {
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary>
            /// Enum sent as an int, through an explicit cast in WriteContent and a generic read_int
            /// on the enum type in ReadContent.
            /// </summary>
            public _e_templ_gametype templ_game_ty;
            /// <summary>
            /// Two ints declared on one line. Both are serialized after templ_game_ty, s_idx first
            /// and then page_size.
            /// </summary>
            public int s_idx, page_size;

            /// <summary>
            /// Marks the packet as a request bound to Club_Templ_List_REQ. No reference fields need
            /// initializing.
            /// </summary>
            public P_Club_Templ_List_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Templ_List_REQ);
            }

            /// <summary>
            /// Layout is four ints: club_no, templ_game_ty, s_idx, page_size.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                // The enum is decoded directly from its integer form, so the integer value on the
                // wire must keep meaning the same enum member on both sides.
                if (!read_int<_e_templ_gametype>(ref this.templ_game_ty, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.s_idx, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.page_size, buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            /// <summary>
            /// Writes club_no before templ_game_ty. The response reverses these two, so the request
            /// and response layouts must not be treated as interchangeable.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                    return false;

                // Explicit int cast of the enum, matching read_int<_e_templ_gametype>.
                if (!write_int(buffer, (int) this.templ_game_ty))
                    return false;

                if (!write_int(buffer, this.s_idx))
                    return false;

                if (!write_int(buffer, this.page_size))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Templ_List_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                // The enum and the two ints after club_no are all compared, so the same club asked
                // for a different page or type counts as a different request.
                if (this.templ_game_ty != rh_.templ_game_ty)
                    return false;

                if (this.s_idx != rh_.s_idx)
                    return false;

                if (this.page_size != rh_.page_size)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿 리스트
        /// </summary>
        public class P_Club_Templ_List_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;
            /// <summary>
            /// Same enum as the request, but in the response it comes right after err_cd and before
            /// club_no.
            /// </summary>
            public _e_templ_gametype templ_game_ty;
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary>
            /// The request's s_idx and page_size, joined by total_cnt, all as ints declared
            /// together.
            /// </summary>
            public int s_idx, page_size, total_cnt;
            /// <summary>
            /// The returned template entries as _s_club_templ_base items. The list is created in
            /// the constructor and filled by read_list.
            /// </summary>
            public List<lcs._s_club_templ_base> list;

            /// <summary>
            /// Marks the packet as the response bound to Club_Templ_List_RES and starts the entry
            /// list empty.
            /// </summary>
            public P_Club_Templ_List_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Templ_List_RES);
                // An empty list gives read_list a target to pass by ref and gives write_list
                // something to encode when no entries were added.
                this.list = new List<lcs._s_club_templ_base>();
            }

            /// <summary>
            /// Layout is err_cd, templ_game_ty, club_no, s_idx, page_size, total_cnt, then the
            /// entry list. Note that templ_game_ty comes before club_no here, unlike in the
            /// request.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<ls._e_err_t>(ref this.err_cd, buf_, ref idx_))
                    return false;

                if (!read_int<_e_templ_gametype>(ref this.templ_game_ty, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.s_idx, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.page_size, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.total_cnt, buf_, ref idx_))
                    return false;

                // Entries are decoded after every scalar field, so the variable list length cannot
                // move any fixed field. read_list may store a new list in the field.
                if (!read_list(ref this.list, buf_, ref idx_))
                    return false;

                // Checked after the list, so an entry count that overruns the buffer fails here if
                // read_list did not report it.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int) this.err_cd))
                    return false;

                if (!write_int(buffer, (int) this.templ_game_ty))
                    return false;

                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_int(buffer, this.s_idx))
                    return false;

                if (!write_int(buffer, this.page_size))
                    return false;

                if (!write_int(buffer, this.total_cnt))
                    return false;

                // Written last, mirroring ReadContent. Each entry's own encoding comes from the
                // _s_club_templ_base type.
                if (!write_list(buffer, this.list))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Templ_List_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                // The six scalar fields are compared in wire order.
                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.templ_game_ty != rh_.templ_game_ty)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.s_idx != rh_.s_idx)
                    return false;

                if (this.page_size != rh_.page_size)
                    return false;

                if (this.total_cnt != rh_.total_cnt)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿 상세
        /// </summary>
        public class P_Club_Ring_Templ_Detail_REQ : hs_network.pk_encoder
        {
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary>
            /// Identifies the template to look up, sent as the second int after club_no.
            /// </summary>
            public int template_no;

            /// <summary>
            /// Marks the packet as a request bound to Club_Ring_Templ_Detail_REQ.
            /// </summary>
            public P_Club_Ring_Templ_Detail_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Ring_Templ_Detail_REQ);
            }

            /// <summary>
            /// Layout is two ints: club_no, template_no.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.template_no, buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                // Same order as ReadContent: club_no, then template_no.
                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_int(buffer, this.template_no))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Templ_Detail_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.template_no != rh_.template_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿 상세
        /// </summary>
        public class P_Club_Ring_Templ_Detail_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary> 템플릿 번호 </summary>
            public int template_no;
            /// <summary> 브랜드 번호 </summary>
            public _e_si_no si_no;

            /// <summary>
            /// The full template contents as a nested _s_club_rg_templ. It is read and written by
            /// that structure's own methods right after si_no.
            /// </summary>
            public lcs._s_club_rg_templ temp;

            /// <summary>
            /// Marks the packet as the response bound to Club_Ring_Templ_Detail_RES and creates the
            /// nested template.
            /// </summary>
            public P_Club_Ring_Templ_Detail_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Ring_Templ_Detail_RES);
                // The template is created up front, so ReadContent can decode into it without the
                // caller supplying one.
                this.temp = new lcs._s_club_rg_templ();
            }

            /// <summary>
            /// Layout is err_cd, club_no, template_no, si_no as ushort, then the nested template
            /// body.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<ls._e_err_t>(ref this.err_cd, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.template_no, buf_, ref idx_))
                    return false;

                if (!read_ushort<_e_si_no>(ref this.si_no, buf_, ref idx_))
                    return false;

                // The nested structure continues from the current idx_ and advances it. Whatever
                // it consumes is covered by the bounds guard that follows.
                if (!temp.ReadContent(buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd))
                    return false;

                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_int(buffer, this.template_no))
                    return false;

                if (!write_ushort(buffer, (ushort)this.si_no))
                    return false;

                // Delegates the template body to its own encoder after the four header fields. A
                // false return aborts the whole write.
                if (!temp.WriteContent(buffer))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Templ_Detail_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.template_no != rh_.template_no)
                    return false;

                if (this.si_no != rh_.si_no)
                    return false;

                // Equality of the template body is delegated, and eable_list_ is passed through so
                // the nested structure decides how deeply its lists are compared.
                if (!temp.is_same(ref rh_.temp, eable_list_))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿 저장
        /// </summary>
        public class P_Club_Ring_Templ_Save_REQ : hs_network.pk_encoder
        {
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary> 브랜드 번호 </summary>
            public _e_si_no si_no;
            /// <summary> 생성이면 true. 수정이면 false. </summary>
            public bool is_create;

            /// <summary>
            /// Template body to be stored. It uses the same _s_club_rg_templ type as the detail
            /// response, so one structure can be read from one packet and sent in the other.
            /// </summary>
            public lcs._s_club_rg_templ temp;

            /// <summary>
            /// Marks the packet as a request bound to Club_Ring_Templ_Save_REQ and creates the
            /// template body.
            /// </summary>
            public P_Club_Ring_Templ_Save_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Ring_Templ_Save_REQ);
                // Creating the template here lets ReadContent fill it and lets a caller set its
                // fields directly after construction.
                this.temp = new lcs._s_club_rg_templ();
            }

            /// <summary>
            /// Layout is club_no, si_no as ushort, is_create as bool, then the nested template
            /// body.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_ushort<_e_si_no>(ref this.si_no, buf_, ref idx_))
                    return false;

                if (!read_bool(ref this.is_create, buf_, ref idx_))
                    return false;

                // The nested template is decoded last, so the three header fields are fixed before
                // its variable content.
                if (!temp.ReadContent(buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_ushort(buffer, (ushort)this.si_no))
                    return false;

                if (!write_bool(buffer, this.is_create))
                    return false;

                // Encodes the template body after the header, mirroring ReadContent.
                if (!temp.WriteContent(buffer))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Templ_Save_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.si_no != rh_.si_no)
                    return false;

                if (this.is_create != rh_.is_create)
                    return false;

                // The template comparison runs only after the three header fields match, and it
                // passes eable_list_ through.
                if (!temp.is_same(ref rh_.temp, eable_list_))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// 템플릿 저장
        /// </summary>
        public class P_Club_Ring_Templ_Save_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary> 브랜드 번호 </summary>
            public _e_si_no si_no;
            /// <summary> 생성이면 true. 수정이면 false. </summary>
            public bool is_create;

            /// <summary>
            /// Marks the packet as the response bound to Club_Ring_Templ_Save_RES. It carries no
            /// template body, only the header fields.
            /// </summary>
            public P_Club_Ring_Templ_Save_RES()
            {
                this._pk_type = _e_packet_type.res;
                this.set(lcs_club.Club_Ring_Templ_Save_RES);
            }

            /// <summary>
            /// Layout is err_cd, club_no, si_no as ushort, is_create as bool.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<ls._e_err_t>(ref this.err_cd, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                if (!read_ushort<_e_si_no>(ref this.si_no, buf_, ref idx_))
                    return false;

                // is_create is the last field. Its bool encoding must match write_bool in
                // WriteContent.
                if (!read_bool(ref this.is_create, buf_, ref idx_))
                    return false;

                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)this.err_cd))
                    return false;

                if (!write_int(buffer, this.club_no))
                    return false;

                if (!write_ushort(buffer, (ushort)this.si_no))
                    return false;

                // Written last to match ReadContent.
                if (!write_bool(buffer, this.is_create))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Ring_Templ_Save_RES rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.si_no != rh_.si_no)
                    return false;

                // The create-or-update flag is compared too, so a create result and an update
                // result with otherwise equal fields differ.
                if (this.is_create != rh_.is_create)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Request to delete a single template, identified by club_no, si_no and template_no.
        /// </summary>
        public class P_Club_Templ_Delete_REQ : hs_network.pk_encoder
        {
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary> 브랜드 번호 </summary>
            public _e_si_no si_no;
            /// <summary> 삭제 템플릿 번호 </summary>
            public int template_no;

            /// <summary>
            /// Marks the packet as a request bound to Club_Templ_Delete_REQ.
            /// </summary>
            public P_Club_Templ_Delete_REQ()
            {
                this._pk_type = _e_packet_type.req;
                this.set(lcs_club.Club_Templ_Delete_REQ);
            }

            /// <summary>
            /// Layout is club_no, si_no as ushort, then template_no.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int<int>(ref this.club_no, buf_, ref idx_))
                    return false;

                // The two-byte si_no sits between the two ints. Reading it with an int helper
                // would shift template_no and break the bounds check.
                if (!read_ushort<_e_si_no>(ref this.si_no, buf_, ref idx_))
                    return false;

                if (!read_int<int>(ref this.template_no, buf_, ref idx_))
                    return false;

                // Rejects the packet if the three reads pushed idx_ past the buffer end.
                if (buf_.Length < idx_)
                    return false;

                return true;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, this.club_no))
                    return false;

                // Cast to ushort to pair with read_ushort<_e_si_no> on the reading side.
                if (!write_ushort(buffer, (ushort)this.si_no))
                    return false;

                if (!write_int(buffer, this.template_no))
                    return false;

                return true;
            }

            /// <summary>
            /// 값이 같은지 여부.
            /// </summary>
            /// <param name="rh_"></param>
            /// <param name="eable_list_">리스트 비교 하위까지 비교 여부.</param>
            /// <returns></returns>
            public bool is_same(ref P_Club_Templ_Delete_REQ rh_, bool eable_list_ = false)
            {
                // null check.
                if (rh_ is null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.si_no != rh_.si_no)
                    return false;

                // All three identifying fields must match for two delete requests to count as the
                // same.
                if (this.template_no != rh_.template_no)
                    return false;

                return true;
            }
        }

        public partial class P_Club_Templ_Delete_RES : hs_network.pk_encoder
        {
            /// <summary> 처리 결과 코드(컨텐츠 서버) </summary>
            public ls._e_err_t err_cd;
            /// <summary> 클럽 No </summary>
            public int club_no;
            /// <summary> 브랜드 번호 </summary>
            public _e_si_no si_no;
            /// <summary> 템플릿 번호 </summary>
            public int template_no;
        }

        #endregion
    }
}
