/*
 * Defines network messages for login, logout, registration, version checks, errors, notices, chat
 * alerts and membership changes. Each one extends hs_network.pk_encoder and turns its public
 * fields into bytes and back. Constructors tag a message with its kind (request, response or info)
 * through _pk_type and give it its id through set. They also start string and list fields as empty
 * values. WriteContent appends fields to an ArrayList, and ReadContent takes them from a byte
 * array while moving a shared index forward, in the same order, so the two methods must always
 * change together. is_same compares two messages field by field and returns false at the first
 * difference.
 */
using System;
using System.Collections.Generic;

namespace RALVEREL
{
    public partial class lcs_sys
    {
        public partial class P_CONN_Login_Complete_INFO : hs_network.pk_encoder
        {
            /// <summary>
            /// Reads the single byte field nothing. If read_byte fails, the method returns false at
            /// once and the rest of the body is not examined.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
        
                if (!read_byte(ref nothing, buf_, ref idx_)) { return false; }

                // Succeeds as long as idx_ has not moved past the end of buf_. With a 10-byte
                // buffer, an index of 10 or less returns true, so unread trailing bytes are
                // accepted. Only an index beyond the length fails.
                if (buf_.Length >= idx_) return true;

		        return false;
            }

	        /// <summary>
	        /// Writes the same single byte that ReadContent expects, so the write and read sides
	        /// stay in step.
	        /// </summary>
	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_byte(buffer, nothing)) { return false; }

		        return true;
            }

	        /// <summary>
	        /// rh_ is passed by ref but only read. eable_list_ has no effect in this class. A null
	        /// rh_ counts as different.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_CONN_Login_Complete_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (nothing != rh_.nothing) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Info message whose whole body is the list datas.
        /// </summary>
        public class P_CONN_Login_Lock_INFO : hs_network.pk_encoder
        {
            public System.Collections.Generic.List<lcs.P_CONN_LockList> datas;

	        public P_CONN_Login_Lock_INFO()
	        {
		        _pk_type = hs_network._e_packet_type.info; set(lcs_sys.CONN_Login_Lock_INFO);

		        // Starting with an empty list means datas is not null on a freshly built message
		        // that is written before anything is added.
		        datas = new System.Collections.Generic.List<lcs.P_CONN_LockList>();
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // datas is passed by ref so the helper can assign the decoded list back to the
		        // field. A decoding failure stops the read with false.
		        if (!read_list(ref datas, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_list(buffer, datas)) { return false; }

		        return true;
	        }

	        /// <summary>
	        /// Checks only rh_ for null. The contents of datas are not compared, so two messages
	        /// with different lists still count as the same.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_CONN_Login_Lock_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
		        return true;
	        }
        }

        /// <summary>
        /// Request whose body is one byte, nothing. The written body is therefore one byte long
        /// rather than empty.
        /// </summary>
        public class P_CONN_Logout_REQ : hs_network.pk_encoder
        {
            public byte nothing;

	        public P_CONN_Logout_REQ()
	        {
		        // The kind is set to req here, which pairs this message with the res kind used by
		        // P_CONN_Logout_RES.
		        _pk_type = hs_network._e_packet_type.req; set(lcs_sys.CONN_Logout_REQ);
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_byte(ref nothing, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_byte(buffer, nothing)) { return false; }

		        return true;
	        }

	        public bool is_same(ref lcs_sys.P_CONN_Logout_REQ rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (nothing != rh_.nothing) { return false; }

		        return true;
	        }
        }

        public class P_CONN_Logout_RES : hs_network.pk_encoder
        {
	        /// <summary>
	        /// Error code sent back for the logout request. On the wire it travels as an Int32, not
	        /// as the enum type.
	        /// </summary>
	        public ls._e_err_t err_cd;

	        public P_CONN_Logout_RES()
	        {
		        _pk_type = hs_network._e_packet_type.res; set(lcs_sys.CONN_Logout_RES);
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // read_int fills the enum field directly. This matches the (System.Int32) cast in
		        // WriteContent, and both sides must keep the same width.
		        if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_int(buffer, (System.Int32)err_cd)) { return false; }

		        return true;
	        }

	        public bool is_same(ref lcs_sys.P_CONN_Logout_RES rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (err_cd != rh_.err_cd) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Info message carrying a list of lcs._s_tour_and_table_no entries as its only content.
        /// </summary>
        public class P_CONN_TourList_INFO : hs_network.pk_encoder
        {
            public System.Collections.Generic.List<lcs._s_tour_and_table_no> lists;

            public P_CONN_TourList_INFO()
	        {
		        // The id is written without the lcs_sys prefix. It resolves to the same
		        // enclosing-class member that the other constructors name in full.
		        _pk_type = hs_network._e_packet_type.info; set(CONN_TourList_INFO);

		        lists = new System.Collections.Generic.List<lcs._s_tour_and_table_no>();
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // Decodes the list straight into lists. On failure the method returns false, and
		        // lists may hold whatever the helper left in it.
		        if (!read_list(ref lists, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_list(buffer, lists)) { return false; }

		        return true;
	        }

	        /// <summary>
	        /// As with the lock list, only the null check applies. The entries of lists are not
	        /// compared.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_CONN_TourList_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
		        return true;
	        }
        }

        public class P_CONN_Register_REQ : hs_network.pk_encoder
        {
        	/// <summary>
        	/// Thirteen fields in total: eleven strings and two enums that each travel as one byte.
        	/// </summary>
        	public string id;
	        public string pw;
            public string device_id;
            /// <summary>
            /// Platform of the registering client. It is written with a (System.Byte) cast, so its
            /// value must fit in a byte.
            /// </summary>
            public _e_platform platform_type;
	        public string country_code;
            public string client_version;
            /// <summary>
            /// Language enum. Like platform_type, it takes one byte on the wire.
            /// </summary>
            public _e_language lang;
	        public string us_state;
	        public string subdivision;
	        public string email_verify_code;
			public string country_name;

            public string firebase_key;
            public string firebase_value;


            public P_CONN_Register_REQ()
	        {
		        _pk_type = hs_network._e_packet_type.req; set(lcs_sys.CONN_Register_REQ);
		        // All eleven strings start as empty strings. A message sent without filling them
		        // carries empty values rather than nulls.
		        id = "";
		        pw = "";
		        device_id = "";
		        country_code = "";
		        client_version = "";
		        us_state = "";
		        subdivision = "";
		        email_verify_code = "";
				country_name = "";
                firebase_key = "";
                firebase_value = "";
            }

	        /// <summary>
	        /// The read order must match WriteContent exactly: id, pw, device_id, platform byte,
	        /// country_code, client_version, language byte, us_state, subdivision,
	        /// email_verify_code, country_name, then the two trailing key/value strings.
	        /// </summary>
	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_string(ref id, buf_, ref idx_)) { return false; }

		        if (!read_string(ref pw, buf_, ref idx_)) { return false; }

		        if (!read_string(ref device_id, buf_, ref idx_)) { return false; }

		        // read_byte fills the enum directly. Reading it as a wider type would shift every
		        // later field and garble the strings that follow.
		        if (!read_byte(ref platform_type, buf_, ref idx_)) { return false; }

		        if (!read_string(ref country_code, buf_, ref idx_)) { return false; }

		        if (!read_string(ref client_version, buf_, ref idx_)) { return false; }

		        if (!read_byte(ref lang, buf_, ref idx_)) { return false; }

		        if (!read_string(ref us_state, buf_, ref idx_)) { return false; }

		        if (!read_string(ref subdivision, buf_, ref idx_)) { return false; }

		        if (!read_string(ref email_verify_code, buf_, ref idx_)) { return false; }

				if (!read_string(ref country_name, buf_, ref idx_)) { return false; }

				// The key/value pair comes last. Inserting a field before it on one side only
				// would make the other side read the wrong bytes into these strings.
				if (!read_string(ref firebase_key, buf_, ref idx_)) { return false; }

				if (!read_string(ref firebase_value, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        /// <summary>
	        /// Any failing write returns false at once. The buffer may then already hold the fields
	        /// appended before the failure.
	        /// </summary>
	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_string(buffer, id)) { return false; }

		        if (!write_string(buffer, pw)) { return false; }

		        if (!write_string(buffer, device_id)) { return false; }

		        if (!write_byte(buffer, (System.Byte)platform_type)) { return false; }

		        if (!write_string(buffer, country_code)) { return false; }

		        if (!write_string(buffer, client_version)) { return false; }

                if (!write_byte(buffer, (System.Byte)lang)) { return false; }

		        if (!write_string(buffer, us_state)) { return false; }

		        if (!write_string(buffer, subdivision)) { return false; }

		        if (!write_string(buffer, email_verify_code)) { return false; }

				if (!write_string(buffer, country_name)) { return false; }

				if (!write_string(buffer, firebase_key)) { return false; }

				if (!write_string(buffer, firebase_value)) { return false; }

				return true;
	        }

	        /// <summary>
	        /// String fields are compared with !=, which in C# compares their text, not their
	        /// references. Two messages built separately with equal values therefore match.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_CONN_Register_REQ rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (id != rh_.id) { return false; }

				if (pw != rh_.pw) { return false; }

				if (device_id != rh_.device_id) { return false; }

				if (platform_type != rh_.platform_type) { return false; }

				if (country_code != rh_.country_code) { return false; }

				if (client_version != rh_.client_version) { return false; }

				if (lang != rh_.lang) { return false; }

				if (us_state != rh_.us_state) { return false; }

				if (subdivision != rh_.subdivision) { return false; }

				if (email_verify_code != rh_.email_verify_code) { return false; }

				if (country_name != rh_.country_name) { return false; }

				if (firebase_key != rh_.firebase_key) { return false; }

				if (firebase_value != rh_.firebase_value) { return false; }

				return true;
            }
        }

        /// <summary>
        /// Response to registration, carrying an error code and a 64-bit user number.
        /// </summary>
        public class P_CONN_Register_RES : hs_network.pk_encoder
        {
	        public ls._e_err_t err_cd;
	        public System.Int64 user_no;

	        public P_CONN_Register_RES()
	        {
		        _pk_type = hs_network._e_packet_type.res; set(lcs_sys.CONN_Register_RES);
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

		        // user_no is always read after err_cd, whatever that code holds, so the layout
		        // does not depend on success or failure.
		        if (!read_long(ref user_no, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_int(buffer, (System.Int32)err_cd)) { return false; }

		        if (!write_long(buffer, user_no)) { return false; }

		        return true;
	        }

	        /// <summary>
	        /// Both fields must match for true.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_CONN_Register_RES rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (err_cd != rh_.err_cd) { return false; }

				if (user_no != rh_.user_no) { return false; }

		        return true;
	        }
        }

        public class P_CONN_Login_Update_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// A single identifier string sent with a login update request.
            /// </summary>
            public string onesignal_playerId;

	        public P_CONN_Login_Update_REQ()
	        {
		        _pk_type = hs_network._e_packet_type.req; set(CONN_Login_Update_REQ);
		        // Starts empty, so writing a new request without setting the field sends an empty
		        // string.
		        onesignal_playerId = "";
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_string(ref onesignal_playerId, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_string(buffer, onesignal_playerId)) { return false; }

		        return true;
	        }

	        public bool is_same(ref lcs_sys.P_CONN_Login_Update_REQ rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (onesignal_playerId != rh_.onesignal_playerId) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Response to P_CONN_Login_Update_REQ carrying only an error code written as an Int32.
        /// </summary>
        public class P_CONN_Login_Update_RES : hs_network.pk_encoder
        {
	        public ls._e_err_t err_cd;

	        public P_CONN_Login_Update_RES()
	        {
		        _pk_type = hs_network._e_packet_type.res; set(lcs_sys.CONN_Login_Update_RES);
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_int(buffer, (System.Int32)err_cd)) { return false; }

		        return true;
	        }

	        public bool is_same(ref lcs_sys.P_CONN_Login_Update_RES rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (err_cd != rh_.err_cd) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Info message carrying two 64-bit user numbers.
        /// </summary>
        public class P_Messenger_New_Chat_INFO : hs_network.pk_encoder
        {
            public System.Int64 from_usn;
	        public System.Int64 to_usn;

	        public P_Messenger_New_Chat_INFO()
	        {
		        _pk_type = hs_network._e_packet_type.info; set(Messenger_New_Chat_INFO);
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // from_usn is read first and to_usn second. Both are longs of the same width, so
		        // swapping their order on one side would not make decoding fail; it would only
		        // exchange the two values.
		        if (!read_long(ref from_usn, buf_, ref idx_)) { return false; }

		        if (!read_long(ref to_usn, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_long(buffer, from_usn)) { return false; }

		        if (!write_long(buffer, to_usn)) { return false; }

		        return true;
	        }

	        public bool is_same(ref lcs_sys.P_Messenger_New_Chat_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (from_usn != rh_.from_usn) { return false; }

				if (to_usn != rh_.to_usn) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Error info with a code, a packet id and two 64-bit parameters. Its layout is the same as
        /// P_Server_Error_INFO; only the id passed to set differs.
        /// </summary>
        public class P_Error_INFO : hs_network.pk_encoder
        {
	        public ls._e_err_t err_cd;
	        /// <summary>
	        /// Unsigned, and read with read_uint, so values above Int32.MaxValue keep their value.
	        /// </summary>
	        public System.UInt32 pid;
	        public System.Int64 param1;
	        public System.Int64 param2;

	        public P_Error_INFO()
	        {
		        _pk_type = hs_network._e_packet_type.info; set(lcs_sys.Error_INFO);
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // Layout: Int32 code, UInt32 pid, then param1 and param2 as longs, with the same
		        // order in WriteContent.
		        if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

		        if (!read_uint(ref pid, buf_, ref idx_)) { return false; }

		        if (!read_long(ref param1, buf_, ref idx_)) { return false; }

		        if (!read_long(ref param2, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_int(buffer, (System.Int32)err_cd)) { return false; }

		        if (!write_uint(buffer, pid)) { return false; }

		        if (!write_long(buffer, param1)) { return false; }

		        if (!write_long(buffer, param2)) { return false; }

		        return true;
	        }

	        /// <summary>
	        /// Compares all four fields, so two errors with the same code but different params are
	        /// not the same.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_Error_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (err_cd != rh_.err_cd) { return false; }

				if (pid != rh_.pid) { return false; }

				if (param1 != rh_.param1) { return false; }

				if (param2 != rh_.param2) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Same four-field layout as P_Error_INFO, sent under the Server_Error_INFO id.
        /// </summary>
        public class P_Server_Error_INFO : hs_network.pk_encoder
        {
	        public ls._e_err_t err_cd;
	        public System.UInt32 pid;
	        public System.Int64 param1;
	        public System.Int64 param2;

	        public P_Server_Error_INFO()
	        {
		        _pk_type = hs_network._e_packet_type.info; set(lcs_sys.Server_Error_INFO);
	        }

	        /// <summary>
	        /// Decoding depends only on field order, not on the message class, so this body can
	        /// also be parsed by P_Error_INFO. The id set in the constructor is what tells the two
	        /// apart.
	        /// </summary>
	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

		        if (!read_uint(ref pid, buf_, ref idx_)) { return false; }

		        if (!read_long(ref param1, buf_, ref idx_)) { return false; }

		        if (!read_long(ref param2, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_int(buffer, (System.Int32)err_cd)) { return false; }

		        if (!write_uint(buffer, pid)) { return false; }

		        if (!write_long(buffer, param1)) { return false; }

		        if (!write_long(buffer, param2)) { return false; }

		        return true;
	        }

	        public bool is_same(ref lcs_sys.P_Server_Error_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (err_cd != rh_.err_cd) { return false; }

				if (pid != rh_.pid) { return false; }

				if (param1 != rh_.param1) { return false; }

				if (param2 != rh_.param2) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Notice carrying one text message.
        /// </summary>
        public class P_Notice_Msg_INFO : hs_network.pk_encoder
        {
            public string msg;

	        public P_Notice_Msg_INFO()
	        {
		        _pk_type = hs_network._e_packet_type.info; set(Notice_Msg_INFO);
		        msg = "";
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // Uses read_wstring, not the read_string used by the other messages. The sender
		        // must use write_wstring for this field, or the text will not decode.
		        if (!read_wstring(ref msg, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_wstring(buffer, msg)) { return false; }

		        return true;
	        }

	        /// <summary>
	        /// Compares the message text by value.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_Notice_Msg_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (msg != rh_.msg) { return false; }

		        return true;
	        }
        }

        /// <summary>
        /// Membership change notice made of a nested purchase-subscription message followed by six
        /// fields of its own.
        /// </summary>
        public class P_User_Membership_Change_INFO : hs_network.pk_encoder
        {
	        public lcs.P_Purchase_Subscription pur_sbsc;
        	public _e_membership membership_ty; //현재 유저의 멤버십 상태.
			public string product_id;
	        public _e_sbsc_update_noti sbsc_update_noti;
            public System.Int64 pause_resume_dt;
            public bool auto_renew_cancel;
            public List<System.Int32> unreg_tour_list;

            public P_User_Membership_Change_INFO()
	        {
                _pk_type = hs_network._e_packet_type.info; set(User_Membership_Change_INFO);
                // pur_sbsc is created up front because ReadContent and WriteContent call its
                // methods directly, not through a null-checking helper.
                pur_sbsc = new lcs.P_Purchase_Subscription();
                product_id = "";
                unreg_tour_list = new List<System.Int32>();
            }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // pur_sbsc decodes itself from the same buffer and index. Its bytes come first,
		        // and the index it leaves behind is where membership_ty begins.
		        if (!pur_sbsc.ReadContent(buf_, ref idx_)) { return false; }

		        if (!read_byte(ref membership_ty, buf_, ref idx_)) { return false; }

		        if (!read_string(ref product_id, buf_, ref idx_)) { return false; }

		        // The notice enum travels as an Int32, paired with the cast in WriteContent.
		        if (!read_int(ref sbsc_update_noti, buf_, ref idx_)) { return false; }

		        // Uses read_time, not read_long, for this Int64 field. WriteContent uses
		        // write_time to match, and the pair must stay together.
		        if (!read_time(ref pause_resume_dt, buf_, ref idx_)) { return false; }

		        if (!read_bool(ref auto_renew_cancel, buf_, ref idx_)) { return false; }

		        // Decodes the list of Int32 values into unreg_tour_list, which the constructor
		        // starts as an empty list.
		        if (!read_ints(ref unreg_tour_list, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        // The nested message is written first, mirroring the read order.
		        if (!pur_sbsc.WriteContent(buffer)) { return false; }

		        if (!write_byte(buffer, (System.Byte)membership_ty)) { return false; }

		        if (!write_string(buffer, product_id)) { return false; }

		        if (!write_int(buffer, (System.Int32)sbsc_update_noti)) { return false; }

		        if (!write_time(buffer, pause_resume_dt)) { return false; }

		        if (!write_bool(buffer, auto_renew_cancel)) { return false; }

		        if (!write_ints(buffer, unreg_tour_list)) { return false; }

		        return true;
	        }

	        /// <summary>
	        /// eable_list_ is passed on to pur_sbsc.is_same. unreg_tour_list is not compared here,
	        /// so messages differing only in that list count as the same.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_User_Membership_Change_INFO rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

				if (!pur_sbsc.is_same(ref rh_.pur_sbsc, eable_list_)) { return false; }

				if (membership_ty != rh_.membership_ty) { return false; }

				if (product_id != rh_.product_id) { return false; }

                if (sbsc_update_noti != rh_.sbsc_update_noti) { return false; }

                if (pause_resume_dt != rh_.pause_resume_dt) { return false; }

                if (auto_renew_cancel != rh_.auto_renew_cancel) { return false; }

                return true;
	        }
        }

        public class P_Version_Certify_REQ : hs_network.pk_encoder
        {
            /// <summary>
            /// Client time, OS type and client version, written in that order.
            /// </summary>
            public System.Int64 cl_time;
            public _e_os_t os_type;
            public string cl_version;

	        public P_Version_Certify_REQ()
	        {
		        _pk_type = hs_network._e_packet_type.req; set(lcs_sys.Version_Certify_REQ);
		        cl_version = "";
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // Layout: an Int64 time, a one-byte OS enum, then a string.
		        if (!read_long(ref cl_time, buf_, ref idx_)) { return false; }

		        if (!read_byte(ref os_type, buf_, ref idx_)) { return false; }

		        if (!read_string(ref cl_version, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_long(buffer, cl_time)) { return false; }

		        if (!write_byte(buffer, (System.Byte)os_type)) { return false; }

		        if (!write_string(buffer, cl_version)) { return false; }

		        return true;
	        }

	        /// <summary>
	        /// Compares all three fields, including the time value, so two requests built at
	        /// different times are not the same.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_Version_Certify_REQ rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }


				if (cl_time != rh_.cl_time) { return false; }

				if (os_type != rh_.os_type) { return false; }

						if (cl_version != rh_.cl_version) { return false; }
				
				return true;
	        }
        }

        /// <summary>
        /// Version check response with seven fields, ending with a list of lcs.P_LS_INFO entries.
        /// </summary>
        public class P_Version_Certify_RES : hs_network.pk_encoder
        {
	        public ls._e_err_t err_cd;
    	    public System.Int64 cl_time;
            public System.Int64 sv_time;
	        public bool isCantConnect;
	        public bool isUpdatable;
		    public string updateUrl;
	        public System.Collections.Generic.List<lcs.P_LS_INFO> new_ls_data;

	        public P_Version_Certify_RES()
	        {
		        _pk_type = hs_network._e_packet_type.res; set(lcs_sys.Version_Certify_RES);
				updateUrl = "";
		        // updateUrl and new_ls_data start empty, so a response built without them writes
		        // an empty string and an empty list.
		        new_ls_data = new System.Collections.Generic.List<lcs.P_LS_INFO>();
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        // Layout: Int32 error code, two Int64 times, two bools, a string, then the list.
		        // The list is read last, so a failure inside it returns false after the earlier
		        // fields are already set.
		        if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

		        if (!read_long(ref cl_time, buf_, ref idx_)) { return false; }

		        if (!read_long(ref sv_time, buf_, ref idx_)) { return false; }

		        if (!read_bool(ref isCantConnect, buf_, ref idx_)) { return false; }

		        if (!read_bool(ref isUpdatable, buf_, ref idx_)) { return false; }

				if (!read_string(ref updateUrl, buf_, ref idx_)) { return false; }

				if (!read_list(ref new_ls_data, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_int(buffer, (System.Int32)err_cd)) { return false; }

		        if (!write_long(buffer, cl_time)) { return false; }

		        if (!write_long(buffer, sv_time)) { return false; }

		        if (!write_bool(buffer, isCantConnect)) { return false; }

		        if (!write_bool(buffer, isUpdatable)) { return false; }

				if (!write_string(buffer, updateUrl)) { return false; }

				if (!write_list(buffer, new_ls_data)) { return false; }

				return true;
	        }

	        /// <summary>
	        /// Compares the first six fields. new_ls_data is not compared.
	        /// </summary>
	        public bool is_same(ref lcs_sys.P_Version_Certify_RES rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }

		
				if (err_cd != rh_.err_cd) { return false; }

					if (cl_time != rh_.cl_time) { return false; }

					if (sv_time != rh_.sv_time) { return false; }

					if (isCantConnect != rh_.isCantConnect) { return false; }

					if (isUpdatable != rh_.isUpdatable) { return false; }

						if (updateUrl != rh_.updateUrl) { return false; }
				
				return true;
	        }
        }

        /// <summary>
        /// Request whose body is one byte, nothing.
        /// </summary>
        public class P_User_Membership_Expire_Check_REQ : hs_network.pk_encoder
        {
	        public byte nothing;

			public P_User_Membership_Expire_Check_REQ()
	        {
		        _pk_type = hs_network._e_packet_type.req; set(lcs_sys.User_Membership_Expire_Check_REQ);
	        }

	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_byte(ref nothing, buf_, ref idx_)) { return false; }

		        if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_byte(buffer, nothing)) { return false; }

		        return true;
	        }

	        public bool is_same(ref lcs_sys.P_User_Membership_Expire_Check_REQ rh_, bool eable_list_ = false)
	        {
		        if (rh_ == null) { return false; }


				if (nothing != rh_.nothing) { return false; }

				return true;
	        }
        }

        public partial class P_User_Membership_Expire_Check_RES : hs_network.pk_encoder
        {
	        /// <summary>
	        /// Ten fields in a fixed order: an Int32 error code, two one-byte enums, two time
	        /// values, three strings, a bool and a trailing string pair.
	        /// </summary>
	        public ls._e_err_t err_cd;
		    /// <summary>
		    /// Written with a (System.Byte) cast, so its value must fit in a byte.
		    /// </summary>
		    public _e_membership membership_ty;
        	public _e_user_membership user_membership;//유저 멤버십 구독상태 값
        	/// <summary>
        	/// Moved with read_time and write_time, like sbsc_pause_resume_dt.
        	/// </summary>
        	public System.Int64 expire_dt;
			public string membership_product_id; //현재 멤버십 product_id
            public string sbsc_purchased_token;
            public System.Int64 sbsc_pause_resume_dt;
            public bool sbsc_auto_renew_cancel;
			public string user_img;
			public string user_img_prev;

	        /// <summary>
	        /// The four strings start empty, so writing a response that only sets the code still
	        /// sends empty strings rather than nulls.
	        /// </summary>
	        public P_User_Membership_Expire_Check_RES()
	        {
		        _pk_type = hs_network._e_packet_type.res; set(lcs_sys.User_Membership_Expire_Check_RES);
				membership_product_id = "";
				sbsc_purchased_token = "";
				user_img = "";
				user_img_prev = "";
            }

	        /// <summary>
	        /// The read order must match WriteContent: err_cd, membership_ty, user_membership,
	        /// expire_dt, membership_product_id, sbsc_purchased_token, sbsc_pause_resume_dt,
	        /// sbsc_auto_renew_cancel, user_img, user_img_prev.
	        /// </summary>
	        public override bool ReadContent(byte[] buf_, ref int idx_)
	        {
		
		        if (!read_int(ref err_cd, buf_, ref idx_)) { return false; }

				if (!read_byte(ref membership_ty, buf_, ref idx_)) { return false; }

				// user_membership is a separate one-byte enum that follows membership_ty. Dropping
				// either one shifts every later field by a byte.
				if (!read_byte(ref user_membership, buf_, ref idx_)) { return false; }

				if (!read_time(ref expire_dt, buf_, ref idx_)) { return false; }

				if (!read_string(ref membership_product_id, buf_, ref idx_)) { return false; }

				if (!read_string(ref sbsc_purchased_token, buf_, ref idx_)) { return false; }

				if (!read_time(ref sbsc_pause_resume_dt, buf_, ref idx_)) { return false; }

				if (!read_bool(ref sbsc_auto_renew_cancel, buf_, ref idx_)) { return false; }

				// The two image strings come last, so a trailing field can be appended after them
				// on both sides without moving anything earlier.
				if (!read_string(ref user_img, buf_, ref idx_)) { return false; }

				if (!read_string(ref user_img_prev, buf_, ref idx_)) { return false; }

				if (buf_.Length >= idx_) return true;

		        return false;
	        }

	        /// <summary>
	        /// Mirrors ReadContent field by field, with the enum fields narrowed to the same widths
	        /// the reader expects.
	        /// </summary>
	        public override bool WriteContent(System.Collections.ArrayList buffer)
	        {
		
		        if (!write_int(buffer, (System.Int32)err_cd)) { return false; }

				if (!write_byte(buffer, (System.Byte)membership_ty)) { return false; }

				if (!write_byte(buffer, (System.Byte)user_membership)) { return false; }

				if (!write_time(buffer, expire_dt)) { return false; }

				if (!write_string(buffer, membership_product_id)) { return false; }

				if (!write_string(buffer, sbsc_purchased_token)) { return false; }

				if (!write_time(buffer, sbsc_pause_resume_dt)) { return false; }

				if (!write_bool(buffer, sbsc_auto_renew_cancel)) { return false; }

				if (!write_string(buffer, user_img)) { return false; }

				if (!write_string(buffer, user_img_prev)) { return false; }

				return true;
	        }
        }
    }
}
