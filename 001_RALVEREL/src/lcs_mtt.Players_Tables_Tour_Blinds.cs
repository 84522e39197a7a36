/*
 * Defines the wire packets for tournament player lists, table lists and blind schedules, as nested
 * classes of lcs_mtt that each derive from pk_encoder. Each constructor marks the packet as a
 * request or a response and binds it to its lcs_mtt packet id through set(). ReadContent reads the
 * fields one by one from a byte array, moving the shared idx_ cursor forward, and WriteContent
 * appends the same fields in the same order to an ArrayList. That shared field order is the wire
 * format, so a field added to one side must be added at the same position on the other. is_same
 * compares the scalar fields of two packets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using hs_network;
using RALVEREL;
using static RALVEREL.lcs;
using UnityEngine;

namespace RALVEREL
{
	public partial class lcs_mtt
    {
        // 서버에서 변경된 대회 토너먼트 플레이어 목록 정보를 클라이언스가 요청하여 받을 때 사용한다.
        //서버에서 변경되어 클라이언트 정보가 갱신되는 것은 클라이언트 요청이 없어도 할 수 있고,
        // 일반 클라이언트 송출은 계속 사용(브로드캐스팅)되지만,
        // 클라이언트 정보 열람을 처음 시작하는 특정 클라이언트에
        // 해당 정보가 없을 경우에만 이 요청을 사용한다.
        public partial class P_MTT_Players_Change_INFO : pk_encoder
        {
            /// <summary>
            /// Serializes the header fields and then the datas list; the field order here is the
            /// wire layout, so any reader must consume the same sequence. Each write stops at the
            /// first failure and returns false, and bytes already appended for earlier fields are
            /// not removed here, so a caller that gets false should throw away the whole buffer
            /// rather than send it.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // The error enum goes out as a plain int, so the reading side must read an int and
                // cast it back to the same enum type for the value to keep its meaning.
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_int(buffer, s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, page_size))
                {
                    return false;
                }
                if (!write_int(buffer, view_uid))
                {
                    return false;
                }
                // relay_gc_key is the only 64-bit field in this header, and it sits between
                // view_uid and is_reg_view_list; a reader that takes it as an int would misread
                // every field after it.
                if (!write_long(buffer, relay_gc_key))
                {
                    return false;
                }
                if (!write_bool(buffer, is_reg_view_list))
                {
                    return false;
                }
                if (!write_int(buffer, total_cnt))
                {
                    return false;
                }
                // The cast keeps only the low 8 bits of state. For example, an underlying value of
                // 300 would go out as 44 (300 − 256), so state values must stay within 0–255 to
                // come back unchanged.
                if (!write_byte(buffer, (byte)state))
                {
                    return false;
                }
                // Same single-byte rule as state: lr_type round-trips only if its underlying value
                // fits in 0–255.
                if (!write_byte(buffer, (byte)lr_type))
                {
                    return false;
                }
                if (!write_int(buffer, curr_blind_bb))
                {
                    return false;
                }
                // The list is written last, after every fixed-size field, so a reader can take the
                // whole header before it reaches the variable-length part. How the count and the
                // elements are encoded is left to write_list.
                if (!write_list(buffer, datas))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Returns true only when every header field matches, checking them in wire order and
            /// stopping at the first mismatch. The datas list is never compared, and eable_list_ is
            /// not read in the body, so two packets that differ only in their player entries still
            /// count as the same. A null rh_ gives false. rh_ is passed by ref but is never
            /// reassigned.
            /// </summary>
            public bool is_same(ref P_MTT_Players_Change_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (page_size != rh_.page_size)
                {
                    return false;
                }
                if (view_uid != rh_.view_uid)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                if (is_reg_view_list != rh_.is_reg_view_list)
                {
                    return false;
                }
                if (total_cnt != rh_.total_cnt)
                {
                    return false;
                }
                if (state != rh_.state)
                {
                    return false;
                }
                if (lr_type != rh_.lr_type)
                {
                    return false;
                }
                if (curr_blind_bb != rh_.curr_blind_bb)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Request carrying only the game key and the viewing user's uid. The matching response
        /// echoes both back together with an error code.
        /// </summary>
        public class P_MTT_Players_End_REQ : pk_encoder
        {
            public long relay_gc_key;							// 초대/예약 발송시 프론트에서 전달할 게임정보 키, 요청할때 해당 키로 전달 
            public int view_uid;                                // 보고 있는 유저 uid

            /// <summary>
            /// The packet kind and the lcs_mtt id set here decide how this object is told apart
            /// from the other packets, so each class must pair its own id with the right req/res
            /// kind.
            /// </summary>
            public P_MTT_Players_End_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.MTT_Players_End_REQ);
            }

            /// <summary>
            /// Reads relay_gc_key first and view_uid second, mirroring WriteContent. When a read
            /// fails, the method returns at once, and any field already read keeps its new value,
            /// because nothing here restores it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref view_uid, buf_, ref idx_))
                {
                    return false;
                }
                
                // This check passes when idx_ equals the buffer length or is still below it, so
                // unread trailing bytes are accepted. It fails only when the cursor has moved past
                // the end. For example, with a 12-byte buffer, idx_ = 12 passes and idx_ = 13
                // returns false.
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the two fields in the same order ReadContent expects: the long key first,
            /// then the int uid.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {   
                if (!write_long(buffer, relay_gc_key))
                {
                    return false;
                }
                if (!write_int(buffer, view_uid))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Equal only when both the key and the uid match; null gives false, and the unused
            /// eable_list_ flag has no effect.
            /// </summary>
            public bool is_same(ref P_MTT_Players_End_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                if (view_uid != rh_.view_uid)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Response to the player-list end request. Its body is the request's two fields with an
        /// error code placed in front.
        /// </summary>
        public class P_MTT_Players_End_RES : pk_encoder
        {
            public ls._e_err_t err_cd;                          // err code
            public long relay_gc_key;							// 초대/예약 발송시 프론트에서 전달할 게임정보 키, 요청할때 해당 키로 전달 
            public int view_uid;                                // 보고 있는 유저 uid

            public P_MTT_Players_End_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.MTT_Players_End_RES);
            }
            /// <summary>
            /// The error code is read first, then the key and uid, in the same order the request
            /// uses. Any read failure ends parsing with false.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The error code comes in through the int reader, which matches WriteContent
                // sending it as (int)err_cd.
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref view_uid, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// The enum is written as an int ahead of the echoed key and uid. A partial write
            /// leaves earlier bytes in the buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_long(buffer, relay_gc_key))
                {
                    return false;
                }
                if (!write_int(buffer, view_uid))
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Compares the error code, key and uid, in that order; the first difference returns
            /// false.
            /// </summary>
            public bool is_same(ref P_MTT_Players_End_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                if (view_uid != rh_.view_uid)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Request that opens viewing of a tournament's table list. It carries the tournament
        /// number, the page window given by s_idx and page_size, several flags, the viewer uid and
        /// a relay GC index. Its response returns the same fields plus err_cd and total_cnt.
        /// </summary>
        public class P_MTT_Tables_Start_REQ : pk_encoder
        {
            public int tour_no;                        			// 대회번호
            public int s_idx;									// 시작 index
            public int page_size;                           	// 페이지 갯수
            public bool is_reg_view_list;						// 리스트 등록 여부
            /// <summary>
            /// The client sends this flag and the response echoes it. No code in this request acts
            /// on its value.
            /// </summary>
            public bool is_exist_data_in_res;                   // 응답받은 데이터가 있는지 
            public int view_uid;								// 보고 있는 유저 uid
            public bool is_club;								// 클럽게임 유무
            public int relay_gc_index;							// 측면 GC index

            /// <summary>
            /// Marks the packet as a request under the Tables_Start id. The response class uses the
            /// matching RES id.
            /// </summary>
            public P_MTT_Tables_Start_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.MTT_Tables_Start_REQ);
            }
            /// <summary>
            /// Reads eight fields in a fixed order: three ints, two bools, an int, a bool and an
            /// int. If one read fails, the fields after it keep whatever values they had before the
            /// call.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref page_size, buf_, ref idx_))
                {
                    return false;
                }
                // The two bools sit between page_size and view_uid. Moving either one shifts every
                // later field for the reader.
                if (!read_bool(ref is_reg_view_list, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_bool(ref is_exist_data_in_res, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref view_uid, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_bool(ref is_club, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref relay_gc_index, buf_, ref idx_))
                {
                    return false;
                }
                
                // The same end-of-buffer check as the other packets: a cursor past the end is
                // rejected, and leftover bytes are allowed.
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the fields in exactly the order ReadContent reads them. Adding a field means
            /// adding it at the same position in both methods and in the response's mirror order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {   
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_int(buffer, s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, page_size))
                {
                    return false;
                }
                if (!write_bool(buffer, is_reg_view_list))
                {
                    return false;
                }
                if (!write_bool(buffer, is_exist_data_in_res))
                {
                    return false;
                }
                if (!write_int(buffer, view_uid))
                {
                    return false;
                }
                if (!write_bool(buffer, is_club))
                {
                    return false;
                }
                if (!write_int(buffer, relay_gc_index))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Field-by-field equality across all eight request fields. Null rh_ gives false.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (page_size != rh_.page_size)
                {
                    return false;
                }
                if (is_reg_view_list != rh_.is_reg_view_list)
                {
                    return false;
                }
                if (is_exist_data_in_res != rh_.is_exist_data_in_res)
                {
                    return false;
                }
                if (view_uid != rh_.view_uid)
                {
                    return false;
                }
                if (is_club != rh_.is_club)
                {
                    return false;
                }
                if (relay_gc_index != rh_.relay_gc_index)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Response to Tables_Start_REQ. It echoes the request fields and adds an error code at the
        /// front and a total table count.
        /// </summary>
        public class P_MTT_Tables_Start_RES : pk_encoder
        {
            public ls._e_err_t err_cd;							// err code
            public int tour_no;                        			// 대회번호
            public int s_idx;									// 시작 index
            public int page_size;                           	// 페이지 갯수
            public bool is_reg_view_list;						// 리스트 등록 여부
            public bool is_exist_data_in_res;                   // 응답받은 데이터가 있는지 
            /// <summary>
            /// total_cnt is the size of the whole table set, not of this page. With s_idx and
            /// page_size, it lets the client tell whether more pages lie past s_idx + page_size.
            /// </summary>
            public int total_cnt;                               // 전체 테이블 개수
            public int view_uid;								// 보고 있는 유저 uid
            public bool is_club;								// 클럽게임 유무
            public int relay_gc_index;							// 측면 GC index

            public P_MTT_Tables_Start_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.MTT_Tables_Start_RES);
            }
            
            /// <summary>
            /// The layout is the request's, with err_cd first and total_cnt inserted after
            /// is_exist_data_in_res. Because of that insert, the response cannot be parsed with the
            /// request's field order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_bool(ref is_reg_view_list, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_bool(ref is_exist_data_in_res, buf_, ref idx_))
                {
                    return false;
                }
                // total_cnt is read here, before view_uid, and WriteContent writes it at the same
                // spot. Both methods must keep it between the second bool and view_uid.
                if (!read_int(ref total_cnt, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref view_uid, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_bool(ref is_club, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref relay_gc_index, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes err_cd as an int, then the echoed request fields with total_cnt in the
            /// middle, matching ReadContent step by step.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_int(buffer, s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, page_size))
                {
                    return false;
                }
                if (!write_bool(buffer, is_reg_view_list))
                {
                    return false;
                }
                if (!write_bool(buffer, is_exist_data_in_res))
                {
                    return false;
                }
                if (!write_int(buffer, total_cnt))
                {
                    return false;
                }
                if (!write_int(buffer, view_uid))
                {
                    return false;
                }
                if (!write_bool(buffer, is_club))
                {
                    return false;
                }
                if (!write_int(buffer, relay_gc_index))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Compares all ten fields, including err_cd and total_cnt, and returns false at the
            /// first difference or when rh_ is null.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (page_size != rh_.page_size)
                {
                    return false;
                }
                if (is_reg_view_list != rh_.is_reg_view_list)
                {
                    return false;
                }
                if (is_exist_data_in_res != rh_.is_exist_data_in_res)
                {
                    return false;
                }
                if (total_cnt != rh_.total_cnt)
                {
                    return false;
                }
                if (view_uid != rh_.view_uid)
                {
                    return false;
                }
                if (is_club != rh_.is_club)
                {
                    return false;
                }
                if (relay_gc_index != rh_.relay_gc_index)
                {
                    return false;
                }
                return true;
            }
        }
        
        // 서버에서 변경된 대회 테이블 체인지 정보를 클라이언스가 요청하여 받을 때 사용한다.
        //서버에서 변경되어 클라이언트 정보가 갱신되는 것은 클라이언트 요청이 없어도 할 수 있고,
        // 일반 클라이언트 송출은 계속 사용(브로드캐스팅)되지만,
        // 클라이언트 정보 열람을 처음 시작하는 특정 클라이언트에
        // 해당 정보가 없을 경우에만 이 요청을 사용한다.
        public class P_MTT_Tables_Change_INFO : pk_encoder
        {
            /// <summary>
            /// Sent first on the wire, so a receiver sees the result code before any paging data.
            /// </summary>
            public ls._e_err_t err_cd;                          // err code
            /// <summary>
            /// In this packet the relay GC index comes second, right after err_cd. The Tables_Start
            /// packets place it last, so the layouts are not interchangeable.
            /// </summary>
            public int relay_gc_index;							// 측면 GC index
            /// <summary>
            /// This tournament number is spelled tourNo here, unlike tour_no elsewhere. Code that
            /// copies values between these packets must use this name.
            /// </summary>
            public int tourNo;                        			// 대회번호
            public int s_idx;									// 시작 index
            public int page_size;                           	// 페이지 갯수
            public int total_cnt;                               // 전체 테이블 개수
            /// <summary>
            /// Holds one P_MTT_Table_Change entry per table on the current page. It is filled by
            /// read_list and sent by write_list.
            /// </summary>
            public List<P_MTT_Table_Change> datas;
            /// <summary>
            /// Creating the list here gives read_list and write_list a non-null list to work with
            /// even before any entry is added.
            /// </summary>
            public P_MTT_Tables_Change_INFO()
            {
                // Although this is an information packet, it is marked as a response, so it
                // travels the same way as the other server-to-client packets here.
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.MTT_Tables_Change_INFO);
                datas = new List<P_MTT_Table_Change>();
            }

            /// <summary>
            /// Reads six ints, with err_cd first, and then the table-change list. A failure at any
            /// step returns false, leaving the earlier fields set.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref relay_gc_index, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tourNo, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref s_idx, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref page_size, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref total_cnt, buf_, ref idx_))
                {
                    return false;
                }
                // The list is read into datas through ref, after all the fixed fields. Its count
                // and the element decoding are handled inside read_list.
                if (!read_list(ref datas, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the six header ints in the order ReadContent reads them, then the list last.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, relay_gc_index))
                {
                    return false;
                }
                if (!write_int(buffer, tourNo))
                {
                    return false;
                }
                if (!write_int(buffer, s_idx))
                {
                    return false;
                }
                if (!write_int(buffer, page_size))
                {
                    return false;
                }
                if (!write_int(buffer, total_cnt))
                {
                    return false;
                }
                if (!write_list(buffer, datas))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Compares only the six header fields. The datas list is ignored whatever eable_list_
            /// is, so two pages with the same header but different table entries compare as equal.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_Change_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (relay_gc_index != rh_.relay_gc_index)
                {
                    return false;
                }
                if (tourNo != rh_.tourNo)
                {
                    return false;
                }
                if (s_idx != rh_.s_idx)
                {
                    return false;
                }
                if (page_size != rh_.page_size)
                {
                    return false;
                }
                if (total_cnt != rh_.total_cnt)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Request that carries only the viewer's uid.
        /// </summary>
        public class P_MTT_Tables_End_REQ : pk_encoder
        {
            public int view_uid;								// 보고 있는 유저 uid

            public P_MTT_Tables_End_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.MTT_Tables_End_REQ);
            }
            /// <summary>
            /// Reads the single uid and then checks that the cursor has not moved past the buffer
            /// end.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the one int field. Nothing else goes into the body.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid))
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Equal when the uids match; a null argument gives false.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_End_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (view_uid != rh_.view_uid)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Response to Tables_End_REQ. It returns an error code and echoes the viewer uid.
        /// </summary>
        public class P_MTT_Tables_End_RES : pk_encoder
        {
            public ls._e_err_t err_cd;                          // err code
            public int view_uid;								// 보고 있는 유저 uid

            public P_MTT_Tables_End_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.MTT_Tables_End_RES);
            }
            /// <summary>
            /// Reads the error code and then the uid, the same two-field order that WriteContent
            /// produces.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref view_uid, buf_, ref idx_))
                {
                    return false;
                }

                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }

            /// <summary>
            /// Writes the enum cast to int, then the uid.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, view_uid))
                {
                    return false;
                }
                return true;
            }
            /// <summary>
            /// Compares the error code and then the uid. Null rh_ gives false.
            /// </summary>
            public bool is_same(ref P_MTT_Tables_End_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (view_uid != rh_.view_uid)
                {
                    return false;
                }
                return true;
            }
        }
        
        /// <summary>
        /// Request for a tournament's blind overview, identified by a club flag, a tournament
        /// number and a relay game key.
        /// </summary>
        public class P_Tour_Blinds_Info_REQ : pk_encoder
        {
            public bool is_club_game;  					        // 클럽게임 구분
            public int tour_no;									// 토너먼트 번호
            public long relay_gc_key;                           // 읽기 가능 정보로 진입한 경우를 위해서.

            public P_Tour_Blinds_Info_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Tour_Blinds_Info_REQ);
            }
            /// <summary>
            /// Reads a bool, an int and a long, in the order WriteContent writes them.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // The club flag comes first in this packet, unlike the Tables packets, where
                // is_club comes near the end. Each packet keeps its own order.
                if (!read_bool(ref is_club_game, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the bool, int and long in the same order ReadContent expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {   
                if (!write_bool(buffer, is_club_game))
                {
                    return false;
                }
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_long(buffer, relay_gc_key))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Compares the club flag, the tournament number and the game key, stopping at the
            /// first mismatch.
            /// </summary>
            public bool is_same(ref P_Tour_Blinds_Info_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (is_club_game != rh_.is_club_game)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                return true;
            }
        }
        
         /// <summary>
         /// Response to the blind overview request. It carries starting chips, level data, the
         /// blind set number that a detail request can send back, the echoed key and a re-entry
         /// count.
         /// </summary>
         public class P_Tour_Blinds_Info_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public int tour_no;                                 // 토너먼트 번호
            public long start_chips;                            // 시작 칩
            /// <summary>
            /// According to its note, this is either a reset start level or the level already
            /// reached. The packet itself only carries the int and does not choose between the two.
            /// </summary>
            public int current_level;                           // 시작 레벨 (진행된 레벨 대비 레벨초기화) 혹은 진행된 레벨
            /// <summary>
            /// Its note says this has a meaningful value only for multi-day tournaments, so a
            /// reader should expect an unused value in other cases.
            /// </summary>
            public int multiday_end_blind_level;                // 멀티데이 경우에만 값이있음. multiday_step종료 레벨
            public int blind_set_no;                            // 블라인드 조코드
            public long relay_gc_key;                           // 읽기 가능 정보로 진입한 경우를 위해서.
            /// <summary>
            /// Sent as one byte, so the count can only range from 0 to 255.
            /// </summary>
            public byte re_entry_cnt;

            public P_Tour_Blinds_Info_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Tour_Blinds_Info_RES);
            }
            /// <summary>
            /// Reads eight fields, with err_cd first and the single-byte re_entry_cnt last. A
            /// failed read stops parsing and leaves the earlier fields assigned.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref start_chips, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref current_level, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref multiday_end_blind_level, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref blind_set_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }
                // Re-entry count is read as the final field. Any field added later must come after
                // it, in both this method and WriteContent.
                if (!read_byte(ref re_entry_cnt, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the fields in the read order. start_chips and relay_gc_key go through the
            /// long writer, and re_entry_cnt through the byte writer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {   
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_long(buffer, start_chips))
                {
                    return false;
                }
                if (!write_int(buffer, current_level))
                {
                    return false;
                }
                if (!write_int(buffer, multiday_end_blind_level))
                {
                    return false;
                }
                if (!write_int(buffer, blind_set_no))
                {
                    return false;
                }
                if (!write_long(buffer, relay_gc_key))
                {
                    return false;
                }
                if (!write_byte(buffer, re_entry_cnt))
                {
                    return false;
                }
                
                return true;
            }
            
            /// <summary>
            /// Compares all eight fields, including start_chips and re_entry_cnt. Null gives false.
            /// </summary>
            public bool is_same(ref P_Tour_Blinds_Info_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (start_chips != rh_.start_chips)
                {
                    return false;
                }
                if (current_level != rh_.current_level)
                {
                    return false;
                }
                if (multiday_end_blind_level != rh_.multiday_end_blind_level)
                {
                    return false;
                }
                if (blind_set_no != rh_.blind_set_no)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                if (re_entry_cnt != rh_.re_entry_cnt)
                {
                    return false;
                }
                
                return true;
            }
        }
        
        /// <summary>
        /// Request for the detailed blind levels of one blind set. It adds blind_set_no to the
        /// overview request's fields.
        /// </summary>
        public class P_Tour_Blinds_Detail_Info_REQ : pk_encoder
        {
            public bool is_club_game;  					        // 클럽게임 구분
            public int tour_no;									// 토너먼트 번호
            public int blind_set_no;                            // 블라인드 셋 번호
            public long relay_gc_key;                           // 읽기 가능 정보로 진입한 경우를 위해서.

            public P_Tour_Blinds_Detail_Info_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Tour_Blinds_Detail_Info_REQ);
            }
            /// <summary>
            /// Reads in the order bool, int, int, long. blind_set_no sits between tour_no and
            /// relay_gc_key.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_bool(ref is_club_game, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref blind_set_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the four fields in the order ReadContent expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {   
                if (!write_bool(buffer, is_club_game))
                {
                    return false;
                }
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_int(buffer, blind_set_no))
                {
                    return false;
                }
                if (!write_long(buffer, relay_gc_key))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Equal only when the club flag, tournament number, blind set and key all match.
            /// </summary>
            public bool is_same(ref P_Tour_Blinds_Detail_Info_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (is_club_game != rh_.is_club_game)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (blind_set_no != rh_.blind_set_no)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                return true;
            }
        }
        
        /// <summary>
        /// Response with the blind level range of one set, multi-day step details and the list of
        /// P_Blind entries.
        /// </summary>
        public class P_Tour_Blinds_Detail_Info_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public bool is_club_game;  					        // 클럽게임 구분
            public int tour_no;									// 토너먼트 번호
            public int blind_set_no;                            // 블라인드 셋
            /// <summary>
            /// level_start and level_end travel as two separate ints. The packet itself does not
            /// check that level_start is at most level_end.
            /// </summary>
            public int level_start;                             // 시작 레벨
            public int level_end;                               // 종료 레벨
            public long relay_gc_key;                           // 읽기 가능 정보로 진입한 경우를 위해서.
            /// <summary>
            /// Its note says the value is always 1 outside multi-day progress.
            /// </summary>
            public int multiday_no;                             // 멀티데이 step 별 1씩 증가하는 진행횟수 .전 상황에 무조건 1리턴
            /// <summary>
            /// Sent as a single byte, so only step values within 0–255 come back unchanged.
            /// </summary>
            public tour._e_multiday_step multiday_step;         // 멀티데이 step
            public int multiday_end_blind_level;                // 멀티데이 경우에만 값이있음. multiday_step종료 레벨
            /// <summary>
            /// Allocated in the constructor and filled by read_list. The entries are not compared
            /// by is_same.
            /// </summary>
            public List<P_Blind> datas;                         // 블라인드 데이타 리스트
            public P_Tour_Blinds_Detail_Info_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Tour_Blinds_Detail_Info_RES);
                datas = new List<P_Blind>();
            }
            /// <summary>
            /// Reads ten fixed fields and then the blind list. multiday_step goes through the byte
            /// reader, and the other numbers through the int or long readers, matching
            /// WriteContent.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_bool(ref is_club_game, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref tour_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref blind_set_no, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref level_start, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref level_end, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_long(ref relay_gc_key, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref multiday_no, buf_, ref idx_))
                {
                    return false;
                }
                // The step is read through the byte reader straight into the enum field, mirroring
                // the (byte) cast in WriteContent.
                if (!read_byte(ref multiday_step, buf_, ref idx_))
                {
                    return false;
                }
                if (!read_int(ref multiday_end_blind_level, buf_, ref idx_))
                {
                    return false;
                }
                // The blind list comes last, so every fixed field must be consumed before it. Its
                // length and element format are handled inside read_list.
                if (!read_list(ref datas, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Writes the fields in read order. The step is cast to byte, and the blind list is
            /// written last through write_list.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {   
                if (!write_int(buffer, (int)err_cd))
                {
                    return false;
                }
                if (!write_bool(buffer, is_club_game))
                {
                    return false;
                }
                if (!write_int(buffer, tour_no))
                {
                    return false;
                }
                if (!write_int(buffer, blind_set_no))
                {
                    return false;
                }
                if (!write_int(buffer, level_start))
                {
                    return false;
                }
                if (!write_int(buffer, level_end))
                {
                    return false;
                }
                if (!write_long(buffer, relay_gc_key))
                {
                    return false;
                }
                if (!write_int(buffer, multiday_no))
                {
                    return false;
                }
                // The byte cast keeps only the low 8 bits of the step's underlying value.
                if (!write_byte(buffer, (byte)multiday_step))
                {
                    return false;
                }
                if (!write_int(buffer, multiday_end_blind_level))
                {
                    return false;
                }
                if (!write_list(buffer, datas))
                {
                    return false;
                }
                
                return true;
            }
            
            /// <summary>
            /// Compares the ten fixed fields. The datas list is left out whatever eable_list_ is.
            /// </summary>
            public bool is_same(ref P_Tour_Blinds_Detail_Info_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }

                if (err_cd != rh_.err_cd)
                {
                    return false;
                }
                if (is_club_game != rh_.is_club_game)
                {
                    return false;
                }
                if (tour_no != rh_.tour_no)
                {
                    return false;
                }
                if (blind_set_no != rh_.blind_set_no)
                {
                    return false;
                }
                if (level_start != rh_.level_start)
                {
                    return false;
                }
                if (level_end != rh_.level_end)
                {
                    return false;
                }
                if (relay_gc_key != rh_.relay_gc_key)
                {
                    return false;
                }
                if (multiday_no != rh_.multiday_no)
                {
                    return false;
                }
                if (multiday_step != rh_.multiday_step)
                {
                    return false;
                }
                if (multiday_end_blind_level != rh_.multiday_end_blind_level)
                {
                    return false;
                }
                return true;
            }
        }

         /// <summary>
         /// Request for the latest blind data. Its only content is an interface serial number.
         /// </summary>
         public class P_Tour_Blinds_Latest_REQ : pk_encoder
        {
            /// <summary>
            /// An enum sent as an unsigned 16-bit value, so only underlying values from 0 to 65535
            /// come back unchanged.
            /// </summary>
            public _e_si_no si_no;                              // 인터페이스 시리얼번호
            
            public P_Tour_Blinds_Latest_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_mtt.Tour_Blinds_Latest_REQ);
            }
            /// <summary>
            /// Reads the serial number through the ushort reader and then checks the cursor against
            /// the buffer length.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // This matches the (ushort) cast in WriteContent. A reader using any other width
                // would misalign.
                if (!read_ushort(ref si_no, buf_, ref idx_))
                {
                    return false;
                }
                
                if (buf_.Length < idx_)
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// The whole body is one ushort. A value of 70000 cast to ushort would go out as 4464
            /// (70000 − 65536).
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {   
                if (!write_ushort(buffer, (ushort)si_no))
                {
                    return false;
                }
                return true;
            }
            
            /// <summary>
            /// Equal when the serial numbers match. Null gives false.
            /// </summary>
            public bool is_same(ref P_Tour_Blinds_Latest_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                {
                    return false;
                }
                if (si_no != rh_.si_no)
                {
                    return false;
                }
                return true;
            }
        }
        
         public partial class P_Tour_Blinds_Latest_RES : pk_encoder
        {
            /// <summary>
            /// Result code for the latest-blinds request.
            /// </summary>
            public ls._e_err_t err_cd;
            /// <summary>
            /// Declared with the same enum as the request's si_no.
            /// </summary>
            public _e_si_no si_no;                             	 // 인터페이스 시리얼번호
            /// <summary>
            /// Per its note, this holds the blind data from the current level onward as pairs. It
            /// is created in the constructor, so it is never null after construction.
            /// </summary>
            public List<P_Blind_Pair> data_list;               	 // 블라인드 데이타 리스트 이후 레벨 
           
            /// <summary>
            /// Sets the response kind and the Tour_Blinds_Latest_RES id, and creates an empty
            /// data_list before any content is read into it.
            /// </summary>
            public P_Tour_Blinds_Latest_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_mtt.Tour_Blinds_Latest_RES);
                data_list = new List<P_Blind_Pair>();
            }
        }
    }
}
