using System;

namespace RALVEREL.gs
{
    /// <summary>
    /// Zero and the positive values 1 to 10 all mean success, so test with value &gt;= 0 rather
    /// than == no_error. Every failure code is negative.
    /// </summary>
    public enum _e_err_t : Int32
    {
        no_error                   = 0, /* 정상 처리됨 */
        no_error_value_1           = 1, /* 정상 처리 됨1 */
        no_error_value_2           = 2, /* 정상 처리 됨2 */
        no_error_value_3           = 3, /* 정상 처리 됨3 */
        no_error_value_4           = 4, /* 정상 처리 됨4 */
        no_error_value_5           = 5, /* 정상 처리 됨5 */
        no_error_value_6           = 6, /* 정상 처리 됨6 */
        no_error_value_7           = 7, /* 정상 처리 됨7 */
        no_error_value_8           = 8, /* 정상 처리 됨8 */
        no_error_value_9           = 9, /* 정상 처리 됨9 */
        no_error_value_10          = 10, /* 정상 처리 됨10 */

        /// <summary>
        /// The database failures at -101 to -106 sit outside the -1000 band used by the groups
        /// below.
        /// </summary>
        DBERR_QUERYGRAMMAR         = -101, /* 프로시져 Query Parameter 생성 실패 */
        DBERR_PARAMGRAMMAR         = -102, /* 프로시져 Parameter Error */
        DBERR_QUERYEX              = -103, /* Query 실패 */
        DBERR_FATCHROW             = -104,  /* Query 실패 */
        DBERR_EXCEPT               = -105,  /* DB 처리중 알수 없는 에러*/
        DBERR_TIMEOUT              = -106,  /* 프로시져 타임아웃 */
        /// <summary>
        /// Only db_union_spot_limit (-300001) lies beyond this value. Range checks on the -1000 to
        /// -10010 groups never reach it.
        /// </summary>
        DBERR_SP_Start_Error_Code  = -100000, /* spErrCode작업 시작 번호 */

        /*공통*/
        unknown_error              = -1000, /* 알수 없는 에러 발생 */
        common_invalid_parameter   = -1001, 
        common_server              = -1002, /* 서버에러 gs*/
        common_db                  = -1003, /* DB에러 GS */
        /// <summary>
        /// Only this common code keeps the same value (-1004) in RALVEREL.ls. The other common_*
        /// names differ between the two enums.
        /// </summary>
        common_no_data             = -1004, /* 요구 data가 없음 */
        common_redis               = -1005, /* redis 에러 gs -> Handler */
        common_invalid_request     = -1006, /* 잘못된 접수 */
        common_parse               = -1007, /* GS 파싱 에러 */
        common_packet_parse        = -1008, /* GS 패킷 파싱 에러 */
        common_redis_2             = -1051, /* redis 에러 gs -> CReq */
        common_redis_3             = -1052, /* redis 에러 gs -> Service */
        common_no_found            = -1071, /* 해당하는 데이터가 없음  */
        common_not_support         = -1081, /* 지원하지 않는 기능*/
        common_ignore              = -1085, /* 명령 무시*/
        common_must_client_update  = -1091, /* 강제 업데이트: ls client only */

        /*table*/
        not_exist_table            = -1100,
        table_duplicate_user       = -1101,
        server_reserve_destroy     = -1102, 
        table_reserve_destroy      = -1103, 


        overflow_table_max_user    = -1104, /* 해당 테이블을 사용할 수 없음 ( max 인원 초과 ) */
        mismatch_table_pwd         = -1105, /* 해당 테이블을 사용할 수 없음 ( pwd 불일치 )  */

        table_enter                = -1106, /* 입장권없는 승리행 상태값 변경이 발생한 경우 입장권이 필요합니다. */
        buyin_cant_add             = -1107,
        buyin_overflow_chip        = -1108, /* CHIP 릿밋 초과  */
        buyin_insufficient_chip    = -1109, /* 바이인 양이 적음 */

        cant_find_card_in_pcard    = -1110, /* User Hand Card 에 해당 카드 Exist */
        cant_find_card_in_deal_card= -1111, /* User Hand Card 에 해당 카드 없음 */
        invalid_pcard_pos_num      = -1112,
        cant_sitout                = -1113,
        invalid_seat_idx           = -1114,
        invalid_current_seat_idx   = -1115,
        not_your_turn              = -1116,
        invalid_seat_state         = -1117,

        already_sitdown            = -1118, /* 이미 sitdown 한 유저 */
        not_login                  = -1119, /* 로그인 하지 않은 상태 */
        not_sitdown                = -1120, /* sitdown 하지 않은 상태 */

        same_ip_existence          = -1121, /* same ip penalty */
        table_blocked              = -1122, /* 테이블이 차단됨 관리자에 의해 */

        full_seat                  = -1123, /* no empty seat */

        seat_state_check_fail      = -1124,

        invalid_currency           = -1125,
        invalid_table_state        = -1126, 
        not_match_table_state      = -1127, 

        invalid_btn_flag           = -1128,
        already_show_card          = -1129, 
        invalid_confirm_cards      = -1130,
        invalid_pcard_pos_number   = -1131,
        invalid_dealCard_idx       = -1132,
        already_confirm            = -1133, 
        invalid_change_req         = -1134, 
        not_empty_seat             = -1135, /* 자리가 있어서 EnterReserveTournament 보낼 필요가 없는 경우 */
        mismatch_stage_no          = -1136, /* tournament stage file 의 stage_no 와 dbi stage_no 가 일치하지 않음. */
        expire_sitout_time         = -1137, /* 잠시 나가기 제한 시간 초과 */
        invalid_time               = -1138,
        invalid_table_option       = -1139,
        unreg_no_user              = -1140, /* 등록 취소를 위한 유저가 없음 */
        same_gps_existence         = -1141, /* same gps penalty */
        invalid_client_version     = -1142, /* client 가 갱신되면 안되는 때 */
        mismatch_si_no             = -1143,	/* request 전달된 si_no가 서버 si_no 와 불일치 */
        emoji_overflow_send_count  = -1144, /* emoji 사용 제한 초과 */
        reserve_maintenance        = -1145, /* reservation - wait_end of admin*/
        buyin_insufficient_add_chip = -1146, /* 추가 바이인 양이 적음 */
        invalid_bcard              = -1147, /* invalid board card */
        invalid_player_count       = -1148, /* 참가하지 않은 player */
        already_sitout             = -1149,
        card_duplicate             = -1150,
        not_exist_card             = -1151,
        overflow_max_chip          = -1152,
        overflow_max_chip_2        = -1153,
        overflow_max_chip_3        = -1154,
        invalid_outs_count         = -1155,

        must_authorized_buyin      = -1156,

        opponent_not_sitdown       = -1157,

        invalid_player             = -1158,
        cant_find_player           = -1159,

        same_deive_id_exist        = -1160,
        cant_leave                 = -1161,

        insufficient_chip          = -1162,

        transferring               = -1163, /* 이동 중입니다. */

        overflow_server_max_user   = -1171,
        multi_login                = -1172,
        chat_block                 = -1173, 
        already_exist_server_info  = -1174, /* SetServerInfo: ls server_info 가 Set 되어 있음 */
        no_more_club_game_slot     = -1175, /* SetServerInfo: 클럽홈게임을 무리계 등록했음...*/
        do_reserve_wait_list       = -1176,
        mismatch_tour_no           = -1178,	/* request 에 tour_no가 서버 tour_no 와 다른 데이터 */
        api_fail_chat              = -1179,
        api_onesignal_invalid_player_ids      = -1180,
        club_chat_block            = -1181, 
        invalid_gps                = -1182,
        stage_end_init_value       = -1183,
        stage_end_exception        = -1184,
        stage_end_no_such_user     = -1185,
        stage_end_cant_update_user_chip = -1186,
        stage_end_unmatch_start_chip    = -1187,
        invalid_ip                 = -1188, /* ip 형식에 맞지 않음*/

        prize_award_type           = -1280,	/* request strTourNo, strPlayerId, strTourName, nPrize, nChip,*/
        prize_award_normal         = -1281,
        prize_award_auto           = -1282,

        atg_reuse_table            = -1290,
        atg_create_table           = -1291,
        atg_ring_get_table_no      = -1292,
        atg_prepare_tour           = -1293,
        atg_club_check_full        = -1294, /* club 에서 사용 중입니다.  */
        atg_club_redis_sp          = -1295,
        atg_club_available_table   = -1296,

        /*tournament*/
        /*본 리비 구간*/
        rebuy_type                 = -1300, /* 리비 요청을 받았습니다. */
        rebuy_no_user              = -1301,
        rebuy_no_send              = -1302, /* 리비 받을 클라이언트가 없는 경우 또는 connection이 끊어지는 경우 */
        rebuy_no_time              = -1303,
        rebuy_end                  = -1304, /* 리비 중단 */
        rebuy_overflow_chip        = -1305, /* rebuy에 의한 chip 한계 초과 */
        rebuy_already_reserve      = -1306, /* 리비대기중에 또 리비예약을 한다 */

        addon_type                 = -1310,	/* 애드 온 요청을 받았습니다. */
        addon_no_user              = -1311,
        addon_no_send              = -1312,	/* 애드 온 받을 클라이언트가 없는 경우 또는 connection이 끊어지는 경우 */
        addon_no_time              = -1313,

        mtt_create_tables          = -1320,
        mtt_prepare_tables         = -1321,
        mtt_create_handler         = -1322,
        mtt_add_handler            = -1323,
        mtt_prepare_no_table       = -1324,
        mtt_prepare_no_player      = -1325,
        mtt_prepare_stand_up_fail  = -1326,
        mtt_prepare_cant_find_reg  = -1327,
        mtt_crash_by_pause         = -1328,
        mtt_not_playing            = -1329,
        mtt_invalid_re_entry       = -1330,
        mtt_no_change_reg_player_cnt    = -1331,
        mtt_invalid_multi_day_tour      = -1332,
        mtt_maintenance            = -1333,

        mtt_table_create_player    = -1350,
        mtt_table_player_enter     = -1351,
        mtt_table_no_l_table       = -1352,
        mtt_table_no_r_table       = -1353,
        mtt_table_no_player        = -1354,
        mtt_table_stand_up         = -1355,

        /* Sng */
        sng_no_sng_option          = -1370,

        sng_create_tour_handler    = -1371,
        sng_reuse_tour_handler     = -1372,		/* request sit in에서 tour_handler 찾기 실패. */

        /// <summary>
        /// The same login names in RALVEREL.ls carry -2101 and -2102. Casting between the two
        /// _e_err_t enums does not map names.
        /// </summary>
        login_token_expire         = -1400, /* 로그인  token이 만료됨.*/
        login_token_dif            = -1401, /* 로그인  token값이 그리다름.*/

        master_stop                = -1500, /* admin - command */
        server_command             = -1501, /* admin - command */

        not_match_club             = -1600,
        not_club_manager           = -1601,
        mtt_manager_cancel          = -1602, /* mtt start 3분 전 */
        mtt_manager_stop           = -1603, /* CM에서 MTT 강제 종료 */

        restrict_vpip              = -1604, /* 이용제한 기준 충족 */
        no_permission              = -1605, /* 이용권한이 없습니다 */

        hand_history_empty        = -1700, /* No hand history */
        
        common_unknown             = -1999, // 알지못하는 오류. 최후의 수단을 사용할 때.
        db_error                   = -5000,
 
        /* SQLERRM error */
        db_insufficient_currency           = -6001, /* 가진 chip 보다 더큰값으로 갱신할려고 함 check :: budget insufficient currency */
        db_club_cant_game_start            = -6004, /* cant start, maybe this club is inactive club */

        /* mtt error*/
        mtt_min_players                     = -7015, /* start condition not yet satisfied because of not enough players */
        tour_buyin_ony_ticket               = -7017,
 
        db_tour_rebuyin_insufficient_gold_currency = -7033, /* ! 리바인 가능 골드가 부족합니다.*/
        db_tour_rebuyin_insufficient_club_currency = -7034,
       
        cant_addon_by_insufficient_gold   = -7038,
        cant_addon_by_insufficient_chip   = -7039,

        tour_mtt_1min_remain              = -7041, // 토너먼트 시작 1분전
 
        /// <summary>
        /// These share -8900 and -8901 with RALVEREL.ls, so they read the same from either enum.
        /// </summary>
        util_string_to_num                = -8900,
        util_string_to_bool               = -8901,

        /* LS - GS */
        ls_gs_server_error                = -10001,
        ls_gs_mtt_already_start           = -10002,
        ls_gs_mtt_end_late_registration   = -10003,
        ls_gs_cant_set_wait_list          = -10004,
        ls_gs_already_exist_wait_list     = -10005,
        ls_gs_transferring                = -10006,
        ls_gs_already_sitdown             = -10007,
        ls_gs_buyin_insufficient_chip     = -10008,
        ls_gs_not_exist_wait_list         = -10009,
        ls_gs_shutdowning                 = -10010,

        /*유니언*/
        //club spot 사용한도 초과
        db_union_spot_limit               = -300001,

        /*멤버쉽*/
        MEMBERSHIP_CONTRACT_EXPIRE                        = -100288,
        MEMBERSHIP_CUSTOMRIGHT_EXPIRE                     = -300101,
        MEMBERSHIP_CUSTOMRIGHT_DIAMOND                    = -300102,
        MEMBERSHIP_LEVEL_LIMIT                            = -300103,
        MEMBERSHIP_CUSTOMRIGHT_EXPIRE_POPUP               = -300104,
        MEMBERSHIP_CUSTOMRIGHT_EXPIRE_POPUP_UNION_CHECK   = -300105,
        MEMBERSHIP_CUSTOMRIGHT_EXPIRE_POPUP_UNION_CHECK2  = -300106,
        MEMBERSHIP_UNION_MEMBER_DISABLE                   = -300107,
        CLUBGAME_UNION_CHECK                              = -300108, /* 유니온 게임과 일반 게임 */
        LIVE_REGISTER_DUPLICATE_USER                      = -200927, /* 라이브 방송 서버 */
    }
}
