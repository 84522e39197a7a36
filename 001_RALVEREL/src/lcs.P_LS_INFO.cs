/*
 * Carries server connection settings: a DNS flag, a primary and a secondary server string, and a
 * port. It is marked as a pk_struct packet, not an info packet. WriteContent appends the four
 * fields in order, ReadContent takes them back in the same order, and each returns false at the
 * first field that fails. is_same reports whether all four fields match.
 */
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public class P_LS_INFO
            : pk_encoder       // tag_411
        {
            public bool is_dns;
            public string server;
            public string server_2nd;
            public int port;

            /// <summary>
            /// Both server strings start empty rather than null, so an unread object compares and
            /// writes with empty names.
            /// </summary>
            public P_LS_INFO() { _pk_type = _e_packet_type.pk_struct; server = ""; server_2nd = ""; }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_bool( ref is_dns, buf_, ref idx_ ) )
                    return false;
                // The server strings use read_string and write_string, not the wstring routines,
                // so changing one side's routine would misalign the port that follows.
                if ( !read_string( ref server, buf_, ref idx_ ) )
                    return false;
                if ( !read_string( ref server_2nd, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref port, buf_, ref idx_ ) )
                    return false;

                // Only an index beyond the buffer's length fails; ending exactly at the length is
                // accepted.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_bool( buffer, is_dns ) )
                    return false;
                if ( !write_string( buffer, server ) )
                    return false;
                if ( !write_string( buffer, server_2nd ) )
                    return false;
                if ( !write_int( buffer, port ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// Returns false for a null rh_. Otherwise every one of the four fields must match, and
            /// server names are compared case-sensitively by content.
            /// </summary>
            public bool is_same( ref P_LS_INFO rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.is_dns != rh_.is_dns )
                    return false;
                if ( this.server != rh_.server )
                    return false;
                if ( this.server_2nd != rh_.server_2nd )
                    return false;
                if ( this.port != rh_.port )
                    return false;
                return true;
            }
        }
    }
}
