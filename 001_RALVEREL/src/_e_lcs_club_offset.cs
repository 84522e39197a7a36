/*
 * Assigns int codes to club-lobby messages in one block of values per feature: 10xx–19xx for club,
 * lobby, game-creation, member and agent work, 30xx–31xx for send-out, claim-back and chip
 * requests, 40xx data archive, 50xx admin, 60xx union, 70xx TLB, then 80xx and 90xx. Each _RES is
 * its _REQ value plus one. Start/Update/End groups use a run of consecutive codes: Start REQ,
 * Start RES, Update INFO, then either an End REQ/RES pair or a single End INFO. Numbers repeat
 * across the offset enums; 3001 is also Club_Game_Start_REQ in _e_gcs_play_offset.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_lcs_club_offset
    {
        // CO  일반// COBM.CO로 시작하는 모든 것
        Club_Main_Lobby_InGame_REQ      = 1011,
        /// <summary>
        /// After the InGame pair, the Start pair, Update INFO and End pair fill 1013 to 1017, which
        /// puts End_REQ on the even 1016; the plus-one rule for _RES still holds.
        /// </summary>
        Club_Main_Lobby_InGame_RES      = 1012,
        Club_Main_Lobby_Start_REQ       = 1013,
        Club_Main_Lobby_Start_RES       = 1014,
        Club_Main_Lobby_Update_INFO     = 1015,
        Club_Main_Lobby_End_REQ         = 1016,
        Club_Main_Lobby_End_RES         = 1017,

        Club_Create_REQ                 = 1021,
        Club_Create_RES                 = 1022,
		/// <summary>
		/// The Before pair (1023/1024) is declared after Club_Create but holds higher values; Step2
		/// jumps to 1031, leaving 1025 to 1030 undeclared.
		/// </summary>
		Club_Create_Before_REQ			= 1023,
		Club_Create_Before_RES			= 1024,
		Club_Create_Step2_REQ			= 1031,
		Club_Create_Step2_RES			= 1032,
	
		/// <summary>
		/// Join codes skip to 1041 and 1051; the INFO codes 1053 and 1054 follow the join pair
		/// directly and have no request partner.
		/// </summary>
		Club_Join_Search_REQ			= 1041,
		Club_Join_Search_RES			= 1042,
		Club_Join_REQ					= 1051,
		Club_Join_RES					= 1052,
		Club_Join_Approve_INFO			= 1053,
		Club_Join_INFO					= 1054,

		/// <summary>
		/// Edit pairs for notice, name and logo sit at 1101, 1111 and 1121, one per ten-value step.
		/// </summary>
		Club_Notice_Edit_REQ            = 1101,
		Club_Notice_Edit_RES            = 1102,

		Club_Name_Edit_REQ              = 1111,
		Club_Name_Edit_RES              = 1112,

		Club_Logo_Edit_REQ              = 1121,
		Club_Logo_Edit_RES              = 1122,

		// 로비 정보
		Club_Lobby_View_Start_REQ		= 1303,
		/// <summary>
		/// Five consecutive codes, 1303 to 1307, form the Start/Update/End set; 1301 and 1302 are
		/// undeclared.
		/// </summary>
		Club_Lobby_View_Start_RES		= 1304,
		Club_Lobby_View_Update_INFO		= 1305,
		Club_Lobby_View_End_REQ			= 1306,
		Club_Lobby_View_End_RES			= 1307,

		// 게임 리스트
		Club_Game_List_Start_REQ		= 1311,
		/// <summary>
		/// Same five-code layout as the lobby view, shifted to 1311 to 1315; the RG detail set
		/// below repeats it at 1321 to 1325.
		/// </summary>
		Club_Game_List_Start_RES		= 1312,
		Club_Game_List_Update_INFO		= 1313,
		Club_Game_List_End_REQ			= 1314,
		Club_Game_List_End_RES			= 1315,

		// 상세 RG
		Club_RG_Detail_Start_REQ		= 1321,
		Club_RG_Detail_Start_RES		= 1322,
		Club_RG_Detail_Update_INFO		= 1323,
		Club_RG_Detail_End_REQ			= 1324,
		Club_RG_Detail_End_RES			= 1325,

		/// <summary>
		/// Add and cancel pairs sit at 1331 and 1335, with 1333 and 1334 undeclared between them.
		/// </summary>
		Club_RG_Detail_Wait_List_Add_REQ	= 1331,
		Club_RG_Detail_Wait_List_Add_RES	= 1332,
		Club_RG_Detail_Wait_List_Cancel_REQ	= 1335,
		Club_RG_Detail_Wait_List_Cancel_RES	= 1336,

		Club_Check_Password_REQ			= 1371,
		Club_Check_Password_RES			= 1372,

		Club_Create_Game_Before_REQ		= 1381,
		Club_Create_Game_Before_RES		= 1382,

		// 템플릿
		Club_Templ_List_REQ				= 1391,
		/// <summary>
		/// Template list and delete occupy 1391 to 1394, just below the 14xx game-creation blocks.
		/// </summary>
		Club_Templ_List_RES				= 1392,

		Club_Templ_Delete_REQ			= 1393,
		Club_Templ_Delete_RES			= 1394,


		// RG
		Club_Ring_Create_Game_REQ		= 1401,
		/// <summary>
		/// The Ring, Sng and Mtt blocks share one layout offset by 20: the create and
		/// template-create pairs are at xx01–xx04, and the template detail and save pairs at
		/// xx11–xx14.
		/// </summary>
		Club_Ring_Create_Game_RES		= 1402,
		Club_Ring_Templ_Create_Game_REQ	= 1403,
		Club_Ring_Templ_Create_Game_RES	= 1404,
		Club_Ring_Templ_Detail_REQ		= 1411,
		Club_Ring_Templ_Detail_RES		= 1412,
		Club_Ring_Templ_Save_REQ		= 1413,
		Club_Ring_Templ_Save_RES		= 1414,

		// SNG
		Club_Sng_Create_Game_REQ		= 1421,
		Club_Sng_Create_Game_RES		= 1422,
		Club_Sng_Templ_Create_Game_REQ	= 1423,
		Club_Sng_Templ_Create_Game_RES	= 1424,
		Club_Sng_Templ_Detail_REQ		= 1431,
		Club_Sng_Templ_Detail_RES		= 1432,
		Club_Sng_Templ_Save_REQ			= 1433,
		Club_Sng_Templ_Save_RES			= 1434,

		// MTT
		Club_Mtt_Create_Game_REQ		= 1441,
		Club_Mtt_Create_Game_RES		= 1442,
		Club_Mtt_Templ_Create_Game_REQ	= 1443,
		Club_Mtt_Templ_Create_Game_RES	= 1444,
		Club_Mtt_Templ_Detail_REQ		= 1451,
		Club_Mtt_Templ_Detail_RES		= 1452,
		Club_Mtt_Templ_Save_REQ			= 1453,
		Club_Mtt_Templ_Save_RES			= 1454,

		// 예약
		Club_Satellite_Candidate_Start_REQ	= 1601,
		/// <summary>
		/// Each of these three groups uses four codes (Start REQ, Start RES, Update INFO, End INFO)
		/// with no End request; they start at 1601, 1611 and 1621.
		/// </summary>
		Club_Satellite_Candidate_Start_RES	= 1602,
		Club_Satellite_Candidate_Update_INFO= 1603,
		Club_Satellite_Candidate_End_INFO	= 1604,
		Club_Satellite_Upcoming_Start_REQ	= 1611,
		Club_Satellite_Upcoming_Start_RES	= 1612,
		Club_Satellite_Upcoming_Update_INFO	= 1613,
		Club_Satellite_Upcoming_End_INFO	= 1614,
		Club_Multiday_Day1_Start_REQ		= 1621,
		Club_Multiday_Day1_Start_RES		= 1622,
		Club_Multiday_Day1_Update_INFO		= 1623,
		Club_Multiday_Day1_End_INFO			= 1624,

		/// <summary>
		/// Declared after the 16xx groups but valued 1471 to 1482, so source order is not numeric
		/// order here.
		/// </summary>
		Club_Set_StartTime_REQ			= 1471,
		Club_Set_StartTime_RES			= 1472,

		Club_PinOfTop_Edit_REQ          = 1473,
		Club_PinOfTop_Edit_RES          = 1474,

		Club_Stop_MTT_REQ				= 1481,
		Club_Stop_MTT_RES				= 1482,

		// 정보
		Club_Blind_Struct_REQ			= 1491,
		/// <summary>
		/// Info pairs sit at 1491 and 1501; the next block opens at 1510 with an INFO that has no
		/// request.
		/// </summary>
		Club_Blind_Struct_RES			= 1492,

		Club_Prize_Pool_REQ				= 1501,
		Club_Prize_Pool_RES				= 1502,

		// Buyin Approve
		Club_Autho_Buyin_Register_INFO	= 1510,

		/// <summary>
		/// Approve and edit each take a REQ, RES, INFO triple (1521–1523, 1531–1533); the Sng
		/// auto-create pair fits into 1535/1536 before the ask-list pair.
		/// </summary>
		Club_Autho_Buyin_Approve_REQ	= 1521,
		Club_Autho_Buyin_Approve_RES	= 1522,
		Club_Autho_Buyin_Approve_INFO	= 1523,
		Club_Autho_Buyin_Edit_REQ		= 1531,
		Club_Autho_Buyin_Edit_RES		= 1532,
		Club_Autho_Buyin_Edit_INFO		= 1533,

		Club_Sng_Auto_Create_Edit_REQ   = 1535,
		Club_Sng_Auto_Create_Edit_RES   = 1536,

		Club_Autho_Ask_List_REQ			= 1541,
		Club_Autho_Ask_List_RES			= 1542,
		/// <summary>
		/// The _CMD at 1543 takes the slot before its own REQ/RES pair, so the icon-update request
		/// is the even 1544 and its response is 1545.
		/// </summary>
		Club_Autho_List_Update_Icon_CMD	= 1543,
		Club_Autho_List_Update_Icon_REQ	= 1544,
		Club_Autho_List_Update_Icon_RES	= 1545,

		Club_Autho_Buyin_Cancel_REQ		= 1551,
		Club_Autho_Buyin_Cancel_RES		= 1552,


		// 멤버 카운터
		Club_Counter_Main_REQ				= 1701,
		/// <summary>
		/// Member-detail pairs run 1711 to 1720 in unbroken steps of two; role edit then adds an
		/// INFO at 1723, and alias-note resumes at 1725.
		/// </summary>
		Club_Counter_Main_RES				= 1702,
		Club_Member_Detail_REQ				= 1711,
		Club_Member_Detail_RES				= 1712,
		Club_Member_Detail_Statistics_REQ	= 1713,
		Club_Member_Detail_Statistics_RES	= 1714,
		Club_Member_Detail_Send_Membership_REQ	= 1715,
		Club_Member_Detail_Send_Membership_RES	= 1716,
		Club_Member_Detail_MenuPermission_Get_REQ	= 1717,
		Club_Member_Detail_MenuPermission_Get_RES	= 1718,
		Club_Member_Detail_MenuPermission_Set_REQ	= 1719,
		Club_Member_Detail_MenuPermission_Set_RES	= 1720,
		Club_Member_Role_Edit_REQ			= 1721,
		Club_Member_Role_Edit_RES			= 1722,
		Club_Member_Role_Change_INFO		= 1723,
		Club_Member_Alias_Note_Edit_REQ		= 1725,
		Club_Member_Alias_Note_Edit_RES		= 1726,
		Club_Member_AccessGame_Get_REQ	= 1727,
		Club_Member_AccessGame_Get_RES	= 1728,
		Club_Member_AccessGame_Set_REQ	= 1729,
		Club_Member_AccessGame_Set_RES	= 1730,

		Club_Member_Del_REQ				= 1731,
		Club_Member_Del_RES				= 1732,
		Club_Member_Del_INFO			= 1733,

		Club_Member_Agent_List_REQ		= 1751,
		Club_Member_Agent_List_RES		= 1752,
		Club_Member_Agent_Upline_Link_REQ	= 1753,
		Club_Member_Agent_Upline_Link_RES	= 1754,

		// 접속 트레이싱
		Club_Member_Trace_Start_REQ		= 1761,
		/// <summary>
		/// Trace uses the five-code Start/Update/End layout at 1761 to 1765.
		/// </summary>
		Club_Member_Trace_Start_RES		= 1762,
		Club_Member_Trace_Update_INFO		= 1763,
		Club_Member_Trace_End_REQ		= 1764,
		Club_Member_Trace_End_RES		= 1765,

		//채팅 차단
		Club_Member_Detail_ChatBlock_Set_REQ = 1771,
		Club_Member_Detail_ChatBlock_Set_RES = 1772,

		Club_Member_Detail_ChatBlock_Before_REQ = 1773,
		Club_Member_Detail_ChatBlock_Before_RES = 1774,

		//권한 체크
		Club_Member_MenuPermission_Check_REQ = 1781,
		Club_Member_MenuPermission_Check_RES = 1782,

		// 에이전트
		// 통계
		Club_Agent_Statistics_REQ		= 1801,
		/// <summary>
		/// Agent codes span 1801 to 1872: statistics and member blocks made of pairs, then separate
		/// pairs for balance, grant, send-out and claim-back.
		/// </summary>
		Club_Agent_Statistics_RES		= 1802,
		Club_Agent_Statistics_Filter_REQ = 1803,
		Club_Agent_Statistics_Filter_RES = 1804,
		// 멤버 정보
		Club_Agent_Member_REQ			= 1811,
		Club_Agent_Member_RES			= 1812,
		Club_Agent_Downline_Search_REQ	= 1813,
		Club_Agent_Downline_Search_RES	= 1814,
		Club_Agent_Downline_Edit_REQ	= 1815,
		Club_Agent_Downline_Edit_RES	= 1816,

		Club_Agent_Get_Balance_REQ		= 1841,
		Club_Agent_Get_Balance_RES		= 1842,

		// Send-Out / Claim-Back
		Club_Agent_Grant_Credit_REQ		= 1851,
		Club_Agent_Grant_Credit_RES		= 1852,

		Club_Agent_Send_Out_REQ			= 1861,
		Club_Agent_Send_Out_RES			= 1862,
		Club_Agent_Claim_Back_REQ			= 1871,
		Club_Agent_Claim_Back_RES			= 1872,

		// 가입 신청자
		Club_Applicants_REQ				= 1901,
		/// <summary>
		/// The applicant list, approve and auto-approve pairs step by ten: 1901, 1911, 1921.
		/// </summary>
		Club_Applicants_RES				= 1902,
		Club_Applicants_Approve_REQ		= 1911,
		Club_Applicants_Approve_RES		= 1912,
		Club_Set_Auto_Approve_REQ		= 1921,
		Club_Set_Auto_Approve_RES		= 1922,

		// OFC

		Club_Send_Out_Pretest_REQ		= 3001,
		/// <summary>
		/// Send-out and claim-back each use a pretest pair followed by the action pair, four
		/// consecutive codes from 3001 and from 3011.
		/// </summary>
		Club_Send_Out_Pretest_RES		= 3002,
		Club_Send_Out_REQ				= 3003,
		Club_Send_Out_RES				= 3004,
		Club_Claim_Back_Pretest_REQ		= 3011,
		Club_Claim_Back_Pretest_RES		= 3012,
		Club_Claim_Back_REQ				= 3013,
		Club_Claim_Back_RES				= 3014,

		/// <summary>
		/// Two INFO codes at 3021 and 3031, with no request partners, close this block.
		/// </summary>
		Club_SendOut_ClaimBack_INFO		= 3021,
		Club_SendOut_ClaimBack_Manage_INFO = 3031,

		// 거래 이력
		Club_Trade_Record_REQ			= 3101,
		Club_Trade_Record_RES			= 3102,

		// Chip Request
		Club_Chip_Request_List_REQ		= 3111,
		/// <summary>
		/// The chip-request list, request and approve groups start at 3111, 3121 and 3131; the last
		/// two add an INFO right after their pair.
		/// </summary>
		Club_Chip_Request_List_RES		= 3112,

		Club_Chip_Request_REQ			= 3121,
		Club_Chip_Request_RES			= 3122,
		Club_Chip_Request_Noti_INFO		= 3123,

		Club_Chip_Request_Approve_REQ	= 3131,
		Club_Chip_Request_Approve_RES	= 3132,
		Club_Chip_Request_Approve_INFO	= 3133,

		// 관리자 SC 기록보관소 

		Club_Data_List_REQ				= 4001,
		/// <summary>
		/// Archive codes pair by kind: list at 4001, RG game and rank at 4011/4013, and TG game and
		/// rank at 4021/4023.
		/// </summary>
		Club_Data_List_RES				= 4002,
		Club_Data_RG_Game_REQ			= 4011,
		Club_Data_RG_Game_RES			= 4012,
		Club_Data_RG_Rank_REQ			= 4013,
		Club_Data_RG_Rank_RES			= 4014,
		Club_Data_TG_Game_REQ			= 4021,
		Club_Data_TG_Game_RES			= 4022,
		Club_Data_TG_Rank_REQ			= 4023,
		Club_Data_TG_Rank_RES			= 4024,

		/// <summary>
		/// Export pairs sit at 4031 and 4033, then history and resend at 4041 and 4043.
		/// </summary>
		Club_Data_Export_EMail_REQ		= 4031,
		Club_Data_Export_EMail_RES		= 4032,

		Club_Data_Export_REQ			= 4033,
		Club_Data_Export_RES			= 4034,

		Club_Data_Export_History_REQ	= 4041,
		Club_Data_Export_History_RES	= 4042,
		Club_Data_Export_History_Resend_REQ	= 4043,
		Club_Data_Export_History_Resend_RES	= 4044,

		// 관리자 메인
		Club_Admin_Main_REQ				= 5001,
		/// <summary>
		/// Admin pairs fill the 50xx range; 5017 to 5032 are undeclared before disband at 5033.
		/// </summary>
		Club_Admin_Main_RES				= 5002,

		Club_Admin_Main_Member_REQ				= 5003,
		Club_Admin_Main_Member_RES				= 5004,

		Club_Popup_Notice_Load_REQ		= 5011,
		Club_Popup_Notice_Load_RES		= 5012,

		Club_Popup_Notice_Edit_REQ 		= 5013,
		Club_Popup_Notice_Edit_RES 		= 5014,
		Club_Popup_Notice_Get_REQ 		= 5015,
		Club_Popup_Notice_Get_RES 		= 5016,

		Club_Disband_REQ				= 5033,
		Club_Disband_RES				= 5034,

		Club_Leave_Club_REQ				= 5041,
		Club_Leave_Club_RES				= 5042,

		Club_Edit_Currency_Symbol_REQ	= 5051,
		Club_Edit_Currency_Symbol_RES	= 5052,
		Club_Edit_Currency_Symbol_INFO	= 5053,

		Club_Admin_Game_History_REQ		= 5101,
		Club_Admin_Game_History_RES		= 5102,

		Club_Game_Result_Detail_RG_REQ		= 5111,
		Club_Game_Result_Detail_RG_RES		= 5112,

		Club_Game_Result_Detail_TG_REQ		= 5121,
		Club_Game_Result_Detail_TG_RES		= 5122,

		Club_Admin_Gift_Membership_Log_REQ	= 5131,
		Club_Admin_Gift_Membership_Log_RES	= 5132,

		Club_Admin_Time_Zone_Edit_REQ		= 5141,
		Club_Admin_Time_Zone_Edit_RES		= 5142,

		// 연맹
		Club_Union_Main_Before_REQ			= 6001,
		/// <summary>
		/// Union codes occupy 6001 to 6622; Club_Union_INFO at 6091 has no request partner, and the
		/// applicant pairs jump from 6102 to 6211.
		/// </summary>
		Club_Union_Main_Before_RES			= 6002,

		Club_Union_Main_REQ				= 6003,
		Club_Union_Main_RES				= 6004,

		Club_Union_Create_REQ			= 6011,
		Club_Union_Create_RES			= 6012,
		Club_Union_Create_Cancel_REQ	= 6013,
		Club_Union_Create_Cancel_RES	= 6014,

		Club_Union_Join_Before_REQ		= 6031,
		Club_Union_Join_Before_RES		= 6032,

		Club_Union_Join_REQ				= 6033,
		Club_Union_Join_RES				= 6034,

		Club_Union_Join_Cancel_REQ		= 6035,
		Club_Union_Join_Cancel_RES		= 6036,

		Club_Union_INFO					= 6091,

		// 상세
		Club_Union_Member_List_REQ		= 6101,
		Club_Union_Member_List_RES		= 6102,
		Club_Union_Applicant_REQ		= 6211,
		Club_Union_Applicant_RES		= 6212,
		Club_Union_Applicant_Approve_REQ= 6221,
		Club_Union_Applicant_Approve_RES= 6222,

		// 클럽
		Club_Union_Select_Box_Club_REQ	= 6301,
		/// <summary>
		/// The club select, list and list-all pairs sit at 6301, 6311 and 6313.
		/// </summary>
		Club_Union_Select_Box_Club_RES	= 6302,

		Club_Union_Club_List_REQ		= 6311,
		Club_Union_Club_List_RES		= 6312,
		Club_Union_Club_List_All_REQ	= 6313,
		Club_Union_Club_List_All_RES	= 6314,

		// 클럽 상세
		Club_Union_Club_Detail_REQ		= 6331,
		/// <summary>
		/// Club detail, restrict-game get and set, table-creation auth and suspend are all REQ/RES
		/// pairs from 6331 to 6352.
		/// </summary>
		Club_Union_Club_Detail_RES		= 6332,

		Club_Union_Club_RestrictGame_Get_REQ				= 6333,
		Club_Union_Club_RestrictGame_Get_RES				= 6334,
		Club_Union_Club_RestrictGame_Set_REQ				= 6335,
		Club_Union_Club_RestrictGame_Set_RES				= 6336,

		Club_Union_Auth_CreateTable_REQ				= 6341,
		Club_Union_Auth_CreateTable_RES				= 6342,

		Club_Union_Club_Suspend_REQ		= 6351,
		Club_Union_Club_Suspend_RES		= 6352,



		// 기록보관소
		Club_Union_Data_REQ				= 6401,
		Club_Union_Data_RES				= 6402,

		// 칩관리
		Club_Union_Credit_Main_REQ		= 6501,
		/// <summary>
		/// Credit pairs step by ten from 6501 to 6531, followed by a lone INFO at 6541 and the
		/// trade-record pair at 6551.
		/// </summary>
		Club_Union_Credit_Main_RES		= 6502,

		Club_Union_Credit_Check_REQ		= 6511,
		Club_Union_Credit_Check_RES		= 6512,

		Club_Union_Send_Out_REQ			= 6521,
		Club_Union_Send_Out_RES			= 6522,
		Club_Union_Claim_Back_REQ		= 6531,
		Club_Union_Claim_Back_RES		= 6532,
		
		Club_Union_Grant_Credit_INFO	= 6541,

		// 거래이력
		Club_Union_Trade_Record_REQ		= 6551,
		Club_Union_Trade_Record_RES		= 6552,

		// 연맹 관리
		Club_Union_Remove_Club_REQ		= 6601,
		Club_Union_Remove_Club_RES		= 6602,

		Club_Union_Leave_Union_REQ		= 6611,
		Club_Union_Leave_Union_RES		= 6612,
		
		Club_Union_Disband_REQ			= 6621,
		Club_Union_Disband_RES			= 6622,

		// 템플릿 리스트
		Club_TLB_Template_List_REQ		= 7001,
		Club_TLB_Template_List_RES		= 7002,

		Club_TLB_Template_Edit_REQ		= 7011,
		Club_TLB_Template_Edit_RES		= 7012,

		Club_TLB_Template_View_REQ		= 7021,
		Club_TLB_Template_View_RES		= 7022,

		Club_TLB_Template_Del_REQ		= 7031,
		Club_TLB_Template_Del_RES		= 7032,

		Club_TLB_Template_Select_Clubs_REQ	= 7041,
		Club_TLB_Template_Select_Clubs_RES	= 7042,

		// 토너먼트 관리
		Club_TLB_Manage_List_Start_REQ		= 7101,
		/// <summary>
		/// The TLB manage and list sections repeat the four-code Start REQ, Start RES, Update INFO,
		/// End INFO layout at 7101, 7111, 7121, 7141, 7151 and 7161.
		/// </summary>
		Club_TLB_Manage_List_Start_RES		= 7102,
		Club_TLB_Manage_List_Update_INFO	= 7103,
		Club_TLB_Manage_List_End_INFO		= 7104,

		Club_TLB_Manage_View_Detail_Start_REQ	= 7111,
		Club_TLB_Manage_View_Detail_Start_RES	= 7112,
		Club_TLB_Manage_View_Detail_Update_INFO	= 7113,
		Club_TLB_Manage_View_Detail_End_INFO	= 7114,
		
		Club_TLB_Manage_View_Ranking_Start_REQ	= 7121,
		Club_TLB_Manage_View_Ranking_Start_RES	= 7122,
		Club_TLB_Manage_View_Ranking_Update_INFO= 7123,
		Club_TLB_Manage_View_Ranking_End_INFO	= 7124,
		
		Club_TLB_Manage_View_REQ		= 7129,
		/// <summary>
		/// View, edit and delete pairs sit at 7129, 7131 and 7135, in the gap between the 7121 and
		/// 7141 groups.
		/// </summary>
		Club_TLB_Manage_View_RES		= 7130,
		Club_TLB_Manage_Edit_REQ		= 7131,
		Club_TLB_Manage_Edit_RES		= 7132,
		Club_TLB_Manage_Del_REQ			= 7135,
		Club_TLB_Manage_Del_RES			= 7136,

		// 토너먼트 리스트
		Club_TLB_List_Start_REQ			= 7141,
		Club_TLB_List_Start_RES			= 7142,
		Club_TLB_List_Update_INFO		= 7143,
		Club_TLB_List_End_INFO			= 7144,

		Club_TLB_View_Detail_Start_REQ	= 7151,
		Club_TLB_View_Detail_Start_RES	= 7152,
		Club_TLB_View_Detail_Update_INFO= 7153,
		Club_TLB_View_Detail_End_INFO	= 7154,
		
		Club_TLB_View_Ranking_Start_REQ	= 7161,
		Club_TLB_View_Ranking_Start_RES	= 7162,
		Club_TLB_View_Ranking_Update_INFO= 7163,
		Club_TLB_View_Ranking_End_INFO	= 7164,

		Club_TLB_End_Notify_Close_REQ	= 7201,
		/// <summary>
		/// The close pair is at 7201/7202, then a lone INFO at 7205, with 7203 and 7204 undeclared.
		/// </summary>
		Club_TLB_End_Notify_Close_RES	= 7202,

		Club_TLB_End_Notify_INFO		= 7205,


		// 추가_ 우편 끝나고 리턴 옴. 
		// 추가_ 우편 끝나고 리턴 옴. 순서 주의....
		Club_Get_Balance_REQ			= 8001,
		/// <summary>
		/// 8001/8002 is the only pair in the 80xx block; 8011 and 8031 are INFO codes without
		/// requests.
		/// </summary>
		Club_Get_Balance_RES			= 8002,

		// TLB
		// 로비 슬롯
		Club_Lounge_Join_INFO			= 8011,

		//멤버십
		Club_Membership_Update_INFO		= 8031,


		//테스트용 칩 구매
		Club_Test_Buy_Chip_REQ			= 9001,
		/// <summary>
		/// 9002 is the highest value in the enum and closes its last REQ/RES pair.
		/// </summary>
		Club_Test_Buy_Chip_RES			= 9002,
	}
}
