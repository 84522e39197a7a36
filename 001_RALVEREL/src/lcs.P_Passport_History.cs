/*
 * Writes one passport history entry to an outgoing ArrayList as ten fields in a fixed order, and
 * compares two entries field by field. WriteContent returns false at the first write that fails.
 * is_same returns false on a null argument or at the first mismatch.
 */
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        // 090311: Passport 추가
        public partial class P_Passport_History : pk_encoder                              // tag_191_P_Passport_History
        {
            #region override
            /// <summary>
            /// name and venue use the wide-string routine, date the time routine, passport_value
            /// the 64-bit one, and buyin_passport a 32-bit int. A reader has to use the same
            /// routines in this same sequence.
            /// </summary>
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_int( buffer, tour_no ) )
                    return false;
                if ( !write_wstring( buffer, name ) )
                    return false;
                if ( !write_time( buffer, date ) )
                    return false;
                if ( !write_long( buffer, passport_value ) )
                    return false;
                if ( !write_int( buffer, hands ) )
                    return false;
                if ( !write_int( buffer, rank ) )
                    return false;
                if ( !write_wstring( buffer, venue ) )
                    return false;
                if ( !write_int( buffer, buyin_passport ) )
                    return false;
                // Both enums are cast to byte, so only values 0–255 survive the trip unchanged.
                if ( !write_byte( buffer, ( byte )curr_symbol ) )
                    return false;
                if ( !write_byte( buffer, ( byte )log_ty ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// All ten written fields are compared, and string fields are compared case-sensitively
            /// by content.
            /// </summary>
            public bool is_same( ref P_Passport_History rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.tour_no != rh_.tour_no )
                    return false;
                if ( this.name != rh_.name )
                    return false;
                if ( this.date != rh_.date )
                    return false;
                if ( this.passport_value != rh_.passport_value )
                    return false;
                if ( this.hands != rh_.hands )
                    return false;
                if ( this.rank != rh_.rank )
                    return false;
                if ( this.venue != rh_.venue )
                    return false;
                if ( this.buyin_passport != rh_.buyin_passport )
                    return false;
                if ( this.curr_symbol != rh_.curr_symbol )
                    return false;
                if ( this.log_ty != rh_.log_ty )
                    return false;
                return true;
            }
        }
    }
}
