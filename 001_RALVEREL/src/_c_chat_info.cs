/*
 * Holds one chat message for display: its send type and index, message kind, seat, sender identity
 * and images, text and time. It is built either field by field or from a received
 * gcs_play.P_Chat_INFO packet, and the caller always supplies the send type and index.
 */
using hs_network;
using System;
using gcd = RALVEREL.gcd;

namespace RALVEREL
{
    public class _c_chat_info
    {
        public _e_chat_send_type send_type;
        /// <summary>
        /// The -1 default is overwritten by both constructors.
        /// </summary>
        public sbyte seat_idx = -1;
        public Int64 send_idx;
        public gcd._e_chat type;
        public string nickname = "";
        public Int64 user_no;
        public string img_name = "";
        public string prev_img_name = "";
        /// <summary>
        /// Only the packet constructor sets this; the field-by-field constructor leaves it at the
        /// enum's default.
        /// </summary>
        public _e_user_membership membership;
        public string msg = "";
        public Int64 msg_time;

        public _c_chat_info(
            _e_chat_send_type send_type_, Int64 send_idx_, gcd._e_chat type_,
            sbyte seat_idx_, Int64 user_no_, string nickname_,  string img_name_, string prev_img_name_,
            string msg_, Int64 msg_time_)
        {
            this.send_type = send_type_;
            this.send_idx = send_idx_;
            this.type = type_;

            this.seat_idx = seat_idx_;
            this.user_no = user_no_;

            this.nickname = nickname_;
            this.img_name = img_name_;
            this.prev_img_name = prev_img_name_;

            this.msg = msg_;
            this.msg_time = msg_time_;
        }

        public _c_chat_info(_e_chat_send_type send_type_, Int64 send_idx_,
            gcs_play.P_Chat_INFO pk_)
        {
            this.send_type = send_type_;
            this.send_idx = send_idx_;

            this.type           = pk_.type;
            this.seat_idx       = pk_.seat_idx;
            this.user_no        = pk_.user_no;

            this.nickname       = pk_.nickname;
            // The packet's user_img and user_img_prev fields fill img_name and prev_img_name.
            this.img_name       = pk_.user_img;
            this.prev_img_name  = pk_.user_img_prev;
            this.membership     = pk_.user_membership;
            this.msg            = pk_.msg;
            this.msg_time       = pk_.msg_time;
        }
    }
}
