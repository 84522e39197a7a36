/*
 * Declares the packet ids of group 12 and one message class per id, each deriving from
 * hs_network.pk_encoder. Each constructor marks its packet as a command, request or response and
 * passes its id from the table at the top to set. ReadContent then decodes fields from a byte
 * buffer in a fixed order by advancing one shared index, and WriteContent appends the same fields
 * in the same order to an ArrayList. A read stops at the first helper that returns false, and
 * after its last field it fails if the index has moved past the end of the buffer. is_same
 * compares two instances field by field, and nested message objects are decoded, encoded and
 * compared inline through their own methods.
 */
namespace RALVEREL
{
	#region public class gcs_play
	/// <summary>
	/// Serves only as a container for the static id fields and the nested message classes; it holds
	/// no instance state and declares no instance methods.
	/// </summary>
	public class gcs_play
	{
		#region PACKET_TYPES
		/// <summary>
		/// Each id is produced by Macro.PTYPE_DECLARE with the same first argument, 12, and a
		/// sub-number, so within this table the sub-number is the only input that differs between
		/// entries. The constructors below read these static fields when they call set, and C# runs
		/// the static initializers before any of these fields can be read, so every id is assigned
		/// before the first packet object is built.
		/// </summary>
		public static uint	Table_Enter_Start_INFO								= Macro.PTYPE_DECLARE( 12		, 1101 );
		public static uint	Table_Enter_Complete_INFO							= Macro.PTYPE_DECLARE( 12		, 1102 );
		public static uint	Table_Leave_Complete_INFO							= Macro.PTYPE_DECLARE( 12		, 1112 );
		public static uint	Play_Option_INFO									= Macro.PTYPE_DECLARE( 12		, 1121 );

		/// <summary>
		/// The seat block uses 1201 through 1204: the request and its response take consecutive
		/// sub-numbers, and the INFO and CMD ids follow straight after them.
		/// </summary>
		public static uint	Seat_REQ											= Macro.PTYPE_DECLARE( 12		, 1201 );
		public static uint	Seat_RES											= Macro.PTYPE_DECLARE( 12		, 1202 );
		public static uint	Seat_INFO											= Macro.PTYPE_DECLARE( 12		, 1203 );
		public static uint	Seat_CMD											= Macro.PTYPE_DECLARE( 12		, 1204 );
		/// <summary>
		/// Sitout_Time_INFO stands apart at 1211 and has no request or response partner.
		/// </summary>
		public static uint	Sitout_Time_INFO									= Macro.PTYPE_DECLARE( 12		, 1211 );

		/// <summary>
		/// In the buy-in block the CMD takes the first sub-number, 1301, and the REQ/RES pair
		/// follows at 1302/1303. This differs from the seat block, where the request comes first.
		/// </summary>
		public static uint	Buyin_CMD											= Macro.PTYPE_DECLARE( 12		, 1301 );
		public static uint	Buyin_REQ											= Macro.PTYPE_DECLARE( 12		, 1302 );
		public static uint	Buyin_RES											= Macro.PTYPE_DECLARE( 12		, 1303 );
		public static uint	Buyin_INFO											= Macro.PTYPE_DECLARE( 12		, 1304 );

		/// <summary>
		/// The two time INFO ids sit at 1401/1402, and the timeout request/response pair starts a
		/// separate step at 1411/1412.
		/// </summary>
		public static uint	Time_INFO											= Macro.PTYPE_DECLARE( 12		, 1401 );
		public static uint	Time_List_INFO										= Macro.PTYPE_DECLARE( 12		, 1402 );
		public static uint	Timeout_REQ											= Macro.PTYPE_DECLARE( 12		, 1411 );
		public static uint	Timeout_RES											= Macro.PTYPE_DECLARE( 12		, 1412 );

		/// <summary>
		/// Stage_No_INFO (1511) and Sit_Play_INFO (1601) are single ids, each without a request or
		/// response partner.
		/// </summary>
		public static uint	Stage_No_INFO										= Macro.PTYPE_DECLARE( 12		, 1511 );
		public static uint	Sit_Play_INFO										= Macro.PTYPE_DECLARE( 12		, 1601 );

		/// <summary>
		/// The stage-end completion request and response take 1611/1612, and the entering-player
		/// INFO follows at 1621.
		/// </summary>
		public static uint	Stage_End_Complete_REQ								= Macro.PTYPE_DECLARE( 12		, 1611 );
		public static uint	Stage_End_Complete_RES								= Macro.PTYPE_DECLARE( 12		, 1612 );
		public static uint	Enter_Player_INFO									= Macro.PTYPE_DECLARE( 12		, 1621 );

		/// <summary>
		/// User option changes follow the usual pattern: REQ at 1701, RES at 1702, and the INFO
		/// that carries a list of option values at 1711.
		/// </summary>
		public static uint	Change_User_Option_REQ								= Macro.PTYPE_DECLARE( 12		, 1701 );
		public static uint	Change_User_Option_RES								= Macro.PTYPE_DECLARE( 12		, 1702 );
		public static uint	Change_User_Option_Data_INFO						= Macro.PTYPE_DECLARE( 12		, 1711 );
											
		public static uint	App_Background_INFO									= Macro.PTYPE_DECLARE( 12		, 1801 );

		/// <summary>
		/// User_Currency_INFO opens the 2000 range at 2001. In the profile ids after it, each odd
		/// REQ is paired with the even RES one above it (2011/2012, 2013/2014, 2021/2022).
		/// </summary>
		public static uint	User_Currency_INFO									= Macro.PTYPE_DECLARE( 12		, 2001 );

		public static uint	Profile_Self_Get_REQ								= Macro.PTYPE_DECLARE( 12		, 2011 );
		public static uint	Profile_Self_Get_RES								= Macro.PTYPE_DECLARE( 12		, 2012 );
		public static uint	Profile_Player_Get_REQ								= Macro.PTYPE_DECLARE( 12		, 2013 );
		public static uint	Profile_Player_Get_RES								= Macro.PTYPE_DECLARE( 12		, 2014 );
		public static uint	Profile_Kick_Out_REQ								= Macro.PTYPE_DECLARE( 12		, 2021 );
		public static uint	Profile_Kick_Out_RES								= Macro.PTYPE_DECLARE( 12		, 2022 );
									
		/// <summary>
		/// Chat ids run from 2101 to 2104: request, response, a single message INFO, and an INFO
		/// carrying a list of messages. The earlier-chat pair follows at 2105/2106.
		/// </summary>
		public static uint	Chat_REQ											= Macro.PTYPE_DECLARE( 12		, 2101 );
		public static uint	Chat_RES											= Macro.PTYPE_DECLARE( 12		, 2102 );
		public static uint	Chat_INFO											= Macro.PTYPE_DECLARE( 12		, 2103 );
		public static uint	Chat_Enter_INFO										= Macro.PTYPE_DECLARE( 12		, 2104 );

		public static uint	Chat_Before_REQ										= Macro.PTYPE_DECLARE( 12		, 2105 );
		public static uint	Chat_Before_RES										= Macro.PTYPE_DECLARE( 12		, 2106 );
											
		public static uint	Chat_Reco_Emoji_INFO								= Macro.PTYPE_DECLARE( 12		, 2111 );

		/// <summary>
		/// These three INFO ids are spaced ten apart (2131, 2141, 2151), and none of them has a
		/// request or response partner.
		/// </summary>
		public static uint	Win_Loss_Update_INFO								= Macro.PTYPE_DECLARE( 12		, 2131 );
		public static uint	VPIP_Update_INFO									= Macro.PTYPE_DECLARE( 12		, 2141 );
		public static uint	Straddle_Bubble_INFO								= Macro.PTYPE_DECLARE( 12		, 2151 );
											
		/// <summary>
		/// NOTICE_INFO and LEVEL_UP_INFO are the only all-caps names in the table; they take 2201
		/// and 2211.
		/// </summary>
		public static uint	NOTICE_INFO											= Macro.PTYPE_DECLARE( 12		, 2201 );
		public static uint	LEVEL_UP_INFO										= Macro.PTYPE_DECLARE( 12		, 2211 );

		//2301 ~ 2400									
		public static uint	Hnd_Hst_Info_V2_REQ									= Macro.PTYPE_DECLARE( 12		, 2301 );
		/// <summary>
		/// The hand history request/response pair takes 2301/2302, and the two INFO ids skip to
		/// 2305 and 2306.
		/// </summary>
		public static uint	Hnd_Hst_Info_V2_RES									= Macro.PTYPE_DECLARE( 12		, 2302 );
		public static uint	Hnd_Hst_Stage_End_INFO								= Macro.PTYPE_DECLARE( 12		, 2305 );
		public static uint	Hnd_Hst_Enter_INFO									= Macro.PTYPE_DECLARE( 12		, 2306 );
		
		//2401 ~ 2430
		public static uint	Realtime_Result_REQ									= Macro.PTYPE_DECLARE( 12		, 2411 );
		/// <summary>
		/// The real-time result pair takes 2411/2412, its three INFO ids follow at 2413 to 2415,
		/// and the final CMD skips 2416 to land on 2417.
		/// </summary>
		public static uint	Realtime_Result_RES									= Macro.PTYPE_DECLARE( 12		, 2412 );
		public static uint	Realtime_Result_Player_INFO							= Macro.PTYPE_DECLARE( 12		, 2413 );
		public static uint	Realtime_Result_Hnd_INFO							= Macro.PTYPE_DECLARE( 12		, 2414 );
		public static uint	Realtime_Result_Spc_INFO							= Macro.PTYPE_DECLARE( 12		, 2415 );
		public static uint	Realtime_Result_Final_CMD							= Macro.PTYPE_DECLARE( 12		, 2417 );

		/// <summary>
		/// The wait-list add pair takes 2421/2422, the cancel pair 2425/2426, and the update INFO
		/// 2429, leaving gaps between the groups.
		/// </summary>
		public static uint	Wait_List_Add_Wait_REQ								= Macro.PTYPE_DECLARE( 12		, 2421 );
		public static uint	Wait_List_Add_Wait_RES								= Macro.PTYPE_DECLARE( 12		, 2422 );
		public static uint	Wait_List_Cancel_Wait_REQ							= Macro.PTYPE_DECLARE( 12		, 2425 );
		public static uint	Wait_List_Cancel_Wait_RES							= Macro.PTYPE_DECLARE( 12		, 2426 );
		public static uint	Wait_List_Update_Wait_INFO							= Macro.PTYPE_DECLARE( 12		, 2429 );

		/// <summary>
		/// Splash_Ticket_Update_INFO stands alone at 2441, before the splash item ids that begin at
		/// 2443.
		/// </summary>
		public static uint	Splash_Ticket_Update_INFO							= Macro.PTYPE_DECLARE( 12		, 2441 );

		/// <summary>
		/// Each of the two splash item operations has an odd REQ and an even RES (2443/2444 and
		/// 2445/2446), and the use INFO follows at 2447.
		/// </summary>
		public static uint	Splash_Item_Prepare_REQ								= Macro.PTYPE_DECLARE( 12		, 2443 );
		public static uint	Splash_Item_Prepare_RES								= Macro.PTYPE_DECLARE( 12		, 2444 );
		public static uint	Splash_Item_Use_REQ									= Macro.PTYPE_DECLARE( 12		, 2445 );
		public static uint	Splash_Item_Use_RES									= Macro.PTYPE_DECLARE( 12		, 2446 );
		public static uint	Splash_Item_Use_INFO								= Macro.PTYPE_DECLARE( 12		, 2447 );

		//3001 ~ 3200
		public static uint	Club_Game_Start_REQ									= Macro.PTYPE_DECLARE( 12		, 3001 );
		/// <summary>
		/// The club game start block takes 3001 to 3004: request, response, start INFO, and a later
		/// update INFO.
		/// </summary>
		public static uint	Club_Game_Start_RES									= Macro.PTYPE_DECLARE( 12		, 3002 );
		public static uint	Club_Game_Start_INFO								= Macro.PTYPE_DECLARE( 12		, 3003 );
		public static uint	Club_Game_Update_INFO								= Macro.PTYPE_DECLARE( 12		, 3004 );

		/// <summary>
		/// This declaration sits out of numeric order, with 3021 placed before 3011. Only the
		/// arguments decide the value, so its position in the class changes nothing.
		/// </summary>
		public static uint Club_Game_Result_INFO								= Macro.PTYPE_DECLARE( 12		, 3021 );

		/// <summary>
		/// Club_Data_INFO takes 3011. Its packet carries the largest field set in this file.
		/// </summary>
		public static uint	Club_Data_INFO										= Macro.PTYPE_DECLARE( 12		, 3011 );

		/// <summary>
		/// Club option reading uses 3013/3014. Option changes use a separate block at 3031 to 3033,
		/// which also contains an INFO.
		/// </summary>
		public static uint	Club_Option_REQ										= Macro.PTYPE_DECLARE( 12		, 3013 );
		public static uint	Club_Option_RES										= Macro.PTYPE_DECLARE( 12		, 3014 );
		public static uint	Club_Option_Change_REQ								= Macro.PTYPE_DECLARE( 12		, 3031 );
		public static uint	Club_Option_Change_RES								= Macro.PTYPE_DECLARE( 12		, 3032 );
		public static uint	Club_Option_Change_INFO								= Macro.PTYPE_DECLARE( 12		, 3033 );

		/// <summary>
		/// The authorized buy-in block opens with a registration INFO at 3041. After it, each odd
		/// REQ has its RES one above (3043/3044, 3045/3046), and the process INFO takes 3047.
		/// </summary>
		public static uint	Club_Auth_Buyin_Register_INFO						= Macro.PTYPE_DECLARE( 12		, 3041 );
		public static uint	Club_Auth_Buyin_List_REQ							= Macro.PTYPE_DECLARE( 12		, 3043 );
		public static uint	Club_Auth_Buyin_List_RES							= Macro.PTYPE_DECLARE( 12		, 3044 );
		public static uint	Club_Auth_Buyin_Process_REQ							= Macro.PTYPE_DECLARE( 12		, 3045 );
		public static uint	Club_Auth_Buyin_Process_RES							= Macro.PTYPE_DECLARE( 12		, 3046 );
		public static uint	Club_Auth_Buyin_Process_INFO						= Macro.PTYPE_DECLARE( 12		, 3047 );

		/// <summary>
		/// The menu permission check pair takes 3051/3052 and is the last id block in the table.
		/// </summary>
		public static uint	Club_MenuPermission_Check_REQ						= Macro.PTYPE_DECLARE( 12		, 3051 );
		public static uint	Club_MenuPermission_Check_RES						= Macro.PTYPE_DECLARE( 12		, 3052 );
		#endregion


		#region class P_Table_Enter_Start_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command packet describing the table being entered: a club-game flag, seat count, tour
		/// type and id, table number, a refresh flag, limit and option enums, a blind option
		/// number, and a name. The enum fields keep their C# enum types in memory, but each one
		/// travels at the fixed width chosen by the helper that reads or writes it.
		/// </summary>
		public class P_Table_Enter_Start_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// Held as _e_si_no but carried as a ushort. ReadContent uses read_ushort and
			/// WriteContent casts to ushort, so any enum value outside 0 to 65535 would be
			/// truncated by the cast on the way out.
			/// </summary>
			public		_e_si_no															si_no; 
			public		bool																is_club_game; 
			/// <summary>
			/// A single byte on the wire, so the seat count can only range from 0 to 255.
			/// </summary>
			public		byte																max_seat; 
			/// <summary>
			/// Travels as one byte: read_byte on the way in, a (byte) cast on the way out.
			/// </summary>
			public		tour._e_tour_type													tour_type; 
			public		int																	tournament_id; 
			public		int																	table_no; 
			public		bool																is_app_refresh; 
			/// <summary>
			/// gameLimitTy and gameOptionTy also travel as single bytes, just like tour_type.
			/// </summary>
			public		_e_game_limit														gameLimitTy; 
			public		_e_game_option														gameOptionTy; 
			public		int																	blind_option_no; 
			public		string																table_name;
			
			/// <summary>
			/// Sets the packet kind and id, and gives the only reference-type field a non-null
			/// starting value.
			/// </summary>
			public		P_Table_Enter_Start_INFO( ) 
			{
				// cmd marks this object as a command rather than a request or response. The next
				// line attaches the Table_Enter_Start_INFO id from the table above.
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Table_Enter_Start_INFO);
				// Starts as an empty string rather than null. A packet written before the name is
				// assigned therefore still passes a string to write_wstring, and two fresh
				// instances compare equal in is_same.
				this.table_name		= "";
			}
			
			
			/// <summary>
			/// Reads the eleven fields in declaration order. Each helper takes idx_ by reference
			/// and moves it past the bytes it consumed, so each field starts where the previous one
			/// ended. The first helper to return false ends the read with false; fields already
			/// read keep their new values and later fields keep their old ones.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_ushort			( ref	this.si_no			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_club_game	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.max_seat		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.tour_type		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.tournament_id	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.table_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_app_refresh	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.gameLimitTy	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.gameOptionTy	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.blind_option_no, buf_ , ref idx_							) ) { return false; }
				// The name is the last field and is read with the wstring helper. WriteContent
				// uses write_wstring for it, and the two must stay paired or the reader will
				// decode the name from a different layout than the one written.
				if( false == hs_network.pk_encoder.read_wstring		( ref	this.table_name		, buf_ , ref idx_							) ) { return false; }
				// Final bounds check: a read passes when idx_ ends at or before the end of the
				// buffer. With a 40-byte buffer, idx_ ending at 40 passes and ending at 41 fails.
				// Bytes left after idx_ are not rejected, so a longer buffer also passes.
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Appends the same eleven fields in the order ReadContent expects. Each enum is cast
			/// to the width the reader uses: ushort for si_no, and byte for tour_type, gameLimitTy
			/// and gameOptionTy.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_ushort	( buffer,	(ushort)this.si_no											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_club_game											) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.max_seat												) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.tour_type										) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.tournament_id											) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.table_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_app_refresh											) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.gameLimitTy										) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.gameOptionTy										) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.blind_option_no										) ) { return false; }
				// The name is written last with write_wstring, which mirrors the read_wstring call
				// that ends ReadContent.
				if( false == hs_network.pk_encoder.write_wstring( buffer,	this.table_name												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Returns false for a null argument or at the first field that differs, and true only
			/// when all eleven match. The string comparison uses C#'s != operator, which compares
			/// contents, not references. eable_list_ is not used here because this class has no
			/// nested objects or lists.
			/// </summary>
			public bool is_same( ref P_Table_Enter_Start_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.si_no									!= rh_.si_no			) { return false; }
				if( this.is_club_game							!= rh_.is_club_game		) { return false; }
				if( this.max_seat								!= rh_.max_seat			) { return false; }
				if( this.tour_type								!= rh_.tour_type		) { return false; }
				if( this.tournament_id							!= rh_.tournament_id	) { return false; }
				if( this.table_no								!= rh_.table_no			) { return false; }
				if( this.is_app_refresh							!= rh_.is_app_refresh	) { return false; }
				if( this.gameLimitTy							!= rh_.gameLimitTy		) { return false; }
				if( this.gameOptionTy							!= rh_.gameOptionTy		) { return false; }
				if( this.blind_option_no						!= rh_.blind_option_no	) { return false; }
				if( this.table_name				!= rh_.table_name		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Table_Enter_Complete_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one result code, stored as gs._e_err_t.
		/// </summary>
		public class P_Table_Enter_Complete_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// The result code is the only field, so the whole body is one int-sized value.
			/// </summary>
			public		gs._e_err_t															err_cd; 
			
			public		P_Table_Enter_Complete_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Table_Enter_Complete_INFO);
			}
			
			
			/// <summary>
			/// err_cd is read through the int helper, and WriteContent casts it to int, so both
			/// directions treat the code as an int.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				// The same overrun check as every other reader: if idx_ moves past buf_.Length,
				// the read fails even though read_int itself succeeded.
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// One field, so the result is false for null or a differing code, and true otherwise.
			/// </summary>
			public bool is_same( ref P_Table_Enter_Complete_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Table_Leave_Complete_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command whose only payload is one byte, named nothing. The byte is still read, written
		/// and compared, so the body is exactly one byte long.
		/// </summary>
		public class P_Table_Leave_Complete_INFO : hs_network.pk_encoder
		{
			public		byte																nothing; 
			
			public		P_Table_Leave_Complete_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Table_Leave_Complete_INFO);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The byte is consumed even though nothing else uses it here. This keeps idx_
				// aligned with what WriteContent produced.
				if( false == hs_network.pk_encoder.read_byte			( ref	this.nothing		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.nothing												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the single byte as well, so two instances built with different placeholder
			/// values are not equal.
			/// </summary>
			public bool is_same( ref P_Table_Leave_Complete_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.nothing								!= rh_.nothing			) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Play_Option_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command with two play settings: a byte-sized count for hand history stages and an int
		/// sitout time.
		/// </summary>
		public class P_Play_Option_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// A byte, so the count can only range from 0 to 255.
			/// </summary>
			public		byte																handHistoryMaxStageCnt; 
			public		int																	sitout_keep_time; 
			
			public		P_Play_Option_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Play_Option_INFO);
			}
			
			
			/// <summary>
			/// Reads the byte first and the int second. Writing them in the other order would shift
			/// every byte of the int by one position.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.handHistoryMaxStageCnt	, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.sitout_keep_time	, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Mirrors ReadContent: the byte first, then the int.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.handHistoryMaxStageCnt									) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.sitout_keep_time										) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Play_Option_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.handHistoryMaxStageCnt					!= rh_.handHistoryMaxStageCnt	) { return false; }
				if( this.sitout_keep_time						!= rh_.sitout_keep_time	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Seat_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet for a seat action. It carries an add flag, a signed seat index, a state
		/// word, an embedded GPS block, and a seat command enum.
		/// </summary>
		public class P_Seat_REQ : hs_network.pk_encoder
		{
			public		bool																isAdd; 
			/// <summary>
			/// Signed byte, so the seat index can range from -128 to 127.
			/// </summary>
			public		sbyte																seatIdx; 
			/// <summary>
			/// Carried as a raw uint through the uint helpers; this class does not interpret its
			/// bits.
			/// </summary>
			public		uint																actSeatState; 
			/// <summary>
			/// Every method below calls a method on this object directly, so it must be non-null.
			/// The constructor allocates it.
			/// </summary>
			public		gcs.P_Gps_info														gps; 
			/// <summary>
			/// Stored as _e_seat_cmd but carried as an int: read_int on the way in, an (int) cast
			/// on the way out.
			/// </summary>
			public		_e_seat_cmd															sead_cmd;
			
			public		P_Seat_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Seat_REQ);
				// The GPS object is created here. The later ReadContent call fills it in place,
				// and without this line that call would throw a NullReferenceException.
				this.gps	= new gcs.P_Gps_info( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.isAdd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seatIdx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.actSeatState	, buf_ , ref idx_							) ) { return false; }
				// The GPS block is decoded inline by its own ReadContent, using the same buffer
				// and the same index. Its bytes therefore sit between actSeatState and sead_cmd,
				// and any false result from it aborts the whole read.
				if( false == this.gps.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.sead_cmd		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Mirrors ReadContent: three scalars, then the GPS block written by its own
			/// WriteContent, then the command as an int.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.isAdd													) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seatIdx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.actSeatState											) ) { return false; }
				if( false == this.gps.WriteContent( buffer ) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.sead_cmd											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the scalars directly, and hands the GPS comparison to
			/// gcs.P_Gps_info.is_same, passing eable_list_ through unchanged.
			/// </summary>
			public bool is_same( ref P_Seat_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.isAdd									!= rh_.isAdd			) { return false; }
				if( this.seatIdx								!= rh_.seatIdx			) { return false; }
				if( this.actSeatState							!= rh_.actSeatState		) { return false; }
				if( false == this.gps.is_same( ref rh_.gps, eable_list_ ) ) { return false; }
				if( this.sead_cmd								!= rh_.sead_cmd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Seat_RES : hs_network.pk_encoder
		/// <summary>
		/// Response to a seat request. Its field order (err_cd, seatIdx, isAdd) differs from
		/// P_Seat_REQ, where isAdd comes before seatIdx, so neither class can decode the other's
		/// body.
		/// </summary>
		public class P_Seat_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		sbyte																seatIdx; 
			public		bool																isAdd; 
			public		uint																actSeatState; 
			/// <summary>
			/// An int that appears only in the response. P_VPIP_Update_INFO carries a field with
			/// the same name on its own.
			/// </summary>
			public		int																	join_hand_cnt; 
			public		_e_seat_cmd															sead_cmd;
			
			public		P_Seat_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Seat_RES);
			}
			
			
			/// <summary>
			/// Reads six fields: the result code and command enum through read_int, the seat index
			/// as a signed byte, the flag as a bool, and the state and count as uint and int.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seatIdx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.isAdd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.actSeatState	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.join_hand_cnt	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.sead_cmd		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the same six fields in the same order, with err_cd and sead_cmd cast to int
			/// to match read_int.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seatIdx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.isAdd													) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.actSeatState											) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.join_hand_cnt											) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.sead_cmd											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Returns false at the first of the six fields that differs, including the result
			/// code.
			/// </summary>
			public bool is_same( ref P_Seat_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.seatIdx								!= rh_.seatIdx			) { return false; }
				if( this.isAdd									!= rh_.isAdd			) { return false; }
				if( this.actSeatState							!= rh_.actSeatState		) { return false; }
				if( this.join_hand_cnt							!= rh_.join_hand_cnt	) { return false; }
				if( this.sead_cmd								!= rh_.sead_cmd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Seat_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command describing one seat. It carries the seat index, an add flag, two state words,
		/// the seated user's data, a vpip value, a run icon enum and a bounty amount.
		/// </summary>
		public class P_Seat_INFO : hs_network.pk_encoder
		{
			public		sbyte																seatIdx; 
			public		bool																is_add; 
			public		uint																actSeatState; 
			/// <summary>
			/// A second uint next to actSeatState; both are carried as raw words with no bit
			/// handling here.
			/// </summary>
			public		uint																curSeatState; 
			/// <summary>
			/// Embedded user record. The constructor allocates it, and it is decoded and encoded
			/// inline through its own methods.
			/// </summary>
			public		gcs.P_User_Data														userData; 
			/// <summary>
			/// An unsigned 16-bit value, ranging from 0 to 65535.
			/// </summary>
			public		ushort																cur_vpip_bps; 
			/// <summary>
			/// Stored as _e_run_icon_t but carried as one byte.
			/// </summary>
			public		_e_run_icon_t														run_icon; 
			public		long																bounty_chip;
			
			public		P_Seat_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Seat_INFO);
				// Allocates the nested user record so that ReadContent can fill it and
				// WriteContent can serialize it without a null check.
				this.userData	= new gcs.P_User_Data( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seatIdx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_add			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.actSeatState	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.curSeatState	, buf_ , ref idx_							) ) { return false; }
				// The user record's bytes come right after the two state words. Its own
				// ReadContent advances idx_, so the fields after it start wherever that record
				// ends.
				if( false == this.userData.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( false == hs_network.pk_encoder.read_ushort			( ref	this.cur_vpip_bps	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.run_icon		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.bounty_chip	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the same sequence as ReadContent, with the user record emitted by its own
			/// WriteContent in the middle.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seatIdx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_add													) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.actSeatState											) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.curSeatState											) ) { return false; }
				if( false == this.userData.WriteContent( buffer ) ) { return false; }
				if( false == hs_network.pk_encoder.write_ushort	( buffer,	this.cur_vpip_bps											) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.run_icon											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.bounty_chip											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the seven scalar fields directly and sends the user record to
			/// gcs.P_User_Data.is_same along with eable_list_.
			/// </summary>
			public bool is_same( ref P_Seat_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.seatIdx								!= rh_.seatIdx			) { return false; }
				if( this.is_add									!= rh_.is_add			) { return false; }
				if( this.actSeatState							!= rh_.actSeatState		) { return false; }
				if( this.curSeatState							!= rh_.curSeatState		) { return false; }
				if( false == this.userData.is_same( ref rh_.userData, eable_list_ ) ) { return false; }
				if( this.cur_vpip_bps							!= rh_.cur_vpip_bps		) { return false; }
				if( this.run_icon								!= rh_.run_icon			) { return false; }
				if( this.bounty_chip							!= rh_.bounty_chip		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Seat_CMD : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a seat command type, seat index, add flag and state word. The command
		/// comes first on the wire here, while in P_Seat_REQ and P_Seat_RES it comes last.
		/// </summary>
		public class P_Seat_CMD : hs_network.pk_encoder
		{
			public		_e_seat_cmd															seat_cmd_ty; 
			public		sbyte																seatIdx; 
			public		bool																isAdd; 
			public		uint																actSeatState;
			
			public		P_Seat_CMD( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Seat_CMD);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The command enum is read through read_int, which matches the (int) cast in
				// WriteContent.
				if( false == hs_network.pk_encoder.read_int				( ref	this.seat_cmd_ty	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seatIdx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.isAdd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.actSeatState	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the four fields in the order ReadContent expects them.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.seat_cmd_ty										) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seatIdx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.isAdd													) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.actSeatState											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Seat_CMD rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.seat_cmd_ty							!= rh_.seat_cmd_ty		) { return false; }
				if( this.seatIdx								!= rh_.seatIdx			) { return false; }
				if( this.isAdd									!= rh_.isAdd			) { return false; }
				if( this.actSeatState							!= rh_.actSeatState		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Sitout_Time_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command pairing a signed seat index with an embedded gcs_base._s_timer.
		/// </summary>
		public class P_Sitout_Time_INFO : hs_network.pk_encoder
		{
			public		sbyte																seat; 
			public		gcs_base._s_timer													timer;
			
			public		P_Sitout_Time_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Sitout_Time_INFO);
				// The timer object is created up front, because all three methods below call into
				// it without checking for null.
				this.timer	= new gcs_base._s_timer( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seat			, buf_ , ref idx_							) ) { return false; }
				// The timer's bytes follow the seat byte directly, in whatever layout _s_timer's
				// own ReadContent expects.
				if( false == this.timer.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seat													) ) { return false; }
				if( false == this.timer.WriteContent( buffer ) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Sitout_Time_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.seat									!= rh_.seat				) { return false; }
				// The seat is compared here, and the timer comparison is delegated to
				// _s_timer.is_same.
				if( false == this.timer.is_same( ref rh_.timer, eable_list_ ) ) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Buyin_CMD : hs_network.pk_encoder
		/// <summary>
		/// Command with the buy-in bounds for a seat: a first-buy-in flag, the account and the
		/// min/max amounts, a ratholing amount with its remaining time, a timer, and a seat command
		/// enum.
		/// </summary>
		public class P_Buyin_CMD : hs_network.pk_encoder
		{
			public		bool																isFirstBuyin; 
			public		long																account; 
			/// <summary>
			/// min and max are independent longs. No code here checks that min does not exceed max.
			/// </summary>
			public		long																min; 
			public		long																max; 
			public		long																ratholingChip; 
			/// <summary>
			/// An unsigned 16-bit value, so the remaining time can range from 0 to 65535.
			/// </summary>
			public		ushort																ratholingRemainTime; 
			public		gcs_base._s_timer													timer; 
			public		_e_seat_cmd															sead_cmd;
			
			public		P_Buyin_CMD( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Buyin_CMD);
				// Allocates the timer, which sits in the middle of the layout and is used by every
				// method below.
				this.timer	= new gcs_base._s_timer( );
			}
			
			
			/// <summary>
			/// Reads eight fields: a bool, four longs, a ushort, then the timer block, and finally
			/// the command as an int. Because the timer is decoded in place, sead_cmd starts
			/// wherever the timer ends.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.isFirstBuyin	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.account		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.min			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.max			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.ratholingChip	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_ushort			( ref	this.ratholingRemainTime, buf_ , ref idx_						) ) { return false; }
				if( false == this.timer.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.sead_cmd		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Mirrors the read order exactly, with the timer written by its own WriteContent
			/// before the command cast to int.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.isFirstBuyin											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.account												) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.min													) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.max													) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.ratholingChip											) ) { return false; }
				if( false == hs_network.pk_encoder.write_ushort	( buffer,	this.ratholingRemainTime									) ) { return false; }
				if( false == this.timer.WriteContent( buffer ) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.sead_cmd											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks the seven scalars here and passes the timer to _s_timer.is_same.
			/// </summary>
			public bool is_same( ref P_Buyin_CMD rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.isFirstBuyin							!= rh_.isFirstBuyin		) { return false; }
				if( this.account								!= rh_.account			) { return false; }
				if( this.min									!= rh_.min				) { return false; }
				if( this.max									!= rh_.max				) { return false; }
				if( this.ratholingChip							!= rh_.ratholingChip	) { return false; }
				if( this.ratholingRemainTime					!= rh_.ratholingRemainTime	) { return false; }
				if( false == this.timer.is_same( ref rh_.timer, eable_list_ ) ) { return false; }
				if( this.sead_cmd								!= rh_.sead_cmd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Buyin_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet for a buy-in. It carries a buy-in type, the requested and current
		/// currency amounts, a client timestamp, and a time gap.
		/// </summary>
		public class P_Buyin_REQ : hs_network.pk_encoder
		{
			public		_e_buyin_t															buyinTy; 
			public		long																buyinCurrency; 
			public		long																curCurrency; 
			/// <summary>
			/// A long, but carried through the time helpers rather than the long helpers. Both
			/// sides must use read_time/write_time for it.
			/// </summary>
			public		long																client_curr_time; 
			/// <summary>
			/// An int sent after the timestamp.
			/// </summary>
			public		int																	client_time_gap;
			
			public		P_Buyin_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Buyin_REQ);
			}
			
			
			/// <summary>
			/// The buy-in type is read as one byte, the two amounts as longs, the timestamp with
			/// read_time, and the gap as an int.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.buyinTy		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.buyinCurrency	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.curCurrency	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_time			( ref	this.client_curr_time	, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.client_time_gap, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes with write_time for the timestamp, which matches the read_time call in
			/// ReadContent.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.buyinTy											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.buyinCurrency											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.curCurrency											) ) { return false; }
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.client_curr_time										) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.client_time_gap										) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares all five fields, including the raw long timestamp.
			/// </summary>
			public bool is_same( ref P_Buyin_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.buyinTy								!= rh_.buyinTy				) { return false; }
				if( this.buyinCurrency							!= rh_.buyinCurrency	) { return false; }
				if( this.curCurrency							!= rh_.curCurrency		) { return false; }
				if( this.client_curr_time						!= rh_.client_curr_time	) { return false; }
				if( this.client_time_gap						!= rh_.client_time_gap	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Buyin_RES : hs_network.pk_encoder
		/// <summary>
		/// Response to a buy-in. It carries the result code, the buy-in type, the amount used, and
		/// the resulting chip count.
		/// </summary>
		public class P_Buyin_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		_e_buyin_t															buyinTy; 
			public		long																usedCurrency; 
			public		long																userChip;
			
			public		P_Buyin_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Buyin_RES);
			}
			
			
			/// <summary>
			/// Reads the result code as an int and the type as a byte, then the two amounts as
			/// longs.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.buyinTy		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.usedCurrency	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.userChip		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes in the same order, with err_cd cast to int and buyinTy cast to byte.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.buyinTy											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.usedCurrency											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.userChip												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Buyin_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.buyinTy								!= rh_.buyinTy			) { return false; }
				if( this.usedCurrency							!= rh_.usedCurrency		) { return false; }
				if( this.userChip								!= rh_.userChip			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Buyin_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command with a buy-in result for one seat: a result code, the type, the seat index, the
		/// chip count, and the change in chips.
		/// </summary>
		public class P_Buyin_INFO : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		_e_buyin_t															buyinTy; 
			public		sbyte																seatIdx; 
			public		long																userChip; 
			public		long																changeChip;
			
			public		P_Buyin_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Buyin_INFO);
			}
			
			
			/// <summary>
			/// Reads five fields: an int code, a byte type, a signed seat byte, and two longs.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.buyinTy		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seatIdx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.userChip		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.changeChip		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the same five fields in order, with the same casts as P_Buyin_RES plus the
			/// signed seat byte.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.buyinTy											) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seatIdx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.userChip												) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.changeChip												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Returns false at the first differing field, from err_cd through changeChip.
			/// </summary>
			public bool is_same( ref P_Buyin_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.buyinTy								!= rh_.buyinTy			) { return false; }
				if( this.seatIdx								!= rh_.seatIdx			) { return false; }
				if( this.userChip								!= rh_.userChip			) { return false; }
				if( this.changeChip								!= rh_.changeChip		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Time_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command whose whole body is one embedded gcs.P_Turn_Time_Data, so its layout is exactly
		/// that type's layout.
		/// </summary>
		public class P_Time_INFO : hs_network.pk_encoder
		{
			public		gcs.P_Turn_Time_Data													rTTD;
			
			public		P_Time_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Time_INFO);
				// Creates the nested object that all three methods use directly.
				this.rTTD	= new gcs.P_Turn_Time_Data( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// Decoding is delegated entirely to the nested object. This method only adds the
				// overrun check afterwards.
				if( false == this.rTTD.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == this.rTTD.WriteContent( buffer ) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Time_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				// Equality is delegated to gcs.P_Turn_Time_Data.is_same, with eable_list_ passed
				// through.
				if( false == this.rTTD.is_same( ref rh_.rTTD, eable_list_ ) ) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Time_List_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a time type byte, followed by a list of gcs.P_Turn_Time_Data2 entries.
		/// </summary>
		public class P_Time_List_INFO : hs_network.pk_encoder
		{
			public		_e_time																timeTy; 
			/// <summary>
			/// The constructor allocates an empty list, which read_list receives by reference and
			/// write_list serializes.
			/// </summary>
			public		System.Collections.Generic.List<gcs.P_Turn_Time_Data2>				datas;
			
			public		P_Time_List_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Time_List_INFO);
				this.datas	= new System.Collections.Generic.List<gcs.P_Turn_Time_Data2>( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.timeTy			, buf_ , ref idx_							) ) { return false; }
				// The list is read through the generic read_list helper, after the type byte and
				// from the same index.
				if( false == hs_network.pk_encoder.read_list<gcs.P_Turn_Time_Data2>		( ref	this.datas	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.timeTy											) ) { return false; }
				// The list is written after the type byte, which matches the read order.
				if( false == hs_network.pk_encoder.write_list<gcs.P_Turn_Time_Data2> ( buffer, this.datas ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares timeTy.
			/// </summary>
			public bool is_same( ref P_Time_List_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.timeTy									!= rh_.timeTy			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Timeout_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying one uint table state, passed as a raw value.
		/// </summary>
		public class P_Timeout_REQ : hs_network.pk_encoder
		{
			public		uint																tableState;
			
			public		P_Timeout_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Timeout_REQ);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The only field is read as a uint, and the shared bounds check follows.
				if( false == hs_network.pk_encoder.read_uint			( ref	this.tableState		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.tableState												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Timeout_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.tableState								!= rh_.tableState		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Timeout_RES : hs_network.pk_encoder
		/// <summary>
		/// Response to the timeout request, carrying a result code and a signed seat index.
		/// </summary>
		public class P_Timeout_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		sbyte																seatIdx;
			
			public		P_Timeout_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Timeout_RES);
			}
			
			
			/// <summary>
			/// Reads the int result code first and the seat byte second.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seatIdx		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seatIdx												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Timeout_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.seatIdx								!= rh_.seatIdx			) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Stage_No_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a stage number together with a tag that says which kind of stage number
		/// it is.
		/// </summary>
		public class P_Stage_No_INFO : hs_network.pk_encoder
		{
			/// <summary>
			/// The enum is byte-backed, so read_byte and the (byte) cast in WriteContent cover
			/// every declared value. none = 0 is also the default value of stageNoTy on a freshly
			/// built packet.
			/// </summary>
			public		enum		StageNo_t : byte {	none						= 0
										, StageNo_HandStart				= 1
										, StageNo_HandEnd				= 2
										, StageNo_UserEnter				= 3
										, StageNo_HandInit				= 4
			}
			public		StageNo_t															stageNoTy; 
			/// <summary>
			/// A 64-bit stage number sent after the tag.
			/// </summary>
			public		long																stageNo;
			
			public		P_Stage_No_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Stage_No_INFO);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The tag is read first as a byte and the stage number follows as a long.
				if( false == hs_network.pk_encoder.read_byte			( ref	this.stageNoTy		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.stageNo		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.stageNoTy											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.stageNo												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the tag and the number. Both must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Stage_No_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.stageNoTy								!= rh_.stageNoTy			) { return false; }
				if( this.stageNo								!= rh_.stageNo			) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Sit_Play_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command pairing a signed seat index with a uint seat state.
		/// </summary>
		public class P_Sit_Play_INFO : hs_network.pk_encoder
		{
			public		sbyte																seatIdx; 
			public		uint																seatState;
			
			public		P_Sit_Play_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Sit_Play_INFO);
			}
			
			
			/// <summary>
			/// Reads the seat byte and then the state word.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seatIdx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.seatState		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seatIdx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.seatState												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Sit_Play_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.seatIdx								!= rh_.seatIdx			) { return false; }
				if( this.seatState								!= rh_.seatState		) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Stage_End_Complete_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying one 64-bit stage number.
		/// </summary>
		public class P_Stage_End_Complete_REQ : hs_network.pk_encoder
		{
			public		long																stageNo;
			
			public		P_Stage_End_Complete_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Stage_End_Complete_REQ);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// A single long followed by the bounds check.
				if( false == hs_network.pk_encoder.read_long			( ref	this.stageNo			, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.stageNo												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Stage_End_Complete_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.stageNo									!= rh_.stageNo	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Stage_End_Complete_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying only a result code.
		/// </summary>
		public class P_Stage_End_Complete_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd;
			
			public		P_Stage_End_Complete_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Stage_End_Complete_RES);
			}
			
			
			/// <summary>
			/// Reads the result code as an int; no other fields follow.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Stage_End_Complete_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				return true;
			}
		}
		#endregion
		#region class P_Enter_Player_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an embedded user record followed by a country name string.
		/// </summary>
		public class P_Enter_Player_INFO : hs_network.pk_encoder
		{
			public		gcs.P_User_Data														userData; 
			/// <summary>
			/// This field uses the plain string helpers, not the wstring helpers that table_name,
			/// note and nickname use elsewhere in this file.
			/// </summary>
			public		string																country_name;
			
			public		P_Enter_Player_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Enter_Player_INFO);
				// Allocates the user record and gives the country name a non-null empty starting
				// value.
				this.userData	= new gcs.P_User_Data( );
				this.country_name	= "";
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The user record is decoded inline first, then the country name is read with
				// read_string from wherever that record ended.
				if( false == this.userData.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( false == hs_network.pk_encoder.read_string			( ref	this.country_name	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				// Writes the user record and then the name with write_string, which matches
				// read_string.
				if( false == this.userData.WriteContent( buffer ) ) { return false; }
				if( false == hs_network.pk_encoder.write_string	( buffer,	this.country_name											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Delegates the user record comparison with eable_list_, then compares the country
			/// name by content.
			/// </summary>
			public bool is_same( ref P_Enter_Player_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( false == this.userData.is_same( ref rh_.userData, eable_list_ ) ) { return false; }
				if( this.country_name							!= rh_.country_name		) { return false; }
				return true;
			}
		}
		#endregion
	
		
		#region class P_Change_User_Option_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet to change one user option: a gcd._e_user_option type and a bool value.
		/// </summary>
		public class P_Change_User_Option_REQ : hs_network.pk_encoder
		{
			public		gcd._e_user_option													changeTy; 
			public		bool																flag;
			
			public		P_Change_User_Option_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Change_User_Option_REQ);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The option type is read through read_int, and WriteContent casts it to int.
				if( false == hs_network.pk_encoder.read_int				( ref	this.changeTy		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.flag			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.changeTy											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.flag													) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Change_User_Option_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.changeTy								!= rh_.changeTy			) { return false; }
				if( this.flag									!= rh_.flag				) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Change_User_Option_RES : hs_network.pk_encoder
		/// <summary>
		/// Response to the option change. The same two fields as the request follow the int result
		/// code.
		/// </summary>
		public class P_Change_User_Option_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		gcd._e_user_option													changeTy; 
			public		bool																flag;
			
			public		P_Change_User_Option_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Change_User_Option_RES);
			}
			
			
			/// <summary>
			/// Reads the code, then the option type, both through read_int, then the flag as a
			/// bool.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.changeTy		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.flag			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.changeTy											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.flag													) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Returns false at the first of the three fields that differs.
			/// </summary>
			public bool is_same( ref P_Change_User_Option_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.changeTy								!= rh_.changeTy			) { return false; }
				if( this.flag									!= rh_.flag				) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Change_User_Option_Data_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a signed seat index and a list of option type/flag pairs.
		/// </summary>
		public class P_Change_User_Option_Data_INFO : hs_network.pk_encoder
		{
			#region class OptionData : hs_network.pk_encoder
			/// <summary>
			/// List element type with the same two fields as P_Change_User_Option_REQ. Its
			/// constructor sets only the packet kind and never calls set, so it carries no packet
			/// id; in this file it appears only inside optionDataList.
			/// </summary>
			public class OptionData : hs_network.pk_encoder
			{
				public		gcd._e_user_option												changeTy; 
				public		bool															flag;
				
				public		OptionData( ) 
				{
					_pk_type = hs_network._e_packet_type.cmd;
				}
				
				/// <summary>
				/// Each element reads its type as an int and its flag as a bool, then runs its own
				/// overrun check, so a truncated element returns false from here.
				/// </summary>
				public override bool ReadContent( byte[] buf_ , ref int idx_ )
				{
					if( false == hs_network.pk_encoder.read_int			( ref	this.changeTy		, buf_ , ref idx_							) ) { return false; }
					if( false == hs_network.pk_encoder.read_bool		( ref	this.flag			, buf_ , ref idx_							) ) { return false; }
					if( buf_.Length < idx_ ) { return false; }
					return true;
				}
				
				public override bool WriteContent( System.Collections.ArrayList buffer )
				{
					if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.changeTy										) ) { return false; }
					if( false == hs_network.pk_encoder.write_bool	( buffer,	this.flag												) ) { return false; }
					return true;
				}
				
				/// <summary>
				/// Element comparison: both the type and the flag must match.
				/// </summary>
				public bool is_same( ref OptionData rh_, bool eable_list_ = false )
				{
					if( null == rh_													) { return false; }
					if( this.changeTy							!= rh_.changeTy		) { return false; }
					if( this.flag								!= rh_.flag			) { return false; }
					return true;
				}
			}
			#endregion
			
			public		sbyte																seat; 
			/// <summary>
			/// Allocated empty in the constructor and filled by read_list during ReadContent.
			/// </summary>
			public		System.Collections.Generic.List<OptionData>							optionDataList;
			
			public		P_Change_User_Option_Data_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Change_User_Option_Data_INFO);
				this.optionDataList	= new System.Collections.Generic.List<OptionData>( );
			}
			
			
			/// <summary>
			/// The seat byte comes first, then the list through the generic helper.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seat			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_list<OptionData>( ref	this.optionDataList	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the seat byte and then the list, in the order ReadContent expects.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seat													) ) { return false; }
				if( false == hs_network.pk_encoder.write_list<OptionData> ( buffer, this.optionDataList ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares seat.
			/// </summary>
			public bool is_same( ref P_Change_User_Option_Data_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.seat									!= rh_.seat				) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_User_Currency_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one 64-bit currency value.
		/// </summary>
		public class P_User_Currency_INFO : hs_network.pk_encoder
		{
			public		long																userCurrency;
			
			public		P_User_Currency_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.User_Currency_INFO);
			}
			
			
			/// <summary>
			/// Reads the single long and applies the bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.userCurrency	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.userCurrency											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_User_Currency_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.userCurrency							!= rh_.userCurrency		) { return false; }
				return true;
			}
		}
		#endregion	// class P_User_Currency_INFO
		
		#region class P_Profile_Self_Get_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet with no payload fields.
		/// </summary>
		public class P_Profile_Self_Get_REQ : hs_network.pk_encoder
		{
			public		P_Profile_Self_Get_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Profile_Self_Get_REQ);
			}
			
			
			/// <summary>
			/// There is nothing to read, so idx_ is left as it is and the method returns true
			/// without a bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				return true;
			}
			
			/// <summary>
			/// Appends nothing, so the written body is empty.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				return true;
			}
			
			/// <summary>
			/// Returns true for any argument, null included, because there are no fields to
			/// compare.
			/// </summary>
			public bool is_same( ref P_Profile_Self_Get_REQ rh_, bool eable_list_ = false )
			{
				return true;
			}
		}
		#endregion
		
		#region class P_Profile_Self_Get_RES : hs_network.pk_encoder
		/// <summary>
		/// Response with a result code, a club chip amount, and two embedded
		/// gcs.P_Profile_Self_Statistics blocks.
		/// </summary>
		public class P_Profile_Self_Get_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		long																club_chip; 
			public		gcs.P_Profile_Self_Statistics										overall; 
			public		gcs.P_Profile_Self_Statistics										current_game;
			
			public		P_Profile_Self_Get_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Profile_Self_Get_RES);
				// Both statistics objects are allocated here, because every method below calls
				// into them without a null check.
				this.overall	= new gcs.P_Profile_Self_Statistics( );
				this.current_game	= new gcs.P_Profile_Self_Statistics( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.club_chip		, buf_ , ref idx_							) ) { return false; }
				// overall is decoded first and current_game right after it, both by the same
				// type's ReadContent. Because the two blocks share one layout, swapping these
				// calls would swap their contents without causing any read failure.
				if( false == this.overall.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( false == this.current_game.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the code and chip amount, then overall and current_game in the same order
			/// ReadContent reads them.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.club_chip												) ) { return false; }
				if( false == this.overall.WriteContent( buffer ) ) { return false; }
				if( false == this.current_game.WriteContent( buffer ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the two scalars, then both statistics blocks through their own is_same.
			/// </summary>
			public bool is_same( ref P_Profile_Self_Get_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.club_chip								!= rh_.club_chip		) { return false; }
				if( false == this.overall.is_same( ref rh_.overall, eable_list_ ) ) { return false; }
				if( false == this.current_game.is_same( ref rh_.current_game, eable_list_ ) ) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Profile_Player_Get_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying one 64-bit user number.
		/// </summary>
		public class P_Profile_Player_Get_REQ : hs_network.pk_encoder
		{
			public		long																user_no;
			
			public		P_Profile_Player_Get_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Profile_Player_Get_REQ);
			}
			
			
			/// <summary>
			/// Reads the single long user number and applies the bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no			, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Profile_Player_Get_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Profile_Player_Get_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code, the user number, an embedded
		/// gcs.P_Profile_Player_Statistics block, and a note string.
		/// </summary>
		public class P_Profile_Player_Get_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		long																user_no; 
			public		gcs.P_Profile_Player_Statistics										stat; 
			public		string																note;
			
			public		P_Profile_Player_Get_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Profile_Player_Get_RES);
				// Allocates the statistics object and gives the note a non-null empty starting
				// value.
				this.stat	= new gcs.P_Profile_Player_Statistics( );
				this.note	= "";
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no		, buf_ , ref idx_							) ) { return false; }
				if( false == this.stat.ReadContent( buf_ , ref idx_ ) ) { return false; }
				// The note is read with the wstring helper, after the statistics block has
				// advanced idx_.
				if( false == hs_network.pk_encoder.read_wstring			( ref	this.note			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the code, the user number, the statistics block, and the note with
			/// write_wstring, in that order.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				if( false == this.stat.WriteContent( buffer ) ) { return false; }
				if( false == hs_network.pk_encoder.write_wstring ( buffer, this.note ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the scalars, delegates the statistics block, and compares the note by
			/// content.
			/// </summary>
			public bool is_same( ref P_Profile_Player_Get_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				if( false == this.stat.is_same( ref rh_.stat, eable_list_ ) ) { return false; }
				if( this.note									!= rh_.note				) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Profile_Kick_Out_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying a user number and a menu name. The menu name uses the plain
		/// string helpers.
		/// </summary>
		public class P_Profile_Kick_Out_REQ : hs_network.pk_encoder
		{
			public		long																user_no; 
			public		string																menu_name;
			
			public		P_Profile_Kick_Out_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Profile_Kick_Out_REQ);
				this.menu_name	= "";
			}
			
			
			/// <summary>
			/// The long user number comes first, then the menu name through read_string.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_string			( ref	this.menu_name		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_string	( buffer,	this.menu_name												) ) { return false; }
				return true;
			}

			/// <summary>
			/// Both the user number and the menu name string must match.
			/// </summary>
			public bool is_same( ref P_Profile_Kick_Out_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				if( this.menu_name				!= rh_.menu_name		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Profile_Kick_Out_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code and the user number.
		/// </summary>
		public class P_Profile_Kick_Out_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		long																user_no;
			
			public		P_Profile_Kick_Out_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Profile_Kick_Out_RES);
			}
			
			
			/// <summary>
			/// Reads an int code and then a long user number.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no		, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				return true;
			}

			public bool is_same( ref P_Profile_Kick_Out_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Chat_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying a chat type byte and a message string.
		/// </summary>
		public class P_Chat_REQ : hs_network.pk_encoder
		{
			public		gcd._e_chat															type; 
			public		string																msg;
			
			public		P_Chat_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Chat_REQ);
				this.msg	= "";
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.type			, buf_ , ref idx_							) ) { return false; }
				// The message uses the wstring helper, and so do the msg fields of P_Chat_RES and
				// P_Chat_INFO.
				if( false == hs_network.pk_encoder.read_wstring			( ref	this.msg			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the type as a byte and the message with write_wstring.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.type												) ) { return false; }
				if( false == hs_network.pk_encoder.write_wstring ( buffer, this.msg ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the type and compares the message by content.
			/// </summary>
			public bool is_same( ref P_Chat_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.type									!= rh_.type				) { return false; }
				if( this.msg					!= rh_.msg				) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Chat_RES : hs_network.pk_encoder
		/// <summary>
		/// Response to a chat request, carrying the result code, the type, the message, and a list
		/// of long timestamps.
		/// </summary>
		public class P_Chat_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		gcd._e_chat															type; 
			public		string																msg; 
			/// <summary>
			/// A list of longs here, whereas P_Chat_Before_RES carries a single long in a field
			/// with the same name. It is read and written through the plural time helpers.
			/// </summary>
			public		System.Collections.Generic.List<long>								chat_block_expire_time;
			
			public		P_Chat_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Chat_RES);
				this.msg	= "";
				// Allocates the timestamp list and sets the message to an empty string before any
				// read or write.
				this.chat_block_expire_time	= new System.Collections.Generic.List<long>( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.type			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_wstring			( ref	this.msg			, buf_ , ref idx_							) ) { return false; }
				// The list is read with read_times, after the message string.
				if( false == hs_network.pk_encoder.read_times	( ref	this.chat_block_expire_time	, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.type												) ) { return false; }
				if( false == hs_network.pk_encoder.write_wstring ( buffer, this.msg ) ) { return false; }
				// write_times pairs with the read_times call in ReadContent.
				if( false == hs_network.pk_encoder.write_times	( buffer,	this.chat_block_expire_time									) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares err_cd, type and msg.
			/// </summary>
			public bool is_same( ref P_Chat_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.type									!= rh_.type				) { return false; }
				if( this.msg					!= rh_.msg				) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Chat_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one chat message with its sender details: type, seat, user number,
		/// nickname, membership, two image strings, the message, and a timestamp.
		/// </summary>
		public class P_Chat_INFO : hs_network.pk_encoder
		{
			public		gcd._e_chat															type; 
			public		sbyte																seat_idx; 
			public		long																user_no; 
			public		string																nickname; 
			/// <summary>
			/// Stored as _e_user_membership but carried as one byte.
			/// </summary>
			public		_e_user_membership													user_membership; 
			public		string																user_img; 
			public		string																user_img_prev; 
			public		string																msg; 
			/// <summary>
			/// A long, but carried through the time helpers.
			/// </summary>
			public		long																msg_time;
			
			/// <summary>
			/// All four string fields start as empty strings, so nothing null reaches the write
			/// helpers or the is_same comparisons.
			/// </summary>
			public		P_Chat_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Chat_INFO);
				this.nickname	= "";
				this.user_img	= "";
				this.user_img_prev	= "";
				this.msg	= "";
			}
			
			
			/// <summary>
			/// Reads nine fields. nickname and msg use the wstring helper, while user_img and
			/// user_img_prev use the plain string helper, and the reader must keep that per-field
			/// choice. msg_time is read with read_time.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.type			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seat_idx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_wstring			( ref	this.nickname		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.user_membership, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_string			( ref	this.user_img		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_string			( ref	this.user_img_prev	, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_wstring			( ref	this.msg			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_time			( ref	this.msg_time		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the same nine fields with the matching string helper for each one, and
			/// write_time for msg_time.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.type												) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seat_idx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_wstring	( buffer,	this.nickname			) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.user_membership									) ) { return false; }
				if( false == hs_network.pk_encoder.write_string	( buffer,	this.user_img												) ) { return false; }
				if( false == hs_network.pk_encoder.write_string	( buffer,	this.user_img_prev											) ) { return false; }
				if( false == hs_network.pk_encoder.write_wstring ( buffer, this.msg ) ) { return false; }
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.msg_time												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Returns false at the first of the nine fields that differs. The strings are compared
			/// by content.
			/// </summary>
			public bool is_same( ref P_Chat_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.type									!= rh_.type				) { return false; }
				if( this.seat_idx								!= rh_.seat_idx			) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				if( this.nickname				!= rh_.nickname		) { return false; }
				if( this.user_membership						!= rh_.user_membership	) { return false; }
				if( this.user_img				!= rh_.user_img		) { return false; }
				if( this.user_img_prev			!= rh_.user_img_prev		) { return false; }
				if( this.msg					!= rh_.msg				) { return false; }
				if( this.msg_time								!= rh_.msg_time			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Chat_Enter_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a list of P_Chat_INFO objects.
		/// </summary>
		public class P_Chat_Enter_INFO : hs_network.pk_encoder
		{
			public		System.Collections.Generic.List<P_Chat_INFO>						datas;
			
			public		P_Chat_Enter_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Chat_Enter_INFO);
				// The list starts empty, and read_list fills it during ReadContent.
				this.datas	= new System.Collections.Generic.List<P_Chat_INFO>( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The whole body is the list, read through the generic helper.
				if( false == hs_network.pk_encoder.read_list<P_Chat_INFO>( ref	this.datas	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_list<P_Chat_INFO> ( buffer, this.datas ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null.
			/// </summary>
			public bool is_same( ref P_Chat_Enter_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Chat_Before_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet whose only payload is one byte.
		/// </summary>
		public class P_Chat_Before_REQ : hs_network.pk_encoder
		{
			public		byte																nothing;
			
			public		P_Chat_Before_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Chat_Before_REQ);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The placeholder byte is consumed, which keeps idx_ in step with the one-byte
				// body.
				if( false == hs_network.pk_encoder.read_byte			( ref	this.nothing		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.nothing												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Chat_Before_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.nothing								!= rh_.nothing			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Chat_Before_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code and one timestamp.
		/// </summary>
		public class P_Chat_Before_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		long																chat_block_expire_time;
			
			public		P_Chat_Before_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Chat_Before_RES);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				// The timestamp is read with read_time and written with write_time.
				if( false == hs_network.pk_encoder.read_time			( ref	this.chat_block_expire_time	, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.chat_block_expire_time									) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the code and the timestamp.
			/// </summary>
			public bool is_same( ref P_Chat_Before_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.chat_block_expire_time					!= rh_.chat_block_expire_time	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Chat_Reco_Emoji_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an emoji type byte and a list of ints.
		/// </summary>
		public class P_Chat_Reco_Emoji_INFO : hs_network.pk_encoder
		{
			public		_e_reco_emoji														reco_emoji_ty; 
			public		System.Collections.Generic.List<int>								datas;
			
			public		P_Chat_Reco_Emoji_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Chat_Reco_Emoji_INFO);
				// The int list is allocated empty here, so read_ints always gets a list to fill.
				this.datas	= new System.Collections.Generic.List<int>( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.reco_emoji_ty	, buf_ , ref idx_							) ) { return false; }
				// The list is read with the generic read_ints helper, right after the type byte.
				if( false == hs_network.pk_encoder.read_ints<int>				( ref	this.datas	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.reco_emoji_ty									) ) { return false; }
				// The write side uses write_ints<int>, which mirrors the read.
				if( false == hs_network.pk_encoder.write_ints<int>	( buffer,	this.datas											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares reco_emoji_ty.
			/// </summary>
			public bool is_same( ref P_Chat_Reco_Emoji_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.reco_emoji_ty							!= rh_.reco_emoji_ty	) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Win_Loss_Update_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one run icon value, sent as a single byte.
		/// </summary>
		public class P_Win_Loss_Update_INFO : hs_network.pk_encoder
		{
			public		_e_run_icon_t														run_icon;
			
			public		P_Win_Loss_Update_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Win_Loss_Update_INFO);
			}
			
			
			/// <summary>
			/// Reads the single byte into the _e_run_icon_t field.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.run_icon		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.run_icon											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Win_Loss_Update_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.run_icon								!= rh_.run_icon			) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_VPIP_Update_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one int count.
		/// </summary>
		public class P_VPIP_Update_INFO : hs_network.pk_encoder
		{
			public		int																	join_hand_cnt;
			
			public		P_VPIP_Update_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.VPIP_Update_INFO);
			}
			
			
			/// <summary>
			/// Reads the single int and applies the bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.join_hand_cnt	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.join_hand_cnt											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_VPIP_Update_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.join_hand_cnt							!= rh_.join_hand_cnt	) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Straddle_Bubble_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a signed seat index, a bubble type byte, and a long value.
		/// </summary>
		public class P_Straddle_Bubble_INFO : hs_network.pk_encoder
		{
			public		sbyte																seat; 
			public		gcd._e_straddle_bubble												bubble_ty; 
			public		long																value_1;
			
			public		P_Straddle_Bubble_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Straddle_Bubble_INFO);
			}
			
			
			/// <summary>
			/// Reads the seat as a signed byte, the type as a byte, and the value as a long.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.seat			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.bubble_ty		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.value_1		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the three fields in the same order, casting the type to byte.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seat													) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.bubble_ty										) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.value_1												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Straddle_Bubble_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.seat									!= rh_.seat				) { return false; }
				if( this.bubble_ty								!= rh_.bubble_ty		) { return false; }
				if( this.value_1								!= rh_.value_1			) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_NOTICE_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a notice type and two raw uint parameters. This class leaves the
		/// meaning of the parameters to whatever handles the notice type.
		/// </summary>
		public class P_NOTICE_INFO : hs_network.pk_encoder
		{
			public		_e_notice															noticeTy; 
			public		uint																param1; 
			public		uint																param2;
			
			public		P_NOTICE_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.NOTICE_INFO);
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The notice type is read through read_int and written as an (int) cast, so it is
				// int-sized on the wire.
				if( false == hs_network.pk_encoder.read_int				( ref	this.noticeTy		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.param1			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_uint			( ref	this.param2			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.noticeTy											) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.param1													) ) { return false; }
				if( false == hs_network.pk_encoder.write_uint	( buffer,	this.param2													) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All three fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_NOTICE_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.noticeTy								!= rh_.noticeTy			) { return false; }
				if( this.param1									!= rh_.param1			) { return false; }
				if( this.param2									!= rh_.param2			) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_LEVEL_UP_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a list of level changes, one entry per seat.
		/// </summary>
		public class P_LEVEL_UP_INFO : hs_network.pk_encoder
		{
			#region class LevelUpData : hs_network.pk_encoder
			/// <summary>
			/// List element with a signed seat index and two shorts. Like the other element
			/// classes, its constructor does not call set.
			/// </summary>
			public class LevelUpData : hs_network.pk_encoder
			{
				public		sbyte															seat; 
				public		short															beforeLevel; 
				public		short															afterLevel;
				
				public		LevelUpData( ) 
				{
					_pk_type = hs_network._e_packet_type.cmd;
				}
				
				/// <summary>
				/// Reads the seat byte and then the two shorts, before and after, in that order.
				/// </summary>
				public override bool ReadContent( byte[] buf_ , ref int idx_ )
				{
					if( false == hs_network.pk_encoder.read_sbyte		( ref	this.seat			, buf_ , ref idx_							) ) { return false; }
					if( false == hs_network.pk_encoder.read_short		( ref	this.beforeLevel	, buf_ , ref idx_							) ) { return false; }
					if( false == hs_network.pk_encoder.read_short		( ref	this.afterLevel		, buf_ , ref idx_							) ) { return false; }
					if( buf_.Length < idx_ ) { return false; }
					return true;
				}
				
				/// <summary>
				/// Writes the three element fields in the order the element's ReadContent reads
				/// them.
				/// </summary>
				public override bool WriteContent( System.Collections.ArrayList buffer )
				{
					if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.seat											) ) { return false; }
					if( false == hs_network.pk_encoder.write_short	( buffer,	this.beforeLevel									) ) { return false; }
					if( false == hs_network.pk_encoder.write_short	( buffer,	this.afterLevel										) ) { return false; }
					return true;
				}
				
				/// <summary>
				/// Element comparison: the seat and both levels must match.
				/// </summary>
				public bool is_same( ref LevelUpData rh_, bool eable_list_ = false )
				{
					if( null == rh_													) { return false; }
					if( this.seat								!= rh_.seat			) { return false; }
					if( this.beforeLevel						!= rh_.beforeLevel	) { return false; }
					if( this.afterLevel							!= rh_.afterLevel	) { return false; }
					return true;
				}
			}
			#endregion
			
			public		System.Collections.Generic.List<LevelUpData>						data_list;
			
			public		P_LEVEL_UP_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.LEVEL_UP_INFO);
				this.data_list	= new System.Collections.Generic.List<LevelUpData>( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				// The body is only the list, read through read_list<LevelUpData>.
				if( false == hs_network.pk_encoder.read_list<LevelUpData>( ref	this.data_list	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_list<LevelUpData> ( buffer, this.data_list ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null.
			/// </summary>
			public bool is_same( ref P_LEVEL_UP_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Hnd_Hst_Info_V2_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet for hand history, carrying a 64-bit stage number, an int index, and an
		/// int total count.
		/// </summary>
		public class P_Hnd_Hst_Info_V2_REQ : hs_network.pk_encoder
		{
			public		long																stage_no; 
			public		int																	stage_idx; 
			public		int																	total_stage_cnt;
			
			public		P_Hnd_Hst_Info_V2_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Hnd_Hst_Info_V2_REQ);
			}
			
			
			/// <summary>
			/// Reads a long followed by two ints.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.stage_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.stage_idx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.total_stage_cnt, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.stage_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.stage_idx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.total_stage_cnt										) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Hnd_Hst_Info_V2_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.stage_no								!= rh_.stage_no			) { return false; }
				if( this.stage_idx								!= rh_.stage_idx		) { return false; }
				if( this.total_stage_cnt						!= rh_.total_stage_cnt	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Hnd_Hst_Info_V2_RES : hs_network.pk_encoder
		/// <summary>
		/// Response to the hand history request. It carries a result code, the requested stage
		/// number and index, the returned stage number and index, a total count, a flag, and two
		/// embedded blocks.
		/// </summary>
		public class P_Hnd_Hst_Info_V2_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err; 
			/// <summary>
			/// req_stage_no and req_stage_idx are separate fields from stage_no and stage_idx, and
			/// each pair has its own place in the layout.
			/// </summary>
			public		long																req_stage_no; 
			public		int																	req_stage_idx; 
			public		long																stage_no; 
			public		int																	stage_idx; 
			public		int																	total_stage_cnt; 
			public		bool																is_recv_from_ls; 
			public		gcs.P_Split															split_data; 
			public		gcs.P_Hnd_Hst_Data													data;
			
			public		P_Hnd_Hst_Info_V2_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Hnd_Hst_Info_V2_RES);
				// Allocates both embedded blocks, which the methods below read, write and compare
				// without null checks.
				this.split_data	= new gcs.P_Split( );
				this.data	= new gcs.P_Hnd_Hst_Data( );
			}
			
			
			/// <summary>
			/// Reads the result code, which is named err in this class rather than err_cd, through
			/// read_int, then the two long/int pairs, the count, and the flag.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.req_stage_no	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.req_stage_idx	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.stage_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.stage_idx		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.total_stage_cnt, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_recv_from_ls, buf_ , ref idx_						) ) { return false; }
				// split_data is decoded before data. Each block advances idx_ through its own
				// ReadContent, so data starts exactly where split_data ends.
				if( false == this.split_data.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( false == this.data.ReadContent( buf_ , ref idx_ ) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the seven scalars and then the two blocks in the same order they are read.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err												) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.req_stage_no											) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.req_stage_idx											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.stage_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.stage_idx												) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.total_stage_cnt										) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_recv_from_ls										) ) { return false; }
				if( false == this.split_data.WriteContent( buffer ) ) { return false; }
				if( false == this.data.WriteContent( buffer ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the seven scalars and then both blocks through their own is_same calls.
			/// </summary>
			public bool is_same( ref P_Hnd_Hst_Info_V2_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err									!= rh_.err				) { return false; }
				if( this.req_stage_no							!= rh_.req_stage_no		) { return false; }
				if( this.req_stage_idx							!= rh_.req_stage_idx	) { return false; }
				if( this.stage_no								!= rh_.stage_no			) { return false; }
				if( this.stage_idx								!= rh_.stage_idx		) { return false; }
				if( this.total_stage_cnt						!= rh_.total_stage_cnt	) { return false; }
				if( this.is_recv_from_ls						!= rh_.is_recv_from_ls	) { return false; }
				if( false == this.split_data.is_same( ref rh_.split_data, eable_list_ ) ) { return false; }
				if( false == this.data.is_same( ref rh_.data, eable_list_ ) ) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Hnd_Hst_Stage_End_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one 64-bit stage number.
		/// </summary>
		public class P_Hnd_Hst_Stage_End_INFO : hs_network.pk_encoder
		{
			public		long																stage_no;
			
			public		P_Hnd_Hst_Stage_End_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Hnd_Hst_Stage_End_INFO);
			}
			
			
			/// <summary>
			/// Reads the single long and applies the bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.stage_no		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.stage_no												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Hnd_Hst_Stage_End_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.stage_no								!= rh_.stage_no			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Hnd_Hst_Enter_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an int count and a 64-bit stage number.
		/// </summary>
		public class P_Hnd_Hst_Enter_INFO : hs_network.pk_encoder
		{
			public		int																	total_hnd_hst_cnt; 
			public		long																last_stage_no;
			
			public		P_Hnd_Hst_Enter_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Hnd_Hst_Enter_INFO);
			}
			
			
			/// <summary>
			/// Reads the count as an int and then the stage number as a long.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.total_hnd_hst_cnt, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.last_stage_no	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.total_hnd_hst_cnt										) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.last_stage_no											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Hnd_Hst_Enter_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.total_hnd_hst_cnt						!= rh_.total_hnd_hst_cnt	) { return false; }
				if( this.last_stage_no							!= rh_.last_stage_no	) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Realtime_Result_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet with no payload fields, which makes its body empty.
		/// </summary>
		public class P_Realtime_Result_REQ : hs_network.pk_encoder
		{
			public		P_Realtime_Result_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Realtime_Result_REQ);
			}
			
			
			/// <summary>
			/// Returns true without touching idx_.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				return true;
			}
			
			/// <summary>
			/// Returns true for any argument, null included.
			/// </summary>
			public bool is_same( ref P_Realtime_Result_REQ rh_, bool eable_list_ = false )
			{
				return true;
			}
		}
		#endregion
		
		#region class P_Realtime_Result_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying only a result code, named err here.
		/// </summary>
		public class P_Realtime_Result_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err;
			
			public		P_Realtime_Result_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Realtime_Result_RES);
			}
			
			
			/// <summary>
			/// Reads a single int into err.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Realtime_Result_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err									!= rh_.err				) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Realtime_Result_Player_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying two long totals and a ushort vpip value.
		/// </summary>
		public class P_Realtime_Result_Player_INFO : hs_network.pk_encoder
		{
			public		long																sum_buyin; 
			public		long																winnings; 
			public		ushort																cur_vpip_bps;
			
			public		P_Realtime_Result_Player_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Realtime_Result_Player_INFO);
			}
			
			
			/// <summary>
			/// Reads the two longs and then the ushort, in that order.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.sum_buyin		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.winnings		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_ushort			( ref	this.cur_vpip_bps	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.sum_buyin												) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.winnings												) ) { return false; }
				if( false == hs_network.pk_encoder.write_ushort	( buffer,	this.cur_vpip_bps											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Realtime_Result_Player_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.sum_buyin								!= rh_.sum_buyin		) { return false; }
				if( this.winnings								!= rh_.winnings			) { return false; }
				if( this.cur_vpip_bps							!= rh_.cur_vpip_bps		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Realtime_Result_Hnd_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a list of gcs.P_RealTime_Result_Hnd entries.
		/// </summary>
		public class P_Realtime_Result_Hnd_INFO : hs_network.pk_encoder
		{
			public		System.Collections.Generic.List<gcs.P_RealTime_Result_Hnd>			data_list;
			
			public		P_Realtime_Result_Hnd_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Realtime_Result_Hnd_INFO);
				this.data_list	= new System.Collections.Generic.List<gcs.P_RealTime_Result_Hnd>( );
			}
			
			
			/// <summary>
			/// The whole body is the list, read through the generic helper.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_list<gcs.P_RealTime_Result_Hnd> ( ref	this.data_list	, buf_ , ref idx_ ) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_list<gcs.P_RealTime_Result_Hnd> ( buffer, this.data_list ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null.
			/// </summary>
			public bool is_same( ref P_Realtime_Result_Hnd_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Realtime_Result_Spc_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a list of gcs.P_Spectator entries.
		/// </summary>
		public class P_Realtime_Result_Spc_INFO : hs_network.pk_encoder
		{
			public		System.Collections.Generic.List<gcs.P_Spectator>					users;
			
			public		P_Realtime_Result_Spc_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Realtime_Result_Spc_INFO);
				this.users	= new System.Collections.Generic.List<gcs.P_Spectator>( );
			}
			
			
			/// <summary>
			/// The whole body is the list of spectators, read through read_list.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_list<gcs.P_Spectator> ( ref	this.users	, buf_ , ref idx_ ) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_list<gcs.P_Spectator> ( buffer, this.users ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null.
			/// </summary>
			public bool is_same( ref P_Realtime_Result_Spc_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Realtime_Result_Final_CMD : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an int option number, a start timestamp, and a bool.
		/// </summary>
		public class P_Realtime_Result_Final_CMD : hs_network.pk_encoder
		{
			public		int																	game_option_no; 
			public		long																start_time; 
			public		bool																process_stage_yn;
			
			public		P_Realtime_Result_Final_CMD( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Realtime_Result_Final_CMD);
			}
			
			
			/// <summary>
			/// The timestamp goes through read_time, between the int and the bool.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.game_option_no	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_time			( ref	this.start_time		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.process_stage_yn, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes with write_time, which matches the read_time call in ReadContent.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.game_option_no											) ) { return false; }
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.start_time												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.process_stage_yn										) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Realtime_Result_Final_CMD rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.game_option_no							!= rh_.game_option_no	) { return false; }
				if( this.start_time								!= rh_.start_time		) { return false; }
				if( this.process_stage_yn						!= rh_.process_stage_yn	) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Wait_List_Add_Wait_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet with no payload fields.
		/// </summary>
		public class P_Wait_List_Add_Wait_REQ : hs_network.pk_encoder
		{
			public		P_Wait_List_Add_Wait_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Wait_List_Add_Wait_REQ);
			}
			
			
			/// <summary>
			/// Nothing is read, so idx_ is unchanged.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				return true;
			}
			
			/// <summary>
			/// Returns true for any argument, null included.
			/// </summary>
			public bool is_same( ref P_Wait_List_Add_Wait_REQ rh_, bool eable_list_ = false )
			{
				return true;
			}
		}
		#endregion
		
		#region class P_Wait_List_Add_Wait_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code, a balance, and a minimum buy-in amount.
		/// </summary>
		public class P_Wait_List_Add_Wait_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		long																balance; 
			public		long																min_buyin;
			
			public		P_Wait_List_Add_Wait_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Wait_List_Add_Wait_RES);
			}
			
			
			/// <summary>
			/// Reads an int code and then two longs.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.balance		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.min_buyin		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.balance												) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.min_buyin												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Wait_List_Add_Wait_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.balance								!= rh_.balance			) { return false; }
				if( this.min_buyin								!= rh_.min_buyin		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Wait_List_Cancel_Wait_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet with no payload fields.
		/// </summary>
		public class P_Wait_List_Cancel_Wait_REQ : hs_network.pk_encoder
		{
			public		P_Wait_List_Cancel_Wait_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Wait_List_Cancel_Wait_REQ);
			}
			
			
			/// <summary>
			/// Nothing is read, so idx_ is unchanged and the result is true.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				return true;
			}
			
			/// <summary>
			/// Returns true for any argument, null included.
			/// </summary>
			public bool is_same( ref P_Wait_List_Cancel_Wait_REQ rh_, bool eable_list_ = false )
			{
				return true;
			}
		}
		#endregion
		
		#region class P_Wait_List_Cancel_Wait_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying only a result code.
		/// </summary>
		public class P_Wait_List_Cancel_Wait_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd;
			
			public		P_Wait_List_Cancel_Wait_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Wait_List_Cancel_Wait_RES);
			}
			
			
			/// <summary>
			/// Reads the single int result code.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Wait_List_Cancel_Wait_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Wait_List_Update_Wait_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command with wait-list state: an on flag, a user count, a registration flag, and an
		/// order number.
		/// </summary>
		public class P_Wait_List_Update_Wait_INFO : hs_network.pk_encoder
		{
			public		bool																wait_list_on; 
			public		int																	wait_user_cnt; 
			public		bool																is_reg; 
			public		int																	reg_order_num;
			
			public		P_Wait_List_Update_Wait_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Wait_List_Update_Wait_INFO);
			}
			
			
			/// <summary>
			/// The layout alternates bool, int, bool, int, and WriteContent must keep that
			/// alternation.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.wait_list_on	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.wait_user_cnt	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_reg			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.reg_order_num	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.wait_list_on											) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.wait_user_cnt											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_reg													) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.reg_order_num											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All four fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Wait_List_Update_Wait_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.wait_list_on							!= rh_.wait_list_on		) { return false; }
				if( this.wait_user_cnt							!= rh_.wait_user_cnt	) { return false; }
				if( this.is_reg									!= rh_.is_reg			) { return false; }
				if( this.reg_order_num							!= rh_.reg_order_num	) { return false; }
				return true;
			}
		}
		#endregion

		#region class P_Splash_Ticket_Update_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an on flag and an int count.
		/// </summary>
		public class P_Splash_Ticket_Update_INFO : hs_network.pk_encoder
		{
			public		bool																is_on; 
			public		int																	remain_stage_cnt;
			
			public		P_Splash_Ticket_Update_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Splash_Ticket_Update_INFO);
			}
			
			
			/// <summary>
			/// Reads the flag as a bool and then the count as an int.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_on			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.remain_stage_cnt, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_on													) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.remain_stage_cnt										) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Splash_Ticket_Update_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.is_on									!= rh_.is_on			) { return false; }
				if( this.remain_stage_cnt				   		!= rh_.remain_stage_cnt	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Splash_Item_Prepare_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet whose only payload is one byte.
		/// </summary>
		public class P_Splash_Item_Prepare_REQ : hs_network.pk_encoder
		{
			public		byte																nothing;
			
			public		P_Splash_Item_Prepare_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Splash_Item_Prepare_REQ);
			}
			
			
			/// <summary>
			/// The placeholder byte is read so that idx_ ends one byte further on.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.nothing		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.nothing												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the placeholder byte after the null check.
			/// </summary>
			public bool is_same( ref P_Splash_Item_Prepare_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.nothing								!= rh_.nothing			) { return false; }

				return true;
			}
		}
		#endregion
		
		#region class P_Splash_Item_Prepare_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code and a list of signed seat indices.
		/// </summary>
		public class P_Splash_Item_Prepare_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		System.Collections.Generic.List<sbyte>								targ_seats;
			
			public		P_Splash_Item_Prepare_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Splash_Item_Prepare_RES);
				// The seat list is allocated empty here and filled by read_sbytes during a read.
				this.targ_seats	= new System.Collections.Generic.List<sbyte>( );
			}
			
			
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				// The list is read with read_sbytes<sbyte> after the int code.
				if( false == hs_network.pk_encoder.read_sbytes<sbyte>			( ref	this.targ_seats	, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				// write_sbytes<sbyte> mirrors the read call.
				if( false == hs_network.pk_encoder.write_sbytes<sbyte>	( buffer,	this.targ_seats										) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares err_cd.
			/// </summary>
			public bool is_same( ref P_Splash_Item_Prepare_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Splash_Item_Use_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying one item type, sent as a byte.
		/// </summary>
		public class P_Splash_Item_Use_REQ : hs_network.pk_encoder
		{
			public		_e_splash_item														item_ty;
			
			public		P_Splash_Item_Use_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Splash_Item_Use_REQ);
			}
			
			
			/// <summary>
			/// Reads the single byte into the _e_splash_item field.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.item_ty		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.item_ty											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Splash_Item_Use_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.item_ty								!= rh_.item_ty			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Splash_Item_Use_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code, the item type, and a list of signed seat indices.
		/// </summary>
		public class P_Splash_Item_Use_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		_e_splash_item														item_ty; 
			public		System.Collections.Generic.List<sbyte>								targ_seats;
			
			public		P_Splash_Item_Use_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Splash_Item_Use_RES);
				this.targ_seats	= new System.Collections.Generic.List<sbyte>( );
			}
			
			
			/// <summary>
			/// Reads the int code and the byte type, then the seat list through read_sbytes.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.item_ty		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbytes<sbyte>	( ref	this.targ_seats	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the code, the type, and the seat list in the same order.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.item_ty											) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbytes<sbyte>	( buffer,	this.targ_seats										) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares err_cd and item_ty.
			/// </summary>
			public bool is_same( ref P_Splash_Item_Use_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.item_ty								!= rh_.item_ty			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Splash_Item_Use_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an item type, a signed source seat, and a list of signed target seats.
		/// </summary>
		public class P_Splash_Item_Use_INFO : hs_network.pk_encoder
		{
			public		_e_splash_item														item_ty;											
			public		sbyte																sour_seat;
			public		System.Collections.Generic.List<sbyte>								targ_seats;
			
			public		P_Splash_Item_Use_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Splash_Item_Use_INFO);
				this.targ_seats	= new System.Collections.Generic.List<sbyte>( );
			}
			
			
			/// <summary>
			/// Reads the type byte, the source seat byte, and then the target list.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.item_ty		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.sour_seat		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbytes<sbyte>	( ref	this.targ_seats		, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the three parts in the order they are read.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.item_ty											) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.sour_seat												) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbytes<sbyte>	( buffer,	this.targ_seats										) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares item_ty and sour_seat.
			/// </summary>
			public bool is_same( ref P_Splash_Item_Use_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.item_ty								!= rh_.item_ty			) { return false; }
				if( this.sour_seat								!= rh_.sour_seat		) { return false; }
				return true;
			}
		}
		#endregion
		#region class P_Club_Game_Start_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet whose only payload is one byte.
		/// </summary>
		public class P_Club_Game_Start_REQ : hs_network.pk_encoder
		{
			public		byte																nothing;
			
			public		P_Club_Game_Start_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Club_Game_Start_REQ);
			}
			
			
			/// <summary>
			/// Consumes the single placeholder byte.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_byte			( ref	this.nothing		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.nothing												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Club_Game_Start_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.nothing								!= rh_.nothing			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Game_Start_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying only a result code.
		/// </summary>
		public class P_Club_Game_Start_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd;
			
			public		P_Club_Game_Start_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Club_Game_Start_RES);
			}
			
			
			/// <summary>
			/// Reads the single int result code.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Club_Game_Start_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Game_Start_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an expiry timestamp and two bool flags.
		/// </summary>
		public class P_Club_Game_Start_INFO : hs_network.pk_encoder
		{
			public		long																expireTime; 
			public		bool																isAutoStart; 
			public		bool																isAutoExtension;
			
			public		P_Club_Game_Start_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Club_Game_Start_INFO);
			}
			
			
			/// <summary>
			/// The timestamp uses read_time, and the two flags follow as bools.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_time			( ref	this.expireTime		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.isAutoStart	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.isAutoExtension, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.expireTime												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.isAutoStart											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.isAutoExtension										) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All three fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Club_Game_Start_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.expireTime								!= rh_.expireTime		) { return false; }
				if( this.isAutoStart							!= rh_.isAutoStart		) { return false; }
				if( this.isAutoExtension						!= rh_.isAutoExtension	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Game_Update_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying an expiry timestamp and two byte-sized remaining counts.
		/// </summary>
		public class P_Club_Game_Update_INFO : hs_network.pk_encoder
		{
			public		long																expireTime; 
			/// <summary>
			/// Both counts are bytes, so each one ranges from 0 to 255.
			/// </summary>
			public		byte																autoExtensionRemainCnt; 
			public		byte																autoCopyRemainCnt;
			
			public		P_Club_Game_Update_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Club_Game_Update_INFO);
			}
			
			
			/// <summary>
			/// Reads the timestamp with read_time and then the two bytes.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_time			( ref	this.expireTime		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.autoExtensionRemainCnt	, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.autoCopyRemainCnt, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.expireTime												) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.autoExtensionRemainCnt									) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.autoCopyRemainCnt										) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the timestamp and both counts.
			/// </summary>
			public bool is_same( ref P_Club_Game_Update_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.expireTime								!= rh_.expireTime		) { return false; }
				if( this.autoExtensionRemainCnt					!= rh_.autoExtensionRemainCnt	) { return false; }
				if( this.autoCopyRemainCnt						!= rh_.autoCopyRemainCnt) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Game_Result_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a long total followed by a list of per-player results.
		/// </summary>
		public class P_Club_Game_Result_INFO : hs_network.pk_encoder
		{
			#region class PlayerResult : hs_network.pk_encoder
			/// <summary>
			/// List element with a nickname and two long totals. Its constructor does not call set,
			/// so it carries no packet id.
			/// </summary>
			public class PlayerResult : hs_network.pk_encoder
			{
				public		string															nickname; 
				public		long															buyinTotal; 
				public		long															winLossTotal;
				
				public		PlayerResult( ) 
				{
					_pk_type = hs_network._e_packet_type.cmd;
					// The nickname starts as an empty string, so an element that has not been read
					// still compares and writes without a null.
					this.nickname	= "";
				}
				
				/// <summary>
				/// Each element reads its nickname with the wstring helper, then two longs, then
				/// runs its own overrun check.
				/// </summary>
				public override bool ReadContent( byte[] buf_ , ref int idx_ )
				{
					if( false == hs_network.pk_encoder.read_wstring			( ref	this.nickname		, buf_ , ref idx_						) ) { return false; }
					if( false == hs_network.pk_encoder.read_long		( ref	this.buyinTotal		, buf_ , ref idx_							) ) { return false; }
					if( false == hs_network.pk_encoder.read_long		( ref	this.winLossTotal	, buf_ , ref idx_							) ) { return false; }
					if( buf_.Length < idx_ ) { return false; }
					return true;
				}
				
				/// <summary>
				/// Writes the nickname with write_wstring, which matches the element reader,
				/// followed by the two longs.
				/// </summary>
				public override bool WriteContent( System.Collections.ArrayList buffer )
				{
					if( false == hs_network.pk_encoder.write_wstring	( buffer,	this.nickname							) ) { return false; }
					if( false == hs_network.pk_encoder.write_long	( buffer,	this.buyinTotal										) ) { return false; }
					if( false == hs_network.pk_encoder.write_long	( buffer,	this.winLossTotal									) ) { return false; }
					return true;
				}
				
				/// <summary>
				/// Element comparison: the nickname by content, then both totals.
				/// </summary>
				public bool is_same( ref PlayerResult rh_, bool eable_list_ = false )
				{
					if( null == rh_													) { return false; }
					if( this.nickname				!= rh_.nickname		) { return false; }
					if( this.buyinTotal							!= rh_.buyinTotal	) { return false; }
					if( this.winLossTotal						!= rh_.winLossTotal	) { return false; }
					return true;
				}
			}
			#endregion
			
			public		long																aii_profit; 
			public		System.Collections.Generic.List<PlayerResult>						resultList;
			
			public		P_Club_Game_Result_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Club_Game_Result_INFO);
				// The result list starts empty and is filled by read_list.
				this.resultList	= new System.Collections.Generic.List<PlayerResult>( );
			}
			
			
			/// <summary>
			/// Reads the long total first and then the result list.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.aii_profit		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_list<PlayerResult> ( ref	this.resultList	, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the long and then the list, matching the read order.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.aii_profit												) ) { return false; }
				if( false == hs_network.pk_encoder.write_list<PlayerResult> ( buffer, this.resultList ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares aii_profit.
			/// </summary>
			public bool is_same( ref P_Club_Game_Result_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.aii_profit								!= rh_.aii_profit		) { return false; }
				return true;
			}
		}
		#endregion
		#region class P_Club_Data_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command with a club table's settings: identifiers, an expiry time, buy-in flags,
		/// restriction flags and vpip limits, game length, and bomb pot settings. It has
		/// twenty-five scalar fields and no nested objects.
		/// </summary>
		public class P_Club_Data_INFO : hs_network.pk_encoder
		{
			public		int																	union_no; 
			public		bool																IsCanMakeUnionGame; 
			public		int																	clubNo; 
			public		int																	my_club_no; 
			public		int																	auto_start_player_cnt; 
			/// <summary>
			/// A long carried through the time helpers.
			/// </summary>
			public		long																expire_time; 
			public		bool																authorized_buyin_on; 
			public		bool																authorized_buyin_waiting_approve; 
			public		bool																restrict_gps; 
			public		bool																restrict_ip; 
			public		bool																restrict_device; 
			public		bool																restrict_chat; 
			/// <summary>
			/// An int here, while the cur_vpip_bps fields elsewhere in this file are ushort values.
			/// </summary>
			public		int																	restrict_vpip_bps; 
			public		int																	restrict_vpip_hand; 
			public		bool																not_sitdown_by_vpip; 
			public		bool																anonymouse; 
			public		bool																rit_yn; 
			public		bool																aii_yn;
			public		int																	game_length_minute;
			public		bool																straddle_yn;
			public		bool																double_board_yn;
			/// <summary>
			/// Stored as _e_bomb_pot but carried as one byte.
			/// </summary>
			public		_e_bomb_pot															bomb_pot_ty;
			/// <summary>
			/// A byte, so the multiple can range from 0 to 255.
			/// </summary>
			public		byte																bomb_pot_ante_multiple_of_bb;
			public		bool																bomb_pot_invoke_ty_hand;
			/// <summary>
			/// An unsigned 16-bit value, ranging from 0 to 65535.
			/// </summary>
			public		ushort																bomb_pot_invoke_value;
			/// <summary>
			/// Only the kind and id are set. There are no strings, lists or nested objects, so
			/// every field starts at its default value.
			/// </summary>
			public		P_Club_Data_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Club_Data_INFO);
			}
			
			
			/// <summary>
			/// Reads twenty-five fields in a fixed order, and many of the bools sit next to each
			/// other. If two adjacent bools were swapped on one side only, the read would still
			/// succeed but would load each value into the other field, so ReadContent and
			/// WriteContent must change together.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.union_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.IsCanMakeUnionGame, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.clubNo			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.my_club_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.auto_start_player_cnt, buf_ , ref idx_						) ) { return false; }
				// The expiry time sits between the int block and the run of buy-in and restriction
				// bools, and it is read with read_time.
				if( false == hs_network.pk_encoder.read_time			( ref	this.expire_time	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin_on, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin_waiting_approve, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.restrict_gps	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.restrict_ip	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.restrict_device, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.restrict_chat	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.restrict_vpip_bps, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.restrict_vpip_hand, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.not_sitdown_by_vpip, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.anonymouse		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.rit_yn			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.aii_yn			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_int				( ref	this.game_length_minute, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.straddle_yn	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.double_board_yn, buf_ , ref idx_						) ) { return false; }
				// The three bomb pot fields after the bools are read as a byte enum, a byte
				// multiple, and a bool, and the ushort value closes the body.
				if( false == hs_network.pk_encoder.read_byte			( ref	this.bomb_pot_ty	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.bomb_pot_ante_multiple_of_bb, buf_ , ref idx_				) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.bomb_pot_invoke_ty_hand, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_ushort			( ref	this.bomb_pot_invoke_value, buf_ , ref idx_					) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}

			/// <summary>
			/// Writes the same twenty-five fields in the same order, using write_time for
			/// expire_time and a (byte) cast for bomb_pot_ty.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.union_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.IsCanMakeUnionGame										) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.clubNo													) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.my_club_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.auto_start_player_cnt									) ) { return false; }
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.expire_time											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin_on									) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin_waiting_approve						) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.restrict_gps											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.restrict_ip											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.restrict_device										) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.restrict_chat											) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.restrict_vpip_bps										) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.restrict_vpip_hand										) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.not_sitdown_by_vpip									) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.anonymouse												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.rit_yn													) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.aii_yn													) ) { return false; }
				if( false == hs_network.pk_encoder.write_int	( buffer,	this.game_length_minute										) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.straddle_yn											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.double_board_yn										) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	(byte)this.bomb_pot_ty										) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.bomb_pot_ante_multiple_of_bb							) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.bomb_pot_invoke_ty_hand									) ) { return false; }
				if( false == hs_network.pk_encoder.write_ushort	( buffer,	this.bomb_pot_invoke_value									) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Returns false at the first of the twenty-five fields that differs, and true only
			/// when all of them match.
			/// </summary>
			public bool is_same( ref P_Club_Data_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.union_no								!= rh_.union_no	) { return false; }
				if( this.IsCanMakeUnionGame						!= rh_.IsCanMakeUnionGame	) { return false; }
				if( this.clubNo									!= rh_.clubNo	) { return false; }
				if( this.my_club_no								!= rh_.my_club_no	) { return false; }
				if( this.auto_start_player_cnt					!= rh_.auto_start_player_cnt	) { return false; }
				if( this.expire_time							!= rh_.expire_time	) { return false; }
				if( this.authorized_buyin_on					!= rh_.authorized_buyin_on	) { return false; }
				if( this.authorized_buyin_waiting_approve		!= rh_.authorized_buyin_waiting_approve	) { return false; }
				if( this.restrict_gps							!= rh_.restrict_gps	) { return false; }
				if( this.restrict_ip							!= rh_.restrict_ip	) { return false; }
				if( this.restrict_device						!= rh_.restrict_device	) { return false; }
				if( this.restrict_chat							!= rh_.restrict_chat	) { return false; }
				if( this.restrict_vpip_bps						!= rh_.restrict_vpip_bps	) { return false; }
				if( this.restrict_vpip_hand						!= rh_.restrict_vpip_hand	) { return false; }
				if( this.not_sitdown_by_vpip					!= rh_.not_sitdown_by_vpip	) { return false; }
				if( this.anonymouse								!= rh_.anonymouse	) { return false; }
				if( this.rit_yn									!= rh_.rit_yn	) { return false; }
				if( this.aii_yn									!= rh_.aii_yn	) { return false; }
				if( this.game_length_minute						!= rh_.game_length_minute	) { return false; }
				if( this.straddle_yn							!= rh_.straddle_yn			) { return false; }
				if( this.double_board_yn						!= rh_.double_board_yn		) { return false; }
				if( this.bomb_pot_ty							!= rh_.bomb_pot_ty			) { return false; }
				if( this.bomb_pot_ante_multiple_of_bb			!= rh_.bomb_pot_ante_multiple_of_bb		) { return false; }
				if( this.bomb_pot_invoke_ty_hand				!= rh_.bomb_pot_invoke_ty_hand		) { return false; }
				if( this.bomb_pot_invoke_value					!= rh_.bomb_pot_invoke_value		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Option_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet with no payload fields.
		/// </summary>
		public class P_Club_Option_REQ : hs_network.pk_encoder
		{
			public		P_Club_Option_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Club_Option_REQ);
			}
			
			
			/// <summary>
			/// Nothing is read, so the method returns true and idx_ is unchanged.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				return true;
			}
			
			/// <summary>
			/// Returns true for any argument, null included.
			/// </summary>
			public bool is_same( ref P_Club_Option_REQ rh_, bool eable_list_ = false )
			{
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Option_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code, a buy-in flag, and two byte-sized counts.
		/// </summary>
		public class P_Club_Option_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		bool																authorized_buyin; 
			public		byte																auto_extension_remain_cnt; 
			public		byte																auto_extension_max_cnt;
			
			public		P_Club_Option_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Club_Option_RES);
			}
			
			
			/// <summary>
			/// Reads the int code, the bool, and then the two bytes.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.auto_extension_remain_cnt, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.auto_extension_max_cnt, buf_ , ref idx_					) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin										) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.auto_extension_remain_cnt								) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.auto_extension_max_cnt									) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All four fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Club_Option_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.authorized_buyin						!= rh_.authorized_buyin	) { return false; }
				if( this.auto_extension_remain_cnt				!= rh_.auto_extension_remain_cnt	) { return false; }
				if( this.auto_extension_max_cnt					!= rh_.auto_extension_max_cnt	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Option_Change_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet to change club options. Each *_update flag travels right before the value
		/// it accompanies: authorized_buyin_update before authorized_buyin, and
		/// auto_extension_update before auto_extension_cnt.
		/// </summary>
		public class P_Club_Option_Change_REQ : hs_network.pk_encoder
		{
			public		bool																table_disband; 
			public		bool																authorized_buyin_update; 
			public		bool																authorized_buyin; 
			public		bool																auto_extension_update; 
			public		byte																auto_extension_cnt; 
			/// <summary>
			/// An unsigned 16-bit value, so the number of minutes can range from 0 to 65535.
			/// </summary>
			public		ushort																extend_duration_add_minute;
			
			public		P_Club_Option_Change_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Club_Option_Change_REQ);
			}
			
			
			/// <summary>
			/// Reads four bools, a byte, and a ushort, in declaration order.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.table_disband	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin_update, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.auto_extension_update, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.auto_extension_cnt, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_ushort			( ref	this.extend_duration_add_minute, buf_ , ref idx_			) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the six fields in the same order.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.table_disband											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin_update									) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin										) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.auto_extension_update									) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.auto_extension_cnt										) ) { return false; }
				if( false == hs_network.pk_encoder.write_ushort	( buffer,	this.extend_duration_add_minute								) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All six fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Club_Option_Change_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.table_disband							!= rh_.table_disband	) { return false; }
				if( this.authorized_buyin_update				!= rh_.authorized_buyin_update	) { return false; }
				if( this.authorized_buyin						!= rh_.authorized_buyin	) { return false; }
				if( this.auto_extension_update					!= rh_.auto_extension_update	) { return false; }
				if( this.auto_extension_cnt						!= rh_.auto_extension_cnt	) { return false; }
				if( this.extend_duration_add_minute				!= rh_.extend_duration_add_minute	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Option_Change_RES : hs_network.pk_encoder
		/// <summary>
		/// Response to the option change. The same six fields as the request follow the int result
		/// code, in the same order.
		/// </summary>
		public class P_Club_Option_Change_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		bool																table_disband; 
			public		bool																authorized_buyin_update; 
			public		bool																authorized_buyin; 
			public		bool																auto_extension_update; 
			public		byte																auto_extension_cnt; 
			public		ushort																extend_duration_add_minute;
			
			public		P_Club_Option_Change_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Club_Option_Change_RES);
			}
			
			
			/// <summary>
			/// Reads the result code first and then the six fields, in the request's layout.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.table_disband	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin_update, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.auto_extension_update, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_byte			( ref	this.auto_extension_cnt, buf_ , ref idx_					) ) { return false; }
				if( false == hs_network.pk_encoder.read_ushort			( ref	this.extend_duration_add_minute, buf_ , ref idx_			) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes the code and then the six fields, matching ReadContent.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.table_disband											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin_update									) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin										) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.auto_extension_update									) ) { return false; }
				if( false == hs_network.pk_encoder.write_byte	( buffer,	this.auto_extension_cnt										) ) { return false; }
				if( false == hs_network.pk_encoder.write_ushort	( buffer,	this.extend_duration_add_minute								) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the code and all six fields.
			/// </summary>
			public bool is_same( ref P_Club_Option_Change_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.table_disband							!= rh_.table_disband	) { return false; }
				if( this.authorized_buyin_update				!= rh_.authorized_buyin_update	) { return false; }
				if( this.authorized_buyin						!= rh_.authorized_buyin	) { return false; }
				if( this.auto_extension_update					!= rh_.auto_extension_update	) { return false; }
				if( this.auto_extension_cnt						!= rh_.auto_extension_cnt	) { return false; }
				if( this.extend_duration_add_minute				!= rh_.extend_duration_add_minute	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Option_Change_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying two bools, an expiry timestamp, and two more bools.
		/// </summary>
		public class P_Club_Option_Change_INFO : hs_network.pk_encoder
		{
			public		bool																table_disband; 
			public		bool																authorized_buyin; 
			public		long																expire_time;
			public		bool																sng_auto_create_yn;
			public		bool																pin_of_top;
			public		P_Club_Option_Change_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Club_Option_Change_INFO);
			}
			
			
			/// <summary>
			/// The timestamp sits between the two pairs of bools and is read with read_time.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.table_disband	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.authorized_buyin, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_time			( ref	this.expire_time	, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.sng_auto_create_yn, buf_ , ref idx_						) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.pin_of_top	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Writes with write_time in the same position.
			/// </summary>
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.table_disband											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.authorized_buyin										) ) { return false; }
				if( false == hs_network.pk_encoder.write_time	( buffer,	this.expire_time											) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.sng_auto_create_yn										) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.pin_of_top												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All five fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Club_Option_Change_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.table_disband							!= rh_.table_disband	) { return false; }
				if( this.authorized_buyin						!= rh_.authorized_buyin	) { return false; }
				if( this.expire_time							!= rh_.expire_time		) { return false; }
				if( this.sng_auto_create_yn						!= rh_.sng_auto_create_yn	) { return false; }
				if( this.pin_of_top								!= rh_.pin_of_top		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Auth_Buyin_Register_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one bool.
		/// </summary>
		public class P_Club_Auth_Buyin_Register_INFO : hs_network.pk_encoder
		{
			public		bool																is_exist;
			
			public		P_Club_Auth_Buyin_Register_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Club_Auth_Buyin_Register_INFO);
			}
			
			
			/// <summary>
			/// Reads the single bool and applies the bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_exist		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_exist												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Club_Auth_Buyin_Register_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.is_exist								!= rh_.is_exist			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Auth_Buyin_List_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet with no payload fields.
		/// </summary>
		public class P_Club_Auth_Buyin_List_REQ : hs_network.pk_encoder
		{
			public		P_Club_Auth_Buyin_List_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Club_Auth_Buyin_List_REQ);
			}
			
			
			/// <summary>
			/// Nothing is read, so idx_ is unchanged.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				return true;
			}
			
			/// <summary>
			/// Returns true for any argument, null included.
			/// </summary>
			public bool is_same( ref P_Club_Auth_Buyin_List_REQ rh_, bool eable_list_ = false )
			{
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Auth_Buyin_List_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code and a list of user entries.
		/// </summary>
		public class P_Club_Auth_Buyin_List_RES : hs_network.pk_encoder
		{
			#region class UserData : hs_network.pk_encoder
			/// <summary>
			/// List element that wraps one gcs.P_User_Base. Its constructor allocates that object
			/// and does not call set.
			/// </summary>
			public class UserData : hs_network.pk_encoder
			{
				public		gcs.P_User_Base													user; 
				
				public		UserData( ) 
				{
					_pk_type = hs_network._e_packet_type.cmd;
					// The wrapped user object has to exist before the element's ReadContent or
					// WriteContent calls into it.
					this.user	= new gcs.P_User_Base( );
				}
				
				/// <summary>
				/// The element's body is exactly the wrapped user's layout, followed by the
				/// element's own overrun check.
				/// </summary>
				public override bool ReadContent( byte[] buf_ , ref int idx_ )
				{
					if( false == this.user.ReadContent( buf_ , ref idx_ ) ) { return false; }
					if( buf_.Length < idx_ ) { return false; }
					return true;
				}
				
				public override bool WriteContent( System.Collections.ArrayList buffer )
				{
					if( false == this.user.WriteContent( buffer ) ) { return false; }
					return true;
				}
				
				/// <summary>
				/// Delegates to gcs.P_User_Base.is_same with eable_list_.
				/// </summary>
				public bool is_same( ref UserData rh_, bool eable_list_ = false )
				{
					if( null == rh_													) { return false; }
					if( false == this.user.is_same( ref rh_.user, eable_list_ ) ) { return false; }
					return true;
				}
			}
			#endregion
			
			public		gs._e_err_t															err_cd; 
			public		System.Collections.Generic.List<UserData>							user_list;
			
			public		P_Club_Auth_Buyin_List_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Club_Auth_Buyin_List_RES);
				// The user list starts empty and read_list fills it.
				this.user_list	= new System.Collections.Generic.List<UserData>( );
			}
			
			
			/// <summary>
			/// Reads the int code and then the user list.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_list<UserData>	( ref	this.user_list	, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_list<UserData> ( buffer, this.user_list ) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Checks rh_ for null and compares err_cd.
			/// </summary>
			public bool is_same( ref P_Club_Auth_Buyin_List_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Auth_Buyin_Process_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying a user number and an approve flag.
		/// </summary>
		public class P_Club_Auth_Buyin_Process_REQ : hs_network.pk_encoder
		{
			public		long																user_no; 
			public		bool																is_approve;
			
			public		P_Club_Auth_Buyin_Process_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Club_Auth_Buyin_Process_REQ);
			}
			
			
			/// <summary>
			/// Reads the long user number and then the bool.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_approve		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_approve												) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_Club_Auth_Buyin_Process_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				if( this.is_approve								!= rh_.is_approve		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Auth_Buyin_Process_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code, the user number, the approve flag, and a bool for
		/// remaining applicants.
		/// </summary>
		public class P_Club_Auth_Buyin_Process_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		long																user_no; 
			public		bool																is_approve; 
			public		bool																is_remain_applicant;
			
			public		P_Club_Auth_Buyin_Process_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Club_Auth_Buyin_Process_RES);
			}
			
			
			/// <summary>
			/// Reads the int code, the long, and then the two bools.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_approve		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_remain_applicant, buf_ , ref idx_						) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_approve												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_remain_applicant									) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All four fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Club_Auth_Buyin_Process_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				if( this.is_approve								!= rh_.is_approve		) { return false; }
				if( this.is_remain_applicant					!= rh_.is_remain_applicant	) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_Auth_Buyin_Process_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying a user number, an approve flag, and a signed seat index.
		/// </summary>
		public class P_Club_Auth_Buyin_Process_INFO : hs_network.pk_encoder
		{
			public		long																user_no; 
			public		bool																is_approve;
			public		sbyte																reserve_seat;
			public		P_Club_Auth_Buyin_Process_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.Club_Auth_Buyin_Process_INFO);
			}
			
			
			/// <summary>
			/// Reads the long user number, the bool, and then the signed seat byte.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_long			( ref	this.user_no		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_approve		, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_sbyte			( ref	this.reserve_seat	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_long	( buffer,	this.user_no												) ) { return false; }
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_approve												) ) { return false; }
				if( false == hs_network.pk_encoder.write_sbyte	( buffer,	this.reserve_seat											) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// All three fields must match for the result to be true.
			/// </summary>
			public bool is_same( ref P_Club_Auth_Buyin_Process_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.user_no								!= rh_.user_no			) { return false; }
				if( this.is_approve								!= rh_.is_approve		) { return false; }
				if( this.reserve_seat							!= rh_.reserve_seat		) { return false; }
				return true;
			}
		}
		#endregion
		#region class P_Club_MenuPermission_Check_REQ : hs_network.pk_encoder
		/// <summary>
		/// Request packet carrying one menu name, sent through the plain string helpers.
		/// </summary>
		public class P_Club_MenuPermission_Check_REQ : hs_network.pk_encoder
		{
			public		string																menu_name;
			
			public		P_Club_MenuPermission_Check_REQ( ) 
			{
				_pk_type = hs_network._e_packet_type.req;
				this.set( gcs_play.Club_MenuPermission_Check_REQ);
				// Starts as an empty string, so a request written before the name is set still
				// sends a string.
				this.menu_name	= "";
			}
			
			
			/// <summary>
			/// Reads the menu name with read_string and applies the bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_string			( ref	this.menu_name		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_string	( buffer,	this.menu_name												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the menu name by content after the null check.
			/// </summary>
			public bool is_same( ref P_Club_MenuPermission_Check_REQ rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.menu_name				!= rh_.menu_name		) { return false; }
				return true;
			}
		}
		#endregion
		
		#region class P_Club_MenuPermission_Check_RES : hs_network.pk_encoder
		/// <summary>
		/// Response carrying a result code and the menu name.
		/// </summary>
		public class P_Club_MenuPermission_Check_RES : hs_network.pk_encoder
		{
			public		gs._e_err_t															err_cd; 
			public		string																menu_name;
			
			public		P_Club_MenuPermission_Check_RES( ) 
			{
				_pk_type = hs_network._e_packet_type.res;
				this.set( gcs_play.Club_MenuPermission_Check_RES);
				// The menu name starts as an empty string rather than null.
				this.menu_name	= "";
			}
			
			
			/// <summary>
			/// Reads the int code first and then the name with read_string.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_int				( ref	this.err_cd			, buf_ , ref idx_							) ) { return false; }
				if( false == hs_network.pk_encoder.read_string			( ref	this.menu_name		, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_int	( buffer,	(int)this.err_cd											) ) { return false; }
				if( false == hs_network.pk_encoder.write_string	( buffer,	this.menu_name												) ) { return false; }
				return true;
			}
			
			/// <summary>
			/// Compares the code and the name.
			/// </summary>
			public bool is_same( ref P_Club_MenuPermission_Check_RES rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.err_cd									!= rh_.err_cd			) { return false; }
				if( this.menu_name				!= rh_.menu_name		) { return false; }
				return true;
			}
		}
		#endregion
		#region class P_App_Background_INFO : hs_network.pk_encoder
		/// <summary>
		/// Command carrying one bool.
		/// </summary>
		public class P_App_Background_INFO : hs_network.pk_encoder
		{
			public		bool																is_background;
			
			public		P_App_Background_INFO( ) 
			{
				_pk_type = hs_network._e_packet_type.cmd;
				this.set( gcs_play.App_Background_INFO);
			}
			
			
			/// <summary>
			/// Reads the single bool and applies the bounds check.
			/// </summary>
			public override bool ReadContent( byte[] buf_ , ref int idx_ )
			{
				if( false == hs_network.pk_encoder.read_bool			( ref	this.is_background	, buf_ , ref idx_							) ) { return false; }
				if( buf_.Length < idx_ ) { return false; }
				return true;
			}
			
			public override bool WriteContent( System.Collections.ArrayList buffer )
			{
				if( false == hs_network.pk_encoder.write_bool	( buffer,	this.is_background											) ) { return false; }
				return true;
			}
			
			public bool is_same( ref P_App_Background_INFO rh_, bool eable_list_ = false )
			{
				if( null == rh_														) { return false; }
				if( this.is_background							!= rh_.is_background	) { return false; }
				return true;
			}
		}
		#endregion
	}
	#endregion
}
