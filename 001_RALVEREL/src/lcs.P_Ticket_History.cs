/*
 * Serializes one ticket history line with the same layout as P_TDollar_History: a log time, a
 * plain-string title code, wide-string content and a 64-bit amount. ReadContent and WriteContent
 * process these in one shared order and return false at the first failure. is_same compares all
 * four fields.
 */
using System;
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public class P_Ticket_History : pk_encoder                                 // tag_323_P_Ticket_History
        {
            public Int64 log_time;
            public string title_multi_lang_code;
            public string content;
            /// <summary>
            /// Held as Int64 and sent with write_long, so the amount can be negative and is not
            /// limited to the 32-bit range used by P_Ticket's count.
            /// </summary>
            public Int64 ticket_amount;

            /// <summary>
            /// Both strings start empty rather than null, so an unread entry compares with empty
            /// text.
            /// </summary>
            public P_Ticket_History() { _pk_type = _e_packet_type.info; title_multi_lang_code = ""; content = ""; }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_time( ref log_time, buf_, ref idx_ ) )
                    return false;
                // The title code is a plain string and the content that follows is a wide string;
                // both ends must keep that pairing.
                if ( !read_string( ref title_multi_lang_code, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref content, buf_, ref idx_ ) )
                    return false;
                if ( !read_long( ref ticket_amount, buf_, ref idx_ ) )
                    return false;

                // Only an index past the buffer length fails; landing exactly on it passes.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_time( buffer, log_time ) )
                    return false;
                if ( !write_string( buffer, title_multi_lang_code ) )
                    return false;
                if ( !write_wstring( buffer, content ) )
                    return false;
                if ( !write_long( buffer, ticket_amount ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Returns false for a null rh_ or at the first of the four fields that differs,
            /// comparing strings case-sensitively.
            /// </summary>
            public bool is_same( ref P_Ticket_History rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.log_time != rh_.log_time )
                    return false;
                if ( this.title_multi_lang_code != rh_.title_multi_lang_code )
                    return false;
                if ( this.content != rh_.content )
                    return false;
                if ( this.ticket_amount != rh_.ticket_amount )
                    return false;
                return true;
            }
        }
    }
}
