/*
 * Assigns int codes to the table-play messages in blocks by hundreds, from 11xx up to 30xx, and
 * each name ending in _RES is its matching _REQ value plus one (Seat 1201/1202, Buyin 1302/1303).
 * Some values repeat in other offset enums; 1101 is also TGM_Enter_Final_Table_INFO in
 * _e_gcs_tco_offset. A raw number alone therefore does not show which enum it belongs to.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_gcs_play_offset
    {
        Table_Enter_Start_INFO = 1101,
        Table_Enter_Complete_INFO = 1102,
		Table_Leave_Complete_INFO = 1112,

		Play_Option_INFO = 1121,

        /// <summary>
        /// Seat codes run 1201 to 1204, then Sitout_Time_INFO jumps to 1211; casting an undeclared
        /// value such as 1205 to this enum gives an unnamed value, not an error.
        /// </summary>
        Seat_REQ = 1201,
        Seat_RES = 1202,
        Seat_INFO = 1203,
        Seat_CMD = 1204,
		Sitout_Time_INFO = 1211,

        /// <summary>
        /// The _CMD entry takes the lowest code here, so the request lands on the even 1302 and its
        /// response on 1303; the plus-one pairing still holds.
        /// </summary>
        Buyin_CMD = 1301,
        Buyin_REQ = 1302,
        Buyin_RES = 1303,
        Buyin_INFO = 1304,

        Time_INFO = 1401,
        Time_List_INFO = 1402,
        Timeout_REQ = 1411,
        Timeout_RES = 1412,

        Stage_No_INFO = 1511,
        Sit_Play_INFO = 1601,
        Stage_End_Complete_REQ = 1611,
        Stage_End_Complete_RES = 1612,
		Enter_Player_INFO = 1621,

        Change_User_Option_REQ = 1701,
        Change_User_Option_RES = 1702,
        Change_User_Option_Data_INFO = 1711,

        App_Background_INFO = 1801,

        User_Currency_INFO = 2001,

        Profile_Self_Get_REQ = 2011,
        Profile_Self_Get_RES = 2012,
        Profile_Player_Get_REQ = 2013,
        Profile_Player_Get_RES = 2014,
        Profile_Kick_Out_REQ = 2021,
        Profile_Kick_Out_RES = 2022,

        Chat_REQ = 2101,
        Chat_RES = 2102,
        Chat_INFO = 2103,
		Chat_Enter_INFO = 2104,
		Chat_Before_REQ = 2105,
		Chat_Before_RES = 2106,
		Chat_Reco_Emoji_INFO = 2111,

		Win_Loss_Update_INFO = 2131,

        VPIP_Update_INFO = 2141,

        Straddle_Bubble_INFO = 2151,

        NOTICE_INFO  = 2201,
        LEVEL_UP_INFO = 2211,

        Hnd_Hst_Info_V2_REQ  = 2301,
        Hnd_Hst_Info_V2_RES  = 2302,
        Hnd_Hst_Stage_End_INFO  = 2305,
        Hnd_Hst_Enter_INFO  = 2306,

        Realtime_Result_REQ = 2411,
        Realtime_Result_RES = 2412,
        Realtime_Result_Player_INFO = 2413,
        Realtime_Result_Hnd_INFO = 2414,
        Realtime_Result_Spc_INFO = 2415,
        Realtime_Result_Final_CMD = 2417,

        Wait_List_Add_Wait_REQ = 2421,
        Wait_List_Add_Wait_RES = 2422,
        Wait_List_Cancel_Wait_REQ = 2425,
        Wait_List_Cancel_Wait_RES = 2426,
        Wait_List_Update_Wait_INFO = 2429,

		Splash_Ticket_Update_INFO = 2441,
		Splash_Item_Prepare_REQ = 2443,
		Splash_Item_Prepare_RES = 2444,
		Splash_Item_Use_REQ = 2445,
		Splash_Item_Use_RES = 2446,
		Splash_Item_Use_INFO = 2447,

		Club_Game_Start_REQ = 3001,
		Club_Game_Start_RES = 3002,
		Club_Game_Start_INFO = 3003,
		Club_Game_Update_INFO = 3004,
		/// <summary>
		/// Declared before Club_Data_INFO but numerically above it (3021 against 3011);
		/// Enum.GetValues returns members sorted by value, not in source order.
		/// </summary>
		Club_Game_Result_INFO = 3021,

        Club_Data_INFO = 3011,

		Club_Option_REQ = 3013,
		Club_Option_RES = 3014,

		Club_Option_Change_REQ = 3031,
		Club_Option_Change_RES = 3032,
		Club_Option_Change_INFO = 3033,

		Club_Auth_Buyin_Register_INFO = 3041,
		Club_Auth_Buyin_List_REQ = 3043,
		Club_Auth_Buyin_List_RES = 3044,
		Club_Auth_Buyin_Process_REQ = 3045,
		Club_Auth_Buyin_Process_RES = 3046,
		Club_Auth_Buyin_Process_INFO = 3047,

		Club_MenuPermission_Check_REQ = 3051,
		Club_MenuPermission_Check_RES = 3052,
	}
}
