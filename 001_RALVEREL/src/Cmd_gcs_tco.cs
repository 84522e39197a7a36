/*
 * Handles tournament table messages whose payloads are gcs_tco types. Each nested class is a
 * GsCommand whose RunCommand gets a payload in _pk and a table key in _gcKey. Most handlers follow
 * one path: find the TableInfo for _gcKey through the TableInfoManager singleton, log and return
 * when none exists, and return true without changes while IsAppPause reports a pause. Otherwise
 * they write payload fields into that TableInfo and then ask the GameTable to redraw when it is an
 * NHPLOGameTable. TableInfo is the state the handlers share, so a field stored by one message is
 * read by another, such as the tour data that TGM_LR_INFO and TGM_Notice_NOTI change in place. The
 * _RES handlers only check an error code, and TGM_Realtime_Result_Final_CMD ends the table session
 * and picks the closing popup to show.
 */
using RALVEREL;
using Localization;
using System;
using System.Reflection;
using UnityEngine;

namespace RALVEREL {
  public static class Cmd_gcs_tco {
    /// <summary>
    /// Stores the two add-on settings on the table and passes the whole payload to the table view.
    /// </summary>
    public class TGM_Addon_CMD : GsCommand<gcs_tco.P_TGM_Addon_CMD> {
      protected override bool RunCommand() {
        // The key lookup comes first because every later step needs this TableInfo; an unknown key
        // ends the command with whatever HSDebug.ErrLog returns.
        TableInfo _info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (_info == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        // A pause returns true, so the message counts as handled, but the settings below are
        // dropped, not queued.
        if (_info.IsAppPause()) return true;
        // Both settings are stored before the draw call, so TableInfo holds the new values by the
        // time the view is asked to update.
        _info.SetUseAddOn(_pk.use);
        _info.SetAddOnType(_pk.type);
        GameTable _table = _info.GetGameTable();
        // IsTrue only reports a missing table. It does not stop the method, so the null test on
        // the next line is still what guards the cast.
        HSDebug.IsTrue(_table != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        // For any other GameTable subtype the stored settings change but nothing is drawn.
        if (_table != null && _table is NHPLOGameTable)
          (_table as NHPLOGameTable).draw_P_TGM_Addon_CMD(_pk);
        return true;
      }
    }

    /// <summary>
    /// Updates one seat's chip count and then redraws the add-on info.
    /// </summary>
    public class TGM_Addon_INFO : GsCommand<gcs_tco.P_TGM_Addon_INFO> {
      protected override bool RunCommand() {
        TableInfo _info = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (_info == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (_info.IsAppPause()) return true;
        // The payload's seatIdx is a real seat index, not a display index, hence this lookup
        // method.
        SeatInfo _seat_info = _info.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
        // An empty seat or a seat with no user skips only the chip update. The draw below still
        // runs, so the view gets the payload even when no chip value was stored.
        if (_seat_info != null) {
          UserInfo _user_info = _seat_info.GetUserInfo();
          if (_user_info != null) _user_info.SetChip(_pk.user_chip);
        }
        GameTable _table = _info.GetGameTable();
        HSDebug.IsTrue(_table != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (_table != null && _table is NHPLOGameTable)
          (_table as NHPLOGameTable).Draw_P_TGM_Addon_INFO(_pk);
        return true;
      }
    }

    /// <summary>
    /// Returns true at once for no_error. Any other code goes to ErrorCodeHelper.HandleLocalize,
    /// and its result becomes the command's result because of the short-circuit OR.
    /// </summary>
    public class TGM_Addon_RES : GsCommand<gcs_tco.P_TGM_Addon_RES> {
      protected override bool RunCommand() {
        // The method name is passed as the context text, and -1 fills an integer argument of
        // HandleLocalize.
        return _pk.err_cd == gs._e_err_t.no_error || ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
      }
    }

    public class TGM_AddonCheck_RES : GsCommand<gcs_tco.P_TGM_AddonCheck_RES> {
      protected override bool RunCommand() {
        // Only the table lookup has an effect here: a missing table is logged and gives ErrLog's
        // result, otherwise the result is true.
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        tableInfoByGcKey.IsAppPause();
        return true;
      }
    }

    /// <summary>
    /// Marks the table as on break and stores when the break ends, but draws the break notice only
    /// between hands.
    /// </summary>
    public class TGM_BreakTime_NOTI : GsCommand<gcs_tco.P_TGM_BreakTime_NOTI> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        // The break flag and end time are set before the hand check, so they are stored even when
        // a hand is in progress.
        tableInfoByGcKey.SetBreakTime(true);
        tableInfoByGcKey.SetBreakEndTime(_pk.info.timer);
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable) {
          NHPLOGameTable _table = gameTable as NHPLOGameTable;
          // While a hand is playing nothing is drawn here; only the stored flag and end time
          // change.
          if (!tableInfoByGcKey.IsHandPlaying())
            _table.Draw_P_TGM_BreakTime_NOTI(_pk);
        }
        return true;
      }
    }

    /// <summary>
    /// Stores the level payload whole on the table, refreshes the table info display and pushes the
    /// same payload to any open tournament information popup.
    /// </summary>
    public class TGM_Tour_Level_INFO : GsCommand<gcs_tco.P_TGM_Tour_Level_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        // The payload object itself is kept, so later readers of _tour_level_info see this
        // message's values.
        tableInfoByGcKey._tour_level_info = _pk;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).DisplayInfo(false);
        // Publish hands _pk to each popup of the listed type for this key; the lambda forwards it
        // with _gcKey to ResDataInfo. This runs even when no NHPLOGameTable exists.
        FSMonoSingleton<PopupManager>.Instance.Publish<gcs_tco.P_TGM_Tour_Level_INFO>((BasePopupMonoBehaviour popup, gcs_tco.P_TGM_Tour_Level_INFO pk) => popup.ResDataInfo(pk, _gcKey), _pk, _gcKey, new PopupController.PopupType[1] {
          PopupController.PopupType.Tournament_Infomation
        });
        return true;
      }
    }

    /// <summary>
    /// Copies two fields into the stored tour data instead of replacing that record.
    /// </summary>
    public class TGM_LR_INFO : GsCommand<gcs_tco.P_TGM_LR_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        // There is no null check on the result, so tour data is expected to be stored already, for
        // example by TGM_Tour_Data_Info.
        gcs_tco.P_TGM_Tour_Data_Info tourDataInfo = tableInfoByGcKey.GetTourDataInfo();
        // Only lr_end_time and lr_state change; every other field of the stored tour data keeps
        // its earlier value.
        tourDataInfo.lr_end_time = _pk.lr_end_time;
        tourDataInfo.lr_state = _pk.lr_state;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).DisplayInfo(false);
        return true;
      }
    }

    /// <summary>
    /// Stores the player info payload, which TGM_Reward_NOTI later reads for reg_players, and
    /// refreshes the info display.
    /// </summary>
    public class TGM_Player_Info : GsCommand<gcs_tco.P_TGM_Player_Info> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey._tour_player_info = _pk;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).DisplayInfo(false);
        return true;
      }
    }

    /// <summary>
    /// Stores the tour data payload and the flags derived from it, then updates the process title
    /// and draws.
    /// </summary>
    public class TGM_Tour_Data_Info : GsCommand<gcs_tco.P_TGM_Tour_Data_Info> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey._final_table_yn = _pk.is_final_table;
        // True only for stage_final; for example, any other satellite_stage value stores false.
        tableInfoByGcKey._public_final_stage = _pk.satellite_stage == tour._e_satellite_stage.stage_final;
        tableInfoByGcKey._public_brand_name = _pk.brand;
        // The stored record is the one TGM_LR_INFO, TGM_Notice_NOTI and the final-result handler
        // read back through GetTourDataInfo.
        tableInfoByGcKey.SetTourDataInfo(_pk);
        tableInfoByGcKey.SetBountyType(_pk.bounty_ty);
        // Called after the fields above are set, so any title built from table state uses the new
        // values.
        MultiProcessHelper.SetProcessTitle(_gcKey);
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).Draw_P_TGM_Tour_Data_Info(_pk);
        return true;
      }
    }

    /// <summary>
    /// Stores the prize payload whole and refreshes the info display.
    /// </summary>
    public class TGM_Prize_INFO : GsCommand<gcs_tco.P_TGM_Prize_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey._tour_prize_info = _pk;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).DisplayInfo(false);
        return true;
      }
    }

    /// <summary>
    /// Stores the stack payload whole and refreshes the info display.
    /// </summary>
    public class TGM_Stack_INFO : GsCommand<gcs_tco.P_TGM_Stack_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey._tour_stack_info = _pk;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).DisplayInfo(false);
        return true;
      }
    }

    /// <summary>
    /// Stores the current-info payload through SetTourCurrentInfo, then hands the payload to the
    /// view.
    /// </summary>
    public class TGM_CURRENT_INFO : GsCommand<gcs_tco.P_TGM_CURRENT_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey.SetTourCurrentInfo(_pk);
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).Draw_P_TGM_CURRENT_INFO(_pk);
        return true;
      }
    }

    /// <summary>
    /// Marks the table as at the final table and keeps the payload until a final_table_game_start
    /// notice clears it in TGM_Notice_NOTI.
    /// </summary>
    public class TGM_Enter_Final_Table_INFO : GsCommand<gcs_tco.P_TGM_Enter_Final_Table_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        // This sets the flag to true whatever the earlier tour data said; TGM_Tour_Data_Info can
        // later overwrite it with is_final_table.
        tableInfoByGcKey._final_table_yn = true;
        tableInfoByGcKey._final_table_info = _pk;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null) {
          // The splash is ended for any GameTable subtype, not only NHPLOGameTable; only the draw
          // call below is limited to that type.
          gameTable.Splash.OnTerminate();
          if (gameTable is NHPLOGameTable)
            (gameTable as NHPLOGameTable).Draw_P_TGM_Enter_Final_Table_INFO(_pk);
        }
        return true;
      }
    }

    /// <summary>
    /// Handles the final result: it stores the payload, ends the table's connection, closes table
    /// popups and picks one of several endings.
    /// </summary>
    public class TGM_Realtime_Result_Final_CMD : GsCommand<gcs_tco.P_TGM_Realtime_Result_Final_CMD> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null) return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        // Stored first so that later reads from this TableInfo, such as the end time fetched for
        // the result popup, can see this payload.
        tableInfoByGcKey.set_tg_Realtime_Result_Final_CMD(_pk);
        // The null-conditional call skips marking when there is no session, and the relay
        // disconnect is requested either way.
        tableInfoByGcKey.GetSession()?.SetNoUse(true);
        LazySingleton<SocketManager>.Instance.req_relay_disconnect(_gcKey);
        // Popups are closed only when the table view still exists when the final result arrives.
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        if (gameTable != null)
          gameTable.CloseAllPopup();
        // process_stage_yn false takes the cancellation branch, where is_cancel_by_min_regist only
        // picks which message text is shown.
        if (!_pk.process_stage_yn) {
          if (!_pk.is_cancel_by_min_regist)
            tableInfoByGcKey.AddMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_tournament_cancellation"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_cancel_before_start").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), "", (returnCode, callback_data_) => {
              // Only a Yes return closes the table; any other button code leaves it open.
              if (returnCode == E_BUTTON_TYPE.Yes)
                LazySingleton<TableInfoManager>.Instance.CloseTable(_gcKey);
            }, null, E_MESSAGEBOX_Size.Small);
          else
            tableInfoByGcKey.AddMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_tournament_cancellation"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_min_player_cancel").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), "", (returnCode, callback_data_) => {
              if (returnCode == E_BUTTON_TYPE.Yes)
                LazySingleton<TableInfoManager>.Instance.CloseTable(_gcKey);
            }, null, E_MESSAGEBOX_Size.Small);
        } else {
          // A host stop first picks a notice: club games on day 1 get a plain message box, club
          // games on other days get the stopped popup with the ICM prize pool, and public games
          // get a popup whose Yes closes the table.
          if (_pk.is_stop_by_host) {
            if (_pk.is_club_game) {
              if (tableInfoByGcKey.GetTourDataInfo().multiday_step.GetDay() == 1)
                tableInfoByGcKey.AddMessageBox(E_MESSAGEBOX_TYPE.OK, LazySingleton<LocalizationService>.Instance.GetTextByKey("title_mtt_stop"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_mtt_stop_day1s_player").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), "", null, null, E_MESSAGEBOX_Size.Small);
              else
                tableInfoByGcKey.AddPopup_TournamentStopped(GlobalFunction.DisplayCash(tableInfoByGcKey.GetClubNo(), _pk.icm_prize_pool));
            } else if (tableInfoByGcKey.Public_game_yn)
              tableInfoByGcKey.AddPopup_PublicTournamentStopped(LazySingleton<LocalizationService>.Instance.GetTextByKey("title_notice"), LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_sat_stop_complete_player").ParceNewLine(), LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_confirm"), (returnCode, callback_data_) => {
                if (returnCode == E_BUTTON_TYPE.Yes)
                  LazySingleton<TableInfoManager>.Instance.CloseTable(_gcKey);
              }, null);
          }
          // Runs after the host-stop notice, so a non-public game stopped by the host can show
          // both that notice and the result sequence. A public game stopped by the host shows only
          // its notice.
          if (!tableInfoByGcKey.Public_game_yn) {
            gcs_tco.P_TGM_Tour_Data_Info tourDataInfo = tableInfoByGcKey.GetTourDataInfo();
            // Without stored tour data no result sequence is shown and nothing here closes the
            // table.
            if (tourDataInfo != null) {
              PopupManager instance = FSMonoSingleton<PopupManager>.Instance;
              long gcKey = _gcKey;
              int clubNo = tableInfoByGcKey.GetClubNo();
              // A union counts only when club data exists and its union_no is non-zero.
              bool isUnion = tableInfoByGcKey._club_data_info != null && tableInfoByGcKey._club_data_info.union_no != 0;
              var tourNo = _pk.tour_no;
              // pp and prizepool both come from _pk.prize_pool and fill two separate arguments.
              long pp = _pk.prize_pool;
              long tbc = _pk.total_bounty_amount;
              // Any bounty_ty other than none counts as a bounty tournament.
              bool isBounty = tableInfoByGcKey.GetTourDataInfo().bounty_ty != tour._e_bounty.none;
              long registTime = tourDataInfo.start_time;
              long endTime = tableInfoByGcKey.get_tg_Realtime_Result_Final_CMD_end_time();
              // Despite the variable name, this is the local time zone offset in minutes from
              // GlobalTimeManager.
              short svrTimeZone = GlobalTimeManager.GetLocalTimeZoneMinute();
              _e_si_no SINo = tableInfoByGcKey.GetSINo();
              string tourName = tableInfoByGcKey.GetTourDataInfo().name;
              tour._e_satellite_stage stageType = tableInfoByGcKey.GetTourDataInfo().satellite_stage;
              string firstPrizeName = _pk.first_prize_name;
              int firstPrizeAmount = (int) _pk.first_prize_amount;
              long prizepool = _pk.prize_pool;
              var multidayStep = tableInfoByGcKey.GetTourDataInfo().multiday_step;
              bool isStopByHost = _pk.is_stop_by_host;
              // Passed as the last argument; calling it closes the table.
              Action callback = (() => LazySingleton<TableInfoManager>.Instance.CloseTable(_gcKey));
              instance.ShowInGamesTourGameResult_Seq(gcKey, clubNo, isUnion, tourNo, pp, tbc, isBounty, registTime, endTime, svrTimeZone, SINo, tourName, stageType, firstPrizeName, firstPrizeAmount, prizepool, multidayStep, isStopByHost, callback);
            }
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Draws bounty info only when TryGetGameTable finds both the TableInfo and an NHPLOGameTable
    /// for the key.
    /// </summary>
    public class TGM_Bounty_INFO : GsCommand<gcs_tco.P_TGM_Bounty_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfo;
        NHPLOGameTable tableState;
        // Unlike the handlers that look up TableInfo directly, a failed lookup here logs nothing
        // and still returns true.
        if (!LazySingleton<TableInfoManager>.Instance.TryGetGameTable(_gcKey, out tableInfo, out tableState)) return true;
        if (tableInfo.IsAppPause()) return true;
        tableState.Draw_P_TGM_Bounty_INFO(_pk);
        return true;
      }
    }

    /// <summary>
    /// Uses the same lookup and pause rules as TGM_Bounty_INFO, then draws the bounty result.
    /// </summary>
    public class TGM_Bounty_Result_INFO : GsCommand<gcs_tco.P_TGM_Bounty_Result_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfo;
        NHPLOGameTable tableState;
        if (!LazySingleton<TableInfoManager>.Instance.TryGetGameTable(_gcKey, out tableInfo, out tableState)) return true;
        if (tableInfo.IsAppPause()) return true;
        tableState.Draw_P_TGM_Bounty_Result_INFO(_pk);
        return true;
      }
    }

    /// <summary>
    /// Stores the start notice and either closes or shows the pre-start popup on the table.
    /// </summary>
    public class TGM_GameStart_NOTI : GsCommand<gcs_tco.P_TGM_GameStart_NOTI> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey._tour_gamestart_noti = _pk;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable) {
          TablePopupController controller = gameTable.GetTablePopupController();
          // The else binds to the inner isStart test. A started game closes the pre-start notice,
          // a pending game with a positive time_start shows it, and time_start of 0 or less shows
          // nothing.
          if (controller != null)
            if (_pk.isStart)
              controller.ClosePopup(PopupController.PopupType.MessageNotice_PreStart);
            else if (_pk.time_start > 0L)
              FSMonoSingleton<PopupManager>.Instance.ShowMessageNoticePreStart(controller, _gcKey, _pk.time_start);
        }
        return true;
      }
    }

    /// <summary>
    /// Copies the current and next level, blinds, ante and timer values into TableInfo one by one,
    /// then updates the process title and draws.
    /// </summary>
    public class TGM_Level_NOTI : GsCommand<gcs_tco.P_TGM_Level_NOTI> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey.SetCurrentLevel(_pk.curLevel);
        // curSVEnd goes to the current blinds time and stopTime to the stop blinds time, both as
        // received.
        tableInfoByGcKey.SetCurrentBlindsTime(_pk.curSVEnd);
        tableInfoByGcKey.SetStopBlindsTime(_pk.stopTime);
        tableInfoByGcKey.SetSmallBlind(_pk.curSB);
        tableInfoByGcKey.SetBigBlind(_pk.curBB);
        tableInfoByGcKey.SetAnte(_pk.curAnte);
        tableInfoByGcKey.SetNextLevel(_pk.nextLevel);
        tableInfoByGcKey.SetNextSmallBlind(_pk.nextSB);
        tableInfoByGcKey.SetNextBigBlind(_pk.nextBB);
        tableInfoByGcKey.SetNextAnte(_pk.nextAnte);
        // Called after all level fields are set, so any title built from table state sees the new
        // level.
        MultiProcessHelper.SetProcessTitle(_gcKey);
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).Draw_P_TGM_Level_NOTI(_pk);
        return true;
      }
    }

    public class TGM_Notice_NOTI : GsCommand<gcs_tco.P_TGM_Notice_NOTI> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        // Only two notice codes change state; every other code goes straight to the draw call.
        switch (_pk.code) {
          case tour.e_notice_type.LR_end:
            // Changes the stored tour data in place, with no null check, as TGM_LR_INFO does.
            tableInfoByGcKey.GetTourDataInfo().lr_state = tour._e_lr_state.end;
            break;
          case tour.e_notice_type.final_table_game_start:
            // Clears the payload stored by TGM_Enter_Final_Table_INFO; _final_table_yn is left
            // unchanged.
            tableInfoByGcKey._final_table_info = null;
            break;
        }
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).Draw_P_TGM_Notice_NOTI(_pk);
        return true;
      }
    }

    /// <summary>
    /// Stores the rank payload whole and refreshes the info display.
    /// </summary>
    public class TGM_Rank_INFO : GsCommand<gcs_tco.P_TGM_Rank_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey._tour_rank_info = _pk;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable)
          (gameTable as NHPLOGameTable).DisplayInfo(false);
        return true;
      }
    }

    /// <summary>
    /// Stores the rebuy settings only; unlike the add-on command, nothing is drawn.
    /// </summary>
    public class TGM_Rebuy_CMD : GsCommand<gcs_tco.P_TGM_Rebuy_CMD> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey.SetUseRebuy(_pk.use);
        tableInfoByGcKey.SetRebuyType(_pk.type);
        return true;
      }
    }

    /// <summary>
    /// Updates a seat's chip count and then checks that the seat view exists; the return value
    /// shows whether each step found what it needed.
    /// </summary>
    public class TGM_Rebuy_INFO : GsCommand<gcs_tco.P_TGM_Rebuy_INFO> {
      protected override bool RunCommand() {
        TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null) return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfo.IsAppPause()) return true;
        tableInfo.GetGCIndex();
        GameTable gameTable = tableInfo.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        // With no GameTable the method returns true without touching any seat; with a non-NHPLO
        // table it returns false.
        if (gameTable != null) {
          if (!(gameTable is NHPLOGameTable)) return false;
          SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
          if (seatInfo == null) return false;
          UserInfo userInfo = seatInfo.GetUserInfo();
          if (userInfo == null) return false;
          // The chip count is stored before the seat controller checks, so a false result below
          // does not undo it.
          userInfo.SetChip(_pk.user_chip);
          PlayerSeatController playerSeatController = gameTable.GetPlayerSeatController();
          if (playerSeatController == null) return false;
          // The view indexes seats by display position, so the payload's real seat index is
          // converted before the seat lookup.
          int displaySeatIndex = tableInfo.ToDisplaySeatIndex(_pk.seatIdx);
          if (playerSeatController.GetPlayerSeat(displaySeatIndex) == null) return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Same result rule as TGM_Addon_RES: true on no_error, otherwise the result of HandleLocalize.
    /// </summary>
    public class TGM_Rebuy_RES : GsCommand<gcs_tco.P_TGM_Rebuy_RES> {
      protected override bool RunCommand() {
        return _pk.err_cd == gs._e_err_t.no_error || ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
      }
    }

    /// <summary>
    /// Records that this player's tournament play has ended, closes the information popups and
    /// shows the prize popup.
    /// </summary>
    public class TGM_Reward_NOTI : GsCommand<gcs_tco.P_TGM_Reward_NOTI> {
      protected override bool RunCommand() {
        TableInfo tableInfo = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null) return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfo.IsAppPause()) return true;
        // Set before the table check, so the flag is stored even when no NHPLOGameTable exists to
        // show anything.
        tableInfo.SetTournamentMyPlayEnd(true);
        GameTable gameTable = tableInfo.GetGameTable();
        HSDebug.IsTrue(gameTable != null, "GetGameTable", MethodInfo.GetCurrentMethod().Name);
        if (gameTable != null && gameTable is NHPLOGameTable) {
          (gameTable as NHPLOGameTable).ProcessTournamentMyPlayEnd();
          // The popups below are handled only when this client has a seat at the table.
          SeatInfo mySeatInfo = tableInfo.GetMySeatInfo();
          if (mySeatInfo != null) {
            TablePopupController popupController = gameTable.GetTablePopupController();
            // Each information popup is looked up twice, once as a system popup found by tour
            // number and once among this table's popups, so a copy left open in either place gets
            // closed.
            Tournament_InformationPopup tournamentPopup = Tournament_InformationPopup.GetSystemPopup(tableInfo.get_tour_no());
            if (null != tournamentPopup)
              tournamentPopup.ClosePopup(false);
            if (null != popupController) {
              tournamentPopup = (Tournament_InformationPopup) popupController.GetPopup(PopupController.PopupType.Tournament_Infomation);
              if (null != tournamentPopup)
                tournamentPopup.ClosePopup(false);
            }
            SatelliteInformationPopup satellitePopup = SatelliteInformationPopup.GetSystemPopup(tableInfo.get_tour_no());
            if (null != satellitePopup)
              satellitePopup.ClosePopup(false);
            if (null != popupController) {
              satellitePopup = (SatelliteInformationPopup) popupController.GetPopup(PopupController.PopupType.Satellite_Information_Popup);
              if (null != satellitePopup)
                satellitePopup.ClosePopup(false);
            }
            // reg_players is read from _tour_player_info without a null check, so TGM_Player_Info
            // is expected to have stored it before this message arrives.
            FSMonoSingleton<PopupManager>.Instance.ShowTournamentPrizePopup(gameTable.GetTablePopupController(), tableInfo.GetGCKey(), tableInfo.GetGCIndex(), tableInfo.get_tour_no(), tableInfo.GetBountyType(), _pk, tableInfo._tour_player_info.reg_players, tableInfo.GetGame(), _pk.kyc_proof_of_identity_popup);
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Passes a split reward payload to any prize popups open on the table; no table state is
    /// changed.
    /// </summary>
    public class TGM_Reward_NOTI_SPLIT : GsCommand<gcs_tco.P_TGM_Reward_NOTI_SPLIT> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        GameTable gameTable = tableInfoByGcKey.GetGameTable();
        // There is no IsTrue assert here, so a missing table simply makes the method return true.
        if (gameTable != null && gameTable is NHPLOGameTable) {
          TablePopupController popupController = gameTable.GetTablePopupController();
          // The lambda reads the key from tableInfoByGcKey each time it runs, not from _gcKey.
          if (Util.UnityObjectExtensions.IsAssigned(popupController))
            popupController.Publish<gcs_tco.P_TGM_Reward_NOTI_SPLIT>((BasePopupMonoBehaviour popup, gcs_tco.P_TGM_Reward_NOTI_SPLIT pk) => popup.ResDataInfo(pk, tableInfoByGcKey.GetGCKey()), _pk, new PopupController.PopupType[1] {
              PopupController.PopupType.TournamentPrize
            });
        }
        return true;
      }
    }

    /// <summary>
    /// Stores only the tournament state value; nothing is drawn.
    /// </summary>
    public class TGM_State_Info : GsCommand<gcs_tco.P_TGM_State_Info> {
      protected override bool RunCommand() {
        TableInfo tableInfoByGcKey = LazySingleton<TableInfoManager>.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfoByGcKey == null)
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        if (tableInfoByGcKey.IsAppPause()) return true;
        tableInfoByGcKey.SetTourState(_pk.state);
        return true;
      }
    }
  }
}
