/*
 * Serializes a pair of brand strings. brand goes through the wide-string routines and brand_2
 * through the plain-string ones, in that order, in both ReadContent and WriteContent. is_same
 * requires both strings to match exactly.
 */
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public class P_Live_Brand
            : pk_encoder       // tag_433_P_Live_Brand
        {
            public string brand;
            public string brand_2;

            /// <summary>
            /// Both strings start empty rather than null, so an unread object compares as two empty
            /// brands.
            /// </summary>
            public P_Live_Brand() { _pk_type = _e_packet_type.info; brand = ""; brand_2 = ""; }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                // brand must come before brand_2. Swapping the two would also swap encodings,
                // because each uses a different string routine.
                if ( !read_wstring( ref brand, buf_, ref idx_ ) )
                    return false;
                if ( !read_string( ref brand_2, buf_, ref idx_ ) )
                    return false;

                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_wstring( buffer, brand ) )
                    return false;
                if ( !write_string( buffer, brand_2 ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Returns false for a null rh_; the string comparisons are case-sensitive.
            /// </summary>
            public bool is_same( ref P_Live_Brand rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.brand != rh_.brand )
                    return false;
                if ( this.brand_2 != rh_.brand_2 )
                    return false;
                return true;
            }
        }
    }
}
