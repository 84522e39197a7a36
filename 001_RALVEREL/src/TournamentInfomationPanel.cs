/*
 * Fills a tournament info panel from a TableInfo and animates it between a compact view and a
 * detail view. SetDisp writes the labels of both views and picks one of three prize layouts: Sng
 * top-three rows, a three-row summary, or a multi-day message. As it goes, it sets _prizeCount. On
 * pointer enter, DoExpandDetail grows the detail rect from the compact size to a height derived
 * from _prizeCount. On exit, DoShrinkDetail tweens it back and swaps the views when done. SetDisp
 * should therefore run before the pointer enters, so the expanded height matches the visible prize
 * rows.
 */
using System.Text;
using DG.Tweening;
using RALVEREL;
using tour = RALVEREL.tour;
using Localization;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class TournamentInfomationPanel : UIMonoBehaviour
{
    [SerializeField]
    private GameObject _simpleObj;

    [SerializeField]
    private RectTransform _simpleRectTransform;

    [SerializeField]
    private GameObject _detailObj;

    [SerializeField]
    private RectTransform _detailRectTrasform;

    [SerializeField]
    private float _detailRectX;

    [SerializeField]
    private float _detailRectY_Base;

    /// <summary>
    /// The expanded height is _detailRectY_Base plus _prizeCount times this value; with base 200,
    /// weight 40 and three prize rows, the rect grows to 320.
    /// </summary>
    [SerializeField]
    private float _detailRectY_PrizeWeight;

    [Header("Semi Info")]
    [SerializeField]
    private Text _levelTitle;

    [SerializeField]
    private Text _levelInfo;
    
    [SerializeField]
    private Text _prizeTitle;

    [SerializeField]
    private Text _prizeInfo;
    
    [SerializeField]
    private Text _lrTitle;

    [SerializeField]
    private Text _lrInfo;

    [SerializeField]
    private Text _remainTitle;

    [SerializeField]
    private Text _remainInfo;

    [Header("Detail Info")]
    [SerializeField]
    private Text _stackLargest; 
    
    [SerializeField]
    private Text _stackAverage; 
    
    [SerializeField]
    private Text _stackSmallest; 
    
    [SerializeField]
    private Text _playersLeft; 
    
    [SerializeField]
    private Text _placesPaid;
    
    [SerializeField]
    private Text _myRank;
    
    [SerializeField]
    private Text _level; 
    
    [SerializeField]
    private Text _levelTime; 
    
    [SerializeField]
    private Text _curBlinds; 
    
    [SerializeField]
    private Text _nextTitle;
    
    [SerializeField]
    private Text _nextBlinds; 
    
    [SerializeField]
    private Text _nextBreak;
    
    [SerializeField]
    private GameObject _prize1Obj; 
    
    [SerializeField]
    private Text _prize1Title; 
    
    [SerializeField]
    private Text _prize1Value; 
    
    [SerializeField]
    private GameObject _prize2Obj; 
    
    [SerializeField]
    private Text _prize2Title; 
    
    [SerializeField]
    private Text _prize2Value; 
    
    [SerializeField]
    private GameObject _prize3Obj; 
    
    [SerializeField]
    private Text _prize3Title; 
    
    [SerializeField]
    private Text _prize3Value;

    [SerializeField]
    private Text _prizeMultiDay;
    
    /// <summary>
    /// The number of prize rows SetDisp counted. DoExpandDetail reads it for the target height, so
    /// the value from the latest SetDisp stays in effect until the next one.
    /// </summary>
    private int _prizeCount;

    /// <summary>
    /// Kills any running size tween first, so a half-finished shrink cannot later fire OnEndShrink
    /// and hide the detail view again; DOKill without completing skips the OnComplete callback. The
    /// compact view is hidden at once, and a hidden detail view is first set to the compact size so
    /// it grows out of it over 0.4 s.
    /// </summary>
    void DoExpandDetail()
    {
        _detailRectTrasform.DOKill();
        _simpleObj.SetActive(false);
        if (!_detailObj.activeSelf)
        {
            _detailRectTrasform.sizeDelta = _simpleRectTransform.sizeDelta;
            _detailObj.SetActive(true);
        }
        _detailRectTrasform.DOSizeDelta(
            new Vector2(_detailRectX, _detailRectY_Base + _prizeCount * _detailRectY_PrizeWeight), 0.4f).SetEase(
            Ease.OutCubic);
    }

    /// <summary>
    /// If the detail view is already hidden there is nothing to tween, so this only makes sure the
    /// compact view shows. Otherwise the rect shrinks to the compact size in 0.2 s, and OnEndShrink
    /// swaps the views, so the compact view stays hidden until the tween ends.
    /// </summary>
    void DoShrinkDetail()
    {
        _detailRectTrasform.DOKill();
        if (!_detailObj.activeSelf)
        {
            if (!_simpleObj.activeSelf)
            {
                _simpleObj.SetActive(true);
            }
            return;
        }
        _detailRectTrasform.DOSizeDelta(_simpleRectTransform.sizeDelta, 0.2f).SetEase(Ease.InCubic).OnComplete(OnEndShrink);
    }

    void OnEndShrink()
    {
        _detailObj.SetActive(false);
        _simpleObj.SetActive(true);
    }

    public void SetBlindEndTime(long blindEndTime)
    {
        
    }

    /// <summary>
    /// Writes the panel text from one TableInfo snapshot. Most missing sub-infos are read as 0,
    /// empty text or "-". The multi-day step (stepDay) chooses between final-style and in-progress
    /// wording throughout.
    /// </summary>
    public void SetDisp(TableInfo tableInfo)
    {
        SetActive(true);

        // Reset here; only the chosen prize branch below sets the final count.
        _prizeCount = 0;
        var remainPlayer = tableInfo._tour_player_info == null ? 0 : tableInfo._tour_player_info.remain_players;
        var registPlayer = tableInfo._tour_player_info == null ? 0 : tableInfo._tour_player_info.reg_players;
        var rank = tableInfo._tour_rank_info == null ? 0 : tableInfo._tour_rank_info.rank;
        var tourData = tableInfo.GetTourDataInfo();
        // stepDay and endLevel stay 0 when there is no tour data, which sends that case to the
        // non-multi-day paths below.
        var stepDay = tourData == null ? 0 : tourData.multiday_step.GetDay();
        var endLevel = tourData == null ? 0 : tourData.multiday_end_blind_level;

        // Non-multi-day and final-day tournaments label this field as prizes. Other steps, and a
        // missing tourData, label it as an end time.
        if (tourData != null && (tourData.multiday_step == tour._e_multiday_step.none ||
                                 tourData.multiday_step == tour._e_multiday_step.day_final))
        {
            _prizeTitle.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_prize_prizes");
        }
        else
        {
            _prizeTitle.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_end_time");
        }
        
        // 賞金欄
        // 公開の時は獲得賞金の表記に合わせて
        // 非公開の時は本来獲得できる最大金額
        if (tableInfo.Public_game_yn)
        {
            var prize_info = tableInfo._tour_prize_info;
            if (prize_info != null)
            {
                var prize = GlobalTourManager.ToPrizeString(prize_info.award_ty, prize_info.total_prize_amount, prize_info.total_prize_name ?? "", prize_info.total_prize_is_same_all, prize_info.multi_prize_list);
                UIUtil.SetTextWithEllipsis(_prizeInfo, prize);
            }
        }
        else
        {
            // Private games on a non-multi-day or final step show the raw total, which is 0 when
            // prize info is missing. On other steps the field shows the level at which the day
            // ends, e.g. endLevel 12 formatted into the level label.
            if (tourData != null && (tourData.multiday_step == tour._e_multiday_step.none ||
                                     tourData.multiday_step == tour._e_multiday_step.day_final))
            {
                long amount = tableInfo._tour_prize_info == null ? 0 : tableInfo._tour_prize_info.total_prize_amount;
                UIUtil.SetTextWithEllipsis(_prizeInfo, GlobalFunction.DisplayCash(tableInfo.GetClubNo(), amount));
            }
            else
            {
                UIUtil.SetTextWithEllipsis(_prizeInfo, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_level"), endLevel));
            }
        }

        // While lr_state is time or standby, the row shows the remaining lr time in white.
        // Otherwise it shows the average stack in a highlight colour.
        var lrState = tableInfo.GetTourDataInfo() == null ? tour._e_lr_state.none : tableInfo.GetTourDataInfo().lr_state;
        if (lrState == tour._e_lr_state.time || lrState == tour._e_lr_state.standby)
        {
            // In the time state the remaining seconds are counted from now to lr_end_time. In
            // standby, lr_end_time is handed to the formatter unchanged.
            var lrEndTime = tableInfo.GetTourDataInfo() == null ? 0 : tableInfo.GetTourDataInfo().lr_end_time;
            // Control下画面から遷移した場合、standbyの時がある
            var remainSec = tour._e_lr_state.time == lrState
                ? GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, lrEndTime.ToLocalTime())
                : lrEndTime;
            _lrTitle.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_status_lr");
            _lrInfo.text = GlobalTimeManager.GetTimeStringHour(remainSec);
            _lrInfo.color = GlobalFunction.GetColor("#FFFFFF");
        }
        else
        {
            _lrTitle.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_avg_stack");
            _lrInfo.text = tableInfo._tour_stack_info == null ? "" : GlobalFunction.DisplayGameChip(true, tableInfo.GetClubNo(), tableInfo._tour_stack_info.average);
            _lrInfo.color = GlobalFunction.GetColor("#49CBE2");
        }
        _remainTitle.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_player_left");
        // Shows "-" whenever no players are registered, including when player info is missing,
        // regardless of remainPlayer.
        _remainInfo.text =  registPlayer == 0 ? "-" : GlobalFunction.DisplayNumerical(remainPlayer);

        _stackLargest.text = tableInfo._tour_stack_info == null ? "" : GlobalFunction.DisplayGameChip(true, tableInfo.GetClubNo(), tableInfo._tour_stack_info.max);
        _stackAverage.text = tableInfo._tour_stack_info == null ? "" : GlobalFunction.DisplayGameChip(true, tableInfo.GetClubNo(), tableInfo._tour_stack_info.average);
        _stackSmallest.text = tableInfo._tour_stack_info == null ? "" : GlobalFunction.DisplayGameChip(true, tableInfo.GetClubNo(), tableInfo._tour_stack_info.min);
        // The remaining count is wrapped in a colour tag, giving e.g. "45 / 120" with 45
        // highlighted.
        _playersLeft.text = tableInfo._tour_player_info == null ? "" : $"<color=\"#FFD65A\">{GlobalFunction.DisplayNumerical(tableInfo._tour_player_info.remain_players)}</color> / {GlobalFunction.DisplayNumerical(tableInfo._tour_player_info.reg_players)}";
        
        // Defaults to the paid-places count. stepDay 1 to 3 replaces it with the multi-day label
        // for the next day (stepDay 2 gives 3), and 4 with the final label. Values 0, 5 and any
        // others keep the count.
        var placePaidStr = (tableInfo._tour_prize_info != null ? GlobalFunction.DisplayNumerical(tableInfo._tour_prize_info.itm_rank) : "");
        switch (stepDay)
        {
            case 1:
            case 2:
            case 3:
                placePaidStr = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_multi_itm"), stepDay + 1);
                break;
            case 4:
                placePaidStr = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_multi_itm_final"));
                break;
        }
        _placesPaid.text = placePaidStr;
        _myRank.text = rank == 0 ? "-" : GlobalFunction.GetRankOrdinalName(rank);

        // The Sng layout needs a nonzero club number as well as the game type, and it takes
        // precedence over the multi-day layouts.
        var isSng = (tableInfo.GetClubNo() != 0 && ModuleGameType.IsSng(tableInfo.GetSINo()));
        if (isSng)
        {
            _prizeCount = 0;
            // Without prize info all three rows are hidden and _prizeCount stays 0, so the detail
            // view expands to its base height only.
            if (tableInfo._tour_prize_info == null)
            {
                _prize1Obj.SetActive(false);
                _prize2Obj.SetActive(false);
                _prize3Obj.SetActive(false);
            }
            else
            {
                _prize1Title.text = $"{GlobalFunction.DisplayNumerical(1)}{GlobalFunction.GetRankOrdinalTailName(1)} {LazySingleton<LocalizationService>.Instance.GetTextByKey("label_prize")}";
                _prize2Title.text = $"{GlobalFunction.DisplayNumerical(2)}{GlobalFunction.GetRankOrdinalTailName(2)} {LazySingleton<LocalizationService>.Instance.GetTextByKey("label_prize")}";
                _prize3Title.text = $"{GlobalFunction.DisplayNumerical(3)}{GlobalFunction.GetRankOrdinalTailName(3)} {LazySingleton<LocalizationService>.Instance.GetTextByKey("label_prize")}";
                // Each row is shown and counted only when top_3_prizes yields an entry at that
                // index. For example, two entries show rows 1 and 2, hide row 3 and leave
                // _prizeCount at 2. Club-chip prizes are formatted as cash, and any other currency
                // goes through the satellite prize text.
                if (tableInfo._tour_prize_info.top_3_prizes.TryGetAt(0, out var rank1History))
                {     
                    _prizeCount++;
                    _prize1Obj.SetActive(true);
                    if (_e_currency.club_chip == rank1History.ty)
                    {
                        UIUtil.SetTextWithEllipsis(_prize1Value, GlobalFunction.DisplayCash(tableInfo.GetClubNo(), rank1History.amount));
                    }
                    else
                    {
                        UIUtil.SetTextWithEllipsis(_prize1Value, GlobalTourManager.GetSatellitePrize(rank1History.ty, rank1History.amount, rank1History.name));
                    } 
                }
                else
                {
                    _prize1Obj.SetActive(false);
                }
                if (tableInfo._tour_prize_info.top_3_prizes.TryGetAt(1, out var rank2History))
                {      
                    _prizeCount++;
                    _prize2Obj.SetActive(true);
                    if (_e_currency.club_chip == rank2History.ty)
                    {
                        UIUtil.SetTextWithEllipsis(_prize2Value, GlobalFunction.DisplayCash(tableInfo.GetClubNo(), rank2History.amount));
                    }
                    else
                    {
                        UIUtil.SetTextWithEllipsis(_prize2Value, GlobalTourManager.GetSatellitePrize(rank2History.ty, rank2History.amount, rank2History.name));
                    }
                }
                else
                {
                    _prize2Obj.SetActive(false);
                }
                if (tableInfo._tour_prize_info.top_3_prizes.TryGetAt(2, out var rank3History))
                {   
                    _prizeCount++;
                    _prize3Obj.SetActive(true);
                    if (_e_currency.club_chip == rank3History.ty)
                    {
                        UIUtil.SetTextWithEllipsis(_prize3Value, GlobalFunction.DisplayCash(tableInfo.GetClubNo(), rank3History.amount));
                    }
                    else
                    {
                        UIUtil.SetTextWithEllipsis(_prize3Value, GlobalTourManager.GetSatellitePrize(rank3History.ty, rank3History.amount, rank3History.name));
                    }
                }
                else
                {
                    _prize3Obj.SetActive(false);
                }
            }
        }
        else if (stepDay == 0 || stepDay == 5)
        {
            // This layout always shows three rows: the total pool, the first prize, and the next
            // paid rank's prize.
            _prizeCount = 3;
            _prize1Obj.SetActive(true);
            _prize2Obj.SetActive(true);
            _prize3Obj.SetActive(true);
            _prize1Title.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_total_prize");
            _prize2Title.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_1st_prize");
            _prize3Title.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_next_prize");
            UIUtil.SetTextWithEllipsis(_prize1Value, GetString_total_prize(tableInfo));
            // The first-prize value is blanked when there is no prize info or no first entry, so
            // an earlier value is not left behind.
            if(tableInfo._tour_prize_info != null && tableInfo._tour_prize_info.top_3_prizes.TryGetAt(0, out var rank1Prize))
            {
                if (_e_currency.club_chip == rank1Prize.ty)
                {
                    UIUtil.SetTextWithEllipsis(_prize2Value, GlobalFunction.DisplayCash(tableInfo.GetClubNo(), rank1Prize.amount));
                }
                else
                {
                    UIUtil.SetTextWithEllipsis(_prize2Value, GlobalTourManager.GetSatellitePrize(rank1Prize.ty, rank1Prize.amount, rank1Prize.name));
                }
            }
            else
            {
                _prize2Value.text = "";
            }
            UIUtil.SetTextWithEllipsis(_prize3Value, GetString_tour_next_prize(tableInfo));
        }
        else
        {
            // Reaching here needs a stepDay other than 0 and 5, which rules out a null tourData,
            // so the tourData reads below are covered. _prizeCount is still 3 although the rows
            // are hidden, which keeps the expanded height for the multi-day message.
            _prizeCount = 3;
            _prize1Obj.SetActive(false);
            _prize2Obj.SetActive(false);
            _prize3Obj.SetActive(false);
            string msgPrizeInfo = "";
            if (tourData.bounty_ty == tour._e_bounty.none)
            {
                // ParceNewLine applies only to the non-final text, because it binds to the operand
                // after the colon.
                msgPrizeInfo = tourData.multiday_next_final_step ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info_final") : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info").ParceNewLine();
            }
            else
            {
                msgPrizeInfo = tourData.multiday_next_final_step ? LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info_bounty_final") : LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_multi_day_prize_info_bounty").ParceNewLine();
            }
            // The format slots are {0} stepDay, {1} the payout type as an integer, {2} endLevel
            // and {3} stepDay + 1.
            _prizeMultiDay.text = string.Format(msgPrizeInfo, stepDay, (int)tourData.auto_payout_ty, endLevel, stepDay + 1);
        }
        
        // Empty when the current level is 0. The same string goes to both the detail and compact
        // level fields.
        var currentLevel = tableInfo.GetCurrentLevel() == 0 ? "" : string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_level"), tableInfo.GetCurrentLevel());
        
        var blindSb = new StringBuilder(currentLevel);

        _level.text = blindSb.ToString();
        _levelTitle.text = blindSb.ToString();
        var levelTime = "";
        // The level timer is computed only when both tour data and level info exist; otherwise
        // both timer fields are cleared. Checks run in order. A positive stop time is shown as is.
        // Next, tournaments without breaks count from now to the blind end. Last, the two break
        // cases choose where the count starts.
        if (tableInfo.GetTourDataInfo() != null && tableInfo._tour_level_info != null)
        {
            var blindEndTime = tableInfo.GetCurrentBlindsTime();
            if (tableInfo.GetStopBlindsTime() > 0)
            {
                levelTime = GlobalTimeManager.GetTimeStringMinute(tableInfo.GetStopBlindsTime(), isHHAvailable : false);
            }
            else if (!tableInfo.GetTourDataInfo().break_time_yn) 
            {
                levelTime = GlobalTimeManager.GetTimeStringMinute( GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, blindEndTime.ToLocalTime()), isHHAvailable : false);
            }
            else if (!tableInfo._tour_level_info.curr_break_time_in_yn)
            {
                // Before the in-break flag turns on, once the scheduled break time has passed the
                // count starts from the break time instead of now, so the shown remainder stays
                // fixed while this state lasts.
                var origin = System.DateTime.Now;
                if (System.DateTime.Now >= tableInfo._tour_level_info.break_time_sv_time.ToLocalTime())
                {
                    origin = tableInfo._tour_level_info.break_time_sv_time.ToLocalTime();
                }
                levelTime = GlobalTimeManager.GetTimeStringMinute( GlobalTimeManager.GetSVRemainSecs(origin , blindEndTime.ToLocalTime()), isHHAvailable: false);
            }
            else
            {
                // During a break the count starts at the break time while that time is still
                // ahead, and from now once it has passed.
                var origin = tableInfo._tour_level_info.break_time_sv_time.ToLocalTime();
                if (System.DateTime.Now >= tableInfo._tour_level_info.break_time_sv_time.ToLocalTime())
                {
                    origin = System.DateTime.Now;
                }
                levelTime = GlobalTimeManager.GetTimeStringMinute(GlobalTimeManager.GetSVRemainSecs(origin , blindEndTime.ToLocalTime()), isHHAvailable: false);
            }
        }
        _levelInfo.text = levelTime;
        _levelTime.text = levelTime;
        _curBlinds.text = ($"{GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo())}");
        // On a multi-day step whose current level equals the day's end level, the next-blinds row
        // shows the final-blind label with stepDay and hides its title. With stepDay 0 the next
        // blinds are always shown.
        if (stepDay != 0 && tableInfo.GetCurrentLevel() == endLevel)
        {
            _nextTitle.gameObject.SetActive(false);
            _nextBlinds.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_final_blind"), stepDay);
        }
        else
        {
            _nextTitle.gameObject.SetActive(true);
            _nextBlinds.text = $"{GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetNextSmallBlind(), tableInfo.GetNextBigBlind(), tableInfo.GetNextAnte(), tableInfo.GetSINo())}";
        }
        // The next-break text is left unchanged when tour data or level info is missing. Otherwise
        // it is blank without breaks, a progress label during a break, or the time until
        // break_time_sv_time.
        if (tableInfo.GetTourDataInfo() != null && tableInfo._tour_level_info != null)
        {
            if (!tableInfo.GetTourDataInfo().break_time_yn)
            {
                _nextBreak.text = "";
            }
            else if (tableInfo._tour_level_info.curr_break_time_in_yn)
            {
                //今休憩中
                _nextBreak.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_break_progress");
            }
            else
            {
                var nextBreakRemain = GlobalTimeManager.GetSVRemainSecs(System.DateTime.Now, tableInfo._tour_level_info.break_time_sv_time.ToLocalTime());
                _nextBreak.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_mtt_info_next_break"), GlobalTimeManager.GetTimeStringMinute(nextBreakRemain, isHHAvailable: false));
            }
        }
    }
    
    /// <summary>
    /// Builds the total-pool text for the first summary row. Public games use the same prize string
    /// as the compact field, or empty without prize info. Private games return "0" without prize
    /// info, a satellite pool for stages 1 to 4, and the cash total otherwise.
    /// </summary>
    private string GetString_total_prize(TableInfo tableInfo)
    {
        if (tableInfo.Public_game_yn)
        {
            if (tableInfo._tour_prize_info == null)
            {
                return string.Empty;
            }
            return GlobalTourManager.ToPrizeString(tableInfo._tour_prize_info.award_ty, tableInfo._tour_prize_info.total_prize_amount, tableInfo._tour_prize_info.total_prize_name ?? string.Empty, tableInfo._tour_prize_info.total_prize_is_same_all, tableInfo._tour_prize_info.multi_prize_list);
        }
        if(tableInfo._tour_prize_info == null)
            return "0";
        // With no tour data the stage is null, matches none of the patterns, and falls through to
        // the cash total.
        var stage = tableInfo.GetTourDataInfo()?.satellite_stage;
        if (stage is tour._e_satellite_stage.stage_1 or tour._e_satellite_stage.stage_2 or tour._e_satellite_stage.stage_3 or tour._e_satellite_stage.stage_4)
        {
            // When the next paid rank's prize is auto_tour_register, the full itm_rank and an
            // amount of 0 are passed. Otherwise one place fewer is passed (itm_rank 10 becomes 9)
            // with the next rank's amount. Missing player info takes the second path with amount
            // 0.
            return GlobalFunction.DisplaySatellitePool(
                tableInfo._tour_prize_info.total_prize_name,
                tableInfo.GetClubNo(),
                tableInfo._tour_player_info?.itm_next_rank_prize_ty == _e_currency.auto_tour_register ? tableInfo._tour_prize_info.itm_rank :  tableInfo._tour_prize_info.itm_rank - 1,
                tableInfo._tour_player_info?.itm_next_rank_prize_ty == _e_currency.auto_tour_register ?  0L : (tableInfo._tour_player_info?.itm_next_rank_prize_amount ?? 0L));
        }
        return GlobalFunction.DisplayCash(tableInfo.GetClubNo(), tableInfo._tour_prize_info.total_prize_amount);
    }
    
    /// <summary>
    /// Builds the prize for the next paid rank: empty without player info, cash for club chips, and
    /// the satellite prize text for other currencies.
    /// </summary>
    private string GetString_tour_next_prize(TableInfo tableInfo)
    {
        if (tableInfo._tour_player_info != null)
        {
            if (tableInfo._tour_player_info.itm_next_rank_prize_ty ==  _e_currency.club_chip)
            {
                return GlobalFunction.DisplayCash(tableInfo.GetClubNo(), tableInfo._tour_player_info.itm_next_rank_prize_amount);
            }
            else
            {
                return GlobalTourManager.GetSatellitePrize(tableInfo._tour_player_info.itm_next_rank_prize_ty, tableInfo._tour_player_info.itm_next_rank_prize_amount, tableInfo._tour_player_info.itm_next_rank_prize_name);
            }
        }
        return "";
    }

    /// <summary>
    /// Expand and shrink each kill the other's tween first, so a quick enter then exit reverses the
    /// animation from the current size.
    /// </summary>
    public void OnMouseEnter()
    {
        DoExpandDetail();
    }

    public void OnMouseExit()
    {
        DoShrinkDetail();
    }
}
