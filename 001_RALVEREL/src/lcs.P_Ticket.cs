/*
 * Serializes a ticket holding as a number, a count and an image string. ReadContent and
 * WriteContent use the same three-field order and return false at the first failure, and is_same
 * compares all three.
 */
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public class P_Ticket : pk_encoder                                 // tag_325_P_Ticket
        {
            public int ticket_no;
            public int ticket_cnt;
            public string ticket_img;

            /// <summary>
            /// The image string starts empty rather than null, so an unread ticket has an empty
            /// image name.
            /// </summary>
            public P_Ticket() { _pk_type = _e_packet_type.info; ticket_img = ""; }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_int( ref ticket_no, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref ticket_cnt, buf_, ref idx_ ) )
                    return false;
                // The image is read with the plain-string routine after the two 4-byte ints, so
                // the sender must use write_string in the same position.
                if ( !read_string( ref ticket_img, buf_, ref idx_ ) )
                    return false;

                // Rejects only an index past the buffer's end.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_int( buffer, ticket_no ) )
                    return false;
                if ( !write_int( buffer, ticket_cnt ) )
                    return false;
                if ( !write_string( buffer, ticket_img ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Returns false for a null rh_. Otherwise the number, count and image string must all
            /// match exactly.
            /// </summary>
            public bool is_same( ref P_Ticket rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.ticket_no != rh_.ticket_no )
                    return false;
                if ( this.ticket_cnt != rh_.ticket_cnt )
                    return false;
                if ( this.ticket_img != rh_.ticket_img )
                    return false;
                return true;
            }
        }
    }
}
