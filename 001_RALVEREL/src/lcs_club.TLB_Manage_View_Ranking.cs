/*
 * Defines the messages used to manage club leaderboards: reading one leaderboard's settings,
 * detail and ranking pages, creating or editing one, deleting one, closing views, and asking for a
 * page of the club's leaderboard list. Every class derives from pk_encoder, and its constructor
 * sets _pk_type to req, res or info and hands its own message constant to set. ReadContent pulls
 * fields from a byte buffer in a fixed order, with each read continuing at the shared idx_ passed
 * by ref. WriteContent appends the same fields in the same order to an ArrayList. is_same compares
 * fields one by one and returns false at the first difference.
 */
using System.Collections;
using System.Collections.Generic;
using hs_network;
using System.Net.Sockets;
using System.Xml.Serialization;

using RALVEREL;
using static RALVEREL.lcs;
using static RALVEREL.lcs_base;

namespace RALVEREL
{
    public partial class lcs_club
    {
        #region tlb
        /// <summary>
        /// Carries one leaderboard's detail (lb_data) and its reward rows to the viewer identified
        /// by view_uid.
        /// </summary>
        public partial class P_Club_TLB_Manage_View_Detail_Update_INFO : pk_encoder
        {
            
            /// <summary>
            /// Allocates both reference members up front. ReadContent, WriteContent and is_same all
            /// call into lb_data and datas without creating them, so an instance built any other
            /// way must set them before use.
            /// </summary>
            public P_Club_TLB_Manage_View_Detail_Update_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(Club_TLB_Manage_View_Detail_Update_INFO);       // 멤버 초기화
                
                // If lb_data is replaced with null later, ReadContent, WriteContent and is_same
                // would all throw on the first call into it.
                lb_data = new P_Club_TLB_Data2();
                // read_list takes this list without ref or out, so it can only fill the object
                // created here and never swap in a new one.
                datas = new List<P_Club_TLB_Reward>();

            }

            /// <summary>
            /// Order on the wire is err_cd, view_uid, club_no, lb_no, the nested lb_data, then the
            /// reward list. WriteContent must keep the same order.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	// err_cd is read with the same read_int used for the plain ints, and WriteContent
               	// casts it to int, so its enum values travel as ints.
               	if(!read_int(out err_cd, buf_, ref idx_))
                    return false;
               	if(!read_int(out view_uid, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
                // lb_data reads its own fields in place and advances idx_. It must exist before
                // this runs, which the constructor ensures.
                if(!lb_data.ReadContent( buf_, ref idx_ )) 
                    return false;
                // The reward rows start wherever lb_data's own reader left idx_. Any change to
                // lb_data's layout therefore moves the position of this list as well.
                if(!read_list(datas, buf_, ref idx_))
                    return false;
                // Fails only when idx_ has run past the buffer. Trailing bytes are allowed.
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// Any writer that returns false ends the method at once with false. Whatever was
            /// already appended stays in buffer, so a failed write leaves a partial message behind.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // The explicit cast is needed because write_int takes an int. The matching
                // read_int on the receiving side turns it back into the enum.
                if(!write_int(buffer, (int)err_cd))
                    return false;
                if(!write_int(buffer, view_uid))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                // lb_data appends its own nested fields here. Their byte count decides where the
                // reward list begins on the receiving side.
                if(!lb_data.WriteContent( buffer ))
                    return false;
                if(!write_list(buffer, datas))
                    return false;
                return true;
            }
            
            /// <summary>
            /// datas is not compared. eable_list_ reaches only lb_data's own comparison.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_Detail_Update_INFO rh_, bool eable_list_=false )
            {
            	// A null argument returns false rather than throwing. The same guard opens every
            	// is_same in this file.
            	if (rh_ == null)
            		return false;
                if (err_cd != rh_.err_cd)
                    return false;
                    
                if (view_uid != rh_.view_uid)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                if(!lb_data.is_same( ref rh_.lb_data, eable_list_))
                    return false;
                    
                return true;
            }
            
        }

        /// <summary>
        /// Closes a detail view, keyed by view_uid and club_no.
        /// </summary>
        public class P_Club_TLB_Manage_View_Detail_End_INFO : pk_encoder
        {
            /// <summary>
            /// view_uid picks which open detail view to close. club_no travels right after it.
            /// </summary>
            public int view_uid;
            public int club_no;
            
            /// <summary>
            /// There are no lists or nested messages here, so the constructor only fixes the packet
            /// type and passes the message constant to set.
            /// </summary>
            public P_Club_TLB_Manage_View_Detail_End_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(Club_TLB_Manage_View_Detail_End_INFO);       // 멤버 초기화
            }

            /// <summary>
            /// If a read returns false, the method returns false at once. Fields read before the
            /// failure keep their new values, and the later ones keep whatever they held before.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out view_uid, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
                // Example: after both reads, idx_ equal to buf_.Length still passes. Only an idx_
                // greater than the length fails.
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, view_uid))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                return true;
            }
            
            /// <summary>
            /// Both ints must match. eable_list_ is not read by this comparison.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_Detail_End_INFO rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (view_uid != rh_.view_uid)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                return true;
            }
        }

        /// <summary>
        /// Asks for one page of a leaderboard's ranking, starting at s_idx with up to page_size
        /// rows.
        /// </summary>
        public class P_Club_TLB_Manage_View_Ranking_Start_REQ : pk_encoder
        {
            public int view_uid;
            public int club_no, lb_no;
            /// <summary>
            /// Example: s_idx 20 with page_size 10 asks for up to ten rows beginning at position
            /// 20. Neither value is checked in this class, so zero or negative numbers are sent as
            /// given.
            /// </summary>
            public int s_idx, page_size;
            
            /// <summary>
            /// No member of this request needs allocation, because all five fields are ints.
            /// </summary>
            public P_Club_TLB_Manage_View_Ranking_Start_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Club_TLB_Manage_View_Ranking_Start_REQ);       // 멤버 초기화
                
            }

            /// <summary>
            /// Order is view_uid, club_no, lb_no, s_idx, page_size. The server-side reader depends
            /// on it.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out view_uid, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out s_idx, buf_, ref idx_))
                    return false;
               	if(!read_int(out page_size, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// The five ints go out with no tags or lengths, so the receiver must read them in
            /// exactly this order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, view_uid))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                if(!write_int(buffer, s_idx))
                    return false;
                if(!write_int(buffer, page_size))
                    return false;
                return true;
            }
            
            /// <summary>
            /// All five fields take part. eable_list_ is not read here.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_Ranking_Start_REQ rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (view_uid != rh_.view_uid)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                if (s_idx != rh_.s_idx)
                    return false;
                    
                if (page_size != rh_.page_size)
                    return false;
                    
                return true;
            }
        }

        /// <summary>
        /// Echoes the request's paging fields together with an error code.
        /// </summary>
        public class P_Club_TLB_Manage_View_Ranking_Start_RES : pk_encoder
        {
            /// <summary>
            /// Sent as the first int of the payload, ahead of the echoed fields.
            /// </summary>
            public ls._e_err_t  err_cd;

            public int view_uid;
            public int club_no, lb_no;
            public int s_idx, page_size;
            
            /// <summary>
            /// Like the request, nothing needs allocating here. The only difference in setup is the
            /// res packet type and the message constant passed to set.
            /// </summary>
            public P_Club_TLB_Manage_View_Ranking_Start_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Club_TLB_Manage_View_Ranking_Start_RES);       // 멤버 초기화
                
            }

            /// <summary>
            /// This is the request's layout with err_cd in front. Reading a request's bytes with
            /// this method would shift every field by one int: view_uid would land in err_cd,
            /// club_no in view_uid, and so on.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out err_cd, buf_, ref idx_))
                    return false;
               	if(!read_int(out view_uid, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out s_idx, buf_, ref idx_))
                    return false;
               	if(!read_int(out page_size, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// err_cd goes first, cast to int, and the five ints follow in the request's order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, (int)err_cd))
                    return false;
                if(!write_int(buffer, view_uid))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                if(!write_int(buffer, s_idx))
                    return false;
                if(!write_int(buffer, page_size))
                    return false;
                return true;
            }
            
            /// <summary>
            /// err_cd is compared as an enum before the five echoed ints.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_Ranking_Start_RES rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (err_cd != rh_.err_cd)
                    return false;
                    
                if (view_uid != rh_.view_uid)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                if (s_idx != rh_.s_idx)
                    return false;
                    
                if (page_size != rh_.page_size)
                    return false;
                    
                return true;
            }
            
        }

        /// <summary>
        /// One page of ranking rows. total_cnt is the full count, so the viewer can tell how many
        /// pages follow s_idx.
        /// </summary>
        public class P_Club_TLB_Manage_View_Ranking_Update_INFO : pk_encoder
        {
            /// <summary>
            /// Leads the payload, as in the other response and info messages here.
            /// </summary>
            public ls._e_err_t  err_cd;

            public int view_uid;
            public int club_no, lb_no;
            /// <summary>
            /// s_idx and page_size describe the page delivered in datas. total_cnt is separate from
            /// datas.Count.
            /// </summary>
            public int s_idx, page_size, total_cnt;
            /// <summary>
            /// Holds only the rows of this page. Example: with total_cnt 95, s_idx 90 and page_size
            /// 10, at most 95 − 90 = 5 rows remain when positions count from zero. Nothing in this
            /// class checks datas.Count against these numbers.
            /// </summary>
            public List<P_Club_TLB_Rank> datas;

            /// <summary>
            /// datas is the only reference member used by ReadContent and WriteContent, so it is
            /// the only one allocated.
            /// </summary>
            public P_Club_TLB_Manage_View_Ranking_Update_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(Club_TLB_Manage_View_Ranking_Update_INFO);       // 멤버 초기화

                datas = new List<P_Club_TLB_Rank>();

            }

            /// <summary>
            /// total_cnt comes before the row list. Swapping them would shift every later byte.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out err_cd, buf_, ref idx_))
                    return false;
               	if(!read_int(out view_uid, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out s_idx, buf_, ref idx_))
                    return false;
               	if(!read_int(out page_size, buf_, ref idx_))
                    return false;
               	// total_cnt is read as a plain int just before the rows. It is not derived from
               	// the list that follows.
               	if(!read_int(out total_cnt, buf_, ref idx_))
                    return false;
                // The rows are read into the existing datas object. The bytes written by
                // write_list decide what it ends up holding.
                if(!read_list(datas, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// The header ints are written from the fields as they stand. None of them is computed
            /// from datas, so the sender must fill page_size and total_cnt itself.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, (int)err_cd))
                    return false;
                if(!write_int(buffer, view_uid))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                if(!write_int(buffer, s_idx))
                    return false;
                if(!write_int(buffer, page_size))
                    return false;
                if(!write_int(buffer, total_cnt))
                    return false;
                if(!write_list(buffer, datas))
                    return false;
                return true;
            }
            
            /// <summary>
            /// The ranking rows in datas are never compared, so two pages with different rows but
            /// equal headers count as the same.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_Ranking_Update_INFO rh_, bool eable_list_=false )
            {
            	// The checks run in wire order, and the first mismatch returns false.
            	if (rh_ == null)
            		return false;
                if (err_cd != rh_.err_cd)
                    return false;
                    
                if (view_uid != rh_.view_uid)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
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
        /// Ends a ranking view for view_uid in club_no.
        /// </summary>
        public class P_Club_TLB_Manage_View_Ranking_End_INFO : pk_encoder
        {
            /// <summary>
            /// view_uid names the ranking view being closed. club_no follows it on the wire.
            /// </summary>
            public int view_uid;
            public int club_no;
            
            /// <summary>
            /// Only the packet type and message constant are set, because both members are ints.
            /// </summary>
            public P_Club_TLB_Manage_View_Ranking_End_INFO()
            {
                _pk_type = _e_packet_type.info;
                set(Club_TLB_Manage_View_Ranking_End_INFO);       // 멤버 초기화
            }

            /// <summary>
            /// This layout is the same as P_Club_TLB_Manage_View_Detail_End_INFO. The two messages
            /// are told apart only by the constant passed to set, not by their bytes.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out view_uid, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// view_uid is written first, then club_no. ReadContent expects them in that order.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, view_uid))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                return true;
            }
            
            /// <summary>
            /// eable_list_ is not read here. Only the two ints decide the result.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_Ranking_End_INFO rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (view_uid != rh_.view_uid)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                return true;
            }
        }

        /// <summary>
        /// Asks for the settings of leaderboard lb_no in club_no.
        /// </summary>
        public class P_Club_TLB_Manage_View_REQ : pk_encoder
        {
            /// <summary>
            /// The club and the leaderboard to fetch. Both are sent as plain ints.
            /// </summary>
            public int club_no;
            public int lb_no;
            
            /// <summary>
            /// Nothing to allocate here, because both fields are ints.
            /// </summary>
            public P_Club_TLB_Manage_View_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Club_TLB_Manage_View_REQ);       // 멤버 초기화
            }

            /// <summary>
            /// Reads club_no then lb_no. A failed read stops before lb_no is touched.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// club_no is written before lb_no, matching ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                return true;
            }
            
            /// <summary>
            /// Both ints must match for true.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_REQ rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                return true;
            }
        }




        /// <summary>
        /// Full settings of one leaderboard, returned for View_REQ.
        /// </summary>
        public class P_Club_TLB_Manage_View_RES : pk_encoder
        {
            public ls._e_err_t  err_cd;

            public int club_no;
            public int lb_no;
            public string title;
            /// <summary>
            /// is_union and all_club_at_union are two separate bools on the wire, read and written
            /// back to back.
            /// </summary>
            public bool is_union;
            public bool all_club_at_union;
            /// <summary>
            /// Travels through read_ints and write_ints as a run of plain ints, not as a list of
            /// nested messages.
            /// </summary>
            public List<int> club_list;
            public string sel_1_club_name;
            /// <summary>
            /// Enum values are carried through the ushort readers and writers, as the note in
            /// ReadContent explains.
            /// </summary>
            public List<_e_si_no> game_list;
            /// <summary>
            /// buyin_start and buyin_end go through read_long and write_long. The dates below use
            /// the time readers instead.
            /// </summary>
            public long buyin_start;
            public long buyin_end;
            public long start_dt;
            public long end_dt;
            public List<P_Club_TLB_Reward> reward_list; // 각 순위별 보상
            public _e_tlb_tour tour_ty;

            /// <summary>
            /// The strings and lists start out empty rather than null, so writing a message built
            /// with this constructor never meets a null member.
            /// </summary>
            public P_Club_TLB_Manage_View_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Club_TLB_Manage_View_RES);         // 멤버 초기화

                // Both strings start empty. Two freshly built instances therefore pass the string
                // checks in is_same.
                title = "";
                club_list = new List<int>();
                sel_1_club_name = "";

                // These lists are filled in place by read_ushorts and read_list, so they must
                // exist before ReadContent runs.
                game_list = new List<_e_si_no>();
                reward_list = new List<P_Club_TLB_Reward>();
            }
        
            /// <summary>
            /// Fields are read in exactly the order WriteContent writes them, and the format has no
            /// tags or lengths per field, so a change to one side must be made to the other as
            /// well.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out err_cd, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
               	// title is the first variable-length field. Every field after it sits at an offset
               	// that depends on the title's length.
               	if(!read_wstring(out title, buf_, ref idx_))
                    return false;
               	if(!read_bool(out is_union, buf_, ref idx_))
                    return false;
               	if(!read_bool(out all_club_at_union, buf_, ref idx_))
                    return false;
                // club_list is passed in without ref, so read_ints fills this object rather than
                // replacing it.
                if(!read_ints(club_list, buf_, ref idx_))
                    return false;
               	if(!read_wstring(out sel_1_club_name, buf_, ref idx_))
                    return false;
                // game_list travels as 16-bit values, so every _e_si_no written here must fit in
                // an unsigned short.
                if(!read_ushorts(game_list, buf_, ref idx_))
                    return false;
               	// A plain long read, in contrast to read_time for start_dt and end_dt below.
               	if(!read_long(out buyin_start, buf_, ref idx_))
                    return false;
               	if(!read_long(out buyin_end, buf_, ref idx_))
                    return false;
               	// The two dates use read_time/write_time, not read_long, even though they are held
               	// as long, so their wire form can differ from buyin_start and buyin_end.
               	if(!read_time(out start_dt, buf_, ref idx_))
                    return false;
               	if(!read_time(out end_dt, buf_, ref idx_))
                    return false;
                // reward_list is read after both dates and before tour_ty, matching write_list's
                // place in WriteContent.
                if(!read_list(reward_list, buf_, ref idx_))
                    return false;
               	// tour_ty is narrowed to one byte on write, so _e_tlb_tour values above 255 would
               	// not survive a round trip.
               	if(!read_byte(out tour_ty, buf_, ref idx_))
                    return false;
                // Fails when the read index has moved past the end of the buffer. Bytes left over
                // after the last field are still accepted.
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// The byte layout is err_cd, club_no, lb_no, title, is_union, all_club_at_union,
            /// club_list, sel_1_club_name, game_list, the buyin pair, the dates, reward_list, then
            /// tour_ty.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                // err_cd goes out first as an int, mirroring the first read_int in ReadContent.
                if(!write_int(buffer, (int)err_cd))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                // Written with write_wstring, the counterpart of read_wstring. Using another
                // string writer would break the reader.
                if(!write_wstring(buffer, title))
                    return false;
                if(!write_bool(buffer, is_union))
                    return false;
                if(!write_bool(buffer, all_club_at_union))
                    return false;
                if(!write_ints(buffer, club_list))
                    return false;
                if(!write_wstring(buffer, sel_1_club_name))
                    return false;
                // write_ushorts is the counterpart of read_ushorts. Changing either one alone
                // would misalign every field after game_list.
                if(!write_ushorts(buffer, game_list))
                    return false;
                if(!write_long(buffer, buyin_start))
                    return false;
                if(!write_long(buffer, buyin_end))
                    return false;
                // The two dates go through write_time, matching read_time on the receiving side.
                if(!write_time(buffer, start_dt))
                    return false;
                if(!write_time(buffer, end_dt))
                    return false;
                if(!write_list(buffer, reward_list))
                    return false;
                // In C#'s default unchecked context the cast keeps only the low eight bits. For
                // example, a value of 257 would arrive as 1.
                if(!write_byte(buffer, (byte)tour_ty))
                    return false;
                return true;
            }
            
            /// <summary>
            /// Only the scalar fields and the two strings are compared. club_list, game_list and
            /// reward_list are never checked, whatever eable_list_ is.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_View_RES rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (err_cd != rh_.err_cd)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                // String != compares contents, so equal titles held in different string objects
                // still match.
                if (title != rh_.title)
                    return false;
                    
                if (is_union != rh_.is_union)
                    return false;
                    
                if (all_club_at_union != rh_.all_club_at_union)
                    return false;
                
                if (sel_1_club_name != rh_.sel_1_club_name)
                    return false;
                    
                if (buyin_start != rh_.buyin_start)
                    return false;
                    
                if (buyin_end != rh_.buyin_end)
                    return false;
                    
                // The dates are compared as raw long values, whatever their wire form.
                if (start_dt != rh_.start_dt)
                    return false;
                    
                if (end_dt != rh_.end_dt)
                    return false;

                // tour_ty is checked last. It is compared as an enum, not as the byte it travels
                // as.
                if (tour_ty != rh_.tour_ty)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Creates a leaderboard when is_create is set, or otherwise edits lb_no. The settings
        /// travel in lb_data.
        /// </summary>
        public class P_Club_TLB_Manage_Edit_REQ : pk_encoder
        {
            public int club_no;
            public bool is_create;
            public int lb_no;
            public P_Club_TLB_Data lb_data;
            
            /// <summary>
            /// lb_data is allocated because ReadContent fills it in place and WriteContent and
            /// is_same call into it directly.
            /// </summary>
            public P_Club_TLB_Manage_Edit_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Club_TLB_Manage_Edit_REQ);       // 멤버 초기화
                
                lb_data = new P_Club_TLB_Data();
            }

            /// <summary>
            /// is_create sits between club_no and lb_no on the wire. Reordering these fields breaks
            /// the other side.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	// club_no is read first, then the create flag, then lb_no, and the nested data
               	// last.
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_bool(out is_create, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
                // lb_data is a P_Club_TLB_Data, so its bytes follow that type's own layout, not
                // P_Club_TLB_Data2's.
                if(!lb_data.ReadContent( buf_, ref idx_ )) 
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// Mirrors ReadContent: three header fields, then lb_data appends its own bytes.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_bool(buffer, is_create))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                if(!lb_data.WriteContent( buffer ))
                    return false;
                return true;
            }
            
            /// <summary>
            /// The result of lb_data's comparison decides the whole result. eable_list_ is passed
            /// on to it.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_Edit_REQ rh_, bool eable_list_=false )
            {
            	// The three header fields are checked before lb_data. A mismatch there returns
            	// false without calling into lb_data.
            	if (rh_ == null)
            		return false;
                if (club_no != rh_.club_no)
                    return false;
                    
                if (is_create != rh_.is_create)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                if(!lb_data.is_same( ref rh_.lb_data, eable_list_))
                    return false;
                    
                return true;
            }
        }
        
        /// <summary>
        /// Echoes the edit, with err_cd first, followed by the same layout as Edit_REQ.
        /// </summary>
        public class P_Club_TLB_Manage_Edit_RES : pk_encoder
        {
            /// <summary>
            /// Placed before the fields echoed from Edit_REQ.
            /// </summary>
            public ls._e_err_t  err_cd;

            public int club_no;
            public bool is_create;
            public int lb_no;
            public P_Club_TLB_Data lb_data;

            /// <summary>
            /// As in the request, lb_data must exist before ReadContent, WriteContent or is_same
            /// reach it.
            /// </summary>
            public P_Club_TLB_Manage_Edit_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Club_TLB_Manage_Edit_RES);       // 멤버 초기화
                
                lb_data = new P_Club_TLB_Data();

            }

            /// <summary>
            /// After the leading err_cd, this reads the same sequence as Edit_REQ's reader.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out err_cd, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_bool(out is_create, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
                // The nested data is read last. Its reader leaves idx_ where the final bounds
                // check looks.
                if(!lb_data.ReadContent( buf_, ref idx_ )) 
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// Writes err_cd as an int, then the Edit_REQ layout.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, (int)err_cd))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_bool(buffer, is_create))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                if(!lb_data.WriteContent( buffer ))
                    return false;
                return true;
            }
            
            /// <summary>
            /// err_cd is compared first, then the echoed fields, then lb_data with eable_list_
            /// passed on.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_Edit_RES rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (err_cd != rh_.err_cd)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (is_create != rh_.is_create)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                if(!lb_data.is_same( ref rh_.lb_data, eable_list_))
                    return false;
                    
                return true;
            }
        }


        /// <summary>
        /// Deletes leaderboard lb_no of club_no.
        /// </summary>
        public class P_Club_TLB_Manage_Del_REQ : pk_encoder
        {
            /// <summary>
            /// Identifies the leaderboard to delete. Both values are sent as ints with no flag.
            /// </summary>
            public int club_no;
            public int lb_no;
            
            /// <summary>
            /// Both members are ints, so only the packet type and message constant are set.
            /// </summary>
            public P_Club_TLB_Manage_Del_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Club_TLB_Manage_Del_REQ);       // 멤버 초기화
            }

            /// <summary>
            /// club_no comes before lb_no, the same order as in View_REQ.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// Two ints, club_no then lb_no.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                return true;
            }
            
            /// <summary>
            /// eable_list_ is not read. Only the two ids decide the result.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_Del_REQ rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                return true;
            }
        }

        /// <summary>
        /// Reply to a delete, echoing club_no and lb_no after err_cd.
        /// </summary>
        public class P_Club_TLB_Manage_Del_RES : pk_encoder
        {
            /// <summary>
            /// The result code is sent first, before the echoed ids.
            /// </summary>
            public ls._e_err_t  err_cd;

            public int club_no;
            public int lb_no;
            
            /// <summary>
            /// Only the packet type and the message constant are set, since there is nothing to
            /// allocate.
            /// </summary>
            public P_Club_TLB_Manage_Del_RES()
            {
                _pk_type = _e_packet_type.res;
                set(Club_TLB_Manage_Del_RES);       // 멤버 초기화
            }

            /// <summary>
            /// err_cd, club_no, lb_no: three reads in the order WriteContent uses.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out err_cd, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out lb_no, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// err_cd is cast to int because write_int takes an int.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, (int)err_cd))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, lb_no))
                    return false;
                return true;
            }
            
            /// <summary>
            /// All three fields must match for true.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Manage_Del_RES rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (err_cd != rh_.err_cd)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (lb_no != rh_.lb_no)
                    return false;
                    
                return true;
            }
            
        }
        /// <summary>
        /// Asks for a page of the club's leaderboards. is_in_progress chooses which set is listed.
        /// </summary>
        public class P_Club_TLB_List_Start_REQ : pk_encoder
        {
            public int view_uid;
            public int club_no;
            public int s_idx, page_size;
            /// <summary>
            /// is_in_progress is sent as a bool after the paging ints.
            /// </summary>
            public bool is_in_progress;
            
            /// <summary>
            /// All fields are value types, so the constructor only sets the packet type and calls
            /// set.
            /// </summary>
            public P_Club_TLB_List_Start_REQ()
            {
                _pk_type = _e_packet_type.req;
                set(Club_TLB_List_Start_REQ);       // 멤버 초기화
                
            }

            /// <summary>
            /// The flag comes last, after the paging ints, so it is a single byte at the tail of
            /// the message.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
               	if(!read_int(out view_uid, buf_, ref idx_))
                    return false;
               	if(!read_int(out club_no, buf_, ref idx_))
                    return false;
               	if(!read_int(out s_idx, buf_, ref idx_))
                    return false;
               	if(!read_int(out page_size, buf_, ref idx_))
                    return false;
               	if(!read_bool(out is_in_progress, buf_, ref idx_))
                    return false;
                if(buf_.Length < idx_) return false;
                return true;
            }
            
            /// <summary>
            /// Writes the four ints, then the bool, matching ReadContent.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            {
                if(!write_int(buffer, view_uid))
                    return false;
                if(!write_int(buffer, club_no))
                    return false;
                if(!write_int(buffer, s_idx))
                    return false;
                if(!write_int(buffer, page_size))
                    return false;
                if(!write_bool(buffer, is_in_progress))
                    return false;
                return true;
            }
            
            /// <summary>
            /// All five fields are compared, including the flag. eable_list_ is not read.
            /// </summary>
            public bool is_same( ref P_Club_TLB_List_Start_REQ rh_, bool eable_list_=false )
            {
            	if (rh_ == null)
            		return false;
                if (view_uid != rh_.view_uid)
                    return false;
                    
                if (club_no != rh_.club_no)
                    return false;
                    
                if (s_idx != rh_.s_idx)
                    return false;
                    
                if (page_size != rh_.page_size)
                    return false;
                    
                if (is_in_progress != rh_.is_in_progress)
                    return false;
                    
                return true;
            }
        }

        public partial class P_Club_TLB_List_Start_RES : pk_encoder
        {
            /// <summary>
            /// This partial type declares only its fields and constructor here.
            /// </summary>
            public ls._e_err_t  err_cd;

            public int view_uid;
            public int club_no;
            /// <summary>
            /// Here is_in_progress is declared before s_idx and page_size, while
            /// P_Club_TLB_List_Start_REQ declares it after them.
            /// </summary>
            public bool is_in_progress;
            public int s_idx, page_size;
            
            /// <summary>
            /// Field order is not fixed in this part.
            /// </summary>
            public P_Club_TLB_List_Start_RES()
            {
                // Every member is a value type, so nothing is allocated. The type is marked res,
                // and Club_TLB_List_Start_RES is passed to set.
                _pk_type = _e_packet_type.res;
                set(Club_TLB_List_Start_RES);       // 멤버 초기화
            }

        }


        #endregion
    }
}
