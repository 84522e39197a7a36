/*
 * Encodes, decodes and compares a family of club network packets, each class a pk_encoder that
 * moves its public fields to and from the wire. The constructors stamp the packet kind (req, res
 * or info) and call set with an id constant from lcs_club. ReadContent pulls fields from a byte
 * array at an index shared by ref, and WriteContent appends the same fields to an ArrayList. The
 * format is positional, so within each class both methods must keep the same order and types, and
 * nested objects such as lb_data and end_notify read and write inside the parent's stream. is_same
 * compares scalars and nested objects, never lists.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;

namespace RALVEREL
{
    public partial class lcs_club
    {
        public partial class P_Club_TLB_List_Start_RES : pk_encoder
        {
            /// <summary>
            /// Reads err_cd, view_uid, club_no, is_in_progress, s_idx and page_size in that order,
            /// each helper advancing idx_ through the ref. The first helper that fails ends the
            /// method with false, and idx_ is not moved back, so a caller that retries must reset
            /// its own index.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_bool(ref is_in_progress, buf_, ref idx_))
                    return false;

                if (!read_int(ref s_idx, buf_, ref idx_))
                    return false;

                if (!read_int(ref page_size, buf_, ref idx_))
                    return false;

                // idx_ past the buffer end fails the decode, while bytes left after the last field
                // are accepted. With a 20-byte buffer, an idx_ of 20 or 16 returns true, but 21
                // returns false.
                if (buf_.Length >= idx_) return true;

                return false;
            }

            /// <summary>
            /// Writes the same six fields in the same order ReadContent reads them; err_cd is cast
            /// to int so the enum goes out through write_int.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_bool(buffer, is_in_progress))
                    return false;

                if (!write_int(buffer, s_idx))
                    return false;

                if (!write_int(buffer, page_size))
                    return false;

                return true;
            }

            /// <summary>
            /// A null rh_ returns false. Otherwise the fields are compared one at a time and the
            /// first difference returns false. eable_list_ is accepted but not read here.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_List_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.is_in_progress != rh_.is_in_progress)
                    return false;

                if (this.s_idx != rh_.s_idx)
                    return false;

                if (this.page_size != rh_.page_size)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Info packet that repeats the List_Start_RES header fields, then adds total_cnt and a
        /// list of lcs.P_Club_TLB_List_Data items.
        /// </summary>
        public class P_Club_TLB_List_Update_INFO : pk_encoder
        {
            public ls._e_err_t err_cd;
            public int view_uid;
            public int club_no;
            public bool is_in_progress;

            public int s_idx;
            public int page_size;
            /// <summary>
            /// total_cnt is sent as its own field, and nothing here ties it to datas.Count, so a
            /// sender must fill both.
            /// </summary>
            public int total_cnt;
            public List<lcs.P_Club_TLB_List_Data> datas;

            /// <summary>
            /// Sets the info kind and packet id, and creates datas so a new instance starts with an
            /// empty list rather than null.
            /// </summary>
            public P_Club_TLB_List_Update_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_club.Club_TLB_List_Update_INFO);

                datas = new List<lcs.P_Club_TLB_List_Data>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_bool(ref is_in_progress, buf_, ref idx_))
                    return false;

                if (!read_int(ref s_idx, buf_, ref idx_))
                    return false;

                if (!read_int(ref page_size, buf_, ref idx_))
                    return false;

                // total_cnt has to be read before the list, because that is the order WriteContent
                // uses; swapping the two would misread every later byte.
                if (!read_int(ref total_cnt, buf_, ref idx_))
                    return false;

                // read_list receives datas by ref and reads the items that follow total_cnt in the
                // stream.
                if (!read_list(ref datas, buf_, ref idx_))
                    return false;

                // Same end-of-buffer test as the other decoders: past the end fails, and trailing
                // bytes pass.
                if (buf_.Length >= idx_) return true;

                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_bool(buffer, is_in_progress))
                    return false;

                if (!write_int(buffer, s_idx))
                    return false;

                if (!write_int(buffer, page_size))
                    return false;

                if (!write_int(buffer, total_cnt))
                    return false;

                // The list is appended after all the scalars, matching the read order above.
                if (!write_list(buffer, datas))
                    return false;

                return true;
            }
            /// <summary>
            /// Compares the seven scalar fields only. datas and eable_list_ are not used, so two
            /// packets whose lists differ still match when their headers agree.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_List_Update_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.is_in_progress != rh_.is_in_progress)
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
        /// Info packet holding only view_uid and club_no, with no error code.
        /// </summary>
        public class P_Club_TLB_List_End_INFO : pk_encoder
        {
            public int view_uid;
            public int club_no;

            public P_Club_TLB_List_End_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_club.Club_TLB_List_End_INFO);
            }
            /// <summary>
            /// Reads view_uid and then club_no; a failed read returns false without rewinding idx_.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }
            /// <summary>
            /// Appends the two ints in read order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                return true;
            }
            /// <summary>
            /// Null rh_ is false; otherwise both ints must match.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_List_End_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Request packet carrying three ints: view_uid, club_no and lb_no.
        /// </summary>
        public class P_Club_TLB_View_Detail_Start_REQ : pk_encoder
        {
            public int view_uid;
            public int club_no;
            public int lb_no;

            /// <summary>
            /// Marks the packet as a request and sets the View_Detail_Start_REQ id.
            /// </summary>
            public P_Club_TLB_View_Detail_Start_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_TLB_View_Detail_Start_REQ);
            }

            /// <summary>
            /// Reads the three ints in declaration order and applies the shared end-of-buffer test.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }

            /// <summary>
            /// Writes view_uid, club_no and lb_no in the order ReadContent expects.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                return true;
            }
            /// <summary>
            /// Null rh_ is false; otherwise all three ints are compared in turn.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_View_Detail_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Response that puts err_cd in front of the same three ints as the matching request.
        /// </summary>
        public class P_Club_TLB_View_Detail_Start_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public int view_uid;
            public int club_no;
            public int lb_no;

            public P_Club_TLB_View_Detail_Start_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_TLB_View_Detail_Start_RES);
            }

            /// <summary>
            /// err_cd comes first on the wire, so a reader that skips it would shift every later
            /// field by one int.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }

            /// <summary>
            /// err_cd is cast to int before the three identifiers are written.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                return true;
            }
            /// <summary>
            /// Compares err_cd and the three ints; null rh_ returns false.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_View_Detail_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Info packet that combines scalar prize totals, a nested lcs.P_Club_TLB_Data2 and two
        /// lists, my_rank and datas.
        /// </summary>
        public class P_Club_TLB_View_Detail_Update_INFO : pk_encoder
        {
            public ls._e_err_t err_cd;
            public int view_uid;
            public int club_no;
            public int lb_no;

            /// <summary>
            /// Only this total is a long, read with read_long and written with write_long; the two
            /// count totals that follow are ints.
            /// </summary>
            public long total_prize_chip_amount;
            public int total_prize_membership_cnt;
            public int total_prize_merchandise_cnt;

            public lcs.P_Club_TLB_Data2 lb_data;
            public List<lcs_base.P_Club_TLB_My_Rank> my_rank;
            public List<lcs_base.P_Club_TLB_Reward> datas;

            /// <summary>
            /// Creates lb_data and both lists. lb_data must be non-null, because ReadContent,
            /// WriteContent and is_same call its methods directly, and a null would throw
            /// NullReferenceException.
            /// </summary>
            public P_Club_TLB_View_Detail_Update_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_club.Club_TLB_View_Detail_Update_INFO);

                lb_data = new lcs.P_Club_TLB_Data2();
                my_rank = new List<lcs_base.P_Club_TLB_My_Rank>();
                datas = new List<lcs_base.P_Club_TLB_Reward>();
            }

            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                // Reads the long total; it sits between lb_no and the two int totals.
                if (!read_long(ref total_prize_chip_amount, buf_, ref idx_))
                    return false;

                if (!read_int(ref total_prize_membership_cnt, buf_, ref idx_))
                    return false;

                if (!read_int(ref total_prize_merchandise_cnt, buf_, ref idx_))
                    return false;

                // The nested lb_data reads its own fields from the same buffer and advances the
                // same idx_, so its bytes must sit after the totals and before my_rank.
                if (!lb_data.ReadContent(buf_, ref idx_))
                    return false;

                // my_rank is read first and datas second, the same order WriteContent uses.
                if (!read_list(ref my_rank, buf_, ref idx_))
                    return false;

                if (!read_list(ref datas, buf_, ref idx_))
                    return false;

                // The end check runs after both lists, so it covers everything lb_data and the
                // lists consumed.
                if (buf_.Length >= idx_) return true;

                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                if (!write_long(buffer, total_prize_chip_amount))
                    return false;

                if (!write_int(buffer, total_prize_membership_cnt))
                    return false;

                if (!write_int(buffer, total_prize_merchandise_cnt))
                    return false;

                // lb_data writes into the same ArrayList at this point, between the totals and the
                // lists.
                if (!lb_data.WriteContent(buffer))
                    return false;

                if (!write_list(buffer, my_rank))
                    return false;

                if (!write_list(buffer, datas))
                    return false;

                return true;
            }
            /// <summary>
            /// Compares err_cd, the identifiers and the three totals, then hands the lb_data
            /// comparison to its own is_same. my_rank and datas are not compared.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_View_Detail_Update_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
                    return false;

                if (this.total_prize_chip_amount != rh_.total_prize_chip_amount)
                    return false;

                if (this.total_prize_membership_cnt != rh_.total_prize_membership_cnt)
                    return false;

                if (this.total_prize_merchandise_cnt != rh_.total_prize_merchandise_cnt)
                    return false;

                // Passes a ref to rh_'s lb_data field, along with eable_list_, so the nested
                // comparison gets the flag this method received.
                if (!this.lb_data.is_same(ref rh_.lb_data, eable_list_))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Info packet whose only field is view_uid.
        /// </summary>
        public class P_Club_TLB_View_Detail_End_INFO : pk_encoder
        {
            public int view_uid;

            public P_Club_TLB_View_Detail_End_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_club.Club_TLB_View_Detail_End_INFO);
            }

            /// <summary>
            /// Reads the single int and applies the end-of-buffer test.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid))
                    return false;

                return true;
            }
            /// <summary>
            /// Null rh_ is false; otherwise view_uid decides the result.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_View_Detail_End_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Request with the three identifiers plus s_idx and page_size, five ints in all.
        /// </summary>
        public class P_Club_TLB_View_Ranking_Start_REQ : pk_encoder
        {
            public int view_uid;
            public int club_no;
            public int lb_no;

            public int s_idx;
            public int page_size;

            public P_Club_TLB_View_Ranking_Start_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_TLB_View_Ranking_Start_REQ);
            }

            /// <summary>
            /// Reads the five ints in declaration order; any failure returns false.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref s_idx, buf_, ref idx_))
                    return false;

                if (!read_int(ref page_size, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }

            /// <summary>
            /// Writes the five ints in the same order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                if (!write_int(buffer, s_idx))
                    return false;

                if (!write_int(buffer, page_size))
                    return false;

                return true;
            }
            /// <summary>
            /// All five ints must match, and null rh_ returns false.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_View_Ranking_Start_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
                    return false;

                if (this.s_idx != rh_.s_idx)
                    return false;

                if (this.page_size != rh_.page_size)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Response with err_cd followed by the five ints of the matching request.
        /// </summary>
        public class P_Club_TLB_View_Ranking_Start_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public int view_uid;
            public int club_no;
            public int lb_no;

            public int s_idx;
            public int page_size;

            public P_Club_TLB_View_Ranking_Start_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_TLB_View_Ranking_Start_RES);
            }

            /// <summary>
            /// err_cd is read first, then the identifiers and the two paging fields.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref s_idx, buf_, ref idx_))
                    return false;

                if (!read_int(ref page_size, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }

            /// <summary>
            /// err_cd goes out as an int, followed by the five ints.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                if (!write_int(buffer, s_idx))
                    return false;

                if (!write_int(buffer, page_size))
                    return false;

                return true;
            }
            public bool is_same(ref lcs_club.P_Club_TLB_View_Ranking_Start_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
                    return false;

                if (this.s_idx != rh_.s_idx)
                    return false;

                if (this.page_size != rh_.page_size)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Info packet like List_Update_INFO with lb_no added, carrying a list of
        /// lcs_base.P_Club_TLB_Rank items.
        /// </summary>
        public class P_Club_TLB_View_Ranking_Update_INFO : pk_encoder
        {
            public ls._e_err_t err_cd;
            public int view_uid;
            public int club_no;
            public int lb_no;

            public int s_idx;
            public int page_size;
            public int total_cnt;
            public List<lcs_base.P_Club_TLB_Rank> datas;

            public P_Club_TLB_View_Ranking_Update_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_club.Club_TLB_View_Ranking_Update_INFO);

                datas = new List<lcs_base.P_Club_TLB_Rank>();
            }

            /// <summary>
            /// Reads err_cd, the three identifiers, s_idx, page_size and total_cnt, then the list.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref s_idx, buf_, ref idx_))
                    return false;

                if (!read_int(ref page_size, buf_, ref idx_))
                    return false;

                // total_cnt is read before datas; both are written independently, so a sender sets
                // them separately.
                if (!read_int(ref total_cnt, buf_, ref idx_))
                    return false;

                if (!read_list(ref datas, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }
            /// <summary>
            /// Writes the seven scalars and then the list, matching the read order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                if (!write_int(buffer, s_idx))
                    return false;

                if (!write_int(buffer, page_size))
                    return false;

                if (!write_int(buffer, total_cnt))
                    return false;

                if (!write_list(buffer, datas))
                    return false;

                return true;
            }
            /// <summary>
            /// Compares the seven scalars; datas is not compared and eable_list_ is unused.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_View_Ranking_Update_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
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
        /// Info packet with view_uid and club_no only.
        /// </summary>
        public class P_Club_TLB_View_Ranking_End_INFO : pk_encoder
        {
            public int view_uid;
            public int club_no;

            public P_Club_TLB_View_Ranking_End_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_club.Club_TLB_View_Ranking_End_INFO);
            }
            /// <summary>
            /// Reads the two ints and checks that idx_ has not passed the buffer end.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref view_uid, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, view_uid))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                return true;
            }
            /// <summary>
            /// Null rh_ is false; both ints must match.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_View_Ranking_End_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.view_uid != rh_.view_uid)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Request keyed by club_no and lb_no alone, with no view_uid.
        /// </summary>
        public class P_Club_TLB_End_Notify_Close_REQ : pk_encoder
        {
            public int club_no;
            public int lb_no;

            /// <summary>
            /// Marks the packet as a request and sets the End_Notify_Close_REQ id.
            /// </summary>
            public P_Club_TLB_End_Notify_Close_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(lcs_club.Club_TLB_End_Notify_Close_REQ);
            }

            /// <summary>
            /// Reads club_no and then lb_no.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                return true;
            }
            /// <summary>
            /// Null rh_ is false; both ints are compared.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_End_Notify_Close_REQ rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Response with err_cd, club_no, lb_no and reward_ty, an _e_currency value.
        /// </summary>
        public class P_Club_TLB_End_Notify_Close_RES : pk_encoder
        {
            public ls._e_err_t err_cd;
            public int club_no;
            public int lb_no;
            public _e_currency reward_ty;

            public P_Club_TLB_End_Notify_Close_RES()
            {
                _pk_type = _e_packet_type.res;
                set(lcs_club.Club_TLB_End_Notify_Close_RES);
            }

            /// <summary>
            /// Reads three ints and then reward_ty as a single byte.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref err_cd, buf_, ref idx_))
                    return false;

                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                if (!read_int(ref lb_no, buf_, ref idx_))
                    return false;

                // In this document reward_ty is the only field sent as a byte, so decoding reads
                // one byte here, not an int's width.
                if (!read_byte(ref reward_ty, buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }

            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, (int)err_cd))
                    return false;

                if (!write_int(buffer, club_no))
                    return false;

                if (!write_int(buffer, lb_no))
                    return false;

                // The cast to byte keeps only the low 8 bits of the enum value, so values above
                // 255 come back different after a round trip.
                if (!write_byte(buffer, (byte)reward_ty))
                    return false;

                return true;
            }
            /// <summary>
            /// Compares err_cd, club_no, lb_no and reward_ty; null rh_ returns false.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_End_Notify_Close_RES rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.err_cd != rh_.err_cd)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (this.lb_no != rh_.lb_no)
                    return false;

                if (this.reward_ty != rh_.reward_ty)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Info packet with club_no and a nested lcs.P_Club_TLB_End_Notify.
        /// </summary>
        public class P_Club_TLB_End_Notify_INFO : pk_encoder
        {
            public int club_no;
            public lcs.P_Club_TLB_End_Notify end_notify;

            /// <summary>
            /// end_notify is created here because ReadContent, WriteContent and is_same call it
            /// directly, and a null would throw.
            /// </summary>
            public P_Club_TLB_End_Notify_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(lcs_club.Club_TLB_End_Notify_INFO);

                end_notify = new lcs.P_Club_TLB_End_Notify();
            }
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                if (!read_int(ref club_no, buf_, ref idx_))
                    return false;

                // end_notify reads its own fields from the same buffer, starting where club_no
                // ended and advancing the shared idx_.
                if (!end_notify.ReadContent(buf_, ref idx_))
                    return false;

                if (buf_.Length >= idx_) return true;

                return false;
            }
            /// <summary>
            /// club_no is written first, and end_notify then appends its fields to the same
            /// ArrayList.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if (!write_int(buffer, club_no))
                    return false;

                if (!end_notify.WriteContent(buffer))
                    return false;

                return true;
            }
            /// <summary>
            /// Null rh_ is false. club_no must match, and the rest is left to end_notify.is_same
            /// with eable_list_ passed through.
            /// </summary>
            public bool is_same(ref lcs_club.P_Club_TLB_End_Notify_INFO rh_, bool eable_list_ = false)
            {
                if (rh_ == null)
                    return false;

                if (this.club_no != rh_.club_no)
                    return false;

                if (!this.end_notify.is_same(ref rh_.end_notify, eable_list_))
                    return false;

                return true;
            }
        }
    }
}
