/*
 * Declares shared enums, one argument struct and two constant holders, with values only and no
 * behaviour. The _e_lcs_*_offset enums number messages named with REQ, RES, INFO or CMD endings,
 * beside byte segment numbers in _e_lcs_seg and _e_local_seg. The other enums are small value
 * sets, several with gaps, tens-digit groups, shared values or bit masks that any cast or
 * comparison must respect.
 */
using UnityEngine;
using RALVEREL.tour;

namespace RALVEREL
{
    /// <summary>
    /// Every member has an explicit value, so declaration order can change freely, but a member
    /// added without one takes the previous value plus one and can collide. Many features use a
    /// block of five: Start_REQ ends in 1, Start_RES in 2, the Change or Update INFO in 3, End_REQ
    /// in 4 and End_RES in 5, as with MTT_Lists at 1001 to 1005 and MTT_Prize at 1091 to 1095.
    /// </summary>
    public enum _e_lcs_mtt_offset
    {
        /// <summary>
        /// 1001 also appears in _e_lcs_ring_offset and _e_lcs_shop_offset, and 3001 in the shop
        /// enum too, so a bare number does not identify a message without knowing its enum.
        /// </summary>
        MTT_Lists_Start_REQ = 1001
        , MTT_Lists_Start_RES = 1002
        , MTT_Lists_Update_INFO = 1003
        , MTT_Lists_End_REQ = 1004
        , MTT_Lists_End_RES = 1005
        , MTT_Registration_REQ = 1021
        , MTT_Registration_RES = 1022
        , MTT_Registration_Cancel_REQ = 1023
        , MTT_Registration_Cancel_RES = 1024
        , MTT_Registration_Before_REQ = 1025
        , MTT_Registration_Before_RES = 1026
        , MTT_Autho_Buyin_Registration_REQ = 1027
        , MTT_Autho_Buyin_Registration_RES = 1028
        , MTT_Registration_INFO = 1029
        , MTT_Detail_Info_Start_REQ = 1031
        , MTT_Detail_Info_Start_RES = 1032
        , MTT_Detail_Change_INFO = 1033
        , MTT_Detail_Info_End_REQ = 1034
        , MTT_Detail_Info_End_RES = 1035
        , MTT_State_Start_REQ = 1041
        , MTT_State_Start_RES = 1042
        , MTT_State_Change_INFO = 1043
        , MTT_State_End_REQ = 1044
        , MTT_State_End_RES = 1045
        , MTT_Players_Start_REQ = 1051
        , MTT_Players_Start_RES = 1052
        , MTT_Players_Change_INFO = 1053
        , MTT_Players_End_REQ = 1054
        , MTT_Players_End_RES = 1055
        , MTT_Tables_Start_REQ = 1061
        , MTT_Tables_Start_RES = 1062
        , MTT_Tables_Change_INFO = 1063
        , MTT_Tables_End_REQ = 1064
        , MTT_Tables_End_RES = 1065
        , Tour_Blinds_Info_REQ = 1071
        , Tour_Blinds_Info_RES = 1072
        , Tour_Blinds_Detail_Info_REQ = 1073
        , Tour_Blinds_Detail_Info_RES = 1074
        , Tour_Blinds_Latest_REQ = 1075
        , Tour_Blinds_Latest_RES = 1076
        , MTT_Prize_Start_REQ = 1091
        , MTT_Prize_Start_RES = 1092
        , MTT_Prize_Change_INFO = 1093
        , MTT_Prize_End_REQ = 1094
        , MTT_Prize_End_RES = 1095

        , MTT_Tour_Enter_REQ = 1101
        , MTT_Tour_Enter_RES = 1102
        , MTT_Tour_Enter_CMD = 1103
        , MTT_Tables_Detail_REQ = 1111
        , MTT_Tables_Detail_RES = 1112
        , MTT_Tables_Detail_Change_INFO = 1113
        , MTT_Tables_Detail_End_REQ = 1114
        , MTT_Tables_Detail_End_RES = 1115
        , MTT_Tour_Bust_Out_INFO = 1191

        , MTT_Tour_Create_REQ = 1201
        , MTT_Tour_Create_RES = 1202

        , Tour_Auto_Payout_Latest_REQ = 2101
        , Tour_Auto_Payout_Latest_RES = 2102
        , Tour_Auto_Payout_Detail_REQ = 2105
        , Tour_Auto_Payout_Detail_RES = 2106
        , Tour_Auto_Payout_Detail_Step2_REQ = 2107
        , Tour_Auto_Payout_Detail_Step2_RES = 2108
        , Tour_Apply_INFO = 2111
        , Tour_Stop_INFO = 2112

        , Result_Rank_INFO_REQ = 2121
        , Result_Rank_INFO_RES = 2122
        , Result_Rank_REQ = 2123
        , Result_Rank_RES = 2124

        , Live_Tour_Redeem_Amazon_REQ = 2149
        , Live_Tour_Redeem_Amazon_RES = 2150
        , Live_Tour_Redeem_Luxonpay_REQ = 2151
        , Live_Tour_Redeem_Luxonpay_RES = 2152
        , Live_Tour_Luxonpay_Autho_INFO = 2153       // [U->S]

        , Live_Tour_Register_REQ = 2155
        , Live_Tour_Register_RES = 2156
        , Live_Tour_Cancel_REQ = 2157
        , Live_Tour_Cancel_RES = 2158
        , Live_Tour_Register_RALVEREL_REQ = 2159
        , Live_Tour_Register_RALVEREL_RES = 2160
        , My_Ticket_List_REQ = 2161
        , My_Ticket_List_RES = 2162

        , Live_Tour_List_Start_REQ = 2183
        , Live_Tour_List_Start_RES = 2184
        , Live_Tour_List_Update_INFO = 2185
        , Live_Tour_List_End_INFO = 2186
        , Live_Tour_List_Detail_REQ = 2187
        , Live_Tour_List_Detail_RES = 2188
        , Live_Tour_Redeem_Before_REQ = 2189
        , Live_Tour_Redeem_Before_RES = 2190

        , Satellite_Upcoming_List_Start_REQ = 2191
        , Satellite_Upcoming_List_Start_RES = 2192
        , Satellite_Upcoming_List_Update_INFO = 2193
        , Satellite_Upcoming_List_End_REQ = 2194
        , Satellite_Upcoming_List_End_RES = 2195

        , Ended_Tour_Load_REQ = 3001
        , Ended_Tour_Load_RES = 3002
    }
    /// <summary>
    /// All values are explicit. Table and table-detail follow the five-step block (1101 to 1105,
    /// 1111 to 1115), as does Event_History at 1231 to 1235, while the group block 1201 to 1207
    /// inserts Update_CMD at 1203 and Info_End_CMD at 1205 before its End_REQ and End_RES.
    /// </summary>
    public enum _e_lcs_ring_offset
    {
        Game_Option_List_INFO = 1001

        , RingGame_Table_Info_Start_REQ = 1101
        , RingGame_Table_Info_Start_RES = 1102
        , RingGame_Table_Change_INFO = 1103
        , RingGame_Table_Info_End_REQ = 1104
        , RingGame_Table_Info_End_RES = 1105
        , RingGame_Table_detail_Info_Start_REQ = 1111
        , RingGame_Table_detail_Info_Start_RES = 1112
        , RingGame_Table_detail_Change_INFO = 1113
        , RingGame_Table_detail_Info_End_REQ = 1114
        , RingGame_Table_detail_Info_End_RES = 1115

        , RingGame_Group_Info_Start_REQ = 1201
        , RingGame_Group_Info_Start_RES = 1202
        , RingGame_Group_Update_CMD = 1203
        , RingGame_Group_Change_INFO = 1204
        , RingGame_Group_Info_End_CMD = 1205
        , RingGame_Group_Info_End_REQ = 1206
        , RingGame_Group_Info_End_RES = 1207
        , RingGame_GS_Info_REQ = 1211
        , RingGame_GS_Info_RES = 1212

        , RingGame_Create_REQ = 1221
        , RingGame_Create_RES = 1222
        , RingGame_Create_INFO = 1223

        , RingGame_Event_History_REQ = 1231
        , RingGame_Event_History_RES = 1232
        , RingGame_Event_History_Change_INFO = 1233
        , RingGame_Event_History_End_REQ = 1234
        , RingGame_Event_History_End_RES = 1235
    }
    /// <summary>
    /// MTT through SHOP are derived from SYS, so MTT is 90 + 1 = 91 and SHOP is 90 + 5 = 95;
    /// changing SYS moves all five, while LOCAL stays at 200, the same byte as _e_local_seg.SYS.
    /// </summary>
    public enum _e_lcs_seg : byte
    {
        /// <summary>
        /// SYS must stay at or below 250 so that SHOP at SYS + 5 still fits a byte; a larger value
        /// fails to compile.
        /// </summary>
        SYS = 90
        , MTT = (_e_lcs_seg.SYS + 1)
        , RING = (_e_lcs_seg.SYS + 2)
        , CLUB = (_e_lcs_seg.SYS + 3)
        , MSG = (_e_lcs_seg.SYS + 4)
        , SHOP = (_e_lcs_seg.SYS + 5)
        , LOCAL = 200
    }
    /// <summary>
    /// All values are explicit and every REQ is odd with its RES one above it, as Purchase_AOS_REQ
    /// 1111 and RES 1112. Blocks sit apart: subscription and purchase-before near 1001, AOS at 1111
    /// and 1121, IOS at 2001 to 2022, the lone Xsolla_Purchase_INFO at 2101 and club membership at
    /// 3001 to 3022.
    /// </summary>
    public enum _e_lcs_shop_offset
    {
        Purchase_Subscription_Before_REQ = 1001
        , Purchase_Subscription_Before_RES = 1002
        , Purchase_Subscription_Step1_REQ = 1003
        , Purchase_Subscription_Step1_RES = 1004
        , Purchase_Subscription_StepReset_REQ = 1005
        , Purchase_Subscription_StepReset_RES = 1006

        , Purchase_Before_REQ = 1011
        , Purchase_Before_RES = 1012

        , Purchase_AOS_REQ = 1111
        , Purchase_AOS_RES = 1112

        , AOS_Purchase_Subscription_REQ = 1121
        , AOS_Purchase_Subscription_RES = 1122

        , IOS_Purchase_REQ = 2001
        , IOS_Purchase_RES = 2002

        , IOS_Purchase_Subscription_REQ = 2011
        , IOS_Purchase_Subscription_RES = 2012

        , IOS_Subscription_Renew_REQ = 2021
        , IOS_Subscription_Renew_RES = 2022

        , Xsolla_Purchase_INFO = 2101

        , Club_Membership_Info_REQ = 3001
        , Club_Membership_Info_RES = 3002
        , Club_Membership_Purchase_Step1_REQ = 3011
        , Club_Membership_Purchase_Step1_RES = 3012
        , Club_Membership_Purchase_REQ = 3021
        , Club_Membership_Purchase_RES = 3022
    }
    /// <summary>
    /// Values fall in two ranges: version and CONN messages use 21001 to 21032, everything else
    /// 1021 to 9502. Declaration order is not numeric order, so CONN_Login_Complete_INFO at 21023
    /// is listed before CONN_Login_Lock_INFO at 21005 and the Profile_Avatar members mix 1223 to
    /// 1230.
    /// </summary>
    public enum _e_lcs_sys_offset
    {
        /// <summary>
        /// Most pairs put RES at REQ plus one, but REQ parity varies: this REQ is odd while
        /// Statistics_REQ 2050 and CONN_Register_REQ 21008 are even, so parity cannot tell a REQ
        /// from a RES.
        /// </summary>
        Version_Certify_REQ = 21001
        , Version_Certify_RES = 21002

        , CONN_Login_REQ = 21003
        , CONN_Login_RES = 21004
        , CONN_Login_Complete_INFO = 21023
        , CONN_Login_Lock_INFO = 21005
        , CONN_Logout_REQ = 21031
        , CONN_Logout_RES = 21032
        , CONN_TourList_INFO = 21007

        , CONN_Register_REQ = 21008
        , CONN_Register_RES = 21009

        , CONN_Login_Update_REQ = 21021
        , CONN_Login_Update_RES = 21022

        , Messenger_New_Chat_INFO = 1021
        , GS_Info_REQ = 1031
        , GS_Info_RES = 1032
        , GS_Info_Before_REQ = 1033
        , GS_Info_Before_RES = 1034

        , Get_Balance_REQ = 1041
        , Get_Balance_RES = 1042
        , Get_Balance_INFO = 1043
        , Balance_Update_Event_INFO = 1045

        , Inbox_System_List_REQ = 1073
        , Inbox_System_List_RES = 1074
        , Inbox_System_Detail_REQ = 1075
        , Inbox_System_Detail_RES = 1076
        , Inbox_Club_List_REQ = 1077
        , Inbox_Club_List_RES = 1078

        , Notification_REQ = 1081
        , Notification_RES = 1082
        , Notification_INFO = 1083

        , SYS_Release_Lock_INFO = 1102
        , SYS_Block_INFO = 1103

        , Password_Change_REQ = 1131
        , Password_Change_RES = 1132
        , Password_Set_REQ = 1133
        , Password_Set_RES = 1134
        , Bind_Email_REQ = 1135
        , Bind_Email_RES = 1136

        , Profile_Change_Before_REQ = 1191
        , Profile_Change_Before_RES = 1192
        , Profile_KYC_Get_REQ = 1193
        , Profile_KYC_Get_RES = 1194
        , Profile_KYC_Reject_Info_REQ = 1195
        , Profile_KYC_Reject_Info_RES = 1196

        , Profile_Avatar_Nick_Edit_REQ = 1203
        , Profile_Avatar_Nick_Edit_RES = 1204
        , Profile_Nickname_Change_Before_REQ = 1205
        , Profile_Nickname_Change_Before_RES = 1206
        , Profile_Nickname_Change_REQ = 1207
        , Profile_Nickname_Change_RES = 1208
        , Profile_Avatar_Change_REQ = 1209
        , Profile_Avatar_Change_RES = 1210
        , Profile_Avatar_Change_INFO = 1229 // Change -> notify로 수정
        , Profile_Avatar_Nft_Connect_REQ = 1223
        , Profile_Avatar_Nft_Connect_RES = 1224
        , Profile_Avatar_Nft_Connect_INFO = 1230
        , Profile_Avatar_Nft_Disconnect_REQ = 1225
        , Profile_Avatar_Nft_Disconnect_RES = 1226
        , Profile_Avatar_Nft_Search_REQ = 1227
        , Profile_Avatar_Nft_Search_RES = 1228

        , Profile_Load_Labels_REQ = 1211
        , Profile_Load_Labels_RES = 1212
        , Profile_Save_Labels_REQ = 1213
        , Profile_Save_Labels_RES = 1214
        , Profile_Player_Label_REQ = 1221
        , Profile_Player_Label_RES = 1222
        , Profile_Game_Player_Label_Edit_REQ = 1231
        , Profile_Game_Player_Label_Edit_RES = 1232
        , Profile_Game_Player_Note_Edit_REQ = 1233
        , Profile_Game_Player_Note_Edit_RES = 1234

        , Profile_Update_CountryCode_INFO = 1235

        , ME_Coupon_Reward_REQ = 1239
        , ME_Coupon_Reward_RES = 1240

        , ME_TDollar_History_REQ = 1243
        , ME_TDollar_History_RES = 1244
        , ME_TDollar_Redeem_REQ = 1245
        , ME_TDollar_Redeem_RES = 1246

        , ME_Ticket_History_REQ = 1247
        , ME_Ticket_History_RES = 1248
        , ME_Live_Ticket_History_REQ = 1249
        , ME_Live_Ticket_History_RES = 1250

        , Hnd_Hst_Main_REQ = 1251
        , Hnd_Hst_Main_RES = 1252
        , Hnd_Hst_Detail_REQ = 1253
        , Hnd_Hst_Detail_RES = 1254
        , Pub_Hnd_Hst_Main_REQ = 1261
        , Pub_Hnd_Hst_Main_RES = 1262
        , Pub_Hnd_Hst_List_REQ = 1263
        , Pub_Hnd_Hst_List_RES = 1264

        , Career_Select_Box_Club_REQ = 1301
        , Career_Select_Box_Club_RES = 1302
        , Career_Main_REQ = 1311
        , Career_Main_RES = 1312
        , Career_Game_History_REQ = 1313
        , Career_Game_History_RES = 1314

        , Setting_Change_REQ = 2001
        , Setting_Change_RES = 2002
        , Setting_Get_REQ = 2011
        , Setting_Get_RES = 2012

        , Currency_log_REQ = 2021
        , Currency_log_RES = 2022

        , Statistics_REQ = 2050
        , Statistics_RES = 2051

        , Delete_Account_Check_REQ = 2060
        , Delete_Account_Check_RES = 2061
        , Delete_Account_REQ = 2062
        , Delete_Account_RES = 2063

        , Ring_Enter_CMD = 2111

        , Error_INFO = 9001
        , Server_Error_INFO = 9002
        , Notice_Msg_INFO = 9003
        , User_Membership_Change_INFO = 9004 // ユーザーの会員タイプが変わったときに送信する
        , User_Membership_Expire_Check_REQ = 9005 // 会員期限切れ確認要請
        , User_Membership_Expire_Check_RES = 9006 // 会員期限切れ確認応答

        , Server_Time_REQ = 9011
        , Server_Time_RES = 9012

        , View_Redraw_INFO = 9021

        , Maintenance_Reserve_INFO = 9031
        , Reload_API_Config_INFO = 9032
        , Change_LS_INFO = 9033
        , Maintenance_Start_INFO = 9034
        , Bundle_Update_INFO = 9035

        , Chat_REQ = 9501
        , Chat_RES = 9502
    }
    /// <summary>
    /// Has no access modifier, so it is internal; max, at 3, equals the count of members before it.
    /// </summary>
    enum _e_leaderbard_reward_type
    {
        chip
        , membership
        , merchandise
        , max
    }
    /// <summary>
    /// A stored byte maps back by direct cast; a byte above 4 still casts without error but matches
    /// no member.
    /// </summary>
    public enum _e_leaderboard_state : byte
    {
        none = 0,
        announced = 1,
        in_progress = 2,
        ended = 3,
        deleted = 4
    }
    /// <summary>
    /// Its one member is 0, unlike the like-named _e_user_config.kyc_proof_of_identity_popup at 2,
    /// so a cast between the two enums loses the meaning.
    /// </summary>
    public enum _e_local_gmc_notice
    {
        kyc_proof_of_identity_popup
    }
    public enum _e_local_seg : byte
    {
        SYS = 200
    }
    /// <summary>
    /// Values form separate bands: 1 to 16 in sequence, 110 to 114 between the marker comments, 200
    /// to 203 for the GMC members and 9999 for GMC_Close_Req.
    /// </summary>
    public enum _e_local_sys_offset
    {
        Create_Channel_INFO = 1
        , MGC_PRE_DATA_INFO = 2
        , Reload_GameSetting_Req = 3
        , Reload_GameSetting_Info = 4
        , Show_Lobby = 5
        , Reload_Block_Avata = 6

        , Change_Table_No = 7
        , Set_Login_Manager_State = 8

        , Set_Select_Time = 9
        , Set_No_TopMost = 10

        , Show_Counter = 11
        , MyProfile_Update = 12
        , Smart_Focus = 13
        , Smart_Focus_GC = 14
        , My_Subscription_Update = 15
        , Get_Membership = 16

        // 限定チャンネル -->
        , MGC_Relay_Connect_Req = 110
        , MGC_Relay_Connected = 111
        , MGC_Relay_ReConnect = 112
        , MGC_Relay_DisConnect = 113
        , MGC_Relay_DisConnected = 114
        // 限定チャンネル <--

        , GMC_Change_LayOut = 200
        , GMC_Game_Setting = 201
        , GMC_Notice = 202
        , GMC_Reconnect = 203

        , GMC_Close_Req = 9999
    }
    public enum _e_login : byte
    {
        none = 0
        , login = 1
        , relogin = 2
        , auto_login = 3
    }
    /// <summary>
    /// Values are implicit, so none is 0, ask 1, success 2 and failure 3; inserting a member shifts
    /// every later one.
    /// </summary>
    public enum _e_luxonpay_state : byte
    {
        none
        , ask
        , success
        , failure
    }
    public enum _e_max_pagesize : ushort
    {
        lcs_club_Club_Data_List_REQ = 100
    }
    public enum _e_membership : byte
    {
        none = 0,
        subscription = 1,
        gift = 2
    }
    /// <summary>
    /// default(_e_money_unit) is none because none is 0.
    /// </summary>
    public enum _e_money_unit : byte
    {
        none = 0
        , doller = 1
        , euro = 2
    }

    public enum _e_mtt_addon_type : byte
    {
        none = 0
        , s_addon = 1
    }
    public enum _e_mtt_rebuy_type : byte
    {
        none = 0
        , end_rebuy_single = 1
        , end_rebuy_double = 2
        , play_rebuy_single = 3
    }
    public enum _e_mtt_result_hand : byte
    {
        none = 0,
        last = 1,
        best = 2,
        bad_beat = 3
    }
    public enum _e_mtt_type : byte
    {
        none = 0
        , _e_MTT_type_nomal = 1
        , _e_MTT_type_satellites = 2
    }
    /// <summary>
    /// Three bands: 0 to 5, enter_all_allin at 1001 and hello at 1011; a member added after hello
    /// without a value becomes 1012.
    /// </summary>
    public enum _e_notice
    {
        none = 0
        , notice_kick_out = 1
        , sitout_timeout = 2

        , rebuy_start = 3
        , rebuy_end = 4
        , stand_up = 5

        , enter_all_allin = 1001
        , hello = 1011
    }
    public enum _e_open_type : byte
    {
        none = 0
        , gold_game = 11
        , club_game = 12
    }
    public enum _e_opt_t : byte
    {
        none = 0
        , auto_extension_off = 1
        , set_authorized_buyin = 2
        , auto_copy_off = 3
        , set_extend_table_duration = 4
        , set_disband_table = 5
    }
    /// <summary>
    /// The tens digit groups values: 11 and 12 for the android members, 21 and 22 for ios, 31 pc,
    /// 41 web, so value / 10 gives the family (12 / 10 = 1). Apart from none and pc, like-named
    /// members differ from _e_platform, such as android 11 here against 1 there, so a cast between
    /// the two changes meaning.
    /// </summary>
    public enum _e_os_t : byte
    {
        none = 0
        , android = 11
        , android_APK = 12
        , ios = 21
        , ios_enterprise = 22
        , pc = 31
        , web = 41
    }
    /// <summary>
    /// Odd values 1 and 3 name increases, even values 2 and 4 decreases.
    /// </summary>
    public enum _e_passport_log : byte
    {
        none = 0,
        incr_by_tour_prize = 1,
        decr_by_tour_buyin = 2,
        incr_by_admin = 3,
        decr_by_admin = 4
    }
    /// <summary>
    /// Each non-zero member is a distinct single bit of a uint, with NONE as 0. LOWCARD is 0x1000,
    /// the highest bit, so numeric comparison puts it above ROYALFLUSH at 0x0800 though it is
    /// listed last; with no Flags attribute, ToString on a combined value gives a number.
    /// </summary>
    public enum _e_pkhand : uint
    {
        CX_PKHAND_ROYALFLUSH = 0x0800,
        CX_PKHAND_STRAIGHTFLUSH = 0x0400,
        CX_PKHAND_FOURCARD = 0x0200,
        CX_PKHAND_FULLHOUSE = 0x0100,
        CX_PKHAND_FLUSH = 0x0080,
        CX_PKHAND_STRAIGHT = 0x0040,
        CX_PKHAND_THREECARD = 0x0020,
        CX_PKHAND_TWOPAIR = 0x0010,
        CX_PKHAND_ONEPAIR = 0x0008,
        CX_PKHAND_NONE = 0x0000,
        CX_PKHAND_LOWCARD = 0x1000,
    }
    /// <summary>
    /// Values are not sequential: android 1, ios 2, web 4, pc 31, android_apk 11, ios_enterprise
    /// 12, all 100. A byte of 3 or 5 casts without error but names no member.
    /// </summary>
    public enum _e_platform : byte
    {
        none = 0,
        android = 1,
        ios = 2,
        pc = 31,
        web = 4,

        android_apk = 11,
        ios_enterprise = 12,
        all = 100,
    }
    /// <summary>
    /// The tens digit groups values: 11 to 14 for showdown members, 21 to 23 for big_bet members
    /// and 31 for fold_doer, so 22 / 10 = 2 gives the big_bet group.
    /// </summary>
    public enum _e_reco_emoji : byte
    {
        none = 0
        , showdown_win_normal_pot = 11,
        showdown_win_big_pot = 12,
        showdown_lose_normal_pot = 13,
        showdown_lose_big_pot = 14,
        big_bet_doer = 21,
        big_bet_sit_player = 22,
        big_bet_not_sit_player = 23,
        fold_doer = 31,
    }
    public enum _e_refer_friend_event_state : byte
    {
        none = 0,
        enable_claim = 1,
        claimed = 2
    }
    /// <summary>
    /// none is implicitly 0 and the others equal the number in their names, so 1 names no member.
    /// </summary>
    public enum _e_rit : byte
    {
        none,
        two_times = 2,
        three_times = 3
    }
    /// <summary>
    /// Steps of ten from very_cold at 1 to very_hot at 41. none is an alias of normal, both 21, so
    /// the default 0 names no member, and a switch cannot list both none and normal because the
    /// case labels would duplicate.
    /// </summary>
    public enum _e_run_icon_t : byte
    {
        very_cold = 1
        , cold = 11
        , normal = 21
        , hot = 31
        , very_hot = 41

        , none = normal
    }
    /// <summary>
    /// Implicit values 0 to 5 do not line up with _e_run_icon_t, where cold is 11 rather than 2, so
    /// converting between them needs a mapping, not a cast.
    /// </summary>
    public enum _e_run_type
    {
        none = 0,
        very_cold,
        cold,
        normal,
        hot,
        very_hot
    }
    public enum _e_sbsc_buy : byte
    {
        none = 0
        , downgrade_reserve = 11
        , downgrade_cancel = 12
        , upgrade = 21
    }
    /// <summary>
    /// The tens digit groups values: buy members 11 and 12, upgrade 21, downgrade members 31 to 33.
    /// </summary>
    public enum _e_sbsc_purchase_completion_popup : byte
    {
        none = 0,
        buy_standard = 11,
        buy_platinum = 12,
        buy_upgrade = 21,
        buy_downgrade_reserve = 31,
        buy_downgrade_cancel = 32,
        buy_downgrade_apply = 33,
    }
    public enum _e_sbsc_update_noti
    {
        none = 0,
        buy = 1,
        upgrade = 2,
        downgrade = 3,
        renew = 4,
    }
    public enum _e_seat_cmd
    {
        none = 0,
        club_autho_buyin,
        wait_list,
    }
    /// <summary>
    /// VIEWER is 0x01 and the four SIT states are single bits 0x10 to 0x80. SDG_SEAT is the mask
    /// 0x10 | 0x20 | 0x40 | 0x80 = 0xF0 and SDG_ALLUSER adds VIEWER for 0xF1, so (state &amp;
    /// SDG_SEAT) != 0 holds for any seated bit but not for VIEWER alone.
    /// </summary>
    public enum _e_seat_state_t
    {
        SD_NONE = 0x00,
        SD_VIEWER = 0x01,
        SD_SITDOWN = 0x10,
        SD_SITReserve = 0x20,
        SD_SITOUT = 0x40,
        SD_SITPLAY = 0x80,
        SDG_SEAT = 0xF0,
        SDG_ALLUSER = 0xF1,
    }
    /// <summary>
    /// Every non-zero member is a distinct single bit, so flags combine with | and test with &amp;:
    /// CO_BTN_CHECK | CO_BTN_BET is 0x40 | 0x80 = 0xC0. Bits 0x00040000 through 0x00400000 have no
    /// member; a new flag needs an unused bit.
    /// </summary>
    public enum _e_select_flag : uint
    {
        CO_BTN_NONE = 0,
        CO_BTN_ANTE = 0x00000001,
        CO_BTN_SMALL = 0x00000002,
        CO_BTN_BIG = 0x00000004,
        CO_BTN_POST = 0x00000008,
        CO_BTN_DEAD = 0x00000010,
        CO_BTN_BRINGIN = 0x00000020,
        CO_BTN_CHECK = 0x00000040,
        CO_BTN_BET = 0x00000080,
        CO_BTN_CALL = 0x00000100,
        CO_BTN_RAISE = 0x00000200,
        CO_BTN_FOLD = 0x00000400,
        CO_BTN_ALLIN = 0x00000800,
        CO_BTN_ALLIN_RAISE = 0x00001000,
        CO_BTN_SHOWCARDS = 0x00002000,
        CO_BTN_YOULOSTMUCK = 0x00004000,
        CO_BTN_YOUWONDONTSHOW = 0x00008000,
        CO_BTN_SITOUT = 0x00010000,
        CO_BTN_WAITFORBB = 0x00020000,

        CO_BTN_POST_STRADDLE = 0x00800000,
        CO_BTN_DONOT_POST_STRADDLE = 0x01000000
    }
    /// <summary>
    /// Hundreds mark the group: 100s for RING members, 200s for MTT, 300s for SNG. Last digits line
    /// up by prefix, so HO is 1 and OM6HL is 8 in every group (HO_RING 101, HO_MTT 201, HO_SNG
    /// 301); value / 100 gives the group, value % 100 the prefix.
    /// </summary>
    public enum _e_si_no : ushort
    {
        none = 0

        , RING = 100
        , HO_RING = 101
        , OM4_RING = 102
        , OM5_RING = 103
        , SHO_RING = 104
        , OM6_RING = 105
        , OM4HL_RING = 106
        , OM5HL_RING = 107
        , OM6HL_RING = 108

        , TOUR_MTT = 200
        , HO_MTT = 201
        , OM4_MTT = 202
        , OM5_MTT = 203
        , SHO_MTT = 204
        , OM6_MTT = 205
        , OM4HL_MTT = 206
        , OM5HL_MTT = 207
        , OM6HL_MTT = 208

        , TOUR_SNG = 300
        , HO_SNG = 301
        , OM4_SNG = 302
        , OM5_SNG = 303
        , SHO_SNG = 304
        , OM6_SNG = 305
        , OM4HL_SNG = 306
        , OM5HL_SNG = 307
        , OM6HL_SNG = 308
    }

    public enum _e_splash_item : byte
    {
        none = 0,
        bucket = 1,
        egg = 2,
        cigar = 3,
        punch = 4
    }
    public enum _e_stage_no : byte
    {
        none = 0,
        StageNo_HandStart = 1,
        StageNo_HandEnd = 2,
        StageNo_UserEnter = 3,
        StageNo_HandInit = 4
    }
    enum _e_stand_up
    {
        none = 0, reverve, vpip_restrict
    }
    /// <summary>
    /// Explicit hex constants rising in declaration order from 0 to 0x2396, so comparing two states
    /// with &lt; matches their listed order. They are not single bits, so | on two states cannot be
    /// split back with &amp;.
    /// </summary>
    public enum _e_table_state_t
    {
        CO_STATE_NONE = 0,
        CO_STATE_START_TIME = 0x0456,
        CO_STATE_ANTE = 0x08A2,
        CO_STATE_BLIND = 0x0906,
        CO_STATE_BET_FIRST_CardDeal = 0x0C1C,
        CO_STATE_BET_FIRST = 0x0C26,
        CO_STATE_BET_SECOND = 0x0C8A,
        CO_STATE_BET_THIRD = 0x0CEE,
        CO_STATE_BET_LAST = 0x0D52,
        CO_STATE_RIT_PROPOSE = 0x1F4A,
        CO_STATE_RIT_CONFIRM = 0x1F54,
        CO_STATE_AII_PROPOSE = 0x1FAE,
        CO_STATE_SHOW = 0x2332,
        CO_STATE_END = 0x2396,
    }
    /// <summary>
    /// The ring members are 1 to 3 written in hex, while mtt is 200 and sng 300, the same numbers
    /// as _e_si_no.TOUR_MTT and TOUR_SNG.
    /// </summary>
    public enum _e_templ_gametype
    {
        none = 0
        , nlh_ring = 0x000001
        , plo_ring = 0x000002
        , sho_ring = 0x000003

        , mtt = 200
        , sng = 300
    }
    /// <summary>
    /// Values group by tens: 11 for the start wait, a 20s band of nine members from turnWaitTime to
    /// turnBettingWaitTime, then 31, 41 and 51, and 91 and 92 for the buy-in times.
    /// </summary>
    public enum _e_time : byte
    {
        none = 0
        , startWaitTime = 11
        , turnWaitTime = 21
        , turnWaitTimeAll = 22
        , rit_wait_time = 23
        , aii_wait_time = 24
        , call_time = 25
        , turn_time_bank = 26
        , straddle_raise_wait_time = 27
        , turnBuyInWaitTime = 28
        , turnBettingWaitTime = 29
        , turnLockWaitTime = 31
        , showdownWaitTime = 41
        , endWaitTime = 51

        , buyin_time = 91
        , buyin_time_wait_list = 92
    }

    /// <summary>
    /// all aliases none, so both are 0; normal, having no value, takes all + 1 = 1 and satellite 2.
    /// A switch cannot list both none and all.
    /// </summary>
    public enum _e_tlb_pub_tour : byte
    {
        none,
        all = none,
        normal,
        satellite
    }
    public enum _e_tlb_tour : byte
    {
        none,
        all = none,
        mtt,
        sng
    }
    /// <summary>
    /// sng_game is 1 and mtt_game 2, the reverse of _e_tlb_tour where mtt is 1 and sng 2, so a cast
    /// between them swaps the two.
    /// </summary>
    public enum _e_tour_type : byte
    {
        none = 0,
        sng_game = 1,
        mtt_game = 2
    }
    public enum _e_union_info_type
    {
        none, new_union, join_union, remove_union, leave_union, disband_union
    }
    public enum _e_user_config : ushort
    {
        none = 0,
        refer_friend_referee_reward_guide_popup = 1,
        kyc_proof_of_identity_popup = 2,
        sbsc_royalty_bonus_popup = 3,
        braintree_popup = 4,
        sbsc_purchase_completion_popup = 5,
        sbsc_trial_event_popup = 6,
        system_notice_popup = 7,
        club_notice_popup = 8,
        shop_jewel_popup = 9,
        bravonor_event_bahama_icon = 10,
        email_bind_recommend_popup = 11,
    }
    /// <summary>
    /// none and freeroll are both 0, so a stored 0 reads as either, ToString returns only one of
    /// the names, and a switch cannot list both.
    /// </summary>
    public enum _e_user_membership : byte
    {
        none = 0,
        freeroll = 0,
        standard = 1,
        platinum = 2,
        diamond = 3
    }
    public enum _e_view
    {
        none = 0
        , club_game_list = 1
    }
    public enum _e_vpip_restriction_type
    {
        none = 0, alert, warning, safe
    }
    public enum _e_win_type
    {
        normal = 0
        , high
        , low
        , scoop
    }
    /// <summary>
    /// A value type, so assignment copies every field; a default instance has all numbers 0,
    /// final_table_yn false and si_no equal to _e_si_no.none.
    /// </summary>
    public struct _s_argument
    {
        public int mc_process_id;
        public int club_no;
        public _e_si_no si_no;
        public int gs_no;    // [optional] GameServer No / 0:lobby <- -1:*
        public int tour_no;
        public int table_no;
        public int max_seat;
        public bool final_table_yn;
        public _e_bounty bounty_type;
    }
    static class constants
    {
        /// <summary>
        /// Both seat sentinels are negative and differ from each other, so neither can equal a seat
        /// index counted from 0.
        /// </summary>
        public const sbyte SEAT_INDEX_NONE = -1;
        public const sbyte SEAT_INDEX_ANY = -2;
    }
    static class constants_pk_define
    {
        public const string Last_Protocol_Version = "2.1.6.2";
    }
    /// <summary>
    /// liveDollar jumps to 100 after 0 to 2; ralverel, being 0, is the default of a field of this
    /// type.
    /// </summary>
    public enum eRedeem
    {
        ralverel = 0,
        luxon = 1,
        amazon = 2,
        liveDollar = 100
    }
    public enum popuplist : byte
    {
        none = 0,
        gold_transfer = 1,
        daily_bonus = 2
    }
}
