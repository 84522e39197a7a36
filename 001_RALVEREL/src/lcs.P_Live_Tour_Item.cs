/*
 * Serializes one live tour listing: its number, name, brand code, buy-in, start time, venue and
 * whether registration is open. ReadContent and WriteContent handle these seven fields in one
 * fixed order, using wide strings for name and venue and a plain string for brand_2. Both stop
 * with false at the first failure. is_same compares all seven fields.
 */
using System;
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public class P_Live_Tour_Item
            : pk_encoder       // tag_434_P_Live_Tour_Item
        {
            public int live_tour_no;
            public string name;
            /// <summary>
            /// brand_2 goes through the plain-string routine, like the brand_2 field of
            /// P_Live_Brand, while name and venue use the wide-string one.
            /// </summary>
            public string brand_2;
            /// <summary>
            /// A stored value of 1050 means 10.50 in the currency's main unit.
            /// </summary>
            public Int64 buyin;			// Unit : cent 
            public Int64 start_time;		// Unit : Unix Epoch Time (UTC+0 )
            public string venue;
            public bool enable_register;

            /// <summary>
            /// All three strings start empty rather than null, so a new item can be compared before
            /// it is filled.
            /// </summary>
            public P_Live_Tour_Item() { _pk_type = _e_packet_type.info; name = ""; brand_2 = ""; venue = ""; }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_int( ref live_tour_no, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref name, buf_, ref idx_ ) )
                    return false;
                if ( !read_string( ref brand_2, buf_, ref idx_ ) )
                    return false;
                if ( !read_long( ref buyin, buf_, ref idx_ ) )
                    return false;
                // Read with read_time rather than read_long even though it is held as Int64, and
                // written back with write_time, so both sides must use the time routine.
                if ( !read_time( ref start_time, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref venue, buf_, ref idx_ ) )
                    return false;
                if ( !read_bool( ref enable_register, buf_, ref idx_ ) )
                    return false;

                // Rejects only an index past the end; landing exactly on the buffer length is
                // accepted.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_int( buffer, live_tour_no ) )
                    return false;
                if ( !write_wstring( buffer, name ) )
                    return false;
                if ( !write_string( buffer, brand_2 ) )
                    return false;
                if ( !write_long( buffer, buyin ) )
                    return false;
                if ( !write_time( buffer, start_time ) )
                    return false;
                if ( !write_wstring( buffer, venue ) )
                    return false;
                if ( !write_bool( buffer, enable_register ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Returns false for a null rh_ or at the first field that differs. All seven fields
            /// take part, including enable_register.
            /// </summary>
            public bool is_same( ref P_Live_Tour_Item rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.live_tour_no != rh_.live_tour_no )
                    return false;
                if ( this.name != rh_.name )
                    return false;
                if ( this.brand_2 != rh_.brand_2 )
                    return false;
                if ( this.buyin != rh_.buyin )
                    return false;
                if ( this.start_time != rh_.start_time )
                    return false;
                if ( this.venue != rh_.venue )
                    return false;
                if ( this.enable_register != rh_.enable_register )
                    return false;
                return true;
            }
        }
    }
}
