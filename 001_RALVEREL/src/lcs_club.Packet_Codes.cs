/*
 * Declares the club feature's packet-type codes as public static uint fields on the partial
 * lcs_club class. Each value comes from Macro.PTYPE_DECLARE, called with the shared first argument
 * 93 and a per-message second argument. Every _REQ here has a _RES with the same name prefix whose
 * second argument is exactly one higher, while _INFO and _CMD codes stand alone. Second arguments
 * are grouped in thousands and tens by name prefix, and no two fields in the file share one. The
 * values are assigned during lcs_club's static initialization, so they are not compile-time
 * constants and cannot serve as constant case labels.
 */
namespace RALVEREL
{
    public partial class lcs_club
    {
        /// <summary>
        /// Main_Lobby uses the contiguous run 1011 to 1017. The InGame pair comes first, then Start
        /// at 1013/1014, the lone Update_INFO at 1015, and End at 1016/1017. A new code for this
        /// sequence would need a number outside this run.
        /// </summary>
        public static uint Club_Main_Lobby_InGame_REQ = Macro.PTYPE_DECLARE(93, 1011);
        public static uint Club_Main_Lobby_InGame_RES = Macro.PTYPE_DECLARE(93, 1012);
        public static uint Club_Main_Lobby_Start_REQ = Macro.PTYPE_DECLARE(93, 1013);
        public static uint Club_Main_Lobby_Start_RES = Macro.PTYPE_DECLARE(93, 1014);
        public static uint Club_Main_Lobby_Update_INFO = Macro.PTYPE_DECLARE(93, 1015);
        public static uint Club_Main_Lobby_End_REQ = Macro.PTYPE_DECLARE(93, 1016);
        public static uint Club_Main_Lobby_End_RES = Macro.PTYPE_DECLARE(93, 1017);

        /// <summary>
        /// Create is 1021/1022, and Create_Before follows at 1023/1024, so a higher number does not
        /// mean a later step in the name. Union_Main_Before at 6001 sits below Union_Main at 6003,
        /// the opposite arrangement.
        /// </summary>
        public static uint Club_Create_REQ = Macro.PTYPE_DECLARE(93, 1021);
        public static uint Club_Create_RES = Macro.PTYPE_DECLARE(93, 1022);
        public static uint Club_Create_Before_REQ = Macro.PTYPE_DECLARE(93, 1023);
        public static uint Club_Create_Before_RES = Macro.PTYPE_DECLARE(93, 1024);

        /// <summary>
        /// Step2 takes its own tens block starting at 1031 rather than continuing from 1025.
        /// </summary>
        public static uint Club_Create_Step2_REQ = Macro.PTYPE_DECLARE(93, 1031);
        public static uint Club_Create_Step2_RES = Macro.PTYPE_DECLARE(93, 1032);

        /// <summary>
        /// Join_Search is 1041/1042 and the Join pair opens the next tens block at 1051. Two
        /// standalone INFO codes, 1053 and 1054, follow the Join pair in the same block.
        /// </summary>
        public static uint Club_Join_Search_REQ = Macro.PTYPE_DECLARE(93, 1041);
        public static uint Club_Join_Search_RES = Macro.PTYPE_DECLARE(93, 1042);
        public static uint Club_Join_REQ = Macro.PTYPE_DECLARE(93, 1051);
        public static uint Club_Join_RES = Macro.PTYPE_DECLARE(93, 1052);
        /// <summary>
        /// Approve_INFO (1053) and Join_INFO (1054) have no REQ or RES with the same prefix in this
        /// file.
        /// </summary>
        public static uint Club_Join_Approve_INFO = Macro.PTYPE_DECLARE(93, 1053);
        public static uint Club_Join_INFO = Macro.PTYPE_DECLARE(93, 1054);

        /// <summary>
        /// Numbering jumps from 1054 to 1101 here, and no constant in the file takes a value from
        /// 1055 to 1100.
        /// </summary>
        public static uint Club_Notice_Edit_REQ = Macro.PTYPE_DECLARE(93, 1101);
        public static uint Club_Notice_Edit_RES = Macro.PTYPE_DECLARE(93, 1102);

        /// <summary>
        /// Name_Edit and Logo_Edit each start a tens block, at 1111 and 1121, and each holds a
        /// single REQ/RES pair.
        /// </summary>
        public static uint Club_Name_Edit_REQ = Macro.PTYPE_DECLARE(93, 1111);
        public static uint Club_Name_Edit_RES = Macro.PTYPE_DECLARE(93, 1112);
        public static uint Club_Logo_Edit_REQ = Macro.PTYPE_DECLARE(93, 1121);
        public static uint Club_Logo_Edit_RES = Macro.PTYPE_DECLARE(93, 1122);
      
        /// <summary>
        /// Lobby_View starts at 1303, so 1301 and 1302 are not taken by any constant here. The five
        /// codes run Start REQ, Start RES, Update_INFO, End REQ, End RES through 1307.
        /// </summary>
        public static uint Club_Lobby_View_Start_REQ = Macro.PTYPE_DECLARE(93, 1303);
        public static uint Club_Lobby_View_Start_RES = Macro.PTYPE_DECLARE(93, 1304);
        public static uint Club_Lobby_View_Update_INFO = Macro.PTYPE_DECLARE(93, 1305);
        public static uint Club_Lobby_View_End_REQ = Macro.PTYPE_DECLARE(93, 1306);
        public static uint Club_Lobby_View_End_RES = Macro.PTYPE_DECLARE(93, 1307);

        /// <summary>
        /// Game_List uses the same five-offset layout from a base of 1311: Start_REQ +0, Start_RES
        /// +1, Update_INFO +2, End_REQ +3, End_RES +4. End_RES is therefore 1311 + 4 = 1315.
        /// </summary>
        public static uint Club_Game_List_Start_REQ = Macro.PTYPE_DECLARE(93, 1311);
        public static uint Club_Game_List_Start_RES = Macro.PTYPE_DECLARE(93, 1312);
        public static uint Club_Game_List_Update_INFO = Macro.PTYPE_DECLARE(93, 1313);
        public static uint Club_Game_List_End_REQ = Macro.PTYPE_DECLARE(93, 1314);
        public static uint Club_Game_List_End_RES = Macro.PTYPE_DECLARE(93, 1315);

        /// <summary>
        /// RG_Detail repeats the five-offset layout from 1321, ending with End_RES at 1325.
        /// </summary>
        public static uint Club_RG_Detail_Start_REQ = Macro.PTYPE_DECLARE(93, 1321);
        public static uint Club_RG_Detail_Start_RES = Macro.PTYPE_DECLARE(93, 1322);
        public static uint Club_RG_Detail_Update_INFO = Macro.PTYPE_DECLARE(93, 1323);
        public static uint Club_RG_Detail_End_REQ = Macro.PTYPE_DECLARE(93, 1324);
        public static uint Club_RG_Detail_End_RES = Macro.PTYPE_DECLARE(93, 1325);

        /// <summary>
        /// Wait_List_Add is 1331/1332 and Wait_List_Cancel is 1335/1336, so 1333 and 1334 sit
        /// between them with no constant assigned.
        /// </summary>
        public static uint Club_RG_Detail_Wait_List_Add_REQ = Macro.PTYPE_DECLARE(93, 1331);
        public static uint Club_RG_Detail_Wait_List_Add_RES = Macro.PTYPE_DECLARE(93, 1332);

        public static uint Club_RG_Detail_Wait_List_Cancel_REQ = Macro.PTYPE_DECLARE(93, 1335);
        public static uint Club_RG_Detail_Wait_List_Cancel_RES = Macro.PTYPE_DECLARE(93, 1336);

      
        /// <summary>
        /// Check_Password opens the 1371 block. No constant here uses 1337 to 1370.
        /// </summary>
        public static uint Club_Check_Password_REQ = Macro.PTYPE_DECLARE(93, 1371);
        public static uint Club_Check_Password_RES = Macro.PTYPE_DECLARE(93, 1372);

        /// <summary>
        /// Create_Game_Before is 1381/1382, a single pair in its tens block.
        /// </summary>
        public static uint Club_Create_Game_Before_REQ = Macro.PTYPE_DECLARE(93, 1381);
        public static uint Club_Create_Game_Before_RES = Macro.PTYPE_DECLARE(93, 1382);

        /// <summary>
        /// Templ_List (1391/1392) and Templ_Delete (1393/1394) share one tens block. The second
        /// pair starts two above the first so that each RES keeps the +1 rule.
        /// </summary>
        public static uint Club_Templ_List_REQ = Macro.PTYPE_DECLARE(93, 1391);
        public static uint Club_Templ_List_RES = Macro.PTYPE_DECLARE(93, 1392);
        public static uint Club_Templ_Delete_REQ = Macro.PTYPE_DECLARE(93, 1393);
        public static uint Club_Templ_Delete_RES = Macro.PTYPE_DECLARE(93, 1394);

        /// <summary>
        /// Ring, Sng and Mtt share one layout, with bases of 1401, 1421 and 1441. Create_Game is at
        /// +0, Templ_Create_Game at +2, Templ_Detail at +10 and Templ_Save at +12. For example, Sng
        /// Templ_Save_REQ is 1421 + 12 = 1433.
        /// </summary>
        public static uint Club_Ring_Create_Game_REQ = Macro.PTYPE_DECLARE(93, 1401);
        public static uint Club_Ring_Create_Game_RES = Macro.PTYPE_DECLARE(93, 1402);
        public static uint Club_Ring_Templ_Create_Game_REQ = Macro.PTYPE_DECLARE(93, 1403);
        public static uint Club_Ring_Templ_Create_Game_RES = Macro.PTYPE_DECLARE(93, 1404);
        public static uint Club_Ring_Templ_Detail_REQ = Macro.PTYPE_DECLARE(93, 1411);
        public static uint Club_Ring_Templ_Detail_RES = Macro.PTYPE_DECLARE(93, 1412);
        public static uint Club_Ring_Templ_Save_REQ = Macro.PTYPE_DECLARE(93, 1413);
        public static uint Club_Ring_Templ_Save_RES = Macro.PTYPE_DECLARE(93, 1414);

        /// <summary>
        /// Sng follows the same layout as the Ring codes, with its base shifted by 20 to 1421.
        /// </summary>
        public static uint Club_Sng_Create_Game_REQ = Macro.PTYPE_DECLARE(93, 1421);
        public static uint Club_Sng_Create_Game_RES = Macro.PTYPE_DECLARE(93, 1422);
        public static uint Club_Sng_Templ_Create_Game_REQ = Macro.PTYPE_DECLARE(93, 1423);
        public static uint Club_Sng_Templ_Create_Game_RES = Macro.PTYPE_DECLARE(93, 1424);
        public static uint Club_Sng_Templ_Detail_REQ = Macro.PTYPE_DECLARE(93, 1431);
        public static uint Club_Sng_Templ_Detail_RES = Macro.PTYPE_DECLARE(93, 1432);
        public static uint Club_Sng_Templ_Save_REQ = Macro.PTYPE_DECLARE(93, 1433);
        public static uint Club_Sng_Templ_Save_RES = Macro.PTYPE_DECLARE(93, 1434);

        /// <summary>
        /// Mtt follows the same layout with its base at 1441, so Mtt Templ_Save_RES is 1441 + 13 =
        /// 1454.
        /// </summary>
        public static uint Club_Mtt_Create_Game_REQ = Macro.PTYPE_DECLARE(93, 1441);
        public static uint Club_Mtt_Create_Game_RES = Macro.PTYPE_DECLARE(93, 1442);
        public static uint Club_Mtt_Templ_Create_Game_REQ = Macro.PTYPE_DECLARE(93, 1443);
        public static uint Club_Mtt_Templ_Create_Game_RES = Macro.PTYPE_DECLARE(93, 1444);
        public static uint Club_Mtt_Templ_Detail_REQ = Macro.PTYPE_DECLARE(93, 1451);
        public static uint Club_Mtt_Templ_Detail_RES = Macro.PTYPE_DECLARE(93, 1452);
        public static uint Club_Mtt_Templ_Save_REQ = Macro.PTYPE_DECLARE(93, 1453);
        public static uint Club_Mtt_Templ_Save_RES = Macro.PTYPE_DECLARE(93, 1454);
      
        /// <summary>
        /// Satellite and Multiday use a four-code shape: Start REQ, Start RES, Update_INFO and
        /// End_INFO. They have no End_REQ/End_RES pair, unlike the 1303 to 1325 groups. These 16xx
        /// codes are declared before 1471 to 1552, so the order of fields in the file does not
        /// follow numeric order.
        /// </summary>
        public static uint Club_Satellite_Candidate_Start_REQ = Macro.PTYPE_DECLARE(93, 1601);
        public static uint Club_Satellite_Candidate_Start_RES = Macro.PTYPE_DECLARE(93, 1602);
        public static uint Club_Satellite_Candidate_Update_INFO = Macro.PTYPE_DECLARE(93, 1603);
        public static uint Club_Satellite_Candidate_End_INFO = Macro.PTYPE_DECLARE(93, 1604);

        /// <summary>
        /// Satellite_Upcoming repeats the four-code shape from 1611, ending with End_INFO at 1614.
        /// </summary>
        public static uint Club_Satellite_Upcoming_Start_REQ = Macro.PTYPE_DECLARE(93, 1611);
        public static uint Club_Satellite_Upcoming_Start_RES = Macro.PTYPE_DECLARE(93, 1612);
        public static uint Club_Satellite_Upcoming_Update_INFO = Macro.PTYPE_DECLARE(93, 1613);
        public static uint Club_Satellite_Upcoming_End_INFO = Macro.PTYPE_DECLARE(93, 1614);

        /// <summary>
        /// Multiday_Day1 repeats the four-code shape from 1621, ending with End_INFO at 1624.
        /// </summary>
        public static uint Club_Multiday_Day1_Start_REQ = Macro.PTYPE_DECLARE(93, 1621);
        public static uint Club_Multiday_Day1_Start_RES = Macro.PTYPE_DECLARE(93, 1622);
        public static uint Club_Multiday_Day1_Update_INFO = Macro.PTYPE_DECLARE(93, 1623);
        public static uint Club_Multiday_Day1_End_INFO = Macro.PTYPE_DECLARE(93, 1624);
      
      
        /// <summary>
        /// Set_StartTime resumes numbering at 1471, after the Mtt block that ended at 1454, even
        /// though it appears below the 16xx fields.
        /// </summary>
        public static uint Club_Set_StartTime_REQ = Macro.PTYPE_DECLARE(93, 1471);
        public static uint Club_Set_StartTime_RES = Macro.PTYPE_DECLARE(93, 1472);

        /// <summary>
        /// PinOfTop_Edit shares the 147x block with Set_StartTime, taking 1473/1474.
        /// </summary>
        public static uint Club_PinOfTop_Edit_REQ = Macro.PTYPE_DECLARE(93, 1473);
        public static uint Club_PinOfTop_Edit_RES = Macro.PTYPE_DECLARE(93, 1474);
      
        /// <summary>
        /// Stop_MTT, Blind_Struct and Prize_Pool each take one pair at the start of consecutive
        /// tens blocks: 1481, 1491 and 1501.
        /// </summary>
        public static uint Club_Stop_MTT_REQ = Macro.PTYPE_DECLARE(93, 1481);
        public static uint Club_Stop_MTT_RES = Macro.PTYPE_DECLARE(93, 1482);

        public static uint Club_Blind_Struct_REQ = Macro.PTYPE_DECLARE(93, 1491);
        public static uint Club_Blind_Struct_RES = Macro.PTYPE_DECLARE(93, 1492);

        public static uint Club_Prize_Pool_REQ = Macro.PTYPE_DECLARE(93, 1501);
        public static uint Club_Prize_Pool_RES = Macro.PTYPE_DECLARE(93, 1502);

        /// <summary>
        /// Autho_Buyin_Register_INFO is the only code in the 151x block, at 1510. The Approve and
        /// Edit prefixes each have a REQ/RES pair followed by an INFO (1521 to 1523 and 1531 to
        /// 1533).
        /// </summary>
        public static uint Club_Autho_Buyin_Register_INFO = Macro.PTYPE_DECLARE(93, 1510);
        public static uint Club_Autho_Buyin_Approve_REQ = Macro.PTYPE_DECLARE(93, 1521);
        public static uint Club_Autho_Buyin_Approve_RES = Macro.PTYPE_DECLARE(93, 1522);
        public static uint Club_Autho_Buyin_Approve_INFO = Macro.PTYPE_DECLARE(93, 1523);
        public static uint Club_Autho_Buyin_Edit_REQ = Macro.PTYPE_DECLARE(93, 1531);
        public static uint Club_Autho_Buyin_Edit_RES = Macro.PTYPE_DECLARE(93, 1532);
        public static uint Club_Autho_Buyin_Edit_INFO = Macro.PTYPE_DECLARE(93, 1533);
        /// <summary>
        /// Sng_Auto_Create_Edit sits inside the 153x block at 1535/1536, right after the
        /// Autho_Buyin_Edit codes.
        /// </summary>
        public static uint Club_Sng_Auto_Create_Edit_REQ = Macro.PTYPE_DECLARE(93, 1535);
        public static uint Club_Sng_Auto_Create_Edit_RES = Macro.PTYPE_DECLARE(93, 1536);
        public static uint Club_Autho_Ask_List_REQ = Macro.PTYPE_DECLARE(93, 1541);
        public static uint Club_Autho_Ask_List_RES = Macro.PTYPE_DECLARE(93, 1542);
        /// <summary>
        /// Update_Icon_CMD at 1543 is the only _CMD code in the file. A REQ/RES pair with the same
        /// prefix follows at 1544/1545, still one apart.
        /// </summary>
        public static uint Club_Autho_List_Update_Icon_CMD = Macro.PTYPE_DECLARE(93, 1543);
        public static uint Club_Autho_List_Update_Icon_REQ = Macro.PTYPE_DECLARE(93, 1544);
        public static uint Club_Autho_List_Update_Icon_RES = Macro.PTYPE_DECLARE(93, 1545);
        /// <summary>
        /// Autho_Buyin_Cancel at 1551/1552 is the last code below the 1701 block. No constant here
        /// uses 1553 to 1600 or 1625 to 1700.
        /// </summary>
        public static uint Club_Autho_Buyin_Cancel_REQ = Macro.PTYPE_DECLARE(93, 1551);
        public static uint Club_Autho_Buyin_Cancel_RES = Macro.PTYPE_DECLARE(93, 1552);

        /// <summary>
        /// Counter_Main opens the 17xx codes at 1701/1702.
        /// </summary>
        public static uint Club_Counter_Main_REQ = Macro.PTYPE_DECLARE(93, 1701);
        public static uint Club_Counter_Main_RES = Macro.PTYPE_DECLARE(93, 1702);

        /// <summary>
        /// Member_Detail uses ten contiguous values, 1711 to 1720, as five REQ/RES pairs. These are
        /// the base pair, Statistics, Send_Membership, MenuPermission_Get and MenuPermission_Set.
        /// </summary>
        public static uint Club_Member_Detail_REQ = Macro.PTYPE_DECLARE(93, 1711);
        public static uint Club_Member_Detail_RES = Macro.PTYPE_DECLARE(93, 1712);
        public static uint Club_Member_Detail_Statistics_REQ = Macro.PTYPE_DECLARE(93, 1713);
        public static uint Club_Member_Detail_Statistics_RES = Macro.PTYPE_DECLARE(93, 1714);
        public static uint Club_Member_Detail_Send_Membership_REQ = Macro.PTYPE_DECLARE(93, 1715);
        public static uint Club_Member_Detail_Send_Membership_RES = Macro.PTYPE_DECLARE(93, 1716);
        public static uint Club_Member_Detail_MenuPermission_Get_REQ = Macro.PTYPE_DECLARE(93, 1717);
        public static uint Club_Member_Detail_MenuPermission_Get_RES = Macro.PTYPE_DECLARE(93, 1718);
        public static uint Club_Member_Detail_MenuPermission_Set_REQ = Macro.PTYPE_DECLARE(93, 1719);
        public static uint Club_Member_Detail_MenuPermission_Set_RES = Macro.PTYPE_DECLARE(93, 1720);

        /// <summary>
        /// Role_Edit continues straight on at 1721/1722 with Role_Change_INFO at 1723. No constant
        /// takes 1724, and Alias_Note_Edit starts at 1725.
        /// </summary>
        public static uint Club_Member_Role_Edit_REQ = Macro.PTYPE_DECLARE(93, 1721);
        public static uint Club_Member_Role_Edit_RES = Macro.PTYPE_DECLARE(93, 1722);
        public static uint Club_Member_Role_Change_INFO = Macro.PTYPE_DECLARE(93, 1723);
        public static uint Club_Member_Alias_Note_Edit_REQ = Macro.PTYPE_DECLARE(93, 1725);
        public static uint Club_Member_Alias_Note_Edit_RES = Macro.PTYPE_DECLARE(93, 1726);
        /// <summary>
        /// AccessGame_Get (1727) and AccessGame_Set (1729) are neighbouring pairs.
        /// Union_Club_RestrictGame_Get/Set at 6333/6335 follow the same Get-then-Set spacing.
        /// </summary>
        public static uint Club_Member_AccessGame_Get_REQ = Macro.PTYPE_DECLARE(93, 1727);
        public static uint Club_Member_AccessGame_Get_RES = Macro.PTYPE_DECLARE(93, 1728);
        public static uint Club_Member_AccessGame_Set_REQ = Macro.PTYPE_DECLARE(93, 1729);
        public static uint Club_Member_AccessGame_Set_RES = Macro.PTYPE_DECLARE(93, 1730);
        /// <summary>
        /// Member_Del has a REQ/RES pair and an INFO, 1731 to 1733, the same three-code shape as
        /// Role_Edit.
        /// </summary>
        public static uint Club_Member_Del_REQ = Macro.PTYPE_DECLARE(93, 1731);
        public static uint Club_Member_Del_RES = Macro.PTYPE_DECLARE(93, 1732);
        public static uint Club_Member_Del_INFO = Macro.PTYPE_DECLARE(93, 1733);


        /// <summary>
        /// Agent_List (1751/1752) and Agent_Upline_Link (1753/1754) share one tens block.
        /// </summary>
        public static uint Club_Member_Agent_List_REQ = Macro.PTYPE_DECLARE(93, 1751);
        public static uint Club_Member_Agent_List_RES = Macro.PTYPE_DECLARE(93, 1752);
        public static uint Club_Member_Agent_Upline_Link_REQ = Macro.PTYPE_DECLARE(93, 1753);
        public static uint Club_Member_Agent_Upline_Link_RES = Macro.PTYPE_DECLARE(93, 1754);

        /// <summary>
        /// Member_Trace uses the five-offset Start/Update/End layout from 1761, so End_RES is 1765.
        /// </summary>
        public static uint Club_Member_Trace_Start_REQ = Macro.PTYPE_DECLARE(93, 1761);
        public static uint Club_Member_Trace_Start_RES = Macro.PTYPE_DECLARE(93, 1762);
        public static uint Club_Member_Trace_Update_INFO = Macro.PTYPE_DECLARE(93, 1763);
        public static uint Club_Member_Trace_End_REQ = Macro.PTYPE_DECLARE(93, 1764);
        public static uint Club_Member_Trace_End_RES = Macro.PTYPE_DECLARE(93, 1765);

        /// <summary>
        /// ChatBlock_Set is declared before ChatBlock_Before but has the lower number, 1771 against
        /// 1773.
        /// </summary>
        public static uint Club_Member_Detail_ChatBlock_Set_REQ = Macro.PTYPE_DECLARE(93, 1771);
        public static uint Club_Member_Detail_ChatBlock_Set_RES = Macro.PTYPE_DECLARE(93, 1772);
        public static uint Club_Member_Detail_ChatBlock_Before_REQ = Macro.PTYPE_DECLARE(93, 1773);
        public static uint Club_Member_Detail_ChatBlock_Before_RES = Macro.PTYPE_DECLARE(93, 1774);

        /// <summary>
        /// MenuPermission_Check at 1781 is a separate code from
        /// Member_Detail_MenuPermission_Get/Set at 1717 to 1720.
        /// </summary>
        public static uint Club_Member_MenuPermission_Check_REQ = Macro.PTYPE_DECLARE(93, 1781);
        public static uint Club_Member_MenuPermission_Check_RES = Macro.PTYPE_DECLARE(93, 1782);


        /// <summary>
        /// Agent_Statistics (1801) and its Filter variant (1803) share the 180x block.
        /// </summary>
        public static uint Club_Agent_Statistics_REQ = Macro.PTYPE_DECLARE(93, 1801);
        public static uint Club_Agent_Statistics_RES = Macro.PTYPE_DECLARE(93, 1802);
        public static uint Club_Agent_Statistics_Filter_REQ = Macro.PTYPE_DECLARE(93, 1803);
        public static uint Club_Agent_Statistics_Filter_RES = Macro.PTYPE_DECLARE(93, 1804);

        /// <summary>
        /// Agent_Member, Downline_Search and Downline_Edit fill 1811 to 1816 as three back-to-back
        /// pairs.
        /// </summary>
        public static uint Club_Agent_Member_REQ = Macro.PTYPE_DECLARE(93, 1811);
        public static uint Club_Agent_Member_RES = Macro.PTYPE_DECLARE(93, 1812);
        public static uint Club_Agent_Downline_Search_REQ = Macro.PTYPE_DECLARE(93, 1813);
        public static uint Club_Agent_Downline_Search_RES = Macro.PTYPE_DECLARE(93, 1814);
        public static uint Club_Agent_Downline_Edit_REQ = Macro.PTYPE_DECLARE(93, 1815);
        public static uint Club_Agent_Downline_Edit_RES = Macro.PTYPE_DECLARE(93, 1816);

        /// <summary>
        /// The Agent balance and credit pairs step by ten: Get_Balance 1841, Grant_Credit 1851,
        /// Send_Out 1861 and Claim_Back 1871. These are separate from the Club_Send_Out and
        /// Club_Claim_Back codes in the 3000s.
        /// </summary>
        public static uint Club_Agent_Get_Balance_REQ = Macro.PTYPE_DECLARE(93, 1841);
        public static uint Club_Agent_Get_Balance_RES = Macro.PTYPE_DECLARE(93, 1842);
        public static uint Club_Agent_Grant_Credit_REQ = Macro.PTYPE_DECLARE(93, 1851);
        public static uint Club_Agent_Grant_Credit_RES = Macro.PTYPE_DECLARE(93, 1852);
        public static uint Club_Agent_Send_Out_REQ = Macro.PTYPE_DECLARE(93, 1861);
        public static uint Club_Agent_Send_Out_RES = Macro.PTYPE_DECLARE(93, 1862);
        public static uint Club_Agent_Claim_Back_REQ = Macro.PTYPE_DECLARE(93, 1871);
        public static uint Club_Agent_Claim_Back_RES = Macro.PTYPE_DECLARE(93, 1872);

        /// <summary>
        /// Applicants, Applicants_Approve and Set_Auto_Approve take the first pair of consecutive
        /// tens blocks: 1901, 1911 and 1921.
        /// </summary>
        public static uint Club_Applicants_REQ = Macro.PTYPE_DECLARE(93, 1901);
        public static uint Club_Applicants_RES = Macro.PTYPE_DECLARE(93, 1902);
        public static uint Club_Applicants_Approve_REQ = Macro.PTYPE_DECLARE(93, 1911);
        public static uint Club_Applicants_Approve_RES = Macro.PTYPE_DECLARE(93, 1912);
        public static uint Club_Set_Auto_Approve_REQ = Macro.PTYPE_DECLARE(93, 1921);
        public static uint Club_Set_Auto_Approve_RES = Macro.PTYPE_DECLARE(93, 1922);

        /// <summary>
        /// In the 3000s, each Pretest pair sits just below the action pair with the same prefix:
        /// Send_Out_Pretest 3001 before Send_Out 3003, and Claim_Back_Pretest 3011 before
        /// Claim_Back 3013.
        /// </summary>
        public static uint Club_Send_Out_Pretest_REQ = Macro.PTYPE_DECLARE(93, 3001);
        public static uint Club_Send_Out_Pretest_RES = Macro.PTYPE_DECLARE(93, 3002);
        public static uint Club_Send_Out_REQ = Macro.PTYPE_DECLARE(93, 3003);
        public static uint Club_Send_Out_RES = Macro.PTYPE_DECLARE(93, 3004);
        public static uint Club_Claim_Back_Pretest_REQ = Macro.PTYPE_DECLARE(93, 3011);
        public static uint Club_Claim_Back_Pretest_RES = Macro.PTYPE_DECLARE(93, 3012);
        public static uint Club_Claim_Back_REQ = Macro.PTYPE_DECLARE(93, 3013);
        public static uint Club_Claim_Back_RES = Macro.PTYPE_DECLARE(93, 3014);
        /// <summary>
        /// SendOut_ClaimBack_INFO (3021) and SendOut_ClaimBack_Manage_INFO (3031) are lone INFO
        /// codes, each alone in its tens block.
        /// </summary>
        public static uint Club_SendOut_ClaimBack_INFO = Macro.PTYPE_DECLARE(93, 3021);
        public static uint Club_SendOut_ClaimBack_Manage_INFO = Macro.PTYPE_DECLARE(93, 3031);
        public static uint Club_Trade_Record_REQ = Macro.PTYPE_DECLARE(93, 3101);
        public static uint Club_Trade_Record_RES = Macro.PTYPE_DECLARE(93, 3102);
        public static uint Club_Chip_Request_List_REQ = Macro.PTYPE_DECLARE(93, 3111);
        public static uint Club_Chip_Request_List_RES = Macro.PTYPE_DECLARE(93, 3112);
        /// <summary>
        /// Chip_Request and Chip_Request_Approve both have a REQ/RES pair followed by an INFO, at
        /// 3121 to 3123 and 3131 to 3133.
        /// </summary>
        public static uint Club_Chip_Request_REQ = Macro.PTYPE_DECLARE(93, 3121);
        public static uint Club_Chip_Request_RES = Macro.PTYPE_DECLARE(93, 3122);
        public static uint Club_Chip_Request_Noti_INFO = Macro.PTYPE_DECLARE(93, 3123);
        public static uint Club_Chip_Request_Approve_REQ = Macro.PTYPE_DECLARE(93, 3131);
        public static uint Club_Chip_Request_Approve_RES = Macro.PTYPE_DECLARE(93, 3132);
        public static uint Club_Chip_Request_Approve_INFO = Macro.PTYPE_DECLARE(93, 3133);
        /// <summary>
        /// Data_List opens the 4000s. RG and TG codes share a layout, with Game at +0 and Rank at
        /// +2 from bases 4011 and 4021. For example, TG Rank_RES is 4021 + 3 = 4024.
        /// </summary>
        public static uint Club_Data_List_REQ = Macro.PTYPE_DECLARE(93, 4001);
        public static uint Club_Data_List_RES = Macro.PTYPE_DECLARE(93, 4002);
        public static uint Club_Data_RG_Game_REQ = Macro.PTYPE_DECLARE(93, 4011);
        public static uint Club_Data_RG_Game_RES = Macro.PTYPE_DECLARE(93, 4012);
        public static uint Club_Data_RG_Rank_REQ = Macro.PTYPE_DECLARE(93, 4013);
        public static uint Club_Data_RG_Rank_RES = Macro.PTYPE_DECLARE(93, 4014);
        public static uint Club_Data_TG_Game_REQ = Macro.PTYPE_DECLARE(93, 4021);
        public static uint Club_Data_TG_Game_RES = Macro.PTYPE_DECLARE(93, 4022);
        public static uint Club_Data_TG_Rank_REQ = Macro.PTYPE_DECLARE(93, 4023);
        public static uint Club_Data_TG_Rank_RES = Macro.PTYPE_DECLARE(93, 4024);
        /// <summary>
        /// Export_EMail (4031) and Export (4033) share a tens block. Export_History and its Resend
        /// variant take 4041 and 4043.
        /// </summary>
        public static uint Club_Data_Export_EMail_REQ = Macro.PTYPE_DECLARE(93, 4031);
        public static uint Club_Data_Export_EMail_RES = Macro.PTYPE_DECLARE(93, 4032);
        public static uint Club_Data_Export_REQ = Macro.PTYPE_DECLARE(93, 4033);
        public static uint Club_Data_Export_RES = Macro.PTYPE_DECLARE(93, 4034);
        public static uint Club_Data_Export_History_REQ = Macro.PTYPE_DECLARE(93, 4041);
        public static uint Club_Data_Export_History_RES = Macro.PTYPE_DECLARE(93, 4042);
        public static uint Club_Data_Export_History_Resend_REQ = Macro.PTYPE_DECLARE(93, 4043);
        public static uint Club_Data_Export_History_Resend_RES = Macro.PTYPE_DECLARE(93, 4044);
        /// <summary>
        /// Admin_Main and Admin_Main_Member open the 5000s with back-to-back pairs at 5001 to 5004.
        /// </summary>
        public static uint Club_Admin_Main_REQ = Macro.PTYPE_DECLARE(93, 5001);
        public static uint Club_Admin_Main_RES = Macro.PTYPE_DECLARE(93, 5002);
        public static uint Club_Admin_Main_Member_REQ = Macro.PTYPE_DECLARE(93, 5003);
        public static uint Club_Admin_Main_Member_RES = Macro.PTYPE_DECLARE(93, 5004);
        /// <summary>
        /// Popup_Notice Load, Edit and Get fill 5011 to 5016 as three contiguous pairs.
        /// </summary>
        public static uint Club_Popup_Notice_Load_REQ = Macro.PTYPE_DECLARE(93, 5011);
        public static uint Club_Popup_Notice_Load_RES = Macro.PTYPE_DECLARE(93, 5012);
        public static uint Club_Popup_Notice_Edit_REQ = Macro.PTYPE_DECLARE(93, 5013);
        public static uint Club_Popup_Notice_Edit_RES = Macro.PTYPE_DECLARE(93, 5014);
        public static uint Club_Popup_Notice_Get_REQ = Macro.PTYPE_DECLARE(93, 5015);
        public static uint Club_Popup_Notice_Get_RES = Macro.PTYPE_DECLARE(93, 5016);
        /// <summary>
        /// Disband starts at 5033, and no constant here takes 5017 to 5032. Leave_Club follows at
        /// 5041.
        /// </summary>
        public static uint Club_Disband_REQ = Macro.PTYPE_DECLARE(93, 5033);
        public static uint Club_Disband_RES = Macro.PTYPE_DECLARE(93, 5034);
        public static uint Club_Leave_Club_REQ = Macro.PTYPE_DECLARE(93, 5041);
        public static uint Club_Leave_Club_RES = Macro.PTYPE_DECLARE(93, 5042);
        /// <summary>
        /// Edit_Currency_Symbol has a REQ/RES pair plus an INFO at 5053, the same three-code shape
        /// as Member_Del.
        /// </summary>
        public static uint Club_Edit_Currency_Symbol_REQ = Macro.PTYPE_DECLARE(93, 5051);
        public static uint Club_Edit_Currency_Symbol_RES = Macro.PTYPE_DECLARE(93, 5052);
        public static uint Club_Edit_Currency_Symbol_INFO = Macro.PTYPE_DECLARE(93, 5053);
        public static uint Club_Admin_Game_History_REQ = Macro.PTYPE_DECLARE(93, 5101);
        public static uint Club_Admin_Game_History_RES = Macro.PTYPE_DECLARE(93, 5102);
        /// <summary>
        /// Game_Result_Detail RG and TG mirror each other one tens block apart, at 5111 and 5121,
        /// like the RG/TG Data codes at 4011 and 4021.
        /// </summary>
        public static uint Club_Game_Result_Detail_RG_REQ = Macro.PTYPE_DECLARE(93, 5111);
        public static uint Club_Game_Result_Detail_RG_RES = Macro.PTYPE_DECLARE(93, 5112);
        public static uint Club_Game_Result_Detail_TG_REQ = Macro.PTYPE_DECLARE(93, 5121);
        public static uint Club_Game_Result_Detail_TG_RES = Macro.PTYPE_DECLARE(93, 5122);
        public static uint Club_Admin_Gift_Membership_Log_REQ = Macro.PTYPE_DECLARE(93, 5131);
        public static uint Club_Admin_Gift_Membership_Log_RES = Macro.PTYPE_DECLARE(93, 5132);
        public static uint Club_Admin_Time_Zone_Edit_REQ = Macro.PTYPE_DECLARE(93, 5141);
        public static uint Club_Admin_Time_Zone_Edit_RES = Macro.PTYPE_DECLARE(93, 5142);
        /// <summary>
        /// The Union codes occupy the 6000s. Here the Before pair (6001) comes below the main pair
        /// (6003), unlike Club_Create_Before.
        /// </summary>
        public static uint Club_Union_Main_Before_REQ = Macro.PTYPE_DECLARE(93, 6001);
        public static uint Club_Union_Main_Before_RES = Macro.PTYPE_DECLARE(93, 6002);
        public static uint Club_Union_Main_REQ = Macro.PTYPE_DECLARE(93, 6003);
        public static uint Club_Union_Main_RES = Macro.PTYPE_DECLARE(93, 6004);
        public static uint Club_Union_Create_REQ = Macro.PTYPE_DECLARE(93, 6011);
        public static uint Club_Union_Create_RES = Macro.PTYPE_DECLARE(93, 6012);
        /// <summary>
        /// Create_Cancel follows Create in the same block at 6013. Join_Before, Join and
        /// Join_Cancel fill 6031 to 6036 without gaps.
        /// </summary>
        public static uint Club_Union_Create_Cancel_REQ = Macro.PTYPE_DECLARE(93, 6013);
        public static uint Club_Union_Create_Cancel_RES = Macro.PTYPE_DECLARE(93, 6014);
        public static uint Club_Union_Join_Before_REQ = Macro.PTYPE_DECLARE(93, 6031);
        public static uint Club_Union_Join_Before_RES = Macro.PTYPE_DECLARE(93, 6032);
        public static uint Club_Union_Join_REQ = Macro.PTYPE_DECLARE(93, 6033);
        public static uint Club_Union_Join_RES = Macro.PTYPE_DECLARE(93, 6034);
        public static uint Club_Union_Join_Cancel_REQ = Macro.PTYPE_DECLARE(93, 6035);
        public static uint Club_Union_Join_Cancel_RES = Macro.PTYPE_DECLARE(93, 6036);
        /// <summary>
        /// Club_Union_INFO at 6091 is a lone code, far from the other Union numbers.
        /// </summary>
        public static uint Club_Union_INFO = Macro.PTYPE_DECLARE(93, 6091);
        public static uint Club_Union_Member_List_REQ = Macro.PTYPE_DECLARE(93, 6101);
        public static uint Club_Union_Member_List_RES = Macro.PTYPE_DECLARE(93, 6102);
        public static uint Club_Union_Applicant_REQ = Macro.PTYPE_DECLARE(93, 6211);
        public static uint Club_Union_Applicant_RES = Macro.PTYPE_DECLARE(93, 6212);
        public static uint Club_Union_Applicant_Approve_REQ = Macro.PTYPE_DECLARE(93, 6221);
        public static uint Club_Union_Applicant_Approve_RES = Macro.PTYPE_DECLARE(93, 6222);
        public static uint Club_Union_Select_Box_Club_REQ = Macro.PTYPE_DECLARE(93, 6301);
        public static uint Club_Union_Select_Box_Club_RES = Macro.PTYPE_DECLARE(93, 6302);
        /// <summary>
        /// Club_List (6311) and Club_List_All (6313) are separate codes in one tens block, so each
        /// needs its own handling wherever codes are compared.
        /// </summary>
        public static uint Club_Union_Club_List_REQ = Macro.PTYPE_DECLARE(93, 6311);
        public static uint Club_Union_Club_List_RES = Macro.PTYPE_DECLARE(93, 6312);
        public static uint Club_Union_Club_List_All_REQ = Macro.PTYPE_DECLARE(93, 6313);
        public static uint Club_Union_Club_List_All_RES = Macro.PTYPE_DECLARE(93, 6314);
        /// <summary>
        /// Club_Detail (6331) and the RestrictGame Get/Set pairs (6333, 6335) fill 6331 to 6336
        /// contiguously.
        /// </summary>
        public static uint Club_Union_Club_Detail_REQ = Macro.PTYPE_DECLARE(93, 6331);
        public static uint Club_Union_Club_Detail_RES = Macro.PTYPE_DECLARE(93, 6332);
        public static uint Club_Union_Club_RestrictGame_Get_REQ = Macro.PTYPE_DECLARE(93, 6333);
        public static uint Club_Union_Club_RestrictGame_Get_RES = Macro.PTYPE_DECLARE(93, 6334);
        public static uint Club_Union_Club_RestrictGame_Set_REQ = Macro.PTYPE_DECLARE(93, 6335);
        public static uint Club_Union_Club_RestrictGame_Set_RES = Macro.PTYPE_DECLARE(93, 6336);
        public static uint Club_Union_Auth_CreateTable_REQ = Macro.PTYPE_DECLARE(93, 6341);
        public static uint Club_Union_Auth_CreateTable_RES = Macro.PTYPE_DECLARE(93, 6342);
        public static uint Club_Union_Club_Suspend_REQ = Macro.PTYPE_DECLARE(93, 6351);
        public static uint Club_Union_Club_Suspend_RES = Macro.PTYPE_DECLARE(93, 6352);
        public static uint Club_Union_Data_REQ = Macro.PTYPE_DECLARE(93, 6401);
        public static uint Club_Union_Data_RES = Macro.PTYPE_DECLARE(93, 6402);
        /// <summary>
        /// The Union credit pairs step by ten from 6501 to 6531. Grant_Credit appears only as INFO
        /// at 6541, while Club_Agent_Grant_Credit at 1851 is a REQ/RES pair.
        /// </summary>
        public static uint Club_Union_Credit_Main_REQ = Macro.PTYPE_DECLARE(93, 6501);
        public static uint Club_Union_Credit_Main_RES = Macro.PTYPE_DECLARE(93, 6502);
        public static uint Club_Union_Credit_Check_REQ = Macro.PTYPE_DECLARE(93, 6511);
        public static uint Club_Union_Credit_Check_RES = Macro.PTYPE_DECLARE(93, 6512);
        public static uint Club_Union_Send_Out_REQ = Macro.PTYPE_DECLARE(93, 6521);
        public static uint Club_Union_Send_Out_RES = Macro.PTYPE_DECLARE(93, 6522);
        public static uint Club_Union_Claim_Back_REQ = Macro.PTYPE_DECLARE(93, 6531);
        public static uint Club_Union_Claim_Back_RES = Macro.PTYPE_DECLARE(93, 6532);
        public static uint Club_Union_Grant_Credit_INFO = Macro.PTYPE_DECLARE(93, 6541);
        public static uint Club_Union_Trade_Record_REQ = Macro.PTYPE_DECLARE(93, 6551);
        public static uint Club_Union_Trade_Record_RES = Macro.PTYPE_DECLARE(93, 6552);
        /// <summary>
        /// Remove_Club, Leave_Union and Disband each take the first pair of consecutive tens
        /// blocks: 6601, 6611 and 6621.
        /// </summary>
        public static uint Club_Union_Remove_Club_REQ = Macro.PTYPE_DECLARE(93, 6601);
        public static uint Club_Union_Remove_Club_RES = Macro.PTYPE_DECLARE(93, 6602);
        public static uint Club_Union_Leave_Union_REQ = Macro.PTYPE_DECLARE(93, 6611);
        public static uint Club_Union_Leave_Union_RES = Macro.PTYPE_DECLARE(93, 6612);
        public static uint Club_Union_Disband_REQ = Macro.PTYPE_DECLARE(93, 6621);
        public static uint Club_Union_Disband_RES = Macro.PTYPE_DECLARE(93, 6622);
       
        /// <summary>
        /// The TLB_Template codes are five REQ/RES pairs, one per tens block, from 7001 to 7042.
        /// </summary>
        public static uint Club_TLB_Template_List_REQ = Macro.PTYPE_DECLARE(93, 7001);
        public static uint Club_TLB_Template_List_RES = Macro.PTYPE_DECLARE(93, 7002);
        public static uint Club_TLB_Template_Edit_REQ = Macro.PTYPE_DECLARE(93, 7011);
        public static uint Club_TLB_Template_Edit_RES = Macro.PTYPE_DECLARE(93, 7012);
        public static uint Club_TLB_Template_View_REQ = Macro.PTYPE_DECLARE(93, 7021);
        public static uint Club_TLB_Template_View_RES = Macro.PTYPE_DECLARE(93, 7022);
        public static uint Club_TLB_Template_Del_REQ = Macro.PTYPE_DECLARE(93, 7031);
        public static uint Club_TLB_Template_Del_RES = Macro.PTYPE_DECLARE(93, 7032);
        public static uint Club_TLB_Template_Select_Clubs_REQ = Macro.PTYPE_DECLARE(93, 7041);
        public static uint Club_TLB_Template_Select_Clubs_RES = Macro.PTYPE_DECLARE(93, 7042);
        /// <summary>
        /// Manage_List, Manage_View_Detail and Manage_View_Ranking use the four-code shape ending
        /// in End_INFO, from bases 7101, 7111 and 7121. For example, Ranking End_INFO is 7121 + 3 =
        /// 7124.
        /// </summary>
        public static uint Club_TLB_Manage_List_Start_REQ = Macro.PTYPE_DECLARE(93, 7101);
        public static uint Club_TLB_Manage_List_Start_RES = Macro.PTYPE_DECLARE(93, 7102);
        public static uint Club_TLB_Manage_List_Update_INFO = Macro.PTYPE_DECLARE(93, 7103);
        public static uint Club_TLB_Manage_List_End_INFO = Macro.PTYPE_DECLARE(93, 7104);
        public static uint Club_TLB_Manage_View_Detail_Start_REQ = Macro.PTYPE_DECLARE(93, 7111);
        public static uint Club_TLB_Manage_View_Detail_Start_RES = Macro.PTYPE_DECLARE(93, 7112);
        public static uint Club_TLB_Manage_View_Detail_Update_INFO = Macro.PTYPE_DECLARE(93, 7113);
        public static uint Club_TLB_Manage_View_Detail_End_INFO = Macro.PTYPE_DECLARE(93, 7114);
        public static uint Club_TLB_Manage_View_Ranking_Start_REQ = Macro.PTYPE_DECLARE(93, 7121);
        public static uint Club_TLB_Manage_View_Ranking_Start_RES = Macro.PTYPE_DECLARE(93, 7122);
        public static uint Club_TLB_Manage_View_Ranking_Update_INFO = Macro.PTYPE_DECLARE(93, 7123);
        public static uint Club_TLB_Manage_View_Ranking_End_INFO = Macro.PTYPE_DECLARE(93, 7124);
        /// <summary>
        /// Manage_View is 7129/7130, just below Manage_Edit at 7131. Manage_Del is 7135, so 7133
        /// and 7134 are not taken by any constant here.
        /// </summary>
        public static uint Club_TLB_Manage_View_REQ = Macro.PTYPE_DECLARE(93, 7129);
        public static uint Club_TLB_Manage_View_RES = Macro.PTYPE_DECLARE(93, 7130);
        public static uint Club_TLB_Manage_Edit_REQ = Macro.PTYPE_DECLARE(93, 7131);
        public static uint Club_TLB_Manage_Edit_RES = Macro.PTYPE_DECLARE(93, 7132);
        public static uint Club_TLB_Manage_Del_REQ = Macro.PTYPE_DECLARE(93, 7135);
        public static uint Club_TLB_Manage_Del_RES = Macro.PTYPE_DECLARE(93, 7136);
        /// <summary>
        /// The List, View_Detail and View_Ranking prefixes without Manage repeat the Manage trio's
        /// layout 40 higher. Their bases are 7141, 7151 and 7161, against 7101, 7111 and 7121.
        /// </summary>
        public static uint Club_TLB_List_Start_REQ = Macro.PTYPE_DECLARE(93, 7141);
        public static uint Club_TLB_List_Start_RES = Macro.PTYPE_DECLARE(93, 7142);
        public static uint Club_TLB_List_Update_INFO = Macro.PTYPE_DECLARE(93, 7143);
        public static uint Club_TLB_List_End_INFO = Macro.PTYPE_DECLARE(93, 7144);
        public static uint Club_TLB_View_Detail_Start_REQ = Macro.PTYPE_DECLARE(93, 7151);
        public static uint Club_TLB_View_Detail_Start_RES = Macro.PTYPE_DECLARE(93, 7152);
        public static uint Club_TLB_View_Detail_Update_INFO = Macro.PTYPE_DECLARE(93, 7153);
        public static uint Club_TLB_View_Detail_End_INFO = Macro.PTYPE_DECLARE(93, 7154);
        public static uint Club_TLB_View_Ranking_Start_REQ = Macro.PTYPE_DECLARE(93, 7161);
        public static uint Club_TLB_View_Ranking_Start_RES = Macro.PTYPE_DECLARE(93, 7162);
        public static uint Club_TLB_View_Ranking_Update_INFO = Macro.PTYPE_DECLARE(93, 7163);
        public static uint Club_TLB_View_Ranking_End_INFO = Macro.PTYPE_DECLARE(93, 7164);
        /// <summary>
        /// End_Notify_Close is 7201/7202 and End_Notify_INFO is 7205, leaving 7203 and 7204 without
        /// a constant.
        /// </summary>
        public static uint Club_TLB_End_Notify_Close_REQ = Macro.PTYPE_DECLARE(93, 7201);
        public static uint Club_TLB_End_Notify_Close_RES = Macro.PTYPE_DECLARE(93, 7202);
        public static uint Club_TLB_End_Notify_INFO = Macro.PTYPE_DECLARE(93, 7205);
        /// <summary>
        /// Club_Get_Balance (8001) is a different code from Club_Agent_Get_Balance (1841). A
        /// comparison against one never matches the other.
        /// </summary>
        public static uint Club_Get_Balance_REQ = Macro.PTYPE_DECLARE(93, 8001);
        public static uint Club_Get_Balance_RES = Macro.PTYPE_DECLARE(93, 8002);
        /// <summary>
        /// Lounge_Join_INFO (8011) and Membership_Update_INFO (8031) are standalone codes with no
        /// REQ or RES sharing their prefixes.
        /// </summary>
        public static uint Club_Lounge_Join_INFO = Macro.PTYPE_DECLARE(93, 8011);
        public static uint Club_Membership_Update_INFO = Macro.PTYPE_DECLARE(93, 8031);
        /// <summary>
        /// Test_Buy_Chip at 9001/9002 has the highest second argument in the file.
        /// </summary>
        public static uint Club_Test_Buy_Chip_REQ = Macro.PTYPE_DECLARE(93, 9001);
        public static uint Club_Test_Buy_Chip_RES = Macro.PTYPE_DECLARE(93, 9002);
    }
}
