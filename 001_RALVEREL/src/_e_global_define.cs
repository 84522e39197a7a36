using UnityEngine;

namespace RALVEREL
{
    /// <summary>
    /// Size limits and counts shared with the server. String limits appear to include one slot for
    /// a terminator, so usable length is one less.
    /// </summary>
    public enum _e_global_define
    {
        MAX_LOGIN_ID			= 16,			// c#\network_ralverel\_define.h \ define.h
        MAX_USER_ID				= 51,			// c#\network_ralverel\_define.h \ define.h
        MAX_USER_PW				= 33,			// c#\network_ralverel\_define.h \ define.h
        MAX_NICKNAME			= 31,			// c#\network_ralverel\_define.h \ define.h
	    MAX_EMAIL				= 51,			// c#\network_ralverel\_define.h \ define.h
        MAX_USER_IMAGE_NAME		= 31,			// c#\network_ralverel\_define.h \ define.h

		PLAYFAB_TOKEN_SIZE		= 512,			// c#\network_ralverel\_define.h \ define.h.

		MD5_BINARY_SIZE			= 16,			// c#\network_ralverel\_define.h \ define.h...
		/// <summary>
		/// 16 bytes give 32 hex characters plus a terminator, so 16 * 2 + 1 = 33.
		/// </summary>
		MD5_HEX_TXT_SIZE		= MD5_BINARY_SIZE * 2 + 1,

		/// <summary>
		/// MAX_SEAT and CO_MAX_SEAT are both 9 but are separate members, so one can change without
		/// the other.
		/// </summary>
		MAX_SEAT				= 9,			// c#\network_ralverel\_define.h \ define.h...
		MAX_IP					= 21,			// c#\network_ralverel\_define.h \ define.h.
		MAX_REGION				= 11,			// c#\network_ralverel\_define.h \ define.h
		MAX_COUNTRY_CODE		= 3,			// c#\network_ralverel\_define.h \ define.h

		MAX_DB_DATE_TIME		= 21,			// c#\network_ralverel\_define.h \ define.h
		MAX_ROLE				= 2,			// c#\network_ralverel\_define.h \ define.h

		MAX_Game_Name			= 101,			// c#\network_ralverel\_define.h \ define.h

		MAX_Inbox_Title			= 51,			// c#\network_ralverel\_define.h \ define.h
		MAX_Inbox_Sys_Body		= 2001,			// c#\network_ralverel\_define.h \ define.h
		MAX_Inbox_Club_Body		= 301,			// c#\network_ralverel\_define.h \ define.h
		MAX_iOS_Receipt_Size	= 5000,			// c#\network_ralverel\_define.h \ define.h

		MAX_Page_Size			= 1000,			// c#\network_ralverel\_define.h \ define.h
		/// <summary>
		/// 255 is the largest value a byte can hold, and it stands for unlimited rather than for a
		/// real count.
		/// </summary>
		MTT_Unlimit_Re_Entry_Count	= 255,		// c#\network_ralverel\_define.h \ define.h
		MAX_Re_Entry_Count		= 5,			// c#\network_ralverel\_define.h \ define.h
		MULTIDAY_Day1_Max_Cnt	= 10,			// c#\network_ralverel\_define.h \ define.h
		MULTIDAY_Max_Step_Cnt	= 5,			// c#\network_ralverel\_define.h \ define.h

		/// <summary>
		/// The CO_ limits cover cards, pots and bet chips on a single table.
		/// </summary>
		CO_MAX_SEAT				= 9,			// c#\network_ralverel\_LobbyDefine.h \ define.h
		CO_MAX_PCARD			= 7,			// c#\network_ralverel\_LobbyDefine.h \ define.h
		CO_MAX_BCARD			= 5,			// c#\network_ralverel\_LobbyDefine.h \ define.h
		CO_MAX_POT				= 9,			// c#\network_ralverel\_LobbyDefine.h \ define.h
		CO_Table_Bet_Chip_Cnt	= 4,			// c#\network_ralverel\_LobbyDefine.h \ define.h

		MIN_HAND_CARD_CNT		= 5,			// c#\network_ralverel\_LobbyDefine.h \ define.h
    }
}
