/*
 * Declares the numeric message-type ids for one protocol family and the packet classes for the
 * login exchange. Each id is a static uint computed by Macro.PTYPE_DECLARE, always with 90 as the
 * first argument and a per-message second argument. These ids are set when lcs_sys is first
 * initialized, before any packet constructor below reads one through set(...). Each packet class
 * derives from pk_encoder, stamps its id and its kind (req, res or info) in its constructor, and
 * moves its fields through ReadContent and WriteContent. Those two methods must visit the fields
 * in the same order, because values are taken from the buffer by position through a shared index.
 * is_same compares two packets field by field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Random = System.Random;
using pk_encoder = hs_network.pk_encoder;

using RALVEREL.ls;
namespace RALVEREL
{
    public partial class lcs_sys
    {
        // ----------   PROTOCOL BLOCK START   ---------- //
        // Version
        public static uint                                Version_Certify_REQ                                = Macro.PTYPE_DECLARE(90, 21001);
        /// <summary>
        /// Each RES id in this block uses its REQ's second argument plus one (21001 gives 21002
        /// here), and every REQ/RES pair below follows that pattern. A new pair should keep it, and
        /// should use a second argument that no entry here already uses; all the current ones are
        /// distinct.
        /// </summary>
        public static uint                                Version_Certify_RES                                = Macro.PTYPE_DECLARE(90, 21002);

        // Connection
        public static uint                                CONN_Login_REQ                                     = Macro.PTYPE_DECLARE(90, 21003);
        /// <summary>
        /// Groups are ordered by topic, not by number. The Connection ids run 21003, 21004, then
        /// 21023, 21005, 21031, so the group comments, not the numeric order, show which messages
        /// belong together.
        /// </summary>
        public static uint                                CONN_Login_RES                                     = Macro.PTYPE_DECLARE(90, 21004);
        /// <summary>
        /// Login_Complete_INFO takes 21023, just after the Login_Update pair at 21021/21022. Its
        /// packet class at the end of this file is built with the info kind rather than req or res.
        /// </summary>
        public static uint                                CONN_Login_Complete_INFO                           = Macro.PTYPE_DECLARE(90, 21023);
        /// <summary>
        /// INFO ids such as this one stand alone, with no matching REQ or RES whose number is one
        /// above or below.
        /// </summary>
        public static uint                                CONN_Login_Lock_INFO                               = Macro.PTYPE_DECLARE(90, 21005);
        public static uint                                CONN_Logout_REQ                                    = Macro.PTYPE_DECLARE(90, 21031);
        public static uint                                CONN_Logout_RES                                    = Macro.PTYPE_DECLARE(90, 21032);
        /// <summary>
        /// 21006 is not used by any entry in this block. When you choose a number for a new
        /// Connection message, check the gaps as well as the highest value.
        /// </summary>
        public static uint                                CONN_TourList_INFO                                 = Macro.PTYPE_DECLARE(90, 21007);
        public static uint                                CONN_Register_REQ                                  = Macro.PTYPE_DECLARE(90, 21008);
        public static uint                                CONN_Register_RES                                  = Macro.PTYPE_DECLARE(90, 21009);
        /// <summary>
        /// Login_Update sits at 21021/21022, away from the other Connection pairs in the
        /// 21001-21009 range, so numbers within a group are not contiguous.
        /// </summary>
        public static uint                                CONN_Login_Update_REQ                              = Macro.PTYPE_DECLARE(90, 21021);
        public static uint                                CONN_Login_Update_RES                              = Macro.PTYPE_DECLARE(90, 21022);

        // Messenger
        public static uint                                Messenger_New_Chat_INFO                            = Macro.PTYPE_DECLARE(90, 1021);

        // Game Service
        public static uint                                GS_Info_REQ                                        = Macro.PTYPE_DECLARE(90, 1031);
        /// <summary>
        /// The Game Service pairs use 1031/1032 and 1033/1034, which keeps the REQ-odd, RES-even
        /// layout in this range.
        /// </summary>
        public static uint                                GS_Info_RES                                        = Macro.PTYPE_DECLARE(90, 1032);
        public static uint                                GS_Info_Before_REQ                                 = Macro.PTYPE_DECLARE(90, 1033);
        public static uint                                GS_Info_Before_RES                                 = Macro.PTYPE_DECLARE(90, 1034);

        // Balance
        public static uint                                Get_Balance_REQ                                    = Macro.PTYPE_DECLARE(90, 1041);
        public static uint                                Get_Balance_RES                                    = Macro.PTYPE_DECLARE(90, 1042);
        /// <summary>
        /// Balance has a REQ/RES pair plus two INFO ids, 1043 and 1045. 1044 is left unused between
        /// them.
        /// </summary>
        public static uint                                Get_Balance_INFO                                   = Macro.PTYPE_DECLARE(90, 1043);
        public static uint                                Balance_Update_Event_INFO                          = Macro.PTYPE_DECLARE(90, 1045);

        // Inbox
        public static uint                                Inbox_System_List_REQ                              = Macro.PTYPE_DECLARE(90, 1073);
        public static uint                                Inbox_System_List_RES                              = Macro.PTYPE_DECLARE(90, 1074);
        /// <summary>
        /// The three Inbox pairs fill 1073 through 1078 with no gap, so 1079 is the next free
        /// number after them.
        /// </summary>
        public static uint                                Inbox_System_Detail_REQ                            = Macro.PTYPE_DECLARE(90, 1075);
        public static uint                                Inbox_System_Detail_RES                            = Macro.PTYPE_DECLARE(90, 1076);
        public static uint                                Inbox_Club_List_REQ                                = Macro.PTYPE_DECLARE(90, 1077);
        public static uint                                Inbox_Club_List_RES                                = Macro.PTYPE_DECLARE(90, 1078);

        // Notification
        public static uint                                Notification_REQ                                   = Macro.PTYPE_DECLARE(90, 1081);
	    /// <summary>
	    /// Notification is one of the groups with REQ, RES and INFO on three consecutive numbers,
	    /// 1081 to 1083.
	    /// </summary>
	    public static uint                                Notification_RES                                   = Macro.PTYPE_DECLARE(90, 1082);
	    public static uint                                Notification_INFO                                  = Macro.PTYPE_DECLARE(90, 1083);

        // SYS
        public static uint                                SYS_Release_Lock_INFO                              = Macro.PTYPE_DECLARE(90, 1102);
        /// <summary>
        /// The SYS group has only INFO ids, 1102 and 1103, with no request pairs.
        /// </summary>
        public static uint                                SYS_Block_INFO                                     = Macro.PTYPE_DECLARE(90, 1103);

        // Profile
        public static uint                                Password_Change_REQ                                = Macro.PTYPE_DECLARE(90, 1131);
        public static uint                                Password_Change_RES                                = Macro.PTYPE_DECLARE(90, 1132);
        public static uint                                Password_Set_REQ                                   = Macro.PTYPE_DECLARE(90, 1133);
        public static uint                                Password_Set_RES                                   = Macro.PTYPE_DECLARE(90, 1134);
        public static uint                                Bind_Email_REQ                                     = Macro.PTYPE_DECLARE(90, 1135);
        public static uint                                Bind_Email_RES                                     = Macro.PTYPE_DECLARE(90, 1136);
        /// <summary>
        /// Profile spans two ranges: 1131-1136 for the password and email pairs, then 1191 onward
        /// for the remaining profile messages.
        /// </summary>
        public static uint                                Profile_Change_Before_REQ                          = Macro.PTYPE_DECLARE(90, 1191);
        public static uint                                Profile_Change_Before_RES                          = Macro.PTYPE_DECLARE(90, 1192);
        public static uint                                Profile_KYC_Get_REQ                                = Macro.PTYPE_DECLARE(90, 1193);
        public static uint                                Profile_KYC_Get_RES                                = Macro.PTYPE_DECLARE(90, 1194);
        public static uint                                Profile_KYC_Reject_Info_REQ                        = Macro.PTYPE_DECLARE(90, 1195);
        public static uint                                Profile_KYC_Reject_Info_RES                        = Macro.PTYPE_DECLARE(90, 1196);
        public static uint                                Profile_Avatar_Nick_Edit_REQ                       = Macro.PTYPE_DECLARE(90, 1203);
        public static uint                                Profile_Avatar_Nick_Edit_RES                       = Macro.PTYPE_DECLARE(90, 1204);
        public static uint                                Profile_Nickname_Change_Before_REQ                 = Macro.PTYPE_DECLARE(90, 1205);
        public static uint                                Profile_Nickname_Change_Before_RES                 = Macro.PTYPE_DECLARE(90, 1206);
        public static uint                                Profile_Nickname_Change_REQ                        = Macro.PTYPE_DECLARE(90, 1207);
        public static uint                                Profile_Nickname_Change_RES                        = Macro.PTYPE_DECLARE(90, 1208);
        public static uint                                Profile_Avatar_Change_REQ                          = Macro.PTYPE_DECLARE(90, 1209);
        public static uint                                Profile_Avatar_Change_RES                          = Macro.PTYPE_DECLARE(90, 1210);
        /// <summary>
        /// This INFO id, 1229, is declared next to the Avatar_Change pair 1209/1210 although its
        /// number follows the NFT search pair at 1227/1228.
        /// </summary>
        public static uint                                Profile_Avatar_Change_INFO                         = Macro.PTYPE_DECLARE(90, 1229);
        public static uint                                Profile_Avatar_Nft_Connect_REQ                     = Macro.PTYPE_DECLARE(90, 1223);
        public static uint                                Profile_Avatar_Nft_Connect_RES                     = Macro.PTYPE_DECLARE(90, 1224);
        /// <summary>
        /// Nft_Connect_INFO is 1230, while its REQ/RES are 1223/1224; the INFO is not adjacent to
        /// its pair numerically.
        /// </summary>
        public static uint                                Profile_Avatar_Nft_Connect_INFO                    = Macro.PTYPE_DECLARE(90, 1230);
        public static uint                                Profile_Avatar_Nft_Disconnect_REQ                  = Macro.PTYPE_DECLARE(90, 1225);
        public static uint                                Profile_Avatar_Nft_Disconnect_RES                  = Macro.PTYPE_DECLARE(90, 1226);
        public static uint                                Profile_Avatar_Nft_Search_REQ                      = Macro.PTYPE_DECLARE(90, 1227);
        public static uint                                Profile_Avatar_Nft_Search_RES                      = Macro.PTYPE_DECLARE(90, 1228);
        /// <summary>
        /// The label pairs 1211-1214 are declared after the NFT ids 1223-1228 even though their
        /// numbers are lower. Declaration order is free here because each value comes from its own
        /// argument, not from its position.
        /// </summary>
        public static uint                                Profile_Load_Labels_REQ                            = Macro.PTYPE_DECLARE(90, 1211);
        public static uint                                Profile_Load_Labels_RES                            = Macro.PTYPE_DECLARE(90, 1212);
        public static uint                                Profile_Save_Labels_REQ                            = Macro.PTYPE_DECLARE(90, 1213);
        public static uint                                Profile_Save_Labels_RES                            = Macro.PTYPE_DECLARE(90, 1214);
        /// <summary>
        /// 1215 through 1220 are not used by any entry in this block; the labels resume at 1221.
        /// </summary>
        public static uint                                Profile_Player_Label_REQ                           = Macro.PTYPE_DECLARE(90, 1221);
        public static uint                                Profile_Player_Label_RES                           = Macro.PTYPE_DECLARE(90, 1222);
        public static uint                                Profile_Game_Player_Label_Edit_REQ                 = Macro.PTYPE_DECLARE(90, 1231);
        public static uint                                Profile_Game_Player_Label_Edit_RES                 = Macro.PTYPE_DECLARE(90, 1232);
        public static uint                                Profile_Game_Player_Note_Edit_REQ                  = Macro.PTYPE_DECLARE(90, 1233);
        public static uint                                Profile_Game_Player_Note_Edit_RES                  = Macro.PTYPE_DECLARE(90, 1234);
        /// <summary>
        /// CountryCode_INFO at 1235 closes the 1231-1235 run that starts with the two edit pairs.
        /// </summary>
        public static uint                                Profile_Update_CountryCode_INFO                    = Macro.PTYPE_DECLARE(90, 1235);

        // ME Reward
        public static uint                                ME_Coupon_Reward_REQ                               = Macro.PTYPE_DECLARE(90, 1239);
        public static uint                                ME_Coupon_Reward_RES                               = Macro.PTYPE_DECLARE(90, 1240);
        /// <summary>
        /// The ME Reward ids skip 1241 and 1242 between the coupon pair and the first history pair.
        /// </summary>
        public static uint                                ME_TDollar_History_REQ                             = Macro.PTYPE_DECLARE(90, 1243);
        public static uint                                ME_TDollar_History_RES                             = Macro.PTYPE_DECLARE(90, 1244);
        public static uint                                ME_TDollar_Redeem_REQ                              = Macro.PTYPE_DECLARE(90, 1245);
        public static uint                                ME_TDollar_Redeem_RES                              = Macro.PTYPE_DECLARE(90, 1246);
        public static uint                                ME_Ticket_History_REQ                              = Macro.PTYPE_DECLARE(90, 1247);
        public static uint                                ME_Ticket_History_RES                              = Macro.PTYPE_DECLARE(90, 1248);
        /// <summary>
        /// Live_Ticket_History at 1249/1250 is the last ME Reward pair; Hand History starts right
        /// after it at 1251.
        /// </summary>
        public static uint                                ME_Live_Ticket_History_REQ                         = Macro.PTYPE_DECLARE(90, 1249);
        public static uint                                ME_Live_Ticket_History_RES                         = Macro.PTYPE_DECLARE(90, 1250);

        // Hand History
        public static uint                                Hnd_Hst_Main_REQ                                   = Macro.PTYPE_DECLARE(90, 1251);
        public static uint                                Hnd_Hst_Main_RES                                   = Macro.PTYPE_DECLARE(90, 1252);
        public static uint                                Hnd_Hst_Detail_REQ                                 = Macro.PTYPE_DECLARE(90, 1253);
        public static uint                                Hnd_Hst_Detail_RES                                 = Macro.PTYPE_DECLARE(90, 1254);
        /// <summary>
        /// Public hand history starts at 1261, leaving 1255-1260 unused between it and the private
        /// hand-history pairs.
        /// </summary>
        public static uint                                Pub_Hnd_Hst_Main_REQ                               = Macro.PTYPE_DECLARE(90, 1261);
        public static uint                                Pub_Hnd_Hst_Main_RES                               = Macro.PTYPE_DECLARE(90, 1262);
        public static uint                                Pub_Hnd_Hst_List_REQ                               = Macro.PTYPE_DECLARE(90, 1263);
        public static uint                                Pub_Hnd_Hst_List_RES                               = Macro.PTYPE_DECLARE(90, 1264);

        // Career
        public static uint                                Career_Select_Box_Club_REQ                         = Macro.PTYPE_DECLARE(90, 1301);
        public static uint                                Career_Select_Box_Club_RES                         = Macro.PTYPE_DECLARE(90, 1302);
        /// <summary>
        /// Career_Main starts at 1311, after the single Career_Select_Box_Club pair at 1301/1302.
        /// </summary>
        public static uint                                Career_Main_REQ                                    = Macro.PTYPE_DECLARE(90, 1311);
        public static uint                                Career_Main_RES                                    = Macro.PTYPE_DECLARE(90, 1312);
        public static uint                                Career_Game_History_REQ                            = Macro.PTYPE_DECLARE(90, 1313);
        public static uint                                Career_Game_History_RES                            = Macro.PTYPE_DECLARE(90, 1314);

        // Setting
        public static uint                                Setting_Change_REQ                                 = Macro.PTYPE_DECLARE(90, 2001);
        public static uint                                Setting_Change_RES                                 = Macro.PTYPE_DECLARE(90, 2002);
        /// <summary>
        /// Setting_Get uses 2011/2012, ten above Setting_Change.
        /// </summary>
        public static uint                                Setting_Get_REQ                                    = Macro.PTYPE_DECLARE(90, 2011);
        public static uint                                Setting_Get_RES                                    = Macro.PTYPE_DECLARE(90, 2012);

        // Currency Log
        public static uint                                Currency_log_REQ                                   = Macro.PTYPE_DECLARE(90, 2021);
        public static uint                                Currency_log_RES                                   = Macro.PTYPE_DECLARE(90, 2022);

        // User Statistics
        public static uint                                Statistics_REQ                                     = Macro.PTYPE_DECLARE(90, 2050);
        /// <summary>
        /// Statistics is the one pair here whose REQ is even (2050) and RES odd (2051); the pattern
        /// it keeps is still RES equals REQ plus one.
        /// </summary>
        public static uint                                Statistics_RES                                     = Macro.PTYPE_DECLARE(90, 2051);

        // Etc
        public static uint                                Delete_Account_Check_REQ                           = Macro.PTYPE_DECLARE(90, 2060);
        /// <summary>
        /// Delete_Account_Check and Delete_Account take four consecutive numbers, 2060 to 2063,
        /// with the check pair first.
        /// </summary>
        public static uint                                Delete_Account_Check_RES                           = Macro.PTYPE_DECLARE(90, 2061);
        public static uint                                Delete_Account_REQ                                 = Macro.PTYPE_DECLARE(90, 2062);
        public static uint                                Delete_Account_RES                                 = Macro.PTYPE_DECLARE(90, 2063);

        // Ring
        public static uint								  Ring_Enter_CMD                                     = Macro.PTYPE_DECLARE(90, 2111);
        
        // System Message
        public static uint								  Error_INFO                                         = Macro.PTYPE_DECLARE(90, 9001);
        /// <summary>
        /// The System Message group runs from 9001 to 9035, with gaps at 9007-9010, 9013-9020 and
        /// 9022-9030.
        /// </summary>
        public static uint								  Server_Error_INFO                                  = Macro.PTYPE_DECLARE(90, 9002);
        public static uint								  Notice_Msg_INFO                                    = Macro.PTYPE_DECLARE(90, 9003);
        /// <summary>
        /// The membership INFO at 9004 comes directly before its Expire_Check pair at 9005/9006.
        /// </summary>
        public static uint                                User_Membership_Change_INFO                       = Macro.PTYPE_DECLARE(90, 9004);
        public static uint                                User_Membership_Expire_Check_REQ                  = Macro.PTYPE_DECLARE(90, 9005);
        public static uint                                User_Membership_Expire_Check_RES                  = Macro.PTYPE_DECLARE(90, 9006);
        /// <summary>
        /// Server_Time is the only REQ/RES pair in this group apart from the membership expiry
        /// check.
        /// </summary>
        public static uint                                Server_Time_REQ                                    = Macro.PTYPE_DECLARE(90, 9011);
        public static uint                                Server_Time_RES                                    = Macro.PTYPE_DECLARE(90, 9012);
        public static uint                                View_Redraw_INFO                                   = Macro.PTYPE_DECLARE(90, 9021);
        /// <summary>
        /// 9031 through 9035 are five consecutive INFO ids with no request partner.
        /// </summary>
        public static uint                                Maintenance_Reserve_INFO                           = Macro.PTYPE_DECLARE(90, 9031);
        public static uint                                Reload_API_Config_INFO                             = Macro.PTYPE_DECLARE(90, 9032);
        public static uint                                Change_LS_INFO                                     = Macro.PTYPE_DECLARE(90, 9033);
        public static uint                                Maintenance_Start_INFO                             = Macro.PTYPE_DECLARE(90, 9034);
        public static uint                                Bundle_Update_INFO                                 = Macro.PTYPE_DECLARE(90, 9035);

        // Chat
        public static uint                                Chat_REQ                                           = Macro.PTYPE_DECLARE(90, 9501);
        /// <summary>
        /// Chat_RES at 9502 is the highest id in the 9000 range here. The Connection ids above,
        /// around 21000, are numerically larger.
        /// </summary>
        public static uint                                Chat_RES                                           = Macro.PTYPE_DECLARE(90, 9502);
        // ----------   PROTOCOL BLOCK END   ---------- //

        // ----------   PACKET START   ---------- //
        #region Connection
        public class P_CONN_Login_REQ : pk_encoder
        {
            /// <summary>
            /// This class has 20 fields, from login_ty to client_ip, and ReadContent, WriteContent
            /// and is_same each handle them in this order. A new field must go in at the same
            /// position in all three methods, or a reader and writer built from different versions
            /// of this list will misread every later value.
            /// </summary>
            public _e_login       login_ty;            // 로그인 타입
            /// <summary>
            /// The re-login session key and user number are always serialized, whatever login_ty
            /// holds. If the caller does not set them, they go out as an empty string and 0.
            /// </summary>
            public string         relogin_session_key;    // 로그인 세션 키 (RE-LOGIN 일경우)
            public long           relogin_user_no;        // 로그인을 시도하는 유저 유니크 넘버 (RE-LOGIN 일경우)
            public _e_account     login_acc_ty;        // 계정 타입
            public string         login_id;               // 계정 아이디
            /// <summary>
            /// The password is carried as an ordinary string field and passes through write_string
            /// and read_string like the others.
            /// </summary>
            public string         login_pw;               // 계정 비밀번호
            public _e_language    lang;                // 언어
            /// <summary>
            /// device_id and the other string fields start as empty strings in the constructor,
            /// never null, unless a caller assigns one.
            /// </summary>
            public string         device_id;              // 사용자 기기 고유 아이디 (광고 아이디)
            public _e_platform    platform;            // 접속 단말 장치 타입
            public string         client_version;         // 클라이언트 버전 정보
            public _e_client_level  c_level;             // 클라이언트 권한 레벨
            /// <summary>
            /// This flag defaults to false, so a login request keeps any existing connection unless
            /// the caller sets it to true.
            /// </summary>
            public bool           terminate_pre_connection;   // 기존에 접속되어 있는 유저를 강제 접속해제 할지의 여부
            public string         onesignal_playerId;     // 사용자 기기의 OneSignal 고유 아이디
            public string         firebase_key;           // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
            public string         firebase_value;         // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
            /// <summary>
            /// The offset is a signed short in minutes, so western offsets such as -300 stay
            /// negative. A short's range of -32768 to 32767 is far wider than any offset given in
            /// the comment.
            /// </summary>
            public short          time_zone_minute;       // 시간대 보정값. ex) KST = 540(분), EST = -300(분)
            /// <summary>
            /// This field goes through read_time and write_time, not read_long and write_long. The
            /// two time helpers must stay paired for it, as they are in ReadContent and
            /// WriteContent.
            /// </summary>
            public long           client_time;            // 클라이언트의 현재 시간 (1970.1.1 00:00 기준 초)
            /// <summary>
            /// api_domain and ls_domain have the same enum type and are serialized back to back,
            /// api_domain first. Swapping them in only one of the two methods would not fail any
            /// read, but it would silently exchange their values.
            /// </summary>
            public _e_domain      api_domain;          // 대륙 식별 (kr,na,eu 로만 구분)
            public _e_domain      ls_domain;
            /// <summary>
            /// client_ip is the last field on the wire for this packet, so anything added after it
            /// in WriteContent must also be added after it in ReadContent.
            /// </summary>
            public string         client_ip;              // Client IP

            /// <summary>
            /// The constructor leaves numeric, bool and enum fields at their C# defaults (0 and
            /// false) and sets only the strings.
            /// </summary>
            public P_CONN_Login_REQ()
            {
                // _pk_type tags this packet as a request. The response class below uses res and
                // the Login_Complete class uses info.
                _pk_type = hs_network._e_packet_type.req;
                set(CONN_Login_REQ);

                // Every string field starts as "". A packet built without setting them therefore
                // writes empty strings, and two such packets compare equal in is_same.
                relogin_session_key              = "";
                login_id                               = "";
                login_pw                               = "";
                device_id                              = "";
                client_version                         = "";
                onesignal_playerId                     = "";
                firebase_key                           = "";
                firebase_value                         = "";
                client_ip                              = "";
            }

            /// <summary>
            /// Decodes the 20 fields from buf_ starting at idx_, with each helper advancing idx_ by
            /// reference so the next read starts where the last one ended. Reading stops at the
            /// first helper that returns false. Fields read before it keep their decoded values,
            /// and later fields keep whatever they held before the call. On return the caller sees
            /// idx_ moved past every field that was consumed.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // Enum fields are filled by read_byte directly through their enum-typed out
                // parameters, mirroring the (byte) casts in WriteContent.
                if (!read_byte(out login_ty, buf_, ref idx_)) return false;                                                   // 로그인 타입
                if (!read_string( out relogin_session_key, buf_, ref idx_)) return false;                                   // 로그인 세션 키 (RE-LOGIN 일경우)
                // relogin_user_no uses read_long, which matches write_long in WriteContent.
                if (!read_long( out relogin_user_no, buf_, ref idx_)) return false;                                         // 로그인을 시도하는 유저 유니크 넘버 (RE-LOGIN 일경우)
                if (!read_byte(out login_acc_ty, buf_, ref idx_)) return false;                                               // 계정 타입
                if (!read_string( out login_id, buf_, ref idx_)) return false;                                              // 계정 아이디
                if (!read_string( out login_pw, buf_, ref idx_)) return false;                                              // 계정 비밀번호
                if (!read_byte(out lang, buf_, ref idx_)) return false;                                                       // 언어
                if (!read_string( out device_id, buf_, ref idx_)) return false;                                             // 사용자 기기 고유 아이디 (광고 아이디)
                if (!read_byte(out platform, buf_, ref idx_)) return false;                                                   // 접속 단말 장치 타입
                if (!read_string( out client_version, buf_, ref idx_)) return false;                                        // 클라이언트 버전 정보
                if (!read_byte(out c_level, buf_, ref idx_)) return false;                                                    // 클라이언트 권한 레벨
                // The bool is read with read_bool, matching write_bool on the writing side.
                if (!read_bool( out terminate_pre_connection, buf_, ref idx_)) return false;                                // 기존에 접속되어 있는 유저를 강제 접속해제 할지의 여부
                if (!read_string( out onesignal_playerId, buf_, ref idx_)) return false;                                    // 사용자 기기의 OneSignal 고유 아이디
                if (!read_string( out firebase_key, buf_, ref idx_)) return false;                                          // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
                if (!read_string( out firebase_value, buf_, ref idx_)) return false;                                        // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
                // time_zone_minute is read as a short. The value 540 written by write_short is
                // read back as 540 into the same field.
                if (!read_short( out time_zone_minute, buf_, ref idx_)) return false;                                        // 시간대 보정값. ex) KST = 540(분), EST = -300(분)
                if (!read_time( out client_time, buf_, ref idx_)) return false;                                             // 클라이언트의 현재 시간 (1970.1.1 00:00 기준 초)
                // The original comment is on api_domain only; ls_domain on the next line is read
                // by the same read_byte and must stay immediately after it.
                if (!read_byte(out api_domain, buf_, ref idx_)) return false;                                                 // 대륙 식별
                if (!read_byte(out ls_domain, buf_, ref idx_)) return false;
                if (!read_string( out client_ip, buf_, ref idx_)) return false;                                             // Client IP

                // Even after every read succeeds, a negative idx_ makes the method return false.
                // idx_ is not compared with buf_.Length here, so extra bytes after client_ip do
                // not cause a failure.
                if (0 <= idx_)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Appends the 20 fields to buffer in exactly the order ReadContent consumes them. It
            /// returns false at the first helper that fails. Bytes appended by earlier helpers stay
            /// in buffer, so a buffer from a false result is partly written.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)                                                          
            {
                // Each enum is cast to byte, so only its low 8 bits are written. An enum value
                // above 255 would not come back unchanged through read_byte, so these enums must
                // stay within 0-255.
                if (!write_byte ( buffer, (byte)login_ty)) return false;                                                      // 로그인 타입
                if (!write_string(buffer, relogin_session_key)) return false;                                            // 로그인 세션 키 (RE-LOGIN 일경우)
                // relogin_user_no goes out with write_long even for a first login, where it is 0
                // unless the caller set it.
                if (!write_long(buffer, relogin_user_no)) return false;                                                  // 로그인을 시도하는 유저 유니크 넘버 (RE-LOGIN 일경우)
                if (!write_byte ( buffer, (byte)login_acc_ty)) return false;                                                  // 계정 타입
                if (!write_string(buffer, login_id)) return false;                                                       // 계정 아이디
                if (!write_string(buffer, login_pw)) return false;                                                       // 계정 비밀번호
                if (!write_byte ( buffer, (byte)lang)) return false;                                                          // 언어
                if (!write_string( buffer, device_id)) return false;                                                      // 사용자 기기 고유 아이디 (광고 아이디)
                if (!write_byte ( buffer, (byte)platform)) return false;                                                      // 접속 단말 장치 타입
                if (!write_string(buffer, client_version)) return false;                                                 // 클라이언트 버전 정보
                if (!write_byte ( buffer, (byte)c_level)) return false;                                                       // 클라이언트 권한 레벨
                // terminate_pre_connection is written as a bool, matching read_bool at the same
                // position in ReadContent.
                if (!write_bool( buffer, terminate_pre_connection)) return false;                                        // 기존에 접속되어 있는 유저를 강제 접속해제 할지의 여부
                if (!write_string(buffer, onesignal_playerId)) return false;                                             // 사용자 기기의 OneSignal 고유 아이디
                if (!write_string(buffer, firebase_key)) return false;                                                   // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
                if (!write_string(buffer, firebase_value)) return false;                                                 // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
                if (!write_short(buffer, time_zone_minute)) return false;                                                // 시간대 보정값. ex) KST = 540(분), EST = -300(분)
                // client_time uses write_time, the counterpart of read_time in ReadContent, not
                // write_long.
                if (!write_time(buffer, client_time)) return false;                                                      // 클라이언트의 현재 시간 (1970.1.1 00:00 기준 초)
                if (!write_byte ( buffer, (byte)api_domain)) return false;                                                    // 대륙 식별
                // ls_domain must stay immediately after api_domain here, as it does in
                // ReadContent.
                if (!write_byte ( buffer, (byte)ls_domain)) return false;
                if (!write_string(buffer, client_ip)) return false;                                                      // Client IP
                // The method reaches true only when all 20 writes succeed.
                return true;
            }

            /// <summary>
            /// Compares this packet's 20 fields with rh_'s in serialization order and returns false
            /// at the first difference. Strings are compared with C# string !=, which compares
            /// contents, so two separately built packets with equal text match. rh_ is taken by
            /// ref, but the method never assigns to it.
            /// </summary>
            public bool is_same(ref P_CONN_Login_REQ rh_, bool eable_list_ = false)
            {
                // A null argument returns false rather than throwing, so x.is_same(null) is always
                // false.
                if (rh_ is null) return false;
				if (this.login_ty                         != rh_.login_ty)                        return false;             // 로그인 타입
				// The session key comparison is exact, with no trimming or case folding; " abc"
				// and "abc" differ.
				if (this.relogin_session_key              != rh_.relogin_session_key)             return false;             // 로그인 세션 키 (RE-LOGIN 일경우)
				if (this.relogin_user_no                  != rh_.relogin_user_no)                 return false;             // 로그인을 시도하는 유저 유니크 넘버 (RE-LOGIN 일경우)
				if (this.login_acc_ty                     != rh_.login_acc_ty)                    return false;             // 계정 타입
				if (this.login_id                         != rh_.login_id)                        return false;             // 계정 아이디
				// The password is compared as plain string equality, like the other strings.
				if (this.login_pw                         != rh_.login_pw)                        return false;             // 계정 비밀번호
				if (this.lang                             != rh_.lang)                            return false;             // 언어
				if (this.device_id                        != rh_.device_id)                       return false;             // 사용자 기기 고유 아이디 (광고 아이디)
				if (this.platform                         != rh_.platform)                        return false;             // 접속 단말 장치 타입
				if (this.client_version                   != rh_.client_version)                  return false;             // 클라이언트 버전 정보
				if (this.c_level                          != rh_.c_level)                         return false;             // 클라이언트 권한 레벨
				// Bools and enums are compared by value with !=, the same way as the numeric
				// fields.
				if (this.terminate_pre_connection         != rh_.terminate_pre_connection)        return false;             // 기존에 접속되어 있는 유저를 강제 접속해제 할지의 여부
				if (this.onesignal_playerId               != rh_.onesignal_playerId)              return false;             // 사용자 기기의 OneSignal 고유 아이디
				if (this.firebase_key                     != rh_.firebase_key)                    return false;             // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
				if (this.firebase_value                   != rh_.firebase_value)                  return false;             // 전송을 위한 FireBase CMM 키값    [ KEY - VALUE ]
				if (this.time_zone_minute                 != rh_.time_zone_minute)                return false;             // 시간대 보정값. ex) KST = 540(분), EST = -300(분)
                // client_time is compared as a raw long. Two requests built at different moments
                // differ here even if every other field matches.
                if (this.client_time                      != rh_.client_time)                     return false;             // 클라이언트의 현재 시간 (1970.1.1 00:00 기준 초)
                if (this.api_domain                       != rh_.api_domain)                      return false;             // 대륙 식별
                if (this.ls_domain                        != rh_.ls_domain)                       return false;
                // The comparison ends with client_ip, the same last field as in serialization.
                if (this.client_ip                        != rh_.client_ip)                       return false;             // Client IP
				return true;
            }
        }

        /// <summary>
        /// A response packet typed CONN_Login_RES. It holds an error code, account and login types,
        /// identity strings, an embedded lcs_base.P_User_Data, a balance list, session keys and
        /// membership and subscription state, serialized in the order the fields are listed.
        /// </summary>
        public class P_CONN_Login_RES : pk_encoder
        {
            /// <summary>
            /// Unlike the enum fields written as bytes, err_cd goes through write_int and read_int,
            /// so its enum values are not limited to 0-255.
            /// </summary>
            public _e_err_t                 err_cd;                  // 에러 코드
            /// <summary>
            /// err_link_acc_ty and login_acc_ty share the _e_account type and are serialized with
            /// the same byte cast, but they are separate fields at different positions.
            /// </summary>
            public _e_account               err_link_acc_ty;          // 링크되어 있는 계정 타입
            public _e_login                 login_ty;                  // 로그인 타입
            public _e_account               login_acc_ty;              // 로그인 계정 타입
            public string                   login_id_relay;                 // 로그인 계정 아이디 (소셜 아이디는 구글,페북등 닉네임 정보로 보여주기 위해 relay)
            public string                   email;                          // 이메일
            public string                   linked_email;                   // 연결된 SNS 글로벌 계정 이메일
            /// <summary>
            /// ud is a nested packet. Its own ReadContent and WriteContent run inline in this
            /// packet's stream, between linked_email and balances. A change to P_User_Data's layout
            /// therefore shifts every field read after it here.
            /// </summary>
            public lcs_base.P_User_Data     ud;                      // 사용자 정보
            /// <summary>
            /// The balance list is serialized right after ud by write_list and read back by
            /// read_list with lcs._s_balance as its element type.
            /// </summary>
            public List<lcs._s_balance>     balances;                    // 사용자 정보에 들어있는 balances와 동일한 정보
            /// <summary>
            /// Three string credentials follow the balances in this order: login_session_key,
            /// otp_login_session_key, then auto_login_pw.
            /// </summary>
            public string                   login_session_key;              // 인증을 위한 접속세션키
            public string                   otp_login_session_key;          // LS 에서 유저 인증 절차를 거쳐야 하는 경우 아래 주어지는 key 값을 이용해서 접속한다
            public string                   auto_login_pw;                  // 자동 로그인을 위한 임시 비밀번호
            public _e_language              lang;                    // 언어
            public bool                     is_show_edit_profile_popup;     // 프로필 편집 팝업을 보여줄지의 여부 (신규 유저에만 해당)
            public string                   refer_friend_referer_uid;       // 친구 추천인의 UID
            public string                   forced_update_app_version;      // 클라이언트 버전 정보
            /// <summary>
            /// membership_ty and membership are two different enums, both sent as single bytes back
            /// to back.
            /// </summary>
            public _e_membership            membership_ty;                // 멤버쉽 타입
            public _e_user_membership       membership;                   // 멤버쉽 상태
            /// <summary>
            /// membership_expire is a long carried through read_time and write_time, not the long
            /// helpers.
            /// </summary>
            public long                     membership_expire;              // 멤버쉽 유효기간
            public string                   membership_product_id;          // 멤버쉽 구독 아이템 id (Android, Apple 동일)
            public string                   sbsc_purchased_token;           // 구독 결제 토큰값
            /// <summary>
            /// sbsc_pause_resume_dt is also a long moved with the time helpers, so it uses the same
            /// encoding as membership_expire.
            /// </summary>
            public long                     sbsc_pause_resume_dt;           // 구독일시정지 ~ 구독 재개
            public bool                     sbsc_auto_renew_cancel;         // 다음 달부터 정기 결제 취소 예약 여부
            public string                   subdivision;                    // 체류지 등록 국가 Region
            /// <summary>
            /// brand_bundle_ver and raf_reward_ticket_cnt are the two plain int fields in this
            /// packet, each written with write_int.
            /// </summary>
            public int                      brand_bundle_ver;               // 브랜드 번들 버전
            public bool                     is_enable_refer_friend_referee_reward; // 친구 추천 보상 기능 활성화 여부
            public int                      raf_reward_ticket_cnt;          // RAF Session 입장 바코드 사용 남은 횟수
            public string                   last_sbsc_purchase_key;         // 해당 보스 등급을 마지막으로 구독 결제하는 LS 주소 키
            /// <summary>
            /// This is the 29th and last value in the serialized order, counting ud and balances as
            /// one value each.
            /// </summary>
            public string                   app_guard_client_unique_id;     // App Guard Client Unique Id
            /// <summary>
            /// The constructor allocates the two reference-type members and sets every string to
            /// "". Enums, numbers and bools keep their C# defaults.
            /// </summary>
            public P_CONN_Login_RES()
            {
                // Tags this packet as a response and stamps it with the CONN_Login_RES id.
                _pk_type = hs_network._e_packet_type.res;
                this.set(CONN_Login_RES);

                login_id_relay          = "";
                email                   = "";
                linked_email            = "";
                // ud must exist before ReadContent runs, because ReadContent calls ud.ReadContent
                // on the existing object instead of creating one. Without this allocation, reading
                // a response into a fresh packet would throw NullReferenceException.
                ud                      = new lcs_base.P_User_Data();
                // balances starts as an empty list, so a response that never fills it still has a
                // list for write_list. ReadContent replaces it through read_list's out parameter.
                balances                = new List<lcs._s_balance>();
                login_session_key       = "";
                otp_login_session_key   = "";
                auto_login_pw           = "";
                refer_friend_referer_uid= "";
                forced_update_app_version = "";
                membership_product_id   = "";
                sbsc_purchased_token    = "";
                subdivision             = "";
                last_sbsc_purchase_key  = "";
                // app_guard_client_unique_id is initialized last, matching its place as the final
                // serialized field.
                app_guard_client_unique_id = "";
            }

            /// <summary>
            /// Decodes all 29 values in field order, handing the same buf_ and idx_ to the nested
            /// ud so it continues from where linked_email ended. The method stops at the first
            /// false. Earlier fields keep what was read, and later ones keep their previous values.
            /// </summary>
            public override bool ReadContent(byte[] buf_, ref int idx_)
            {
                // err_cd is read with read_int into the enum-typed field, mirroring the (int) cast
                // in WriteContent.
                if (!read_int( out err_cd, buf_, ref idx_)) return false;                                               // 에러 코드
                if (!read_byte(out err_link_acc_ty, buf_, ref idx_)) return false;                                           // 링크되어 있는 계정 타입
                if (!read_byte(out login_ty, buf_, ref idx_)) return false;                                                 // 로그인 타입
                if (!read_byte(out login_acc_ty, buf_, ref idx_)) return false;                                             // 로그인 계정 타입
                if (!read_string( out login_id_relay, buf_, ref idx_)) return false;                                        // 로그인 계정 아이디 (소셜 아이디는 구글,페북등 닉네임 정보로 보여주기 위해 relay)
                if (!read_string( out email, buf_, ref idx_)) return false;                                                 // 이메일
                if (!read_string( out linked_email, buf_, ref idx_)) return false;                                          // 연결된 SNS 글로벌 계정 이메일
                // ud reads itself from the same buffer and advances the shared idx_, so balances
                // starts right after the last byte ud consumed.
                if (!ud.ReadContent(buf_,  ref idx_)) return false;                                                  // 사용자 정보
                // read_list hands back a list through its out parameter, which replaces the one
                // allocated in the constructor.
                if (!read_list<lcs._s_balance>( out balances, buf_,  ref idx_)) return false;                                   // 사용자 정보에 들어있는 balances와 동일한 정보
                if (!read_string( out login_session_key, buf_, ref idx_)) return false;                                     // 인증을 위한 접속세션키
                if (!read_string( out otp_login_session_key, buf_, ref idx_)) return false;                                 // LS 에서 유저 인증 절차를 거쳐야 하는 경우 아래 주어지는 key 값을 이용해서 접속한다
                if (!read_string( out auto_login_pw, buf_, ref idx_)) return false;                                         // 자동 로그인을 위한 임시 비밀번호
                if (!read_byte(out lang, buf_, ref idx_)) return false;                                                       // 언어
                if (!read_bool( out is_show_edit_profile_popup, buf_, ref idx_)) return false;                              // 프로필 편집 팝업을 보여줄지의 여부 (신규 유저에만 해당)
                if (!read_string( out refer_friend_referer_uid, buf_, ref idx_)) return false;                              // 친구 추천인의 UID
                if (!read_string( out forced_update_app_version, buf_, ref idx_)) return false;                             // 클라이언트 버전 정보
                if (!read_byte(out membership_ty, buf_, ref idx_)) return false;                                              // 멤버쉽 타입
                if (!read_byte(out membership, buf_, ref idx_)) return false;                                                 // 멤버쉽 상태
                // Both membership_expire and, four lines below, sbsc_pause_resume_dt use
                // read_time.
                if (!read_time( out membership_expire, buf_, ref idx_)) return false;                                        // 멤버쉽 유효기간
                if (!read_string( out membership_product_id, buf_, ref idx_)) return false;                                 // 멤버쉽 구독 아이템 id (Android, Apple 동일)
                if (!read_string( out sbsc_purchased_token, buf_, ref idx_)) return false;                                  // 구독 결제 토큰값
                if (!read_time( out sbsc_pause_resume_dt, buf_, ref idx_)) return false;                                     // 구독일시정지 ~ 구독 재개
                if (!read_bool( out sbsc_auto_renew_cancel, buf_, ref idx_)) return false;                                  // 다음 달부터 정기 결제 취소 예약 여부
                if (!read_string( out subdivision, buf_, ref idx_)) return false;                                           // 체류지 등록 국가 Region
                // brand_bundle_ver is read as an int, paired with write_int at the same position.
                if (!read_int( out brand_bundle_ver, buf_, ref idx_)) return false;                                         // 브랜드 번들 버전
                if (!read_bool( out is_enable_refer_friend_referee_reward, buf_, ref idx_)) return false;                    // 친구 추천 보상 기능 활성화 여부
                if (!read_int( out raf_reward_ticket_cnt, buf_, ref idx_)) return false;                                    // RAF Session 입장 바코드 사용 남은 횟수
                if (!read_string( out last_sbsc_purchase_key, buf_, ref idx_)) return false;                               // 해당 보스 등급을 마지막으로 구독 결제하는 LS 주소 키
                // The final read. Any field added after this one must be appended after it in
                // WriteContent too.
                if (!read_string( out app_guard_client_unique_id, buf_, ref idx_)) return false;                            // App Guard Client Unique Id

                // As in the request, success also requires a non-negative idx_ after the reads. No
                // check is made against buf_.Length.
                if (0 <= idx_)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Writes the 29 values in the same order ReadContent reads them, including ud's own
            /// fields through ud.WriteContent. It returns false at the first failing helper,
            /// leaving whatever was already appended in buffer.
            /// </summary>
            public override bool WriteContent(ArrayList buffer)
            { 
                // err_cd is cast to int, matching read_int on the reading side.
                if (!write_int(buffer, (int)err_cd)) return false;                                                    // 에러 코드
                if (!write_byte ( buffer, (byte)err_link_acc_ty)) return false;                                               // 링크되어 있는 계정 타입
                if (!write_byte ( buffer, (byte)login_ty)) return false;                                                      // 로그인 타입
                if (!write_byte ( buffer, (byte)login_acc_ty)) return false;                                                  // 로그인 계정 타입
                if (!write_string(buffer, login_id_relay)) return false;                                                 // 로그인 계정 아이디 (소셜 아이디는 구글,페북등 닉네임 정보로 보여주기 위해 relay)
                if (!write_string(buffer, email)) return false;                                                          // 이메일
                if (!write_string(buffer, linked_email)) return false;                                                   // 연결된 SNS 글로벌 계정 이메일
                // ud appends its fields into this same buffer, so its output sits between
                // linked_email and balances.
                if (!ud.WriteContent(buffer)) return false;                                                          // 사용자 정보
                // write_list serializes the balances list, the counterpart of read_list in
                // ReadContent.
                if (!write_list( buffer, balances)) return false;                                                        // 사용자 정보에 들어있는 balances와 동일한 정보
                if (!write_string(buffer, login_session_key)) return false;                                              // 인증을 위한 접속세션키
                if (!write_string(buffer, otp_login_session_key)) return false;                                          // LS 에서 유저 인증 절차를 거쳐야 하는 경우 아래 주어지는 key 값을 이용해서 접속한다
                if (!write_string(buffer, auto_login_pw)) return false;                                                  // 자동 로그인을 위한 임시 비밀번호  
                if (!write_byte ( buffer, (byte)lang)) return false;                                                          // 언어
                if (!write_bool( buffer, is_show_edit_profile_popup)) return false;                                      // 프로필 편집 팝업을 보여줄지의 여부 (신규 유저에만 해당)
                if (!write_string(buffer, refer_friend_referer_uid)) return false;                                       // 친구 추천인의 UID
                if (!write_string(buffer, forced_update_app_version)) return false;								                      // 클라이언트 버전 정보
                // membership_ty and membership each go out as one byte via the cast, so their
                // values must stay within 0-255.
                if (!write_byte ( buffer, (byte)membership_ty)) return false;                                                 // 멤버쉽 타입
                if (!write_byte ( buffer, (byte)membership)) return false;                                                    // 멤버쉽 상태
                // write_time is used for membership_expire and sbsc_pause_resume_dt, keeping both
                // in step with read_time.
                if (!write_time(buffer, membership_expire)) return false;                                                // 멤버쉽 유효기간
                if (!write_string(buffer, membership_product_id)) return false;                                          // 멤버쉽 구독 아이템 id (Android, Apple 동일)
                if (!write_string(buffer, sbsc_purchased_token)) return false;                                           // 구독 결제 토큰값
                if (!write_time(buffer, sbsc_pause_resume_dt)) return false;                                             // 구독일시정지 ~ 구독 재개
                if (!write_bool( buffer, sbsc_auto_renew_cancel)) return false;                                          // 다음 달부터 정기 결제 취소 예약 여부
                if (!write_string(buffer, subdivision)) return false;                                                    // 체류지 등록 국가 Region
                if (!write_int(buffer, brand_bundle_ver)) return false;                                                  // 브랜드 번들 버전
                if (!write_bool( buffer, is_enable_refer_friend_referee_reward)) return false;                           // 친구 추천 보상 기능 활성화 여부
                if (!write_int(buffer, raf_reward_ticket_cnt)) return false;                                             // RAF Session 입장 바코드 사용 남은 횟수
                if (!write_string(buffer, last_sbsc_purchase_key)) return false;                                         // 해당 보스 등급을 마지막으로 구독 결제하는 LS 주소 키             
                if (!write_string(buffer, app_guard_client_unique_id)) return false;                                           // App Guard Client Unique Id
                // The method returns true only after all 29 writes succeed.
                return true;
            }

            /// <summary>
            /// Compares this response with rh_ field by field and returns false at the first
            /// mismatch. eable_list_ is passed on only to ud.is_same, so it affects the comparison
            /// of the nested user data and nothing else in this method.
            /// </summary>
            public bool is_same(ref P_CONN_Login_RES rh_, bool eable_list_ = false)
            {
                // A null rh_ returns false before any field access.
                if (rh_ is null) return false;
				// err_cd and the other enums are compared by value.
				if (this.err_cd                                    != rh_.err_cd)                                    return false;                                                         // 에러 코드
				if (this.err_link_acc_ty                           != rh_.err_link_acc_ty)                           return false;                                                         // 링크되어 있는 계정 타입
				if (this.login_ty                                  != rh_.login_ty)                                  return false;                                                         // 로그인 타입
				if (this.login_acc_ty                              != rh_.login_acc_ty)                              return false;                                                         // 로그인 계정 타입
				if (this.login_id_relay                                 != rh_.login_id_relay)                                 return false;                                                         // 로그인 계정 아이디 (소셜 아이디는 구글,페북등 닉네임 정보로 보여주기 위해 relay)
				if (this.email                                          != rh_.email)                                          return false;                                                         // 이메일
				if (this.linked_email                                   != rh_.linked_email)                                   return false;                                                         // 연결된 글로벌 SNS 계정 이메일
				// The nested user data is compared by its own is_same, with rh_.ud passed by ref
				// and the list flag forwarded.
				if (!this.ud.is_same(ref rh_.ud, eable_list_)) return false;                           // 사용자 정보
				if (this.login_session_key                              != rh_.login_session_key)                              return false;                                                         // 인증을 위한 접속세션키
				// String fields such as the session keys use content equality via !=, so equal
				// keys from different instances compare as equal.
				if (this.otp_login_session_key                          != rh_.otp_login_session_key)                          return false;                // LS 에서 유저 인증 절차를 거쳐야 하는 경우 아래 주어지는 key 값을 이용해서 접속한다
				if (this.auto_login_pw                                  != rh_.auto_login_pw)                                  return false;                                                         // 자동 로그인을 위한 임시 비밀번호
				if (this.lang                                           != rh_.lang)                                           return false;                                                         // 언어
				if (this.is_show_edit_profile_popup                     != rh_.is_show_edit_profile_popup)                     return false;                                                         // 프로필 편집 팝업을 보여줄지의 여부 (신규 유저에만 해당)
				if (this.refer_friend_referer_uid                       != rh_.refer_friend_referer_uid)                       return false;                                                         // 친구 추천인의 UID
				if (this.forced_update_app_version                      != rh_.forced_update_app_version)                      return false;                                                         // 클라이언트 버전 정보
				if (this.membership_ty                                  != rh_.membership_ty)                                  return false;                                                         // 멤버쉽 타입
				if (this.membership                                     != rh_.membership)                                     return false;                                                         // 멤버쉽 상태
				// membership_expire is compared as a raw long.
				if (this.membership_expire                              != rh_.membership_expire)                              return false;                                                         // 멤버쉽 유효기간
				if (this.membership_product_id                          != rh_.membership_product_id)                          return false;                                                         // 멤버쉽 구독 아이템 id (Android, Apple 동일)
				if (this.sbsc_purchased_token                           != rh_.sbsc_purchased_token)                           return false;
				if (this.sbsc_pause_resume_dt                           != rh_.sbsc_pause_resume_dt)                           return false;                                                         // 구독일시정지 ~ 구독 재개
				if (this.sbsc_auto_renew_cancel                         != rh_.sbsc_auto_renew_cancel)                         return false;                                                         // 다음 달부터 정기 결제 취소 예약 여부
				if (this.subdivision                                    != rh_.subdivision)                                    return false;                                                         // 체류지 등록 국가 Region
                // The two int fields, brand_bundle_ver and raf_reward_ticket_cnt, are compared
                // directly.
                if (this.brand_bundle_ver                               != rh_.brand_bundle_ver)                               return false;                                                         // 브랜드 번들 버전
				if (this.is_enable_refer_friend_referee_reward          != rh_.is_enable_refer_friend_referee_reward)          return false;
				if (this.raf_reward_ticket_cnt                          != rh_.raf_reward_ticket_cnt)                          return false;
                if (this.last_sbsc_purchase_key                         != rh_.last_sbsc_purchase_key)                         return false;                                                         // 해당 보스 등급을 마지막으로 구독 결제하는 LS 주소 키
                // The comparison ends with app_guard_client_unique_id, the last serialized field.
                if (this.app_guard_client_unique_id                     != rh_.app_guard_client_unique_id)                     return false;                                                         // App Guard Client Unique Id
				return true;
            }
        }

        public partial class P_CONN_Login_Complete_INFO : pk_encoder
        {
            /// <summary>
            /// The single field in this declaration. The constructor leaves it at its default of 0.
            /// </summary>
            public byte nothing;

            /// <summary>
            /// Sets only the packet kind and id; it assigns no fields.
            /// </summary>
            public P_CONN_Login_Complete_INFO()
            {
                // The info kind marks this as a standalone notice, matching the _INFO suffix of
                // CONN_Login_Complete_INFO, which has no REQ or RES partner.
                _pk_type = hs_network._e_packet_type.info;
                set(CONN_Login_Complete_INFO);
            }
        }
        #endregion
        // ----------   PACKET END   ---------- //
    }
}
