/*
 * Fills a fixed row of Text labels with summary lines about the current table, with one set of
 * lines for ring games and another for tournaments. SetDisp(TableInfo) clears the labels, shows
 * the panel and asks ModuleGameType.IsRing about the table's SINo. It then hands the table to
 * CreateInfoRing or CreateInfoTour. Each builder returns InfoData entries tagged with a value of
 * its own order enum, and the private generic SetDisp sorts them by that tag and writes them into
 * the labels slot by slot. The _onDisplaying flag lets refresh calls through only after one full
 * call has shown the panel.
 */
using Localization;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

namespace RALVEREL
{
    public class CenterInfo : UIMonoBehaviour
    {
        /// <summary>
        /// Holds one label's output. OrderType is the sort key the generic SetDisp orders by,
        /// Content is the finished string, and DoEllipsis sends the text through
        /// UIUtil.SetTextWithEllipsis instead of assigning it directly. The IComparable constraint
        /// is what lets the enum tags be compared with CompareTo.
        /// </summary>
        private struct InfoData<T> where T : IComparable
        {
            public T OrderType;
            public string Content;
            public bool DoEllipsis;

            public InfoData(T orderType, string content, bool doEllipsis)
            {
                OrderType = orderType;
                Content = content;
                DoEllipsis = doEllipsis;
            }
        }

        /// <summary>
        /// Labels are filled in slot order by SetDisp, and the array length caps how many lines can
        /// show. It has to be assigned in the inspector because Clear and SetDisp index it without
        /// a null check.
        /// </summary>
        [UnityEngine.SerializeField] private Text[] _texts = null;
        /// <summary>
        /// Set by the first SetDisp call with update false; while it is false, calls with update
        /// true do nothing.
        /// </summary>
        private bool _onDisplaying;

        public void Clear()
        {
            foreach (var text in _texts)
                text.text = string.Empty;
        }

        public void SetDisp(TableInfo tableInfo, bool update = false)
        {
            // A refresh (update true) before any full display returns at once without clearing or
            // activating anything, so periodic updates cannot open the panel on their own.
            if (update && !_onDisplaying)
                return;

            _onDisplaying = true;

            // Clearing first matters because the new list can be shorter than the last one;
            // without it, a label past the new count would keep its old text.
            Clear();
            SetActive(true);

            if (ModuleGameType.IsRing(tableInfo.GetSINo()))
            {
                SetDisp(CreateInfoRing(tableInfo));
            }
            else
            {
                SetDisp(CreateInfoTour(tableInfo));
            }
        }

        private void SetDisp<T>(List<InfoData<T>> datas) where T : IComparable
        {
            if (null == datas || datas.Count == 0)
                return;

            // Sorting by the enum tag makes the label slot follow the enum's declared order rather
            // than the order entries were added. List.Sort is not stable, but each builder adds
            // every tag at most once, so equal keys never occur.
            datas.Sort((a, b) => { return a.OrderType.CompareTo(b.OrderType); });

            // Lines past the label count are dropped after sorting, so the lowest tags win. For
            // example, nine ring lines with six labels would show TableName through VPIP and lose
            // DoubleBoard and both bomb pot lines.
            var loop = Math.Min(datas.Count, _texts.Length);
            for (var ii = 0; ii < loop; ++ii)
            {
                if (datas[ii].DoEllipsis)
                    UIUtil.SetTextWithEllipsis(_texts[ii], datas[ii].Content);
                else
                    _texts[ii].text = datas[ii].Content;
            }
        }

        /// <summary>
        /// Declared order is display order. TableName is 0, Blind is 1 and the rest follow as 2 to
        /// 8, so moving a member here moves its line on screen.
        /// </summary>
        private enum InfoOrderRing
        {
            TableName = 0,
            Blind = 1,
            RIT,
            AII,
            Restriction,
            VPIP,
            DoubleBoard,
            BombPotType,
            BombPotCondition
        }

        /// <summary>
        /// Builds the ring-game lines. The table name and the blind line are added for every table.
        /// Every other line depends on _club_data_info, and each of its flags or values adds at
        /// most one line, or two for a double-board bomb pot.
        /// </summary>
        private List<InfoData<InfoOrderRing>> CreateInfoRing(TableInfo tableInfo)
        {
            var datas = new List<InfoData<InfoOrderRing>>();
            datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.TableName, tableInfo.GetName(), false));

            // The blind line is the localized label, a space, then the string
            // GlobalFunction.GetBlind builds from the blinds, ante, club and SINo.
            datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.Blind, string.Format("{0} {1}", LazySingleton<LocalizationService>.Instance.GetTextByKey("label_blind_type3"), GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo())), false));
            // Without club data the panel shows only these two lines.
            if (null == tableInfo._club_data_info)
                return datas;

            if (tableInfo._club_data_info.rit_yn)
                datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.RIT, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_rit"), false));

            if (tableInfo._club_data_info.aii_yn)
                datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.AII, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_insurance"), false));

            var restrictText = string.Empty;
            // Both flags give "GPS&IP" and one flag gives its own name. Neither flag leaves the
            // text empty, so the whitespace check below adds no restriction line.
            if (tableInfo._club_data_info.restrict_gps && tableInfo._club_data_info.restrict_ip)
                restrictText = "GPS&IP";
            else if (tableInfo._club_data_info.restrict_gps)
                restrictText = "GPS";
            else if (tableInfo._club_data_info.restrict_ip)
                restrictText = "IP";
            if (!string.IsNullOrWhiteSpace(restrictText))
                datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.Restriction, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_gpsip"), restrictText), false));

            var restrict = tableInfo.GetRestrictVpipBps();
            // Zero adds no VPIP line; any other value is shown through
            // GlobalFunction.DisplayPercent after a cast to ushort.
            if (restrict != 0)
                datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.VPIP, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_vpip"), GlobalFunction.DisplayPercent((ushort)restrict)), false));

            if (tableInfo._club_data_info.double_board_yn)
                datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.DoubleBoard, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_db"), false));

            // A normal bomb pot adds one BombPotType line whose key depends on whether it triggers
            // by hands or by minutes, filled with the trigger value and the ante multiple of the
            // big blind. A double-board bomb pot splits this into a fixed type line and a
            // BombPotCondition line. Any other bomb_pot_ty adds nothing.
            switch (tableInfo._club_data_info.bomb_pot_ty)
            {
                case _e_bomb_pot.normal:
                    if (tableInfo._club_data_info.bomb_pot_invoke_ty_hand)
                        datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_bp_table_hands"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
                    else
                        datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_bp_table_minutes"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
                    break;
                case _e_bomb_pot.double_board:
                    if (tableInfo._club_data_info.bomb_pot_invoke_ty_hand)
                    {
                        datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_bp_db"), false));
                        datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotCondition, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_bp_db_table_hands"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
                    }
                    else
                    {
                        datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotType, LazySingleton<LocalizationService>.Instance.GetTextByKey("label_bp_db"), false));
                        datas.Add(new InfoData<InfoOrderRing>(InfoOrderRing.BombPotCondition, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_bp_db_table_minutes"), tableInfo._club_data_info.bomb_pot_invoke_value, tableInfo._club_data_info.bomb_pot_ante_multiple_of_bb), false));
                    }
                    break;
            }

            return datas;
        }

        private enum InfoOrderTour
        {
            Blind = 0,
            NextBlind = 1,
            LateReg,
            Prize,
            NextPrize,
            Average,
            Paid,
            Players,
        }

        /// <summary>
        /// Builds the tournament lines. Blind is always added, and NextBlind only before the last
        /// level. While late registration is open it adds late registration with the total prize.
        /// Otherwise it adds first and next prize once remaining players are within the paid
        /// places, or average stack and places paid before that.
        /// </summary>
        private List<InfoData<InfoOrderTour>> CreateInfoTour(TableInfo tableInfo)
        {
            var datas = new List<InfoData<InfoOrderTour>>();

            // The current level equals the next one only at the last level, which switches to the
            // label_blind_type5 text and suppresses the NextBlind line.
            var isLastLevel = tableInfo.GetCurrentLevel() == tableInfo.GetNextLevel();
            var breakTime = tableInfo.GetStopBlindsTime();
            // A positive stop-blinds time is used as is; otherwise the time left runs from now to
            // the current blinds time converted to local time.
            var remainTime = breakTime > 0 ? breakTime
                : GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(tableInfo.GetCurrentBlindsTime(), true));
            // isSec is true when at least 60 remain; the figure is then divided by 60 and shown
            // with the mtt1 key, while under 60 it stays unchanged for the mtt2 key. For example,
            // 150 gives 150 / 60 with mtt1, and 45 gives 45 with mtt2.
            var isSec = 60 <= remainTime;
            var remainTimeOrigin = isSec ? remainTime / 60 : remainTime;

            // Blind
            if (isLastLevel)
            {
                datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Blind, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_blind_type5"), GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo())), false));
            }
            else
            {
                if (isSec)
                {
                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Blind, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_blinds_mtt1"), GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo()), remainTimeOrigin), false));
                }
                else
                {
                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Blind, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_blinds_mtt2"), GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetSmallBlind(), tableInfo.GetBigBlind(), tableInfo.GetAnte(), tableInfo.GetSINo()), remainTimeOrigin), false));
                }
            }

            // NextBlind
            var tourDataInfo = tableInfo.GetTourDataInfo();
            if (!isLastLevel)
            {
                // When the tour has a nonzero multiday end level and play is at that level, the
                // final-blind line with the multiday day number replaces the next blinds preview.
                if (null != tourDataInfo && 0 != tourDataInfo.multiday_end_blind_level && tourDataInfo.multiday_end_blind_level == tableInfo.GetCurrentLevel())
                {
                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.NextBlind, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_final_blind"), tourDataInfo.multiday_step.GetDay()), false));
                }
                else
                {
                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.NextBlind, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_next_blinds1"), GlobalFunction.GetBlind(tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetNextSmallBlind(), tableInfo.GetNextBigBlind(), tableInfo.GetNextAnte(), tableInfo.GetSINo())), false));
                }
            }

            // Prize, NextPrize, LateReg, Average, Paid
            var lrState = null == tableInfo.GetTourDataInfo() ? tour._e_lr_state.none : tableInfo.GetTourDataInfo().lr_state;
            // Missing tour, player, prize or rank objects fall back to late-registration state
            // none, time 0, 0 registered and remaining players, 1 paid place and rank 0.
            var lrTime = null == tableInfo.GetTourDataInfo() ? 0L : tableInfo.GetTourDataInfo().lr_end_time;
            var reg = null == tableInfo._tour_player_info ? 0 : tableInfo._tour_player_info.reg_players;
            var rem = null == tableInfo._tour_player_info ? 0 : tableInfo._tour_player_info.remain_players;
            var paidPlace = null == tableInfo._tour_prize_info ? 1 : tableInfo._tour_prize_info.itm_rank;
            var rank = null == tableInfo._tour_rank_info ? 0 : tableInfo._tour_rank_info.rank;

            var multiDay = null == tourDataInfo ? 0 : tourDataInfo.multiday_step.GetDay();
            // isFinalDay is true when the day number is 0 or 5, and 0 includes having no tour
            // data. Prize and places-paid lines are added only on such days.
            var isFinalDay = 0 == multiDay || 5 == multiDay;
            if (tour._e_lr_state.time == lrState || tour._e_lr_state.standby == lrState)
            {
                // In the time state lr_end_time is a server timestamp, and the remaining seconds
                // are computed from now. In standby it is passed straight to GetTimeStringHour as
                // the remaining amount.
                var lateRemain = tour._e_lr_state.time == lrState ? GlobalTimeManager.GetSVRemainSecs(DateTime.Now, GlobalTimeManager.ToLocalTime(lrTime, true)) : lrTime;
                datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.LateReg, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_latereg"), GlobalTimeManager.GetTimeStringHour(lateRemain)), false));

                if (isFinalDay)
                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Prize, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_total_prize"), tableInfo.GetString_TotalPrize()), true));
            }
            else
            {
                // The prize group needs remaining players to be no more than the paid places, e.g.
                // 10 paid with 8 left; with 20 left the average-stack group is used. With no
                // player info rem is 0, so this branch is taken.
                if (paidPlace >= rem)
                {
                    if (isFinalDay)
                    {
                        if (null != tableInfo._tour_prize_info)
                        {
                            var prizeInfo = tableInfo._tour_prize_info;
                            // Only the first entry of top_3_prizes is shown. Club chips go through
                            // DisplayCash, and any other currency goes through GetSatellitePrize
                            // with the prize's type, amount and name.
                            if (null != prizeInfo && prizeInfo.top_3_prizes.TryGetAt(0, out var topPrizeInfo))
                            {
                                if (_e_currency.club_chip == topPrizeInfo.ty)
                                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Prize, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_1st_prize"), GlobalFunction.DisplayCash(tableInfo.GetClubNo(), topPrizeInfo.amount)), true));
                                else
                                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Prize, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_1st_prize"), GlobalTourManager.GetSatellitePrize(topPrizeInfo.ty, topPrizeInfo.amount, topPrizeInfo.name, true)), true));
                            }
                        }

                        var nextPrize = tableInfo.GetString_NextPrize();
                        if (!string.IsNullOrEmpty(nextPrize))
                        {
                            var remainPlayer = tableInfo._tour_player_info.remain_players;
                            // The next-prize line shows the remaining count with its ordinal tail
                            // and is skipped when only one player remains.
                            if (1 < remainPlayer)
                                datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.NextPrize, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_next_prize1"), remainPlayer, GlobalFunction.GetRankOrdinalTailName(remainPlayer), nextPrize), true));
                        }
                    }
                }
                else
                {
                    var tourStackInfo = tableInfo._tour_stack_info;
                    // The Average entry is added even without stack info, with empty content, so
                    // it still occupies a label slot and pushes Paid and Players down.
                    datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Average, null != tourStackInfo ? string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_avg_chips"), GlobalFunction.DisplayGameChip(true, tableInfo.GetClubNo(), tourStackInfo.average)) : string.Empty, false));

                    if (isFinalDay)
                        datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Paid, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_place_paid"), GlobalFunction.DisplayNumerical(paidPlace)), false));
                }
            }

            // Players
            datas.Add(new InfoData<InfoOrderTour>(InfoOrderTour.Players, string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_table_info_players"), GlobalFunction.DisplayNumerical(rem), GlobalFunction.DisplayNumerical(reg), 0 == rank ? string.Empty : $" ({rank}{GlobalFunction.GetRankOrdinalTailName(rank)})"), false));

            // The Players line above always ends the list. Its rank suffix is empty when rank is
            // 0; otherwise it is the rank and its ordinal tail in parentheses.
            return datas;
        }
    }
}
