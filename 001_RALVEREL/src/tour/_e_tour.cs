using System;

namespace RALVEREL.tour
{
    /// <summary>
    /// There is no zero member, so default(e_regist) is 0 and matches neither regist nor un_regist.
    /// </summary>
    public enum e_regist : sbyte
    {
        regist = 1,
        un_regist = 2,
    }
    public enum e_notice_type : sbyte
    {
        none = 0,//no use
        game_start = 1,//게임 Stage 가 시작 되었습니다.
        HFH_start = 2,//Heads-Up for the Ring 이 시작되었습니다.
        HFH_end = 3,//Heads-Up for the Ring 이 종료되었습니다.
        LR_end =4,//Late Registration 이 종료되었습니다.
        table_move=5,//당신은 다른 테이블로 이동되었습니다. MTT 초반 에는 Table 의 Seat 수가 유지 되었기 때문에 Table 이 닫힌다고 보셔도 됩니다.
        Rebuy_end=6,//Rebuy 가 종료되었습니다.
        game_end=7,//게임이 종료되었습니다.
        wait_already_started = 8, // 대기 중인 게임이 시작되었습니다
        wait_next_blind = 9, // 다음 블라인드가 없습니다
        wait_end = 10, // 시간이 초과하여 등록이 취소되었습니다
        pause_invoke_start = 11,  //스트럭쳐 변경 구조 Part 에서만 사용된다. 관리자가 Tournament 에 대해 Pause 를 걸었을 때
        pause_invoke_end = 12, //스트럭쳐 변경 구조 Part 에서만 사용된다. 관리자가 Tournament 에 대해 걸어 두었던 Pause 를 해제했을 때
        in_the_money = 13, // 인더머니.
        final_table_shuffle = 14,//파이널 테이블 구성 준비 중.
        final_table_game_start = 15,//파이널 테이블 개임이 시작됨.
        setting_modified = 16, // 테이블 설정이 변경됨
    }
    
    public enum _e_lr_state : byte
    {
        none  = 0,
        time  = 1,
        end = 2,
        standby = 3,
    }

    public enum _e_mtt_type : byte
    {
        none = 0,
        normal = 1,
        satellite = 2,
        multi_day = 3,
    }

    public enum _e_satellite_t : byte
    {
        none = 0,
        satell_normal = 1,
        satell_multi_day = 2,
    }
    public enum _e_reg_state : byte
    {
        none  = 0,
        authorized_buyin  = 1,
        registed = 2,
        bust_out = 3,
    }
    public enum _e_enable_buyin : byte
    {
        none  = 0,
        enable  = 1,
        disable_by_user_membership = 2,
        disable_by_satelite_ticket = 3,
    }

    public enum _e_tour_type : byte
    {
        none = 0,
        sng_game = 1,
        mtt_game = 2,
    }

    public enum _e_bounty : byte
    {
        none = 0,
        ko = 1,
        pko = 2,
    }

    public enum e_event : byte
    {
        none = 0,
        table_enter = 1,
        stage_start = 2,
    }

    /// <summary>
    /// The percent_* values equal their percentage (percent_15 is 15). The club_sng types start at
    /// 201, clear of that range.
    /// </summary>
    public enum _e_auto_payout_type : Int32
    {
        none = 0,
        percent_10 = 10,
        percent_12 = 12,
        percent_15 = 15,
        percent_20 = 20, 
        club_sng_type_1 = 201,
        club_sng_type_2 = 202,
        club_sng_type_3 = 203,
    }

    public enum _e_award_type : byte
    {
        none = 0,
        auto_payout = 32,
        guaranteed_auto = 33,
        pub_multiple_currency = 51,
        pub_membership = 55,
        pub_generic_ticket = 56,
        pub_target_ticket = 57,
        pub_satellite_ticket = 58,
        pub_passport = 59,
        pub_live_ticket = 60,
    }

    /// <summary>
    /// There is no zero member, so an unset field holds 0, which is not a defined payout type.
    /// </summary>
    public enum _e_normal_payout_type : Int32
    {
        percentage = 11,
        multiple_currencies = 12,
        pause_tour_payout = 13,
    }

    public enum _e_state : byte
    {
        none = 0,
        view = 1,
        reg  = 2,
        play = 3,
        end = 4,
        crash = 5,
        unjoin = 6,
        stop = 7,
        /// <summary>
        /// max (8) is one past stop (7), so a loop with i &lt; max visits every real state once.
        /// </summary>
        max = 8,// SplashView에서 사용
    }

    public enum _e_live_event_state : byte
    {
        none = 0,
        upcoming = 1,
        progress = 2,
        ended = 3,
    }

    public enum _e_satellite_group : byte
    {
        none = 0,
        group_2 = 1,
        group_3 = 2,
        group_4 = 3,
        group_2_no_final = 12,
        group_3_no_final = 13,
        pb = 100, // public
    }
    
    public enum _e_satellite_stage : byte
    {
        none = 0,
        stage_1 = 1,
        stage_2 = 2,
        stage_3 = 3,
        stage_4 = 4,
        stage_final = 9,
    }

    /// <summary>
    /// The values are powers of two, so options combine with |, for example guarantee | turbo is 3.
    /// Without [Flags], ToString prints a combined value as the number.
    /// </summary>
    public enum _e_game_option_icon : UInt32
    {
        none = 0,
        guarantee = 1,
        turbo = 2,
        hyper_turbo = 4,
        bounty_hunter = 8,
    }

    public enum _e_lobby_mtt : Int32
    {
        none,
        mtt_cnt = 2,
    }
    /// <summary>
    /// The order is reversed from RALVEREL.club._e_approve, where approve is 1 and reject is 2. Do
    /// not cast between the two.
    /// </summary>
    public enum _e_apply : byte
    {
        none = 0,
        reject = 1,
        approve = 2,
    }

    public enum _e_crash_t : byte
    {
        none = 0,
        cms_call = 1,
        min_regist = 2,
        ex_stop = 3,
        pause = 4,
    }

    public enum _e_multiday_step : byte
    {
        none = 0,
        day_1A = 1,
        day_1B = 2,
        day_1C = 3,
        day_1D = 4,
        day_1E = 5,
        day_1F = 6,
        day_1G = 7,
        day_1H = 8,
        day_1I = 9,
        day_1J = 10,
        /// <summary>
        /// These alias day_1A and day_1J so that a range check covers all first-day flights.
        /// Enum.ToString on 1 or 10 may return either name.
        /// </summary>
        day_1_first = 1,
        day_1_last = 10,
        /// <summary>
        /// Later days go up in steps of ten, above the first-day range of 1 to 10.
        /// </summary>
        day_2 = 20, 
        day_3 = 30, 
        day_4 = 40,
        day_final = 90,
    }

    /// <summary>
    /// The zero member here is all, not none.
    /// </summary>
    public enum _e_buyin_type : byte
    {
        all = 0,
        gold = 11,
        ticket = 13,
    }

    public enum _e_filter_satellite_stage : byte
    {
        none = 0,
        stage_1 = 1,
        stage_2 = 2,
        stage_3 = 3,
        /// <summary>
        /// stage_final is 8 here but 9 in _e_satellite_stage, so a cast between the two enums lands
        /// on the wrong member.
        /// </summary>
        stage_final = 8,
    }

    public enum _e_room_type : byte
    {
        none  = 0,
        gold  = 11,
        gp_chip  = 12,
    }

}
