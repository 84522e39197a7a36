/*
 * Defines the message-type codes and packet classes for one group of messages: system-wide
 * notices, banner lookups, a draw event, refer-a-friend events, a subscription popup, a forced app
 * update and user config. Each code comes from Macro.PTYPE_DECLARE with group 94 and a per-message
 * number. Each nested class binds itself to one code and one packet kind in its constructor
 * through _pk_type and set. Sending goes through WriteContent, which appends fields to an
 * ArrayList in a fixed order. Receiving goes through ReadContent, which reads the same fields in
 * the same order from a byte array and advances a shared index.
 */
namespace RALVEREL{
	/// <summary>
	/// Holds no instance state; the constructor does nothing, and the useful parts are the static
	/// codes and the nested packet types.
	/// </summary>
	public class lcs_msg{
		public lcs_msg( ){
		}
		/// <summary>
		/// The codes are static fields computed when the class is first used, not compile-time
		/// constants. Request and response codes take consecutive numbers, for example
		/// Banner_List_REQ is 1011 and Banner_List_RES is 1012. A new pair here should take two
		/// numbers in group 94 that are not already used in this list.
		/// </summary>
		public static uint SYS_WIDE_MSG_INFO=Macro.PTYPE_DECLARE(94,1001);
		public static uint SYS_WIDE_MSG_CANCEL_INFO=Macro.PTYPE_DECLARE(94,1002);
		public static uint Banner_List_REQ=Macro.PTYPE_DECLARE(94,1011);
		public static uint Banner_List_RES=Macro.PTYPE_DECLARE(94,1012);
		public static uint Banner_Get_Tour_REQ=Macro.PTYPE_DECLARE(94,1021);
		public static uint Banner_Get_Tour_RES=Macro.PTYPE_DECLARE(94,1022);
		/// <summary>
		/// The draw event block uses 1031 for a cmd packet, then 1032/1033 for the apply request
		/// and response pair.
		/// </summary>
		public static uint BRAVONOR_Draw_Event_CMD=Macro.PTYPE_DECLARE(94,1031);
		public static uint BRAVONOR_Draw_Event_Apply_REQ=Macro.PTYPE_DECLARE(94,1032);
		public static uint BRAVONOR_Draw_Event_Apply_RES=Macro.PTYPE_DECLARE(94,1033);
		/// <summary>
		/// The refer-a-friend block holds four REQ/RES pairs, 1041 through 1048, each request
		/// directly followed by its response.
		/// </summary>
		public static uint Refer_Friend_Event_Get_REQ=Macro.PTYPE_DECLARE(94,1041);
		public static uint Refer_Friend_Event_Get_RES=Macro.PTYPE_DECLARE(94,1042);
		public static uint Refer_Friend_Event_Referrer_Reward_REQ=Macro.PTYPE_DECLARE(94,1043);
		public static uint Refer_Friend_Event_Referrer_Reward_RES=Macro.PTYPE_DECLARE(94,1044);
		public static uint Refer_Friend_Event_Referee_Reward_REQ=Macro.PTYPE_DECLARE(94,1045);
		public static uint Refer_Friend_Event_Referee_Reward_RES=Macro.PTYPE_DECLARE(94,1046);
		public static uint Refer_Friend_Event_Bahama_Get_REQ=Macro.PTYPE_DECLARE(94,1047);
		public static uint Refer_Friend_Event_Bahama_Get_RES=Macro.PTYPE_DECLARE(94,1048);
		public static uint Subscription_Trial_Event_Popup_INFO=Macro.PTYPE_DECLARE(94,1051);
		/// <summary>
		/// Forced-update and user-config messages use separate number ranges, 2001 and 300x, apart
		/// from the 10xx event and banner codes.
		/// </summary>
		public static uint Force_Update_App_Version_Change_INFO=Macro.PTYPE_DECLARE(94,2001);
		public static uint User_Config_List_INFO=Macro.PTYPE_DECLARE(94,3001);
		public static uint User_Config_Set_REQ=Macro.PTYPE_DECLARE(94,3003);
		public static uint User_Config_Set_RES=Macro.PTYPE_DECLARE(94,3004);
		/// <summary>
		/// A system-wide notice pushed as an info packet with three fields: msg_no, repeat_cnt and
		/// msg, in that order on the wire.
		/// </summary>
		public class P_SYS_WIDE_MSG_INFO:hs_network.pk_encoder{
			public int msg_no;
			public int repeat_cnt;
			public string msg;
			public P_SYS_WIDE_MSG_INFO( ){
				// Every class in this file takes the same two steps in its constructor: it sets
				// the packet kind (info, req, res or cmd), then binds the class to its code with
				// set. A new class should follow the same pattern.
				_pk_type=hs_network._e_packet_type.info;
				set(SYS_WIDE_MSG_INFO);
				// The empty string gives a freshly built packet a non-null msg, so WriteContent
				// and is_same can run even if the caller never sets it.
				msg="";
			}
			/// <summary>
			/// Reads msg_no, then repeat_cnt, then msg. Each reader advances idx_, and the method
			/// returns false at the first reader that fails. The order must match WriteContent
			/// below.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref msg_no,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref repeat_cnt,buf_,ref idx_) ){
					return false;
				}
				// msg is read with read_wstring to pair with write_wstring in WriteContent. Other
				// text fields in this file use the read_string/write_string pair instead, so the
				// encoding is chosen per field and both sides must change together.
				if( !read_wstring(ref msg,buf_,ref idx_) ){
					return false;
				}
				// Fails only if the index has run past the end of the buffer. Trailing bytes are
				// accepted: with a 12-byte buffer and idx_ at 10, 12 >= 10 gives true; with idx_
				// at 13 it gives false.
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			/// <summary>
			/// Appends the same three fields in the same order as ReadContent. It stops at the
			/// first writer that fails and returns false, and nothing here removes bytes that
			/// earlier writers already added.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,msg_no) ){
					return false;
				}
				if( !write_int(buffer,repeat_cnt) ){
					return false;
				}
				if( !write_wstring(buffer,msg) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// Compares field by field and returns false on a null argument or the first
			/// difference. eable_list_ is not used in this method.
			/// </summary>
			public bool is_same(ref P_SYS_WIDE_MSG_INFO rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(msg_no!=rh_.msg_no){
					return false;
				}
				if(repeat_cnt!=rh_.repeat_cnt){
					return false;
				}
				// For C# strings, != compares the text, not the reference.
				if(msg!=rh_.msg){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// A cancel notice whose whole body is one int, msg_no, which has the same name and width
		/// as the first field of P_SYS_WIDE_MSG_INFO.
		/// </summary>
		public class P_SYS_WIDE_MSG_CANCEL_INFO:hs_network.pk_encoder{
			public int msg_no;
			public P_SYS_WIDE_MSG_CANCEL_INFO( ){
				_pk_type=hs_network._e_packet_type.info;
				set(SYS_WIDE_MSG_CANCEL_INFO);
			}
			/// <summary>
			/// The body is a single int read, followed by the same end-of-buffer check used by
			/// every reader in this file.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref msg_no,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,msg_no) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_SYS_WIDE_MSG_CANCEL_INFO rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(msg_no!=rh_.msg_no){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// A request with an empty body. ReadContent and WriteContent touch neither the buffer nor
		/// the index, and is_same returns true for any argument, including null.
		/// </summary>
		public class P_Banner_List_REQ:hs_network.pk_encoder{
			public P_Banner_List_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(Banner_List_REQ);
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				return true;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				return true;
			}
			public bool is_same(ref P_Banner_List_REQ rh_, bool eable_list_=false){
				return true;
			}
		}
		/// <summary>
		/// Response to Banner_List_REQ: an error code followed by a list of lcs.P_Banner.
		/// </summary>
		public class P_Banner_List_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public System.Collections.Generic.List<lcs.P_Banner> list;
			/// <summary>
			/// The list is created here so that read_list gets a non-null reference to fill, and so
			/// that a fresh packet has a list to write.
			/// </summary>
			public P_Banner_List_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(Banner_List_RES);
				list=new System.Collections.Generic.List<lcs.P_Banner>();
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				// err_cd is an enum, but it travels as an int. The reader fills it directly, and
				// WriteContent casts it back with (int).
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( !read_list(ref list,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				if( !write_list(buffer,list) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// Only err_cd is compared. Two responses with the same err_cd but different banner
			/// lists compare equal.
			/// </summary>
			public bool is_same(ref P_Banner_List_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Asks for tours linked from a banner. banner_ty and link_stage go on the wire as single
		/// bytes, and link_no as an int.
		/// </summary>
		public class P_Banner_Get_Tour_REQ:hs_network.pk_encoder{
			public _e_banner banner_ty;
			public int link_no;
			public RALVEREL.tour._e_satellite_stage link_stage;
			public string link_txt;
			public P_Banner_Get_Tour_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(Banner_Get_Tour_REQ);
				link_txt="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				// The byte read fills the enum field directly. This is the matching half of the
				// (byte) cast in WriteContent.
				if( !read_byte(ref banner_ty,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref link_no,buf_,ref idx_) ){
					return false;
				}
				if( !read_byte(ref link_stage,buf_,ref idx_) ){
					return false;
				}
				// link_txt uses the read_string pair, not the wstring pair used by the system
				// notice.
				if( !read_string(ref link_txt,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				// The (byte) cast keeps only the low 8 bits, so enum values must lie between 0 and
				// 255 to survive the round trip. For example, a value of 300 would be sent as 44.
				if( !write_byte(buffer,(byte)banner_ty) ){
					return false;
				}
				if( !write_int(buffer,link_no) ){
					return false;
				}
				if( !write_byte(buffer,(byte)link_stage) ){
					return false;
				}
				if( !write_string(buffer,link_txt) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Banner_Get_Tour_REQ rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(banner_ty!=rh_.banner_ty){
					return false;
				}
				if(link_no!=rh_.link_no){
					return false;
				}
				if(link_stage!=rh_.link_stage){
					return false;
				}
				if(link_txt!=rh_.link_txt){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Response to Banner_Get_Tour_REQ: err_cd, then banner_ty, link_no and link_stage with the
		/// same widths and order as the request (without link_txt), then the list of found tours.
		/// </summary>
		public class P_Banner_Get_Tour_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public _e_banner banner_ty;
			public int link_no;
			public RALVEREL.tour._e_satellite_stage link_stage;
			public System.Collections.Generic.List<lcs_base._s_open_tour_base> find_tour;
			public P_Banner_Get_Tour_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(Banner_Get_Tour_RES);
				find_tour=new System.Collections.Generic.List<lcs_base._s_open_tour_base>();
			}
			/// <summary>
			/// err_cd comes first, ahead of the fields shared with the request, so reading must
			/// follow this exact order.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( !read_byte(ref banner_ty,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref link_no,buf_,ref idx_) ){
					return false;
				}
				if( !read_byte(ref link_stage,buf_,ref idx_) ){
					return false;
				}
				if( !read_list(ref find_tour,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				if( !write_byte(buffer,(byte)banner_ty) ){
					return false;
				}
				if( !write_int(buffer,link_no) ){
					return false;
				}
				if( !write_byte(buffer,(byte)link_stage) ){
					return false;
				}
				if( !write_list(buffer,find_tour) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// Compares err_cd and the three link fields only; the contents of find_tour are not
			/// compared.
			/// </summary>
			public bool is_same(ref P_Banner_Get_Tour_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				if(banner_ty!=rh_.banner_ty){
					return false;
				}
				if(link_no!=rh_.link_no){
					return false;
				}
				if(link_stage!=rh_.link_stage){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// A cmd packet carrying three timestamps, start, end and draw, followed by a prize text in
		/// the wstring encoding.
		/// </summary>
		public class P_BRAVONOR_Draw_Event_CMD:hs_network.pk_encoder{
			public long event_start_dt;
			public long event_end_dt;
			public long event_draw_dt;
			public string prize;
			public P_BRAVONOR_Draw_Event_CMD( ){
				_pk_type=hs_network._e_packet_type.cmd;
				set(BRAVONOR_Draw_Event_CMD);
				prize="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				// The long fields go through read_time/write_time rather than a plain integer
				// reader, so their wire form is whatever that pair defines. Both sides must keep
				// using the pair.
				if( !read_time(ref event_start_dt,buf_,ref idx_) ){
					return false;
				}
				if( !read_time(ref event_end_dt,buf_,ref idx_) ){
					return false;
				}
				if( !read_time(ref event_draw_dt,buf_,ref idx_) ){
					return false;
				}
				if( !read_wstring(ref prize,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_time(buffer,event_start_dt) ){
					return false;
				}
				if( !write_time(buffer,event_end_dt) ){
					return false;
				}
				if( !write_time(buffer,event_draw_dt) ){
					return false;
				}
				if( !write_wstring(buffer,prize) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_BRAVONOR_Draw_Event_CMD rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(event_start_dt!=rh_.event_start_dt){
					return false;
				}
				if(event_end_dt!=rh_.event_end_dt){
					return false;
				}
				if(event_draw_dt!=rh_.event_draw_dt){
					return false;
				}
				if(prize!=rh_.prize){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Applying for the draw sends no body; the outcome arrives only as err_cd in
		/// P_BRAVONOR_Draw_Event_Apply_RES.
		/// </summary>
		public class P_BRAVONOR_Draw_Event_Apply_REQ:hs_network.pk_encoder{
			public P_BRAVONOR_Draw_Event_Apply_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(BRAVONOR_Draw_Event_Apply_REQ);
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				return true;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				return true;
			}
			public bool is_same(ref P_BRAVONOR_Draw_Event_Apply_REQ rh_, bool eable_list_=false){
				return true;
			}
		}
		/// <summary>
		/// The body is only err_cd, the single result of the apply request.
		/// </summary>
		public class P_BRAVONOR_Draw_Event_Apply_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public P_BRAVONOR_Draw_Event_Apply_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(BRAVONOR_Draw_Event_Apply_RES);
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_BRAVONOR_Draw_Event_Apply_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Unlike Banner_List_REQ, this request has a one-byte body. The byte defaults to 0 but is
		/// still written, read and compared, so the wire size is one byte, not zero.
		/// </summary>
		public class P_Refer_Friend_Event_Get_REQ:hs_network.pk_encoder{
			public byte nothing;
			public P_Refer_Friend_Event_Get_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(Refer_Friend_Event_Get_REQ);
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_byte(ref nothing,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_byte(buffer,nothing) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Refer_Friend_Event_Get_REQ rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(nothing!=rh_.nothing){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Response with err_cd, two counts and a list of lcs.P_Refer_Friend_Event_Data, in that
		/// order.
		/// </summary>
		public class P_Refer_Friend_Event_Get_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public int invited_friend_cnt;
			public int invited_friend_cnt_of_purchased_membership;
			public System.Collections.Generic.List<lcs.P_Refer_Friend_Event_Data> event_data_list;
			public P_Refer_Friend_Event_Get_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(Refer_Friend_Event_Get_RES);
				event_data_list=new System.Collections.Generic.List<lcs.P_Refer_Friend_Event_Data>();
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref invited_friend_cnt,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref invited_friend_cnt_of_purchased_membership,buf_,ref idx_) ){
					return false;
				}
				// The list is read last, so any bytes it takes come after the three fixed 4-byte
				// ints.
				if( !read_list(ref event_data_list,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				if( !write_int(buffer,invited_friend_cnt) ){
					return false;
				}
				if( !write_int(buffer,invited_friend_cnt_of_purchased_membership) ){
					return false;
				}
				if( !write_list(buffer,event_data_list) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// Compares err_cd and both counts; the entries of event_data_list are not compared.
			/// </summary>
			public bool is_same(ref P_Refer_Friend_Event_Get_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				if(invited_friend_cnt!=rh_.invited_friend_cnt){
					return false;
				}
				if(invited_friend_cnt_of_purchased_membership!=rh_.invited_friend_cnt_of_purchased_membership){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// A reward request carrying friend_cnt and email. The email uses the
		/// read_string/write_string pair.
		/// </summary>
		public class P_Refer_Friend_Event_Referrer_Reward_REQ:hs_network.pk_encoder{
			public int friend_cnt;
			public string email;
			public P_Refer_Friend_Event_Referrer_Reward_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(Refer_Friend_Event_Referrer_Reward_REQ);
				email="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref friend_cnt,buf_,ref idx_) ){
					return false;
				}
				if( !read_string(ref email,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,friend_cnt) ){
					return false;
				}
				if( !write_string(buffer,email) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Refer_Friend_Event_Referrer_Reward_REQ rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(friend_cnt!=rh_.friend_cnt){
					return false;
				}
				if(email!=rh_.email){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// The response repeats friend_cnt and email after err_cd, in the same order and encodings
		/// as the request.
		/// </summary>
		public class P_Refer_Friend_Event_Referrer_Reward_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public int friend_cnt;
			public string email;
			public P_Refer_Friend_Event_Referrer_Reward_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(Refer_Friend_Event_Referrer_Reward_RES);
				email="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref friend_cnt,buf_,ref idx_) ){
					return false;
				}
				if( !read_string(ref email,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				if( !write_int(buffer,friend_cnt) ){
					return false;
				}
				if( !write_string(buffer,email) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Refer_Friend_Event_Referrer_Reward_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				if(friend_cnt!=rh_.friend_cnt){
					return false;
				}
				if(email!=rh_.email){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// The body is email alone, read and written with the string pair.
		/// </summary>
		public class P_Refer_Friend_Event_Referee_Reward_REQ:hs_network.pk_encoder{
			public string email;
			public P_Refer_Friend_Event_Referee_Reward_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(Refer_Friend_Event_Referee_Reward_REQ);
				email="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_string(ref email,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_string(buffer,email) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Refer_Friend_Event_Referee_Reward_REQ rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(email!=rh_.email){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// The body is err_cd followed by email; like every response here, err_cd comes first.
		/// </summary>
		public class P_Refer_Friend_Event_Referee_Reward_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public string email;
			public P_Refer_Friend_Event_Referee_Reward_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(Refer_Friend_Event_Referee_Reward_RES);
				email="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( !read_string(ref email,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				if( !write_string(buffer,email) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Refer_Friend_Event_Referee_Reward_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				if(email!=rh_.email){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Same shape as P_Refer_Friend_Event_Get_REQ: a single byte that is written and read even
		/// though its value is never set here.
		/// </summary>
		public class P_Refer_Friend_Event_Bahama_Get_REQ:hs_network.pk_encoder{
			public byte nothing;
			public P_Refer_Friend_Event_Bahama_Get_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(Refer_Friend_Event_Bahama_Get_REQ);
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_byte(ref nothing,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_byte(buffer,nothing) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Refer_Friend_Event_Bahama_Get_REQ rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(nothing!=rh_.nothing){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Response with err_cd, three ints, a list of tours and a time, in that order.
		/// </summary>
		public class P_Refer_Friend_Event_Bahama_Get_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public int invited_friend_cnt;
			public int invited_friend_cnt_of_criteria;
			public int starting_chips;
			public System.Collections.Generic.List<lcs_base._s_open_tour_base> tour_info;
			public long auto_reg_end_time;
			public P_Refer_Friend_Event_Bahama_Get_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(Refer_Friend_Event_Bahama_Get_RES);
				// Created here so that read_list has a target and a fresh packet writes an empty
				// list.
				tour_info=new System.Collections.Generic.List<lcs_base._s_open_tour_base>();
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref invited_friend_cnt,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref invited_friend_cnt_of_criteria,buf_,ref idx_) ){
					return false;
				}
				if( !read_int(ref starting_chips,buf_,ref idx_) ){
					return false;
				}
				if( !read_list(ref tour_info,buf_,ref idx_) ){
					return false;
				}
				// auto_reg_end_time follows the variable-length tour_info, so where it is read
				// depends on how many bytes read_list took. Moving either field changes every
				// later offset.
				if( !read_time(ref auto_reg_end_time,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				if( !write_int(buffer,invited_friend_cnt) ){
					return false;
				}
				if( !write_int(buffer,invited_friend_cnt_of_criteria) ){
					return false;
				}
				if( !write_int(buffer,starting_chips) ){
					return false;
				}
				if( !write_list(buffer,tour_info) ){
					return false;
				}
				if( !write_time(buffer,auto_reg_end_time) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// Compares every scalar field, including auto_reg_end_time, but not the tour_info
			/// entries.
			/// </summary>
			public bool is_same(ref P_Refer_Friend_Event_Bahama_Get_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				if(invited_friend_cnt!=rh_.invited_friend_cnt){
					return false;
				}
				if(invited_friend_cnt_of_criteria!=rh_.invited_friend_cnt_of_criteria){
					return false;
				}
				if(starting_chips!=rh_.starting_chips){
					return false;
				}
				if(auto_reg_end_time!=rh_.auto_reg_end_time){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// An info packet describing a popup: id, start and end times, image text, banner type as a
		/// byte, and link text.
		/// </summary>
		public class P_Subscription_Trial_Event_Popup_INFO:hs_network.pk_encoder{
			public int popup_id;
			public long start_dt;
			public long end_dt;
			public string img;
			public _e_banner banner_ty;
			public string link_txt;
			public P_Subscription_Trial_Event_Popup_INFO( ){
				_pk_type=hs_network._e_packet_type.info;
				set(Subscription_Trial_Event_Popup_INFO);
				// Both text fields start empty so that a packet sent without them still writes
				// non-null strings.
				img="";
				link_txt="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref popup_id,buf_,ref idx_) ){
					return false;
				}
				if( !read_time(ref start_dt,buf_,ref idx_) ){
					return false;
				}
				if( !read_time(ref end_dt,buf_,ref idx_) ){
					return false;
				}
				if( !read_string(ref img,buf_,ref idx_) ){
					return false;
				}
				// banner_ty sits between the two strings as one byte, so the same 0 to 255 rule
				// from the banner request applies.
				if( !read_byte(ref banner_ty,buf_,ref idx_) ){
					return false;
				}
				if( !read_string(ref link_txt,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,popup_id) ){
					return false;
				}
				if( !write_time(buffer,start_dt) ){
					return false;
				}
				if( !write_time(buffer,end_dt) ){
					return false;
				}
				if( !write_string(buffer,img) ){
					return false;
				}
				if( !write_byte(buffer,(byte)banner_ty) ){
					return false;
				}
				if( !write_string(buffer,link_txt) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// Compares all six fields, because this class has no list fields to skip.
			/// </summary>
			public bool is_same(ref P_Subscription_Trial_Event_Popup_INFO rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(popup_id!=rh_.popup_id){
					return false;
				}
				if(start_dt!=rh_.start_dt){
					return false;
				}
				if(end_dt!=rh_.end_dt){
					return false;
				}
				if(img!=rh_.img){
					return false;
				}
				if(banner_ty!=rh_.banner_ty){
					return false;
				}
				if(link_txt!=rh_.link_txt){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// An info packet whose body is one string, app_version, using the read_string/write_string
		/// pair.
		/// </summary>
		public class P_Force_Update_App_Version_Change_INFO:hs_network.pk_encoder{
			public string app_version;
			public P_Force_Update_App_Version_Change_INFO( ){
				_pk_type=hs_network._e_packet_type.info;
				set(Force_Update_App_Version_Change_INFO);
				app_version="";
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_string(ref app_version,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_string(buffer,app_version) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_Force_Update_App_Version_Change_INFO rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(app_version!=rh_.app_version){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// An info packet carrying a list of lcs_base.P_User_Config records and nothing else.
		/// </summary>
		public class P_User_Config_List_INFO:hs_network.pk_encoder{
			public System.Collections.Generic.List<lcs_base.P_User_Config> datas;
			public P_User_Config_List_INFO( ){
				_pk_type=hs_network._e_packet_type.info;
				set(User_Config_List_INFO);
				datas=new System.Collections.Generic.List<lcs_base.P_User_Config>();
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_list(ref datas,buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_list(buffer,datas) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// Only the null check is made. Any two non-null instances compare equal, whatever
			/// datas holds.
			/// </summary>
			public bool is_same(ref P_User_Config_List_INFO rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// A request with club_no followed by one embedded P_User_Config. The embedded record is
		/// serialized through its own ReadContent/WriteContent.
		/// </summary>
		public class P_User_Config_Set_REQ:hs_network.pk_encoder{
			public int club_no;
			public lcs_base.P_User_Config user_conf;
			public P_User_Config_Set_REQ( ){
				_pk_type=hs_network._e_packet_type.req;
				set(User_Config_Set_REQ);
				// user_conf must be non-null, because ReadContent fills this object in place and
				// WriteContent calls into it. Setting it to null makes both throw
				// NullReferenceException.
				user_conf=new lcs_base.P_User_Config();
			}
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref club_no,buf_,ref idx_) ){
					return false;
				}
				// The embedded record reads from the same buffer with the shared idx_, so its
				// fields continue right after club_no. The final length check then covers both.
				if( !user_conf.ReadContent(buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,club_no) ){
					return false;
				}
				if( !user_conf.WriteContent(buffer) ){
					return false;
				}
				return true;
			}
			/// <summary>
			/// club_no is compared directly; user_conf is compared by its own is_same.
			/// </summary>
			public bool is_same(ref P_User_Config_Set_REQ rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(club_no!=rh_.club_no){
					return false;
				}
				// Passes eable_list_ on to P_User_Config.is_same. Only here and in the matching
				// response does that flag reach another method.
				if(!user_conf.is_same(ref rh_.user_conf,eable_list_)){
					return false;
				}
				return true;
			}
		}
		/// <summary>
		/// Response with err_cd followed by the embedded P_User_Config, in the same layout as the
		/// request but with err_cd in place of club_no.
		/// </summary>
		public class P_User_Config_Set_RES:hs_network.pk_encoder{
			public RALVEREL.ls._e_err_t err_cd;
			public lcs_base.P_User_Config user_conf;
			public P_User_Config_Set_RES( ){
				_pk_type=hs_network._e_packet_type.res;
				set(User_Config_Set_RES);
				user_conf=new lcs_base.P_User_Config();
			}
			/// <summary>
			/// Reads err_cd, then lets user_conf continue reading from the advanced index. This is
			/// the reverse of the write order below.
			/// </summary>
			public override bool ReadContent(byte[] buf_,ref int idx_){
				if( !read_int(ref err_cd,buf_,ref idx_) ){
					return false;
				}
				if( !user_conf.ReadContent(buf_,ref idx_) ){
					return false;
				}
				if( buf_.Length >= idx_ ) {
					return true;
				}
				return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer ){
				if( !write_int(buffer,(int)err_cd) ){
					return false;
				}
				if( !user_conf.WriteContent(buffer) ){
					return false;
				}
				return true;
			}
			public bool is_same(ref P_User_Config_Set_RES rh_, bool eable_list_=false){
				if(rh_==null){
					return false;
				}
				if(err_cd!=rh_.err_cd){
					return false;
				}
				// As in the request, eable_list_ is passed through so that the embedded record
				// decides how deeply to compare.
				if(!user_conf.is_same(ref rh_.user_conf,eable_list_)){
					return false;
				}
				return true;
			}
		}
	}
}
