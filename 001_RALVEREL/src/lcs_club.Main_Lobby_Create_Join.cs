/*
 * Defines the request, response and notification packets for the club lobby, club creation, club
 * join and notice editing exchanges, each nested in lcs_club and deriving from
 * hs_network.pk_encoder. Every constructor tags its packet as req, res or info and registers the
 * packet id through set. Constructors also give any strings, lists or nested club_info a starting
 * value, so a fresh packet has no null fields to encode. WriteContent appends fields to an
 * ArrayList in a fixed order, and ReadContent takes them from a byte array in that same order,
 * moving the shared idx_ cursor forward and stopping at the first failed read. is_same compares
 * fields one by one and returns false at the first difference.
 */
namespace RALVEREL
{
	public partial class lcs_club
	{
		// PK_QC_NO(1)_Club_Main_Lobby_InGame_REQ(Send) 
		public class P_Club_Main_Lobby_InGame_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// Carries no fields, so its body is empty: ReadContent and WriteContent touch neither
			/// the buffer nor idx_ and report success. Only the packet id set here tells the
			/// receiver what kind of request it is.
			/// </summary>
			public P_Club_Main_Lobby_InGame_REQ() { _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Main_Lobby_InGame_REQ ); }
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			return true;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			return true;
			}
			/// <summary>
			/// With nothing to compare, this returns true for any rh_ it is given.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Main_Lobby_InGame_REQ rh_, bool eable_list_ = false)
			{
				
			return true;
		}   
		} //class P_Club_Main_Lobby_InGame_REQ
		// PK_QC_ACK_NO(2)_Club_Main_Lobby_InGame_RES(Server)
		public class P_Club_Main_Lobby_InGame_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// The list starts out empty so that WriteContent has a list to hand to write_list even
			/// when the caller adds no entries.
			/// </summary>
			public P_Club_Main_Lobby_InGame_RES()	
			{ 
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Main_Lobby_InGame_RES ); 
				list = new System.Collections.Generic.List<lcs._s_club_lobby_ingame_data>();
			}

			/// <summary>
			/// err_cd is an enum but travels as an int: ReadContent calls read_int with the enum as
			/// type argument, and WriteContent casts it to int.
			/// </summary>
			public RALVEREL.ls._e_err_t err_cd;
			public System.Collections.Generic.List<lcs._s_club_lobby_ingame_data> list;
			/// <summary>
			/// Reads err_cd first and the list second. read_list gets list by ref, so it can fill
			/// or replace the instance built in the constructor.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;
			if( !read_list<lcs._s_club_lobby_ingame_data>( ref list, buf_, ref idx_ ) ) return false;
			// Succeeds when the cursor has not moved past the end of buf_, so trailing bytes are
			// allowed. With a 20-byte buffer, idx_ ending at 16 or at 20 returns true and at 21
			// returns false.
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			// The write order must match ReadContent exactly. Swapping two writes would shift
			// every later field for the reader.
			if( !write_int( buffer, (int)err_cd ) ) return false;
			if( !write_list<lcs._s_club_lobby_ingame_data>( buffer, list ) ) return false;
			return true;
			}
			 /// <summary>
			 /// Only err_cd takes part in the comparison, so two responses whose lists differ still
			 /// count as the same.
			 /// </summary>
			 public bool is_same(ref lcs_club.P_Club_Main_Lobby_InGame_RES rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				
			return true;
		}   
		} //class P_Club_Main_Lobby_InGame_RES
		// PK_QC_NO(1)_Club_Main_Lobby_Start_REQ(Send) 
		public class P_Club_Main_Lobby_Start_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// The body is center_club_no, center_union_no and then the is_requset_club_list flag.
			/// The matching response repeats these three values after its error code.
			/// </summary>
			public P_Club_Main_Lobby_Start_REQ() { _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Main_Lobby_Start_REQ ); }
			public int center_club_no;
			public int center_union_no;
			public bool is_requset_club_list;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// If a read fails partway, the method returns at once. Fields already read keep their
			// new values and later fields keep whatever they held before.
			if( !read_int<int>( ref center_club_no, buf_, ref idx_ ) ) return false;
			if( !read_int<int>( ref center_union_no, buf_, ref idx_ ) ) return false;
			if( !read_bool( ref is_requset_club_list, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, center_club_no ) ) return false;
			if( !write_int( buffer, center_union_no ) ) return false;
			if( !write_bool( buffer, is_requset_club_list ) ) return false;
			return true;
			}
			public bool is_same(ref lcs_club.P_Club_Main_Lobby_Start_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !center_club_no.Equals(rh_.center_club_no) ) return false;
				if( !center_union_no.Equals(rh_.center_union_no) ) return false;
				if( !is_requset_club_list.Equals(rh_.is_requset_club_list) ) return false;
				
			return true;
		}   
		} //class P_Club_Main_Lobby_Start_REQ
		// PK_QC_ACK_NO(2)_Club_Main_Lobby_Start_RES(Server)
		public class P_Club_Main_Lobby_Start_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// The lobby entry list starts empty so that a response built without entries can still
			/// be written.
			/// </summary>
			public P_Club_Main_Lobby_Start_RES()	
			{ 
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Main_Lobby_Start_RES ); 
				list = new System.Collections.Generic.List<lcs._s_club_lobby_data>();
			}

			public RALVEREL.ls._e_err_t err_cd;
			public int center_club_no;
			public int center_union_no;
			public bool is_requset_club_list;
			public System.Collections.Generic.List<lcs._s_club_lobby_data> list;
			/// <summary>
			/// Layout is err_cd, the three values also sent in the request, then the list of lobby
			/// entries. The list comes last, so its length does not affect where any scalar field
			/// is found.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;
			if( !read_int<int>( ref center_club_no, buf_, ref idx_ ) ) return false;
			if( !read_int<int>( ref center_union_no, buf_, ref idx_ ) ) return false;
			if( !read_bool( ref is_requset_club_list, buf_, ref idx_ ) ) return false;
			if( !read_list<lcs._s_club_lobby_data>( ref list, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			/// <summary>
			/// Writes in the same order ReadContent expects: error code, the two ints, the flag,
			/// then the list.
			/// </summary>
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, (int)err_cd ) ) return false;
			if( !write_int( buffer, center_club_no ) ) return false;
			if( !write_int( buffer, center_union_no ) ) return false;
			if( !write_bool( buffer, is_requset_club_list ) ) return false;
			if( !write_list<lcs._s_club_lobby_data>( buffer, list ) ) return false;
			return true;
			}
			 /// <summary>
			 /// The list is left out of the comparison. Only err_cd and the three scalar fields
			 /// decide the result.
			 /// </summary>
			 public bool is_same(ref lcs_club.P_Club_Main_Lobby_Start_RES rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				if( !center_club_no.Equals(rh_.center_club_no) ) return false;
				if( !center_union_no.Equals(rh_.center_union_no) ) return false;
				if( !is_requset_club_list.Equals(rh_.is_requset_club_list) ) return false;
				
			return true;
		}   
		} //class P_Club_Main_Lobby_Start_RES
		// PK_QC_NOFITY_NO(3)_Club_Main_Lobby_Update_INFO(Server)
		public class P_Club_Main_Lobby_Update_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// A server notification, tagged info rather than res. Its whole body is one list of
			/// update entries, created empty here.
			/// </summary>
			public P_Club_Main_Lobby_Update_INFO()	
			{ 
				_pk_type = hs_network._e_packet_type.info; set( lcs_club.Club_Main_Lobby_Update_INFO ); 
				list = new System.Collections.Generic.List<lcs._s_club_lobby_update_data>();
			}

			public System.Collections.Generic.List<lcs._s_club_lobby_update_data> list;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// The list is the only content, so a failed list read is the only way this returns
			// false before the length check.
			if( !read_list<lcs._s_club_lobby_update_data>( ref list, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_list<lcs._s_club_lobby_update_data>( buffer, list ) ) return false;
			return true;
			}
			 /// <summary>
			 /// Apart from the null check, nothing is compared. Any non-null rh_ matches, whatever
			 /// its list holds.
			 /// </summary>
			 public bool is_same(ref lcs_club.P_Club_Main_Lobby_Update_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				
			return true;
		}   
		} //class P_Club_Main_Lobby_Update_INFO
		// PK_QC_NO(1)_Club_Main_Lobby_End_REQ(Send) 
		public class P_Club_Main_Lobby_End_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// Like the in-game request, this has an empty body and is identified only by the
			/// packet id set here.
			/// </summary>
			public P_Club_Main_Lobby_End_REQ() { _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Main_Lobby_End_REQ ); }
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			return true;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			return true;
			}
			/// <summary>
			/// With no fields, this returns true for any rh_.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Main_Lobby_End_REQ rh_, bool eable_list_ = false)
			{
				
			return true;
		}   
		} //class P_Club_Main_Lobby_End_REQ
		// PK_QC_ACK_NO(2)_Club_Main_Lobby_End_RES(Server)
		public class P_Club_Main_Lobby_End_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// The response body is only the error code.
			/// </summary>
			public P_Club_Main_Lobby_End_RES()	
			{ 
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Main_Lobby_End_RES ); 
			}

			public RALVEREL.ls._e_err_t err_cd;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							// err_cd is read as an int-encoded enum, and the usual check then
							// confirms idx_ has not run past the buffer.
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, (int)err_cd ) ) return false;
			return true;
			}
			 public bool is_same(ref lcs_club.P_Club_Main_Lobby_End_RES rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				
			return true;
		}   
		} //class P_Club_Main_Lobby_End_RES
		// PK_QC_NO(1)_Club_Create_REQ(Send) 
		public class P_Club_Create_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// All four strings start as empty strings, not null, so an untouched request can be
			/// passed straight to WriteContent.
			/// </summary>
			public P_Club_Create_REQ()	{ _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Create_REQ ); club_name = ""; club_notice = ""; club_img = ""; club_cover_img = "";  }

			public string club_name;
			public string club_notice;
			public string club_img;
			public string club_cover_img;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// club_name and club_notice use the wstring helpers, while the two image fields use
			// the plain string helpers. The peer must use the same helper for each field or the
			// bytes will not line up.
			if( !read_wstring( ref club_name, buf_, ref idx_ ) ) return false;
			if( !read_wstring( ref club_notice, buf_, ref idx_ ) ) return false;
			if( !read_string( ref club_img, buf_, ref idx_ ) ) return false;
			if( !read_string( ref club_cover_img, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			// Each write uses the same helper as the matching read in ReadContent, in the same
			// order.
			if( !write_wstring( buffer, club_name ) ) return false;
			if( !write_wstring( buffer, club_notice ) ) return false;
			if( !write_string( buffer, club_img ) ) return false;
			if( !write_string( buffer, club_cover_img ) ) return false;
			return true;
			}
			public bool is_same(ref lcs_club.P_Club_Create_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				// Strings are compared with ==, which in C# compares text. Two different string
				// instances holding the same characters therefore match.
				if( club_name != rh_.club_name ) return false;
				if( club_notice != rh_.club_notice ) return false;
				if( club_img != rh_.club_img ) return false;
				if( club_cover_img != rh_.club_cover_img ) return false;
				
			return true;
		}   
		} //class P_Club_Create_REQ
		// PK_QC_ACK_NO(2)_Club_Create_RES(Server)
		public class P_Club_Create_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// club_info is built here because ReadContent decodes into the existing instance
			/// rather than assigning a new one.
			/// </summary>
			public P_Club_Create_RES()	
			{ 
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Create_RES ); 
				club_info = new lcs._s_club_info();
			}

			public RALVEREL.ls._e_err_t err_cd;
			public lcs._s_club_info club_info;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							// After err_cd, club_info decodes itself from the same buffer and
							// advances the same idx_. Its fields therefore sit inline in this
							// packet's body.
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;			if( !club_info.ReadContent( buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			// club_info appends its own fields to the same buffer right after err_cd, matching the
			// read side.
			if( !write_int( buffer, (int)err_cd ) ) return false;			if( !club_info.WriteContent( buffer ) ) return false;
			return true;
			}
			 public bool is_same(ref lcs_club.P_Club_Create_RES rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				// The comparison goes into club_info and passes eable_list_ on to the nested
				// is_same.
				if( !club_info.is_same(ref rh_.club_info, eable_list_) ) return false;
				
			return true;
		}   
		} //class P_Club_Create_RES
		// PK_QC_NO(1)_Club_Create_Before_REQ(Send) 
		public class P_Club_Create_Before_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// The body is the single byte field nothing, written and read like any other field, so
			/// the request body carries exactly that one value.
			/// </summary>
			public P_Club_Create_Before_REQ() { _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Create_Before_REQ ); }
			public byte nothing;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// The byte is read with read_byte<byte>, and the usual end-of-buffer check follows.
			if( !read_byte<byte>( ref nothing, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_byte( buffer, nothing ) ) return false;
			return true;
			}
			public bool is_same(ref lcs_club.P_Club_Create_Before_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				// nothing takes part in the comparison, so two requests whose bytes differ are not
				// the same.
				if( !nothing.Equals(rh_.nothing) ) return false;
				
			return true;
		}   
		} //class P_Club_Create_Before_REQ
		// PK_QC_ACK_NO(2)_Club_Create_Before_RES(Server)
		public class P_Club_Create_Before_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// The response carries err_cd, the is_must_step2 flag and create_cost, which is read
			/// and written as a long, in that order.
			/// </summary>
			public P_Club_Create_Before_RES()	
			{ 
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Create_Before_RES ); 
			}

			public RALVEREL.ls._e_err_t err_cd;
			public bool is_must_step2;
			public long create_cost;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;
			if( !read_bool( ref is_must_step2, buf_, ref idx_ ) ) return false;
			// create_cost is read with read_long. A short buffer makes this step fail and the
			// whole read return false.
			if( !read_long( ref create_cost, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, (int)err_cd ) ) return false;
			if( !write_bool( buffer, is_must_step2 ) ) return false;
			if( !write_long( buffer, create_cost ) ) return false;
			return true;
			}
			 public bool is_same(ref lcs_club.P_Club_Create_Before_RES rh_, bool eable_list_ = false)
			{
				// All three fields are compared, starting with the error code.
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				if( !is_must_step2.Equals(rh_.is_must_step2) ) return false;
				if( !create_cost.Equals(rh_.create_cost) ) return false;
				
			return true;
		}   
		} //class P_Club_Create_Before_RES
		// PK_QC_NO(1)_Club_Create_Step2_REQ(Send) 
		public class P_Club_Create_Step2_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// Has the same four fields, helpers and order as the Create request, but registers a
			/// different packet id here.
			/// </summary>
			public P_Club_Create_Step2_REQ()	{ _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Create_Step2_REQ ); club_name = ""; club_notice = ""; club_img = ""; club_cover_img = "";  }

			public string club_name;
			public string club_notice;
			public string club_img;
			public string club_cover_img;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// The layout matches the Create request: two wstring fields and then two string
			// fields.
			if( !read_wstring( ref club_name, buf_, ref idx_ ) ) return false;
			if( !read_wstring( ref club_notice, buf_, ref idx_ ) ) return false;
			if( !read_string( ref club_img, buf_, ref idx_ ) ) return false;
			if( !read_string( ref club_cover_img, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_wstring( buffer, club_name ) ) return false;
			if( !write_wstring( buffer, club_notice ) ) return false;
			if( !write_string( buffer, club_img ) ) return false;
			if( !write_string( buffer, club_cover_img ) ) return false;
			return true;
			}
			public bool is_same(ref lcs_club.P_Club_Create_Step2_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				// Compares the same four strings as the Create request, by text.
				if( club_name != rh_.club_name ) return false;
				if( club_notice != rh_.club_notice ) return false;
				if( club_img != rh_.club_img ) return false;
				if( club_cover_img != rh_.club_cover_img ) return false;
				
			return true;
		}   
		} //class P_Club_Create_Step2_REQ
		// PK_QC_ACK_NO(2)_Club_Create_Step2_RES(Server)
		public class P_Club_Create_Step2_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// club_info is built here because ReadContent decodes into it in place.
			/// </summary>
			public P_Club_Create_Step2_RES()	
			{ 
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Create_Step2_RES ); 
				club_info = new lcs._s_club_info();
			}

			public RALVEREL.ls._e_err_t err_cd;
			public long club_create_cost;
			public long jewel;
			public lcs._s_club_info club_info;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							// Layout is err_cd, club_create_cost, jewel, then the inline
							// club_info. If a long read fails, the method returns before club_info
							// is touched, so club_info keeps its earlier contents.
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;
			if( !read_long( ref club_create_cost, buf_, ref idx_ ) ) return false;
			if( !read_long( ref jewel, buf_, ref idx_ ) ) return false;			if( !club_info.ReadContent( buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			// Writes the two longs before club_info, in the same order ReadContent reads them.
			if( !write_int( buffer, (int)err_cd ) ) return false;
			if( !write_long( buffer, club_create_cost ) ) return false;
			if( !write_long( buffer, jewel ) ) return false;			if( !club_info.WriteContent( buffer ) ) return false;
			return true;
			}
			 public bool is_same(ref lcs_club.P_Club_Create_Step2_RES rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				if( !club_create_cost.Equals(rh_.club_create_cost) ) return false;
				if( !jewel.Equals(rh_.jewel) ) return false;
				// The nested club_info is compared last, with eable_list_ passed through.
				if( !club_info.is_same(ref rh_.club_info, eable_list_) ) return false;
				
			return true;
		}   
		} //class P_Club_Create_Step2_RES
		// PK_QC_NO(1)_Club_Join_Search_REQ(Send) 
		public class P_Club_Join_Search_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// club_name_or_id is encoded with the wstring helpers and referrer_user_id with the
			/// string helpers. Both start empty so WriteContent never receives null.
			/// </summary>
			public P_Club_Join_Search_REQ()	{ _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Join_Search_REQ ); club_name_or_id = ""; referrer_user_id = "";  }

			public string club_name_or_id;
			public string referrer_user_id;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// If club_name_or_id fails to read, referrer_user_id is not read at all and keeps its
			// previous value.
			if( !read_wstring( ref club_name_or_id, buf_, ref idx_ ) ) return false;
			if( !read_string( ref referrer_user_id, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_wstring( buffer, club_name_or_id ) ) return false;
			if( !write_string( buffer, referrer_user_id ) ) return false;
			return true;
			}
			public bool is_same(ref lcs_club.P_Club_Join_Search_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( club_name_or_id != rh_.club_name_or_id ) return false;
				if( referrer_user_id != rh_.referrer_user_id ) return false;
				
			return true;
		}   
		} //class P_Club_Join_Search_REQ
		// PK_QC_ACK_NO(2)_Club_Join_Search_RES(Server)
		public class P_Club_Join_Search_RES : hs_network.pk_encoder
		{
			public P_Club_Join_Search_RES()	
			{ 
				// All eight string fields start empty so a default response can be written without
				// null strings.
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Join_Search_RES ); referrer_user_id = ""; club_id = ""; club_name = ""; union_name = ""; country_code = ""; club_img = ""; club_img_prev = ""; master_name = "";
			}

			public RALVEREL.ls._e_err_t err_cd;
			public string referrer_user_id;
			public bool is_auto_approve;
			public int club_no;
			public string club_id;
			public string club_name;
			public string union_name;
			public string country_code;
			public string club_img;
			public string club_img_prev;
			public int club_user_cnt;
			public string master_name;
			public byte membership_level;
			/// <summary>
			/// Reads thirteen fields in a fixed order. Because string and wstring helpers are
			/// mixed, the helper chosen for each field is part of the format. For example, club_id
			/// uses read_string while club_name, read just after it, uses read_wstring.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;
			if( !read_string( ref referrer_user_id, buf_, ref idx_ ) ) return false;
			if( !read_bool( ref is_auto_approve, buf_, ref idx_ ) ) return false;
			if( !read_int<int>( ref club_no, buf_, ref idx_ ) ) return false;
			if( !read_string( ref club_id, buf_, ref idx_ ) ) return false;
			if( !read_wstring( ref club_name, buf_, ref idx_ ) ) return false;
			if( !read_wstring( ref union_name, buf_, ref idx_ ) ) return false;
			if( !read_string( ref country_code, buf_, ref idx_ ) ) return false;
			if( !read_string( ref club_img, buf_, ref idx_ ) ) return false;
			if( !read_string( ref club_img_prev, buf_, ref idx_ ) ) return false;
			if( !read_int<int>( ref club_user_cnt, buf_, ref idx_ ) ) return false;
			if( !read_wstring( ref master_name, buf_, ref idx_ ) ) return false;
			// membership_level is a single byte, read with read_byte<byte>. It is the last field
			// before the length check.
			if( !read_byte<byte>( ref membership_level, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			// The write sequence matches ReadContent field for field. Adding a field means adding
			// it at the same position on both sides.
			if( !write_int( buffer, (int)err_cd ) ) return false;
			if( !write_string( buffer, referrer_user_id ) ) return false;
			if( !write_bool( buffer, is_auto_approve ) ) return false;
			if( !write_int( buffer, club_no ) ) return false;
			if( !write_string( buffer, club_id ) ) return false;
			if( !write_wstring( buffer, club_name ) ) return false;
			if( !write_wstring( buffer, union_name ) ) return false;
			if( !write_string( buffer, country_code ) ) return false;
			if( !write_string( buffer, club_img ) ) return false;
			if( !write_string( buffer, club_img_prev ) ) return false;
			if( !write_int( buffer, club_user_cnt ) ) return false;
			if( !write_wstring( buffer, master_name ) ) return false;
			if( !write_byte( buffer, membership_level ) ) return false;
			return true;
			}
			 public bool is_same(ref lcs_club.P_Club_Join_Search_RES rh_, bool eable_list_ = false)
			{
				// Compares all thirteen fields: value types with Equals, strings with == by text.
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				if( referrer_user_id != rh_.referrer_user_id ) return false;
				if( !is_auto_approve.Equals(rh_.is_auto_approve) ) return false;
				if( !club_no.Equals(rh_.club_no) ) return false;
				if( club_id != rh_.club_id ) return false;
				if( club_name != rh_.club_name ) return false;
				if( union_name != rh_.union_name ) return false;
				if( country_code != rh_.country_code ) return false;
				if( club_img != rh_.club_img ) return false;
				if( club_img_prev != rh_.club_img_prev ) return false;
				if( !club_user_cnt.Equals(rh_.club_user_cnt) ) return false;
				if( master_name != rh_.master_name ) return false;
				if( !membership_level.Equals(rh_.membership_level) ) return false;
				
			return true;
		}   
		} //class P_Club_Join_Search_RES
		// PK_QC_NO(1)_Club_Join_REQ(Send) 
		public class P_Club_Join_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// club_Apply_memo and referrer_user_id start empty, so only club_no has to be set
			/// before writing.
			/// </summary>
			public P_Club_Join_REQ()	{ _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Join_REQ ); club_Apply_memo = ""; referrer_user_id = "";  }

			public int club_no;
			public string club_Apply_memo;
			public string referrer_user_id;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// The order is club_no, then the memo as a wstring, then referrer_user_id as a plain
			// string.
			if( !read_int<int>( ref club_no, buf_, ref idx_ ) ) return false;
			if( !read_wstring( ref club_Apply_memo, buf_, ref idx_ ) ) return false;
			if( !read_string( ref referrer_user_id, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, club_no ) ) return false;
			if( !write_wstring( buffer, club_Apply_memo ) ) return false;
			if( !write_string( buffer, referrer_user_id ) ) return false;
			return true;
			}
			/// <summary>
			/// All three fields must match for the requests to count as the same.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Join_REQ rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !club_no.Equals(rh_.club_no) ) return false;
				if( club_Apply_memo != rh_.club_Apply_memo ) return false;
				if( referrer_user_id != rh_.referrer_user_id ) return false;
				
			return true;
		}   
		} //class P_Club_Join_REQ
		// PK_QC_ACK_NO(2)_Club_Join_RES(Server)
		public class P_Club_Join_RES : hs_network.pk_encoder
		{
			/// <summary>
			/// The response holds err_cd and the is_auto_approve flag, and needs no setup beyond
			/// the packet id.
			/// </summary>
			public P_Club_Join_RES()	
			{ 
				_pk_type = hs_network._e_packet_type.res; set( lcs_club.Club_Join_RES ); 
			}

			public RALVEREL.ls._e_err_t err_cd;
			public bool is_auto_approve;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
							// The flag is read only after err_cd has been read successfully.
							if( !read_int<RALVEREL.ls._e_err_t>( ref err_cd, buf_, ref idx_ ) ) return false;
			if( !read_bool( ref is_auto_approve, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, (int)err_cd ) ) return false;
			if( !write_bool( buffer, is_auto_approve ) ) return false;
			return true;
			}
			 public bool is_same(ref lcs_club.P_Club_Join_RES rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !err_cd.Equals(rh_.err_cd) ) return false;
				if( !is_auto_approve.Equals(rh_.is_auto_approve) ) return false;
				
			return true;
		}   
		} //class P_Club_Join_RES
		// PK_QC_NOFITY_NO(3)_Club_Join_Approve_INFO(Server)
		public class P_Club_Join_Approve_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// A server notification carrying club_no and the is_approve flag, in that order.
			/// </summary>
			public P_Club_Join_Approve_INFO() { _pk_type = hs_network._e_packet_type.info; set( lcs_club.Club_Join_Approve_INFO ); }
			public int club_no;
			public bool is_approve;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			// club_no is read first, then the flag, then the usual end-of-buffer check.
			if( !read_int<int>( ref club_no, buf_, ref idx_ ) ) return false;
			if( !read_bool( ref is_approve, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, club_no ) ) return false;
			if( !write_bool( buffer, is_approve ) ) return false;
			return true;
			}
			public bool is_same(ref lcs_club.P_Club_Join_Approve_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !club_no.Equals(rh_.club_no) ) return false;
				if( !is_approve.Equals(rh_.is_approve) ) return false;
				
			return true;
		}   
		} //class P_Club_Join_Approve_INFO
		// PK_QC_NOFITY_NO(3)_Club_Join_INFO(Server)
		public class P_Club_Join_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// A server notification whose whole body is club_no.
			/// </summary>
			public P_Club_Join_INFO() { _pk_type = hs_network._e_packet_type.info; set( lcs_club.Club_Join_INFO ); }
			public int club_no;
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			if( !read_int<int>( ref club_no, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
			public override bool WriteContent(System.Collections.ArrayList buffer)
			{
				
			if( !write_int( buffer, club_no ) ) return false;
			return true;
			}
			/// <summary>
			/// Equal only when both notifications name the same club_no.
			/// </summary>
			public bool is_same(ref lcs_club.P_Club_Join_INFO rh_, bool eable_list_ = false)
			{
				if( rh_ is null ) return false;
				if( !club_no.Equals(rh_.club_no) ) return false;
				
			return true;
		}   
		} //class P_Club_Join_INFO
		// PK_QC_NO(1)_Club_Notice_Edit_REQ(Send) 
		public partial class P_Club_Notice_Edit_REQ : hs_network.pk_encoder
		{
			/// <summary>
			/// The notice text starts empty, so only club_no has to be set before the request is
			/// encoded.
			/// </summary>
			public P_Club_Notice_Edit_REQ()	{ _pk_type = hs_network._e_packet_type.req; set( lcs_club.Club_Notice_Edit_REQ ); club_notice = "";  }

			public int club_no;
			public string club_notice;
			/// <summary>
			/// Reads club_no and then club_notice through the wstring helper, then applies the same
			/// check as the other packets: success as long as idx_ has not passed the end of buf_.
			/// </summary>
			public override bool ReadContent(byte[] buf_, ref int idx_)
			{
				
			if( !read_int<int>( ref club_no, buf_, ref idx_ ) ) return false;
			if( !read_wstring( ref club_notice, buf_, ref idx_ ) ) return false;
			if( buf_.Length >= idx_ ) return true;
			return false;
			}
		} //class P_Club_Notice_Edit_REQ
	}//public partial class lcs_club
}//namespace RALVEREL
