/*
 * Serializes a small refer-a-friend status record: a friend count, an event state and a reward
 * ticket count. WriteContent and ReadContent handle the three fields in the same order, returning
 * false at the first failure, and is_same compares all three.
 */
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        // 180212: refer friend event data
        public class P_Refer_Friend_Event_Data : pk_encoder                                 // tag_467_P_Refer_Friend_Event_Data
        {
            public int friend_cnt;
            public _e_refer_friend_event_state event_state;
            public int reward_ticket_cnt;

            /// <summary>
            /// Sets only the packet type; all three fields keep their default zero values until
            /// read.
            /// </summary>
            public P_Refer_Friend_Event_Data() { _pk_type = _e_packet_type.info; }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_int( ref friend_cnt, buf_, ref idx_ ) )
                    return false;
                // The state takes one byte on the wire, between the two 4-byte counts, so any
                // state value must fit 0–255.
                if ( !read_byte<_e_refer_friend_event_state>( ref event_state, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref reward_ticket_cnt, buf_, ref idx_ ) )
                    return false;

                // Fails only when the index has passed the buffer length.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_int( buffer, friend_cnt ) )
                    return false;
                // The byte cast keeps the low 8 bits, matching the single byte read_byte expects.
                if ( !write_byte( buffer, ( byte )event_state ) )
                    return false;
                if ( !write_int( buffer, reward_ticket_cnt ) )
                    return false;
                return true;
            }
            #endregion

            /// <summary>
            /// A null rh_ returns false; otherwise the counts and state must all match.
            /// </summary>
            public bool is_same( ref P_Refer_Friend_Event_Data rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.friend_cnt != rh_.friend_cnt )
                    return false;
                if ( this.event_state != rh_.event_state )
                    return false;
                if ( this.reward_ticket_cnt != rh_.reward_ticket_cnt )
                    return false;
                return true;
            }
        }
    }
}
