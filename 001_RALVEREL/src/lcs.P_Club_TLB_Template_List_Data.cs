/*
 * Carries one row of a template listing over the wire. The row holds a template number, title,
 * union flag, game list, buy-in bounds, three prize totals and a tour type. WriteContent appends
 * these ten fields to an ArrayList, and ReadContent takes them back from a byte buffer in the same
 * order. Both methods stop with false at the first failing field. The reader depends on position
 * alone, so both methods must change together. is_same compares two rows field by field, leaving
 * out the game list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        /// <summary>
        /// Compared with the full template, this row has no club list, club name or reward list. It
        /// carries three prize totals in their place, between buyin_end and tour_ty.
        /// </summary>
        public class P_Club_TLB_Template_List_Data
            : pk_encoder                                 // tag_151_P_Club_TLB_Template
        {
            public int tmp_no;
            public string title;
            public bool is_union;
            public List<_e_si_no> game_list;
            public Int64 buyin_start;
            public Int64 buyin_end;
            public Int64 total_prize_chip_amount;
            public int total_prize_membership_cnt;
            public int total_prize_merchandise_cnt;
            public _e_tlb_tour tour_ty;

            /// <summary>
            /// The title and game list start empty rather than null, so a fresh row has usable
            /// members before it is read.
            /// </summary>
            public P_Club_TLB_Template_List_Data() { _pk_type = _e_packet_type.info; title = ""; game_list = new List<_e_si_no>(); }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_int( ref tmp_no, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref title, buf_, ref idx_ ) )
                    return false;
                if ( !read_bool( ref is_union, buf_, ref idx_ ) )
                    return false;
                // The game list is written as unsigned 16-bit values, so each _e_si_no must fit
                // 0–65535.
                if ( !read_ushorts<_e_si_no>( ref game_list, buf_, ref idx_ ) )
                    return false;
                if ( !read_long( ref buyin_start, buf_, ref idx_ ) )
                    return false;
                if ( !read_long( ref buyin_end, buf_, ref idx_ ) )
                    return false;
                // The chip total is read as 64-bit, but the two counts after it are 32-bit ints;
                // using the wrong width here would misplace tour_ty.
                if ( !read_long( ref total_prize_chip_amount, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref total_prize_membership_cnt, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref total_prize_merchandise_cnt, buf_, ref idx_ ) )
                    return false;
                if ( !read_byte<_e_tlb_tour>( ref tour_ty, buf_, ref idx_ ) )
                    return false;

                // Fails only when the index has gone past the buffer length; ending exactly at the
                // length is accepted.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            /// <summary>
            /// Mirrors ReadContent field for field; if the order differs even once, the receiver
            /// decodes every later field from the wrong bytes.
            /// </summary>
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_int( buffer, tmp_no ) )
                    return false;
                if ( !write_wstring( buffer, title ) )
                    return false;
                if ( !write_bool( buffer, is_union ) )
                    return false;
                if ( !write_ushorts<_e_si_no>( buffer, game_list ) )
                    return false;
                if ( !write_long( buffer, buyin_start ) )
                    return false;
                if ( !write_long( buffer, buyin_end ) )
                    return false;
                if ( !write_long( buffer, total_prize_chip_amount ) )
                    return false;
                if ( !write_int( buffer, total_prize_membership_cnt ) )
                    return false;
                if ( !write_int( buffer, total_prize_merchandise_cnt ) )
                    return false;
                // The cast to byte drops bits above the low eight, so tour_ty values must fit
                // 0–255 to arrive unchanged.
                if ( !write_byte( buffer, ( byte )tour_ty ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Unlike the template's is_same, this one also checks the three prize totals.
            /// game_list is still not compared, so rows that differ only in games count as equal. A
            /// null rh_ returns false.
            /// </summary>
            public bool is_same( ref P_Club_TLB_Template_List_Data rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.tmp_no != rh_.tmp_no )
                    return false;
                if ( this.title != rh_.title )
                    return false;
                if ( this.is_union != rh_.is_union )
                    return false;
                if ( this.buyin_start != rh_.buyin_start )
                    return false;
                if ( this.buyin_end != rh_.buyin_end )
                    return false;
                if ( this.total_prize_chip_amount != rh_.total_prize_chip_amount )
                    return false;
                if ( this.total_prize_membership_cnt != rh_.total_prize_membership_cnt )
                    return false;
                if ( this.total_prize_merchandise_cnt != rh_.total_prize_merchandise_cnt )
                    return false;
                if ( this.tour_ty != rh_.tour_ty )
                    return false;
                return true;
            }
        }
    }
}
