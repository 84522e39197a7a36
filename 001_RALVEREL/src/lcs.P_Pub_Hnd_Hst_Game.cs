/*
 * Serializes one finished-game entry of a hand history: game id, tour number, name, end time, hand
 * count, rank, prize text, a final-satellite flag, brand and seat count. ReadContent and
 * WriteContent keep the same ten-field order. The game id is written with a ushort cast and read
 * back with read_ushort, so its values must fit in 16 bits. is_same compares all ten fields and
 * returns false at the first difference.
 */
using System;
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public class P_Pub_Hnd_Hst_Game
            : pk_encoder       // tag_332_P_Pub_Hnd_Hst_Game
        {
            public _e_si_no si_no;
            public int tour_no;
            public string name;
            public Int64 end_time;
            public int hand_cnt;
            public int rank;
            /// <summary>
            /// The prize is carried as a wide string, not a number, so whatever text the sender
            /// builds arrives as-is.
            /// </summary>
            public string my_prize;
            public bool is_final_satellite_stage;
            public string brand;
            /// <summary>
            /// Sent as a single raw byte, so seat counts range only from 0 to 255.
            /// </summary>
            public byte max_seat;

            /// <summary>
            /// The three strings start empty rather than null, so an unread entry compares and
            /// writes with empty text.
            /// </summary>
            public P_Pub_Hnd_Hst_Game() { _pk_type = _e_packet_type.info; name = ""; my_prize = ""; brand = ""; }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                // si_no is first in the layout; every later field is found relative to its 16-bit
                // width.
                if ( !read_ushort( ref si_no, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref tour_no, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref name, buf_, ref idx_ ) )
                    return false;
                // end_time goes through read_time, not read_long, and WriteContent uses write_time
                // to match.
                if ( !read_time( ref end_time, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref hand_cnt, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref rank, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref my_prize, buf_, ref idx_ ) )
                    return false;
                if ( !read_bool( ref is_final_satellite_stage, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref brand, buf_, ref idx_ ) )
                    return false;
                if ( !read_byte( ref max_seat, buf_, ref idx_ ) )
                    return false;

                // Only an index past the buffer's end fails; an exact fit passes and extra bytes
                // are ignored.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                // The cast drops bits above 16, so an _e_si_no value above 65535 would be read
                // back as a different value.
                if ( !write_ushort( buffer, ( ushort )si_no ) )
                    return false;
                if ( !write_int( buffer, tour_no ) )
                    return false;
                if ( !write_wstring( buffer, name ) )
                    return false;
                if ( !write_time( buffer, end_time ) )
                    return false;
                if ( !write_int( buffer, hand_cnt ) )
                    return false;
                if ( !write_int( buffer, rank ) )
                    return false;
                if ( !write_wstring( buffer, my_prize ) )
                    return false;
                if ( !write_bool( buffer, is_final_satellite_stage ) )
                    return false;
                if ( !write_wstring( buffer, brand ) )
                    return false;
                // max_seat is already a byte and needs no cast, unlike the enum fields in the
                // other packets.
                if ( !write_byte( buffer, max_seat ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Returns false for a null rh_. The prize and brand strings are compared by content,
            /// case-sensitively.
            /// </summary>
            public bool is_same( ref P_Pub_Hnd_Hst_Game rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.si_no != rh_.si_no )
                    return false;
                if ( this.tour_no != rh_.tour_no )
                    return false;
                if ( this.name != rh_.name )
                    return false;
                if ( this.end_time != rh_.end_time )
                    return false;
                if ( this.hand_cnt != rh_.hand_cnt )
                    return false;
                if ( this.rank != rh_.rank )
                    return false;
                if ( this.my_prize != rh_.my_prize )
                    return false;
                if ( this.is_final_satellite_stage != rh_.is_final_satellite_stage )
                    return false;
                if ( this.brand != rh_.brand )
                    return false;
                if ( this.max_seat != rh_.max_seat )
                    return false;
                return true;
            }
        }
    }
}
