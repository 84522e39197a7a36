using System;
using System.Collections.Generic;

namespace RALVEREL.ls
{
    /// <summary>
    /// The positive no_error values go up to 12 here, plus 2101. A success test of value &gt;= 0
    /// covers all of them, while == no_error does not.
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
        no_error_value_11          = 11, /* 정상 처리 됨11 */
        no_error_value_12          = 12, /* 정상 처리 됨12 */
        /// <summary>
        /// This value is positive, so a &gt;= 0 success check passes it even though its name
        /// reports a missing key.
        /// </summary>
        no_error_view_no_key       = 2101, /* view에 key값이 입력되지 않는 경우 */

        /// <summary>
        /// This one keeps the gs value -1004 instead of the -2000 band used by the rest of these
        /// common codes.
        /// </summary>
        common_no_data             = -1004, /* process data empty  */
        /// <summary>
        /// Lobby common codes use the -2000 band and gs uses -1000. Only -1004 and the shared util
        /// and LS - GS values overlap.
        /// </summary>
        common_invalid_parameter   = -2000,
        common_server              = -2011, /* 서버에러 ls */
        common_server_2            = -2012, /* 서버에러 ls */
        common_server_3            = -2013, /* 서버에러 ls */
        common_server_4            = -2014, /* 서버에러 ls */
        common_db                  = -2020, /* DB에러 ls */
        common_db_invalid_data     = -2021, //query결과의 data가 사용할 수 없는 상태
        common_parse               = -2030, /* ls 파싱 에러 */
        common_packet_parse        = -2040, /* ls 파싱 에러 */
        common_argument            = -2050, /* argument 부족 */
        common_redis               = -2060, /* redis 에러 ls */
        common_redis_2             = -2061, /* redis 에러 ls */
        common_redis_3             = -2062, /* redis 에러 ls */
        common_no_found            = -2071, /* 요청하신 데이타를 찾을 수 없습니다 */
        common_not_support         = -2081, /* SetServerInfo: 지원하지 않는 타입입니다. */
        common_force_kill          = -2082,
        common_must_client_update  = -2091, /* 강제 업데이트: client only */
        
        /* login */
        login_re_login             = -2100, /* 로그인 상태 */
        login_token_expire         = -2101, /* 로그인  token이 만료됨.*/
        login_token_dif            = -2102, /* 로그인  token값이 그리다름.*/
        login_multi_login          = -2103, /* 로그인 데이터 있음  */
        login_already_login        = -2104, /* 현제 로그인 상태 game_server 에 이미 접속함  */
        already_async_requeting    = -2105, /* 이미 비동기 요청 중인 스트럭쳐임... handler 만들지 않는...*/
        not_login                  = -2109, /* 로그인 하지 않은 상태 */
        invalid_login_id           = -2110,
        login_multi_login_info     = -2112, /* 로그인 데이터 정보 */
        not_match_sns_client_id    = -2113,	/* 같은 계정으로 sns 계정을 연동시도 */
        link_email_to_sns          = -2114,	/* 계정을 연동하지 않은 이메일이 로그인시도 */
        link_sns_to_email          = -2115, /* 계정을 연동하지 않은 sns계정이 로그인시도 */
		not_match_sns_app_id       = -2118, /* sns app id not match */
		
        /* join */
        invalid_nickname_length         = -2121, /* 닉네임 길이가 부적적합함. */
        invalid_nickname_special_char   = -2122, /* 닉네임에 스페셜코드가 포함됨. */
        invalid_nickname_space_char     = -2123, /* 닉네임에 스페이스코드가 포함됨. */
        invalid_nickname_banned_word    = -2124, /* 닉네임에 비속어가 포함됨. */
        invalid_nickname_api_fail       = -2125, /* 닉네임  변경:: List at server failed. */

        /* club and union */
        invalid_club_name_length        = -2131, /* 닉네임 길이가 부적적합함. */
        invalid_club_name_special_char  = -2132, /* 닉네임에 스페셜코드가 포함됨. */
        invalid_club_name_space_char    = -2133, /* 닉네임에 스페이스코드가 포함됨. */
        invalid_club_name_banned_word   = -2134, /* 닉네임에 비속어가 포함됨. */

        /* tournament */
        mtt_not_list_table            = -2200, /* mtt not list table */
        invalid_tour_no               = -2201, /* tour_no mismatch in DataBase */
        tour_no_not_gs_info           = -2202, /* tour_no value not exist in gs_info */
        invalid_autopayout_no         = -2203, /* autopayout_no값이 잘못 설정 */
        no_tour_struct_no             = -2204, /* 구조번호가 테이블에 없음 */
        cant_regist_by_restrict_gps   = -2205, /* 이용 제한 gps */
        mtt_invalid_start_time        = -2206, /* MTT 시작시간이 잘못됨 */
        multiday_invalid              = -2207, /* mtt_no 불일치 */
        satellite_invalid             = -2208, /* gs send lobby 타입 불일치  */
        cant_edit_pin_of_top          = -2209, /* 공개 정보 이기 때문에 Pin 으로 수정 불가 */
        view_user_list                = -2210, /* user list view retrieve */
        no_such_game_server           = -2211, /* pin 등록시 이상한 game_server number*/
        view_list_find                = -2212, /* 요청하신 리스트를 찾을 수 없습니다 */
        group_view_list_fine          = -2213, /* 요청하신 리스트를 찾을 수 없습니다 */
        group_view_no_gs              = -2214, /* 쿼리가 없음 */
        group_view_gs_info_parse      = -2215, /* gameserver 정보 파싱 실패 */
        ring_create_game_failed       = -2216, /* 테이블 생성 실패: ring_create_game_failed */
        group_invalid_option          = -2217, /* 해당 옵션으로는 방생성이 불가능 */
        /// <summary>
        /// This is the same name as gs no_more_club_game_slot, but -2218 here against -1175 there.
        /// </summary>
        no_more_club_game_slot        = -2218, /* 클럽홈게임을 무리계 등록했음...*/
        /* redis */
        redis_error                   = -2250, /* redis query request failed */
        redis_no_key                  = -2251, /* get_key not exist in redis */

        /*level*/
        level_view_                   = -2300, /* VIEW LEVEL 실행 할수 없음 */
        level_view_no_level_set       = -2301,

        /* client version */
        invalid_client_version        = -2400,
        client_version_not_check      = -2401,  /*서버점검 때문에 로그인 체크 불가*/
        /// <summary>
        /// Both this code and common_must_client_update (-2091) carry the forced-update meaning.
        /// Handling only one misses the other.
        /// </summary>
        less_then_min_version         = -2402, /*강제 업데이트*/
        bigger_then_max_version       = -2403, /*최신버전보다 큼 */
        /* view */
        account_not_in_db             = -5001,
        tour_view_ranking_data_add    = -5002,
        tour_view_ranking_find        = -5003,
        tour_view_prize_data_add      = -5004,
        tour_view_prize_find          = -5005,
        tour_view_detail_data_add     = -5006,
        tour_view_detail_find         = -5007,
        tour_view_list_data_add       = -5008,
        tour_view_list_find           = -5009,

                /* view tournament */
        sng_detail_view_error         = -5010,
        mtt_detail_view_error         = -5011,
        ring_game_detail_view_error   = -5012,
        tour_blinds_view_error        = -5013,
        tour_prize_view_error         = -5014,

        view_not_match             = -5015,
        view_insert_fail           = -5016,
        view_no_key                = -5017, /* key 가 존재 하지 않음 */

        mtt_not_load_of_ended_tour     = -5018, /* 종료된 토너먼트를 올바르게 로드하지 못했습니다. */
		union_not_join				   = -5020, /* 현재 연합에 가입중이지 않음 */

        blacklist                      = -5501, /* 서비스 중지 / 정지기간 이후 가능 */
        register_nickname_overlap      = -5502, /* 닉네임 중복 */
        register_join_id               = -5503, /* Join 테이블 처리 실패 */
        device_creation_account_over   = -5504, /*디바이스 생성 계정 생성 수 제한*/
        same_IP_account_over           = -5505,/* 계정 생성 수 제한_계정 생성 IP 기준*/

		/* buy */
        gold_cnt_over               = -5601, /* 잭팟 배수 제한 */
        transfer_no_gold            = -5604, /* 골드 전송 / 테이블에서의 사용 */
        exceeding_validity          = -5605, /* 유효기간이 지난 연장 아이템을 계속 보유해도 사용가능 */
        maximum_reserves            = -5606,
        no_agent_code               = -5607,/* 없는 agent code 입력*/
		
		/*recipt coupon*/
        coupon_no_number            = -5608, /*존재하지 않는 쿠폰 번호 */
        coupon_date_over            = -5609, /*사용기간 오류 */
        coupon_date_over_hour       = -5610, /* 동일 쿠폰 회원 사용 제한 시간 자리 24시간*/
        coupon_count_hour_over      = -5611, /* 동일 쿠폰 회원 사용 제한 횟수 자리 1회 */
        coupon_count_over           = -5612, /*쿠폰 등록 한도 초과*/
        coupon_use                  = -5613, /*사용내역 존재*/
        
        /*chagne nickname*/
        edit_nickname_jewel_fail    = -5614,    
        edit_nickname_game_fail     = -5615,    
        gold_transfer_level         = -5617, /*골드 전송 레벨 */
		gold_transfer_no_nickname   = -5619, /*닉네임 오류 */
		product_id_none             = -5620,
        gold_transfer_myself        = -5621,

        /*event page view*/
        view_even_history_find      = -5630,/*이벤트 지급여부 검색 실패*/
        view_even_history_add       = -5631,/*이벤트 지급여부 업데이트 실패*/
        view_even_history_no_event  = -5632, /*이벤트 기간 없음*/
		
		/*tournament*/
        stop_End_tournaments        = -7001, /* mtt 종료 */
        lack_gold_tournaments       = -7002, /* 골드 부족 */
        lack_clubchip_tournaments   = -7003, /* 클럽칩 부족*/
        already_buyin               = -7004, /* 이미 등록 완료됨 */
        maximum_member_tournaments  = -7005, /* mtt 정원 마감 */
        low_rating_tournaments      = -7006, /* 등급 미달성 */
        end_rate_registation        = -7008, /* 등록 시간 마감 prize지급 전 */
        can_not_buyin_ticket        = -7009, /* 티켓 바이인 불가 */
        not_time_buyin              = -7010, /* 등록시간 아님 */
        not_club_member             = -7012, /* 클럽 멤버가 아닙니다 */
        off_doublebuyin_option      = -7013, /* 더블바이인이 off 상태 */
        not_have_satellite_ticket   = -7016, /* 위성전 입장권을 보유하고 있지 않습니다. */
        user_block_no_buyin         = -7020,
        tour_start_1minute          = -7021, /* 토너먼트가 한시간전 부터는 등록,취소를 할 수 없습니다. */
        no_buyin_cancel             = -7022, /* 등록 되어 있지 않음 */
        club_block_no_buyin         = -7023, /* 클럽 차단 유저 */
        tour_no_moe_re_entry        = -7024, /* 리엔트리 횟수 종료 */

        befor_buyin_error           = -7065,	/* 이전 종료되지 않은 토너가 종료되는 과정,조금 이후 다시 시도하십시요 */
        /* club err msg */
        club_not_accept             = -7074, /* 가입 권한 설정 불가 */
        club_not_buyin_accept       = -7068, /* 게임승인권한 없음 */
        club_not_join_user          = -7069, /* 미가입 유저 (게임승인) */
        club_game_started           = -7070, /* 시작된 게임 (게임승인) */
        club_end_registation        = -7071, /* 게임승인 종료됨 (게임승인) */
        club_max_user_cnt           = -7072, /* 최대인원 초과 (게임승인) */
        club_join_user              = -7073, /* 이미 가입된 유저 (가입승인) */
        club_manager_not_reject     = -7075,	/* 관리자 탈퇴 불가 */
        club_not_manager_auth_off   = -7076, /* 게임 승인 제한 */
        club_tour_time_set_1        = -7077, /* 클럽 게임 시간 설정 에러 */
        club_tour_time_set_2        = -7078, /* 클럽 게임 시간 설정 에러 */
        club_tour_time_no_manager   = -7079, /* 클럽 홈게임 스케줄러 설정은 클럽 마스터와 운영 매니저만 설정할 수 있습니다. */
        invalid_language            = -7100, /* 지원되지 않는 언어*/
        /* Club */
        club_max_cnt                = -8001, /* 모든 클럽 생성 제한 */
        club_join_cnt               = -8002, /* 가입 제한 */
        club_create_not_money       = -8003, /* 클럽생성시 다이아 부족 */
        club_name_change_not_money  = -8004, /* 클럽명 변경시 다이아 부족 */
        club_Already_used           = -8005, /* 이미 사용중인 클럽명 */
        club_none                   = -8006, /* 비가입 유저 */
        club_Already_join           = -8007, /* 이미 가입한 유저 */
        club_Already_apply          = -8008, /* 가입 신청 중 */
        club_not_member             = -8009, /* 회원이 아님 */
        club_gold_input             = -8010, /* 클럽으로 입력된 재화 */
        club_gold_fail              = -8011, /* 클럽 재화 이동 실패 */
        club_gold_no_power          = -8012, /* 다이아몬드 이동 권한 없음 */
        club_counter_no_power       = -8013, /* 카운터 권한 없음 */
        club_different_user         = -8014, /* 유저와 다른 유저의 계산을 할 수 없음 */
        club_chip_lack              = -8015, /* 클럽 칩 부족으로 칩 전송 불가 */
        club_agentchip_lack         = -8016, /* 클럽 하부 칩 부족으로 칩 전송 불가 */
        club_sendout_chip           = -8017, /* 클럽 전송 불가 상태(본인 전송 칩,입력칩) */
        club_not_master             = -8018, /* 클럽장이 아님 */
        club_nomal_member           = -8019, /* 일반 회원 */
        club_master_agent           = -8020, /* 클럽장,총판장 */
        club_agent_lowlevel         = -8021, /* 하부가 본인 레벨과 같거나 높음 */
        club_agent_lowlevel_rakeback= -8022, /* 하부가 본인 레벨과 같거나 높음 */
        club_agend_chip             = -8024, /* 운영진,클럽장 또는 총판장 */
        club_not_del                = -8025, /* 탈퇴 명단에 올려놓지 않음 */
        club_basicrakeback_no_power = -8026, /* 운영진 기본칩 전송 불가 */
        club_agent_chip             = -8027, /* 운영진, 총판만 가능 */
        club_chip_rakeback          = -8028, /* 운영진, 총판만 가능 */
        club_agent_chip_rakeback    = -8029, /* 운영진, 총판만 가능 */
        club_game_start_time        = -8030, /* 클럽명 변경시 수정시 */
        club_master_not_leave       = -8031, /* 탈회 불가 */
        club_max_game_cnt           = -8032, /* 한 클럽이 게임생성최대 */
        club_chip_fail              = -8033, /* TP가 인원수보다 작습니다 */
        club_exist_home_game        = -8034, /* 같은 클럽이 게임생성에 사..   */
        club_club_id                = -8035, /* 입력한 클럽 아이디 */
        club_target_exist_home_game = -8036, /* 휴게실에서 이미 사용된 ID*/
		
        /* Union Err msg*/
        union_not_club_master       = -8041, /* 클럽 대표님이 아님.  */
        union_over_count            = -8042, /* 연합 생성 개수 초월   */
        union_club_member_min_cnt   = -8043, /* 클럽 회원수 10명 이하 */
        union_not_activity          = -8044, /* 클럽이 활동 안함  */
        union_overlap_name          = -8045, /* 연합이름 중복  */
        union_have_none             = -8046, /* 연합없음  */
        union_be_joined_1           = -8047, /* 연합에 가입 중임  */
        unoin_be_Application        = -8048, /* 연합 가입하려는 상태  */
        unoin_no_authority          = -8049, /* 가입 승인 처리 권한 없음  */
        unoin_join_cnt_over         = -8050, /* 30클럽까지 제한  */
        union_be_joined_2           = -8051, /* 연합 다른 클럽에서 클럽 가입 함  */
        union_creating_home_games   = -8052, /* 비공개 홈게임 생성 못함  */
        union_club_option           = -8053, /* 클럽 처리 옵션 잘못줌  */
        union_no_master_removeclub  = -8054, /* 연합장님이 아님 클럽 강제 삭제 처리  */
        union_not_member            = -8055, /* 연합 클럽이 아님 유저 검색  */
        union_join_club_break       = -8056, /* 가입한 클럽이 아님  */
        union_join_club_leave       = -8057, /* 가입한 클럽 멤버가 아님  */
        union_join_no_game          = -8059, /* 가입한 게임이 아님 */
        union_calcel_join           = -8060, /* 취소할 연합가입상태의 클럽이 없습니다  */
        union_diff_unionjoin        = -8061, /* 대표와 대체 연합이 다름  */

        club_block                  = -8062, /* 클럽 차단 계정 */
        club_mamber_leave           = -8063,
        club_mambers_leave          = -8064,
        club_game_no_start_hour     = -8065, /* 클럽 홈게임 시간 설정 에러*/
        club_data_export_not_club_member    = -8066, /* 데이터 내보내기 요청한 유저가 클럽 회원이 아님. */
        club_data_export_no_jewel           = -8067, /* 데이터 내보내기 요청에 필요한 다이아가 부족함. */
        club_must_check_pwd                 = -8068, /* 선착 게임 이용 시 암호 체크를 해야한다. */
        club_not_match_pwd                  = -8069, /* 매칭 되는 암호를 찾을수 없다. */

        /*custom*/
        custom_game_find                    = -8100,

        /*게임화폐*/
        shop_recipt_verification                  = -8200,
        shop_recipt_verification_2                = -8201,
        shop_not_match_user                       = -8202,
        shop_recipt_invalid_token                 = -8203,
        shop_recipt_not_match_order_id            = -8204,
        shop_not_match_user_no_user_info          = -8205,

        util_string_to_num                        = -8900,
        util_string_to_bool                       = -8901,
		
		/* 패치 */
		end_of_sale                 = -9001,		/* 판매 종료 */
		out_of_jewel                = -9002,
		out_of_rp                   = -9003,
		enter_email                 = -9004,		/* 이메일을 등록해 주십시요 */
		no_receipt                  = -9005,		/* 복구할 아이템이 없습니다 */

		/// <summary>
		/// This is the lobby catch-all, placed out of numeric order. It shares only its name with
		/// gs common_unknown (-1999).
		/// </summary>
		common_unknown              = -2999, /* 알지못하는 오류. */

        /// <summary>
        /// By value this belongs with the db result run below, two apart from
        /// db_mtt_already_registered (-100123).
        /// </summary>
        mtt_ls_cant_buyin           = -100125, /* 토너먼트 엔트리 상태 아님 */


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

        /* db result*/
        db_mtt_already_registered                  = -100123, /*이미 엔트리에 등록된 토너*/
        db_mtt_already_stop                        = -100161, /*id : -100161 ;string=> 토너먼트 not_exist_time 에 의해 판단합니다*/
        db_mtt_already_stop_2                      = -100162, /*-100162 ;string=> 토너먼트 종료됨: 등록 마감된 토너(사용안함)*/
        db_mtt_already_stop_3                      = -100163, /*-100163 ;string=> status 변경되어 더이상 재시도해도 시작 할수 없는 토너 (복기 필요한 오류)*/
        db_mtt_not_exist_tour                      = -200804, /*-200804 ; // ! 존재하지 않는 tour_no 입니다. result proc에서 null 값일때*/
        /// <summary>
        /// The nine consecutive codes -200981 to -200989 can be matched with one range check.
        /// </summary>
        db_subscription_no_popup_1                 = -200981, /* 구독 상품 종료됨  */
        db_subscription_no_popup_2                 = -200982, /* 구독 상품 구매 이력 없음  */
        db_subscription_no_popup_3                 = -200983, /* 구독 상품 대기 중임 */
        db_subscription_no_popup_4                 = -200984, /* 구독 상품 취소 됨  */
        db_subscription_no_popup_5                 = -200985, /* 구독 상품이 Active 상태가 아님  */
        db_subscription_no_popup_6                 = -200986, /* 구독 상품 결제 실패 됨  */
        db_subscription_no_popup_7                 = -200987, /* 구독 상품 환불 됨  */
        db_subscription_no_popup_8                 = -200988, /* 구독 상품 일시 중지 됨 */
        db_subscription_no_popup_9                 = -200989,

        /// <summary>
        /// -200997 is unassigned between the receipt codes.
        /// </summary>
        db_shop_alredy_same_data                   = -200996, /* 영수증 중복 이슈 */
        db_shop_invalid_token                      = -200998, /* 영수증 조작 이슈 */
        db_shop_already_exist_order_id             = -200999, /* 영수증 중복 이슈 */
        /// <summary>
        /// This is the lowest value in this enum. gs uses -300001 for a different name.
        /// </summary>
        db_maintenance_rev                         = -300003, /* 점검  */

        me_delete_account_try_login                = -200787, /* 탈퇴한 계정으로 로그인 시도 */
        auth_change                                = -300004, /* 인증 정보 변경, 재로그인 */
        partition_club_out_admission_member_limit  = -300005, /* 파티션클럽 승급 대상 입장 제한 */
        me_coupon_closed                           = -300006, /* 종료된 쿠폰 */
        me_coupon_used_invalid                     = -300007, /* 사용할 수 없는 쿠폰 */
        db_intenal_server_error                    = -300008,
        tour_balance_not_enough                    = -300009, /* 토너먼트 잔액 부족 */
        tour_already_dq                            = -300010, /* 이미 실격 처리됨 */
        db_remain_receipt_refund                   = -300011, /* 환불된 영수증 남아있음 */
        shop_purchase_token                        = -300012,
        purchase_list_update_fail_because_product_by_purchase_token = -300013,
        shop_membership_status_different           = -300014,
        sc_railed_applicants                       = -300015,
        tmin_excessive_applicants_approve          = -300016,
        CREATE_GAME_WAIT_UNION_CHAT                = -300017, /* 클럽 게임 생성 - 선톡방 대기 */
        RENAME_INVALID                             = -300018, /* 닉네임 변경 불가 */
        RENAME_NOT_NEED                            = -300019, /* 닉네임 변경 필요 없음 */
    }
}
