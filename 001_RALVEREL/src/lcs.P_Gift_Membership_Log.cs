/*
 * Serializes a timestamped record that pairs two embedded club user records, admin_ud and
 * member_ud, with a membership value and a day count. ReadContent and WriteContent walk the same
 * five parts in the same order. They hand the shared index or output buffer to each user record's
 * own ReadContent and WriteContent, so that type's layout forms part of this one. is_same compares
 * the time, both users through their own is_same, the membership value and the day count.
 */
using System;
using System.Collections;
using hs_network;

namespace RALVEREL
{
    public partial class lcs
    {
        // 241011: Club에서 고블린 멤버십 보낸 로그
        public class P_Gift_Membership_Log : pk_encoder                                 // tagP_Gift_Membership_Log
        {
            public Int64 time;
            public lcs_base.P_CLUB_VIEW_USER_DATA admin_ud;
            public lcs_base.P_CLUB_VIEW_USER_DATA member_ud;
            public _e_user_membership user_membership;
            public int day;

            /// <summary>
            /// Both user records are created here because ReadContent, WriteContent and is_same
            /// call their methods directly, and a null record would throw NullReferenceException.
            /// </summary>
            public P_Gift_Membership_Log() { _pk_type = _e_packet_type.info; admin_ud = new lcs_base.P_CLUB_VIEW_USER_DATA(); member_ud = new lcs_base.P_CLUB_VIEW_USER_DATA(); }

            #region override
            public override bool ReadContent( byte[] buf_, ref int idx_ )
            {
                if ( !read_time( ref time, buf_, ref idx_ ) )
                    return false;
                // The nested record continues from the same idx_ and must leave it at the first
                // byte of member_ud, which is read right after.
                if ( !admin_ud.ReadContent( buf_, ref idx_ ) )
                    return false;
                if ( !member_ud.ReadContent( buf_, ref idx_ ) )
                    return false;
                if ( !read_byte<_e_user_membership>( ref user_membership, buf_, ref idx_ ) )
                    return false;
                if ( !read_int( ref day, buf_, ref idx_ ) )
                    return false;

                // Checked once, after the nested records, so an overrun anywhere in the record
                // fails here even if each read succeeded.
                if ( buf_.Length < idx_ )
                    return false;
                return true;
            }
            public override bool WriteContent( ArrayList buffer )
            {
                if ( !write_time( buffer, time ) )
                    return false;
                if ( !admin_ud.WriteContent( buffer ) )
                    return false;
                if ( !member_ud.WriteContent( buffer ) )
                    return false;
                // The enum is cast to byte, so only values 0–255 come back unchanged through
                // read_byte.
                if ( !write_byte( buffer, ( byte )user_membership ) )
                    return false;
                if ( !write_int( buffer, day ) )
                    return false;
                return true;
            }
            #endregion

            public bool is_same( ref P_Gift_Membership_Log rh_, bool eable_list_ = false )
            {
                if ( rh_ == null )
                    return false;
                if ( this.time != rh_.time )
                    return false;
                // eable_list_ is passed unchanged to both nested comparisons, so whatever it does
                // there applies to both users alike.
                if ( !this.admin_ud.is_same( ref rh_.admin_ud, eable_list_ ) )
                    return false;
                if ( !this.member_ud.is_same( ref rh_.member_ud, eable_list_ ) )
                    return false;
                if ( this.user_membership != rh_.user_membership )
                    return false;
                if ( this.day != rh_.day )
                    return false;
                return true;
            }
        }
    }
}
