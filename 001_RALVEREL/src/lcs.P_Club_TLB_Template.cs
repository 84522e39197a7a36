/*
 * Carries a club leaderboard template both ways over the wire. ReadContent decodes eleven fields
 * from a byte buffer, and WriteContent appends the same eleven, in the same order, to an
 * ArrayList. Each method returns false at the first field that fails. The two must stay in
 * lockstep, because the reader locates every field purely by position, so a change to one method
 * needs the same change in the other. is_same tells whether two templates match on their
 * single-valued fields only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public class P_Club_TLB_Template : pk_encoder                                 // tag_151_P_Club_TLB_Template
        {
            public int tmp_no;
            public string title;
            public bool is_union;
            public bool all_club_at_union;
            public List<int> club_list;
            /// <summary>
            /// Even though it is marked client only, it is read and written in the middle of the
            /// packet, so removing it would shift every field after it.
            /// </summary>
            public string sel_1_club_name;          // client only
            public List<_e_si_no> game_list;
            public Int64 buyin_start;
            public Int64 buyin_end;
            public List<lcs_base.P_Club_TLB_Reward> reward_list;
            public _e_tlb_tour tour_ty;

            /// <summary>
            /// All three lists and both strings start empty rather than null, so a new template has
            /// non-null members before any field is set.
            /// </summary>
            public P_Club_TLB_Template() { _pk_type = _e_packet_type.info; title = ""; club_list = new List<int>(); sel_1_club_name = ""; game_list = new List<_e_si_no>(); reward_list = new List<lcs_base.P_Club_TLB_Reward>(); }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_int( ref tmp_no, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref title, buf_, ref idx_ ) )
                    return false;
                if ( !read_bool( ref is_union, buf_, ref idx_ ) )
                    return false;
                if ( !read_bool( ref all_club_at_union, buf_, ref idx_ ) )
                    return false;
                if ( !read_ints<int>( ref club_list, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref sel_1_club_name, buf_, ref idx_ ) )
                    return false;
                // Game ids travel as unsigned 16-bit values, the same width used when a single
                // _e_si_no is written with a ushort cast.
                if ( !read_ushorts<_e_si_no>( ref game_list, buf_, ref idx_ ) )
                    return false;
                if ( !read_long( ref buyin_start, buf_, ref idx_ ) )
                    return false;
                if ( !read_long( ref buyin_end, buf_, ref idx_ ) )
                    return false;
                // Any change in the size or layout of the reward entries moves where tour_ty, the
                // last field, is found.
                if ( !read_list<lcs_base.P_Club_TLB_Reward>( ref reward_list, buf_, ref idx_ ) )
                    return false;
                if ( !read_byte<_e_tlb_tour>( ref tour_ty, buf_, ref idx_ ) )
                    return false;

                // Only an index past the buffer's end fails. An index that lands exactly on the
                // length passes, and trailing bytes are ignored.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            /// <summary>
            /// Must write exactly the fields ReadContent reads, in the same order and with the same
            /// routines (wstring, ints, ushorts, long, list, byte).
            /// </summary>
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_int( buffer, tmp_no ) )
                    return false;
                if ( !write_wstring( buffer, title ) )
                    return false;
                if ( !write_bool( buffer, is_union ) )
                    return false;
                if ( !write_bool( buffer, all_club_at_union ) )
                    return false;
                if ( !write_ints<int>( buffer, club_list ) )
                    return false;
                if ( !write_wstring( buffer, sel_1_club_name ) )
                    return false;
                if ( !write_ushorts<_e_si_no>( buffer, game_list ) )
                    return false;
                if ( !write_long( buffer, buyin_start ) )
                    return false;
                if ( !write_long( buffer, buyin_end ) )
                    return false;
                if ( !write_list<lcs_base.P_Club_TLB_Reward>( buffer, reward_list ) )
                    return false;
                // The byte cast keeps only the low 8 bits, so tour_ty must stay within 0–255 for
                // read_byte to return the same value.
                if ( !write_byte( buffer, ( byte )tour_ty ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Returns false for a null rh_ and at the first differing field. club_list, game_list
            /// and reward_list take no part, so two templates that differ only in clubs, games or
            /// rewards compare as the same. The string checks compare content and are
            /// case-sensitive.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Template rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.tmp_no != rh_.tmp_no )
                    return false;
                if ( this.title != rh_.title )
                    return false;
                if ( this.is_union != rh_.is_union )
                    return false;
                if ( this.all_club_at_union != rh_.all_club_at_union )
                    return false;
                if ( this.sel_1_club_name != rh_.sel_1_club_name )
                    return false;
                if ( this.buyin_start != rh_.buyin_start )
                    return false;
                if ( this.buyin_end != rh_.buyin_end )
                    return false;
                if ( this.tour_ty != rh_.tour_ty )
                    return false;
                return true;
            }
        }
    }
}
