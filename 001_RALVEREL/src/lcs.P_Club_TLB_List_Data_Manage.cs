/*
 * Decodes one leaderboard list entry from a received byte buffer. ReadContent reads ten fields in
 * a fixed order and returns false as soon as any read fails. It then rejects the result if the
 * read index has moved past the end of the buffer. The reads find each field only by its position
 * after the previous one, so the order of the calls is the wire layout: moving or adding a field
 * breaks decoding unless the sender changes in step.
 */
using System;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        public partial class P_Club_TLB_List_Data_Manage : pk_encoder                                 // tag_154_P_Club_TLB_List_Data_Manage
        {
            public int lb_no;
            /// <summary>
            /// Read through read_byte, so it takes up one byte on the wire.
            /// </summary>
            public _e_leaderboard_state lb_state;
            public string title;
            public Int64 start_dt;
            public Int64 end_dt;
            public bool is_union;
            public Int64 total_prize_chip_amount;
            public int total_prize_membership_cnt;
            public int total_prize_merchandise_cnt;
            public int joined_player_cnt;            // 참가 count

            /// <summary>
            /// The title starts empty rather than null, so an entry that was never read still has a
            /// usable string.
            /// </summary>
            public P_Club_TLB_List_Data_Manage() { _pk_type = _e_packet_type.info; title = ""; }

            #region override
            /// <summary>
            /// Each read shares idx_ with the next, so a failure part way through leaves some
            /// fields filled and others at their previous values.
            /// </summary>
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_int( ref lb_no, buf_, ref idx_ ) )
                    return false;
                if ( !read_byte<_e_leaderboard_state>( ref lb_state, buf_, ref idx_ ) )
                    return false;
                if ( !read_wstring( ref title, buf_, ref idx_ ) )
                    return false;
                if ( !read_time( ref start_dt, buf_, ref idx_ ) )
                    return false;
                if ( !read_time( ref end_dt, buf_, ref idx_ ) )
                    return false;
                if ( !read_bool( ref is_union, buf_, ref idx_ ) )
                    return false;
                if ( !read_long( ref total_prize_chip_amount, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref total_prize_membership_cnt, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref total_prize_merchandise_cnt, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref joined_player_cnt, buf_, ref idx_ ) )
                    return false;

                // Only an index beyond the length fails; one equal to it passes. For a 40-byte
                // buffer, ending at 40 returns true and ending at 41 returns false, and bytes left
                // unread are accepted.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            #endregion
        }
    }
}
