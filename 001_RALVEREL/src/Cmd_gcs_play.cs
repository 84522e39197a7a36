/*
 * Handles the play-channel packets a game server sends for one poker table. Each nested class
 * binds one packet type through GsCommand<T> and overrides RunCommand. Most handlers find the
 * table's TableInfo from _gcKey, log and return the ErrLog result when it is missing, and return
 * true without changes while IsAppPause reports a pause. They then update the model in TableInfo,
 * SeatInfo, UserInfo or AccountManager, and only afterwards pass the packet to an NHPLOGameTable
 * Draw_ method or to popups, so drawing sees the new values. TableInfo fields such as
 * _club_data_info, _buyin_authorization_exist, _join_hand_cnt and _stand_up_req_yn are shared
 * between handlers, and server errors go through ErrorCodeHelper.HandleLocalize.
 */
using System;
using UnityEngine;
using Util;
using Localization;
using RALVEREL.tour;
using RALVEREL.club;

namespace RALVEREL
{
	/// <summary>
	/// Static container only. The nested GsCommand subclasses hold all behaviour and share state
	/// only through the singletons they call (TableInfoManager, PopupManager, GameUIManager,
	/// AccountManager) and the static GameConfig.
	/// </summary>
	public static class Cmd_gcs_play
	{
    /// <summary>
    /// Stores the incoming buy-in command on the table model before drawing it, so anything that
    /// later asks TableInfo for the buy-in command gets this packet.
    /// </summary>
    public class Buyin_CMD : GsCommand<gcs_play.P_Buyin_CMD>
    {
      protected override void OnInit()
      {
        // Handlers that override OnInit set the base-class flag _direct to true; handlers without
        // this override keep whatever value the base gives it.
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          // The missing-table case returns whatever HSDebug.ErrLog returns, so the dispatcher gets
          // the logger's result rather than a fixed true.
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          // While the app is paused, the packet is dropped completely: SetBuyinCmd below is not
          // called, so the model keeps the previous buy-in command.
          return true;
        }
        // Runs before any drawing, so the model is updated even when no game table exists or the
        // table is not an NHPLOGameTable.
        tableInfo.SetBuyinCmd(_pk);

        GameTable table = tableInfo.GetGameTable();
        // The explicit null test that follows is what keeps a missing table from being
        // dereferenced, whatever this check does.
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        // Draw_ methods are called through an NHPLOGameTable cast, so any other GameTable kind
        // gets only the model update above.
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Buyin_CMD(_pk);
        }
        return true;
      }
    }
    /// <summary>
    /// Sorts buy-in responses by error code: two error cases are handled quietly, other errors go
    /// to the localized error handler, and only success reaches the table drawing.
    /// </summary>
    public class Buyin_RES : GsCommand<gcs_play.P_Buyin_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }
        // Every non-success code leaves this block through a return, so Draw_P_Buyin_RES below
        // only ever sees successful responses.
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          // A top-up rejected because it would push chips past the limit shows a toast
          // (msg_topup_cancel) instead of the generic error dialog, and is reported as handled.
          if (_pk.buyinTy == _e_buyin_t.top_up_res && _pk.err_cd == gs._e_err_t.buyin_overflow_chip)
          {
            PopupManager.Instance.ShowToastMessage(LocalizationService.Instance.GetTextByKey("msg_topup_cancel"), true);
            return true;
          }
          else if (_pk.buyinTy == _e_buyin_t.cancel)
          {
            // Any error on a cancel-type buy-in is swallowed: no toast, no error dialog and no
            // drawing, but the handler still returns true.
            return true;
          }

          // For every other error, the result of HandleLocalize becomes the handler's result, and
          // the table is not redrawn.
          return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);
        
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Buyin_RES(_pk);
        }

        return true;
      }
    }
    /// <summary>
    /// Applies a player's new chip count to the seated user's model, then refreshes that seat's
    /// chip display if the seat controller is ready.
    /// </summary>
    public class Buyin_INFO : GsCommand<gcs_play.P_Buyin_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }
        // An error returns before the chip update, so a failed packet never changes UserInfo.
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }

        // seatIdx is the server (real) seat index. An empty seat or a seat without a user skips
        // the chip update but still continues to the redraw below.
        SeatInfo seat = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);
        if (seat != null)
        {
          UserInfo user = seat.GetUserInfo();
          if (user != null)
          {
            user.SetChip(_pk.userChip);
          }
        }

        if (_pk.err_cd == gs._e_err_t.no_error)
        {
          GameTable table = tableInfo.GetGameTable();
          HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);
          if (table != null)
          {
            PlayerSeatController playerSeatController = table.GetPlayerSeatController();
            // Seat widgets are touched only once the PlayerSeatController reports IsAssigned.
            if (playerSeatController.IsAssigned())
            {
              int displaySeatIndex = -1;
              {
                // PlayerSeatController is indexed by display position, not by the server index, so
                // the real index must be converted through ToDisplaySeatIndex before the lookup.
                displaySeatIndex = tableInfo.ToDisplaySeatIndex(_pk.seatIdx);
              }

              // GetPlayerSeat can return null for a display index, so DisplayChips runs only for a
              // seat widget that exists.
              PlayerSeat playerSeat = playerSeatController.GetPlayerSeat(displaySeatIndex);
              if (null != playerSeat)
              {
                playerSeat.DisplayChips();
              }
            }
          }
        }

        return true;
      }
    }
    /// <summary>
    /// Forwards the local player's profile data to the in-game "my profile" popup of this table. If
    /// that popup is not open, the packet has no effect.
    /// </summary>
    public class Profile_Self_Get_RES : GsCommand<gcs_play.P_Profile_Self_Get_RES>
    {
      // 내정보 조회시
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (table != null && (table is NHPLOGameTable))
        {
          TablePopupController controller = table.GetTablePopupController();

          if (controller != null)
          {
            // GetPopup returns null when no popup of that type is held by the controller, and the
            // response is then dropped.
            BasePopupMonoBehaviour popup = controller.GetPopup(PopupController.PopupType.InGameMyProfile);

            if (popup != null)
            {
              popup.ResDataInfo(_pk, _gcKey);
            }
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Forwards another player's profile data to the in-game profile popup of this table. Unlike
    /// the self-profile handler, it does not require the table to be an NHPLOGameTable.
    /// </summary>
    public class Profile_Player_Get_RES : GsCommand<gcs_play.P_Profile_Player_Get_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable gameTable = tableInfo.GetGameTable();

        HSDebug.IsTrue(null != gameTable, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != gameTable)
        {
          TablePopupController controller = gameTable.GetTablePopupController();
          // A table without a popup controller ends the handler early as handled.
          if (controller == null)
          {
            return true;
          }

          BasePopupMonoBehaviour popup = controller.GetPopup(PopupController.PopupType.InGameProfile);

          // IsAssigned is the only guard on popup before ResDataInfo is called.
          if (popup.IsAssigned())
          {
            popup.ResDataInfo(_pk, _gcKey); 
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Closes the kick-out popup when the server answers, then reports any error. The popup is
    /// closed whether or not the kick-out succeeded.
    /// </summary>
    public class Profile_Kick_Out_RES : GsCommand<gcs_play.P_Profile_Kick_Out_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo;
        NHPLOGameTable table;
        // TryGetGameTable fills tableInfo and a typed NHPLOGameTable in one call. Its bool result
        // is ignored here, so table may be null while tableInfo is set.
        TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out table);

        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          TablePopupController controller = table.GetTablePopupController();

          if (controller != null)
          {
            // Closing happens before error handling, so an error dialog appears with the kick-out
            // popup already gone.
            controller.ClosePopup(PopupController.PopupType.InGameKickOut);
          }
        }
        
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          // The HandleLocalize result is discarded, so past the pause check this handler returns
          // true on success and on error alike.
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }
        return true;
      }
    }
    
    /// <summary>
    /// Handles the server's reply to a chat message sent from this client. It has no IsAppPause
    /// check, so the sending flag is reset and the chat popup is notified even while paused.
    /// </summary>
    public class Chat_RES : GsCommand<gcs_play.P_Chat_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo;
        NHPLOGameTable table;
        TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out table);

        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }

        // Cleared on every reply, whatever err_cd says, so the client's chat-sending state never
        // stays set after a response has arrived.
        tableInfo._chat_sending_yn = false;

        // Only api_fail_chat writes anything to the chat log: the returned type and text are added
        // as an error-type entry. Any other error code adds nothing and goes straight to the
        // popup.
        if (_pk.err_cd == gs._e_err_t.api_fail_chat)
        {
          tableInfo.add_chat(_pk.type, _pk.msg, _e_chat_send_type.error);
        }

        // The popup controller is looked up by key through TableCommonFuction rather than through
        // the table obtained above.
        TablePopupController chatController = TableCommonFuction.GetTablePopupControllerByGCKey(_gcKey);
        if (chatController.IsAssigned())
        {
          // Publish passes the packet to InGameChatEmoji popups through the lambda. The lambda
          // captures _gcKey so each popup gets the table key with the packet.
          chatController.Publish(
            (BasePopupMonoBehaviour popup, gcs_play.P_Chat_RES pk) =>
            {
              popup.ResDataInfo(pk, _gcKey);
            }, _pk
            , PopupController.PopupType.InGameChatEmoji
            );
        }

        return true;
      }
    }
    /// <summary>
    /// Handles a chat line broadcast to the table. It masks messages from blocked users, stores the
    /// line in the table's chat log, draws it on the table and forwards it to the chat popup.
    /// </summary>
    public class Chat_INFO : GsCommand<gcs_play.P_Chat_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo;
        NHPLOGameTable table;
        TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out table);

        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // The block check mutates _pk itself, so the stored log entry, the table drawing and the
        // popup all receive the masked bubble and never the original text or emoji.
        if (SystemManager.Instance.Setting.get_block_chat(_pk.user_no))
        {
          // The type is forced to chat_bubble as well, so a blocked emoji is shown as a plain
          // bubble carrying the replacement text.
          _pk.type = gcd._e_chat.chat_bubble;
          _pk.msg = "Blocked Message";
        }

		    // Stored before the table check, so the chat log keeps the line even when no
		    // NHPLOGameTable is present to draw it.
		    tableInfo.add_chat(_pk);


        if (table != null)
        {
          // Draws the line on the table first, then passes the same packet to the chat popup.
          table.Draw_P_Chat_INFO(_pk);

          TablePopupController chatController = table.GetTablePopupController();

          if (chatController != null)
          {
            chatController.Publish((BasePopupMonoBehaviour popup, gcs_play.P_Chat_INFO pk) =>
            {
              popup.ResDataInfo(pk, _gcKey);
            }, _pk , PopupController.PopupType.InGameChatEmoji);
          }
        }
        return true;
      }
    }
    /// <summary>
    /// Loads a batch of chat lines into the table's chat log in one call. Nothing is drawn here.
    /// </summary>
    public class Chat_Enter_INFO : GsCommand<gcs_play.P_Chat_Enter_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        tableInfo.add_chats(_pk);

        return true;
      }
    }
    /// <summary>
    /// Forwards earlier chat history to the chat popup. There is no pause check, so history is
    /// delivered even while the app is paused, and the table model is not changed.
    /// </summary>
    public class Chat_Before_RES : GsCommand<gcs_play.P_Chat_Before_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo;
        NHPLOGameTable gameTable;
        TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out gameTable);
        
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }

        TablePopupController chatController = TableCommonFuction.GetTablePopupControllerByGCKey(_gcKey);
        if (chatController.IsAssigned())
        {
          chatController.Publish((BasePopupMonoBehaviour popup, gcs_play.P_Chat_Before_RES pk) =>
          {
            popup.ResDataInfo(pk, _gcKey);
          }, _pk, PopupController.PopupType.InGameChatEmoji);
        }

        return true;
      }
    }
    /// <summary>
    /// Passes recommended-emoji data straight to the table drawing; no model state is updated.
    /// </summary>
    public class Chat_Reco_Emoji_INFO : GsCommand<gcs_play.P_Chat_Reco_Emoji_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable gameTable = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != gameTable, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (gameTable != null && (gameTable is NHPLOGameTable))
        {
          (gameTable as NHPLOGameTable).Draw_P_Chat_Reco_Emoji_INFO(_pk);
        }

        return true;
      }
    }

    /// <summary>
    /// Stores the run icon on the local player's seat and redraws VPIP for all seats. A client not
    /// seated at this table ignores the packet.
    /// </summary>
    public class Win_Loss_Update_INFO : GsCommand<gcs_play.P_Win_Loss_Update_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // GetMySeatInfo returns null for a spectator, and the handler then returns true before the
        // RunIcon write and the redraw.
        SeatInfo seatInfo = tableInfo.GetMySeatInfo();
        if (seatInfo == null)
        {
          return true;
        }

        // Written on the model before DisplayVPIPAll, so the redraw sees the new icon value.
        seatInfo.RunIcon = _pk.run_icon;

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          NHPLOGameTable nHPLOGameTable = table as NHPLOGameTable;
          if (nHPLOGameTable != null)
          {
            nHPLOGameTable.DisplayVPIPAll();
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Stores the table-wide joined-hand count, then redraws VPIP for all seats. This is the same
    /// redraw the win/loss handler uses.
    /// </summary>
    public class VPIP_Update_INFO : GsCommand<gcs_play.P_VPIP_Update_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // _join_hand_cnt is also written by Seat_RES on a successful sit-down. The later of the
        // two packets decides the value.
        tableInfo._join_hand_cnt = _pk.join_hand_cnt;

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          NHPLOGameTable nHPLOGameTable = table as NHPLOGameTable;
          if (nHPLOGameTable != null)
          {
            nHPLOGameTable.DisplayVPIPAll();
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Draws a straddle bubble. Unlike most handlers here, it requires both the table model and an
    /// NHPLOGameTable, and fails otherwise.
    /// </summary>
    public class Straddle_Bubble_INFO : GsCommand<gcs_play.P_Straddle_Bubble_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo;
        NHPLOGameTable table;
        // TryGetGameTable returns false when either the table info or a table of the requested
        // type is missing. The inner test tells the two cases apart for the log.
        if (!TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out table))
        {
          if (tableInfo == null)
          {
            return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
          }
          return HSDebug.ErrLog(GetType().Name, "gameTable is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        // Reached only after TryGetGameTable succeeded, so table is set for this call.
        table.Draw_P_Straddle_Bubble_INFO(_pk);

        return true;
      }
    }

    #region Buy-In Approval Process
    /// <summary>
    /// Answers a request for the list of pending buy-in approvals. It records whether any are
    /// pending, refreshes this table's approval popups, and redraws the approval button.
    /// </summary>
    public class Club_Auth_Buyin_List_RES : GsCommand<gcs_play.P_Club_Auth_Buyin_List_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // Set from the list size before the error check. For example, three entries give true and
        // an empty list gives false, even when err_cd reports an error.
        tableInfo._buyin_authorization_exist = (0 < _pk.user_list.Count);

        if(_pk.err_cd == gs._e_err_t.no_error)
        {
          // EnumeratePopupsByGCKey visits only approval popups opened for this table key, so other
          // tables' approval popups are untouched.
          PopupManager.Instance.EnumeratePopupsByGCKey<InGameBuyInAuthorizationPopup>(PopupController.PopupType.AuthoBuyIn_Popup, (popup) =>
          {
            popup.ResDataInfo(_pk, _gcKey);
          }, _gcKey);

          GameTable gameTable = tableInfo.GetGameTable();
          HSDebug.IsTrue(null != gameTable, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

          if (null != gameTable)
          {
            // Redrawn after _buyin_authorization_exist is updated, so the button draws against the
            // new pending state.
            gameTable.DisplayAuthorizedBuyinButton();
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Notes that a buy-in request has been decided. If the decision concerns the local user, it
    /// clears that user's waiting-for-approval flag.
    /// </summary>
    public class Club_Auth_Buyin_Process_INFO : GsCommand<gcs_play.P_Club_Auth_Buyin_Process_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // Compares the local account number with the applicant in the packet. For decisions about
        // other players, the club data is left alone.
        if (AccountManager.Instance.GetUserNo() == _pk.user_no)
        {
          // Writes into the club data object that Club_Data_INFO stored on the table.
          tableInfo._club_data_info.authorized_buyin_waiting_approve = false;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);
        
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Club_Auth_Buyin_Process_INFO(_pk);
        }

        return true;
      }
    }

    /// <summary>
    /// Handles the reply to this client approving or rejecting a buy-in. Success updates the
    /// pending flag from the server's remaining-applicant answer. The table and popups are
    /// refreshed in both cases.
    /// </summary>
    public class Club_Auth_Buyin_Process_RES : GsCommand<gcs_play.P_Club_Auth_Buyin_Process_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        if (_pk.err_cd == gs._e_err_t.no_error)
        {
          // On error the pending flag keeps its earlier value, while drawing and popups below
          // still receive the failed packet.
          tableInfo._buyin_authorization_exist = _pk.is_remain_applicant;
        }

        GameTable table = tableInfo.GetGameTable();
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Club_Auth_Buyin_Process_RES(_pk);
        }
        
        // Popups receive the packet after the table drawing, and do so even when no NHPLOGameTable
        // exists.
        PopupManager.Instance.EnumeratePopupsByGCKey<InGameBuyInAuthorizationPopup>(PopupController.PopupType.AuthoBuyIn_Popup, (popup) =>
        {
          popup.ResDataInfo(_pk, _gcKey);
        }, _gcKey);

        return true;
      }
    }

    /// <summary>
    /// Handles a menu permission check. Errors are reported first, and processing still continues,
    /// so a failed check can still reach the profile popup.
    /// </summary>
    public class Club_MenuPermission_Check_RES : GsCommand<gcs_play.P_Club_MenuPermission_Check_RES>
    {
      protected override bool RunCommand()
      {
        // This runs before the table lookup, so the error is shown even for a missing or paused
        // table. The HandleLocalize result is not used.
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }

        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        // A missing table or one of another type ends the handler here, after the error display
        // above.
        if (table == null || !(table is NHPLOGameTable))
        {
          return true;
        }

        TablePopupController controller = table.GetTablePopupController();

        if (null != controller)
        {
          // Only the menu named "p9" is routed, and it goes to the in-game profile popup. Any
          // other menu_name is ignored after the error display.
          if (_pk.menu_name == "p9")
          {
            BasePopupMonoBehaviour popup = controller.GetPopup(PopupController.PopupType.InGameProfile);

            if(null != popup)
            {
              popup.ResDataInfo(_pk, _gcKey);
            }
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Notes that a buy-in approval request was registered or withdrawn at this table. It updates
    /// the approval popups, the pending flag and the table drawing.
    /// </summary>
    public class Club_Auth_Buyin_Register_INFO : GsCommand<gcs_play.P_Club_Auth_Buyin_Register_INFO>
    {
      protected override bool RunCommand()
      {
        // Popups are updated before the table lookup and pause check, so they receive the packet
        // even when the table model is missing or paused.
        PopupManager.Instance.EnumeratePopupsByGCKey<InGameBuyInAuthorizationPopup>(PopupController.PopupType.AuthoBuyIn_Popup, (popup) =>
        {
          popup.ResDataInfo(_pk, _gcKey);
        }, _gcKey);
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // is_exist replaces the pending flag outright, whatever the list response or process
        // response stored before.
        tableInfo._buyin_authorization_exist = _pk.is_exist;


        GameTable table = tableInfo.GetGameTable();
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Club_Auth_Buyin_Register_INFO(_pk);
        }

        return true;
      }
    }
    #endregion

    /// <summary>
    /// Replaces the table's club settings with the packet and draws them. The stored packet object
    /// is the one later handlers mutate field by field.
    /// </summary>
    public class Club_Data_INFO : GsCommand<gcs_play.P_Club_Data_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // Stores the packet reference itself. Later handlers (option changes, game start/update,
        // approval results) write expire_time and other fields directly into this object.
        tableInfo._club_data_info = _pk;

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Club_Data_INFO(_pk);
        }


        return true;
      }
    }

    /// <summary>
    /// Sends the club option data to the host-settings popup of this table.
    /// </summary>
    public class Club_Option_RES : GsCommand<gcs_play.P_Club_Option_RES>
    {
      protected override bool RunCommand()
      {
        // Errors end the handler before the table lookup. The result of HandleLocalize is
        // returned, so no popup update happens.
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }

        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (table != null && (table is NHPLOGameTable))
        {
          TablePopupController controller = table.GetTablePopupController();

          if (null != controller)
          {
            // If the host-settings popup is not open, the option data is dropped.
            BasePopupMonoBehaviour popup = controller.GetPopup(PopupController.PopupType.InGameTableHostSetting);

            if (null != popup)
            {
              popup.ResDataInfo(_pk);
            }
          }
        }

        return true;
      }
    }

    /// <summary>
    /// Handles the reply to the host changing club options, including extending the game time.
    /// </summary>
    public class Club_Option_Change_RES : GsCommand<gcs_play.P_Club_Option_Change_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        // Checked after the pause test, so a paused table drops even the error report.
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }

        // Only a positive extension changes expire_time. Zero or negative values leave it alone.
        if (0 < _pk.extend_duration_add_minute)
        {
          // Minutes are turned into seconds and added to the stored expiry. For example,
          // extend_duration_add_minute 30 adds 1800 to expire_time.
          tableInfo._club_data_info.expire_time += (_pk.extend_duration_add_minute * 60);
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);
                
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Club_Option_Change_RES(_pk);
        }
        return true;
      }
    }

    /// <summary>
    /// Applies club option changes broadcast to the table, unless the change disbands the table, in
    /// which case nothing is applied.
    /// </summary>
    public class Club_Option_Change_INFO : GsCommand<gcs_play.P_Club_Option_Change_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // With table_disband set, the handler only returns true: no model change, redraw or popup
        // update.
        if (!_pk.table_disband)
        {
          // The authorized-buyin setting is copied for every table kind, before the tour /
          // non-tour split below.
          tableInfo._club_data_info.authorized_buyin_on = _pk.authorized_buyin;

          // Tournament tables store pin_of_top and sng_auto_create_yn on the tour data. Other
          // tables take the absolute expire_time instead, unlike Club_Option_Change_RES, which
          // adds a delta.
          if (tableInfo.IsTour())
          {
            tableInfo.GetTourDataInfo().pin_of_top = _pk.pin_of_top;
            tableInfo.GetTourDataInfo().sng_auto_create_yn = _pk.sng_auto_create_yn;
          }
          else
          {
            tableInfo._club_data_info.expire_time = _pk.expire_time;
          }

          GameTable table = tableInfo.GetGameTable();
          if (null != table && (table is NHPLOGameTable))
          {
            (table as NHPLOGameTable).DisplayAuthorizedBuyinButton();
          }


          // PopupManager.Publish sends the packet to all three popup types listed, each time with
          // this table's key.
          PopupManager.Instance.Publish(
            (BasePopupMonoBehaviour popup, gcs_play.P_Club_Option_Change_INFO pk) =>
            {
              popup.ResDataInfo(pk, _gcKey);
            }
            , _pk
            , PopupController.PopupType.AuthoBuyIn_Popup
            , PopupController.PopupType.HostSettingPopup_MTT
            , PopupController.PopupType.HostSettingPopup_SNG
            );
        }

        return true;
      }
    }

    /// <summary>
    /// Starts the table's hand-history list from the server's total count and last stage number.
    /// Stage-end packets then extend this list.
    /// </summary>
    public class Hnd_Hst_Enter_INFO : GsCommand<gcs_play.P_Hnd_Hst_Enter_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        // Must come before Hnd_Hst_Stage_End_INFO packets for the same table, since those append
        // onto the list this call sets up.
        tableInfo.HandHistoryList_Init(_pk.total_hnd_hst_cnt, _pk.last_stage_no);

        return true;
      }
    }

    /// <summary>
    /// Passes hand-history detail to the hand-history popup of this table.
    /// </summary>
    public class Hnd_Hst_Info_V2_RES : GsCommand<gcs_play.P_Hnd_Hst_Info_V2_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        // Requires a table with a popup controller, yet the popup itself is fetched from
        // PopupManager by table key.
        if (null != table && null != table.GetTablePopupController())
        {
          BasePopupMonoBehaviour popup = PopupManager.Instance.GetPopupByGCKey(PopupController.PopupType.InGameHandHistoryPopup, _gcKey);

          if (popup != null)
          {
            popup.ResDataInfo(_pk);
          }
        }
        return true;
      }
    }

    /// <summary>
    /// Appends one finished stage number to the table's hand-history list.
    /// </summary>
    public class Hnd_Hst_Stage_End_INFO : GsCommand<gcs_play.P_Hnd_Hst_Stage_End_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        // Depends on HandHistoryList_Init from Hnd_Hst_Enter_INFO having run for this table.
        tableInfo.HandHistoryList_Add(_pk.stage_no);

        return true;
      }
    }

    public class LEVEL_UP_INFO : GsCommand<gcs_play.P_LEVEL_UP_INFO>
    {

    }

    /// <summary>
    /// Handles server notices by type: kick-out, auto stand-up, sit-out timeout, all-in entry, and
    /// a seat greeting that is turned into chat drawing.
    /// </summary>
    public class NOTICE_INFO : GsCommand<gcs_play.P_NOTICE_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // Fetched up front because the kick-out branch needs it before the common drawing section
        // below.
        GameTable table = tableInfo.GetGameTable();
        // The kick-out branch first stops using the session and asks for the relay to be dropped,
        // then queues one message box. Every box in this branch closes the table through
        // OnConfirmCloseTableMessageBox when confirmed.
        if (_pk.noticeTy == _e_notice.notice_kick_out)
        {
          // The session is marked no-use before the disconnect request, so it is flagged before
          // the relay is dropped.
          tableInfo.GetSession()?.SetNoUse(true);

          SocketManager.Instance.req_relay_disconnect(_gcKey);

          // 임시 처리, 강퇴시 발생하는 크래시 처리
          if(null != table)
          {
            table.Splash.OnTerminate();
          }

          // param1 picks the kick-out message. Named codes use fixed localization keys, and any
          // other code falls through to DataManager's kick-out strings.
          if (_pk.param1 == 104)
          {
            tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
              , LocalizationService.Instance.GetTextByKey("title_notice_popup")
              , LocalizationService.Instance.GetTextByKey("info_notice_kickout_player1").ParceNewLine()
              , LocalizationService.Instance.GetTextByKey("btn_confirm")
              , null
              , OnConfirmCloseTableMessageBox);
          }
          else if(_pk.param1 == 102) //MTT
          {
            // For code 102 the text depends on tour type: info_notice_kickout_ringgame when the
            // tour type is none, otherwise info_notice_kickout_mtt.
            tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
              , LocalizationService.Instance.GetTextByKey("title_notice_popup")
              , LocalizationService.Instance.GetTextByKey(tour._e_tour_type.none == tableInfo.GetTourType() ? "info_notice_kickout_ringgame" : "info_notice_kickout_mtt").ParceNewLine()
              , LocalizationService.Instance.GetTextByKey("btn_confirm")
              , null
              , OnConfirmCloseTableMessageBox);
          }
          else if (_pk.param1 == 1 //1. 친구에게 공개 X
            || _pk.param1 == 2 //2. 초대,
            || _pk.param1 == 3 //3. 일반유저에게 공개 X
            || _pk.param1 == 4 //4. 전체 유저에게 공개 X
            || _pk.param1 == 101 // 101. 신규유저에게 공개 X
            || _pk.param1 == 103) // 103. 게스트에게 공개 X
          {

            // All six codes in this group share the same empty-table-watching message.
            tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
              , LocalizationService.Instance.GetTextByKey("title_notice_popup")
              , LocalizationService.Instance.GetTextByKey("msg_empry_table_watching").ParceNewLine()
              , LocalizationService.Instance.GetTextByKey("btn_confirm")
              , null
              , OnConfirmCloseTableMessageBox);
          }
          else if(_pk.param1 == 105) // 테이블 10분 유휴시간 강퇴
          {
            tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
              , LocalizationService.Instance.GetTextByKey("title_notice_popup")
              , LocalizationService.Instance.GetTextByKey("-200005").ParceNewLine()
              , LocalizationService.Instance.GetTextByKey("btn_confirm")
              , null
              , OnConfirmCloseTableMessageBox);
          }
          else
          {
            // Unlisted codes take both the title (from param1) and the message (from param2) from
            // DataManager.GetKickOutString, so param2 only matters here.
            tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
            , DataManager.GetKickOutString(_pk.param1) //title
            , DataManager.GetKickOutString(_pk.param2).ParceNewLine() //message
            , LocalizationService.Instance.GetTextByKey("btn_confirm")
            , null
            , OnConfirmCloseTableMessageBox);
          }
        }
        else if(_pk.noticeTy == _e_notice.stand_up)
        {
          // Only stand-up reason 2 is acted on: it blocks sitting down again through
          // not_sitdown_by_vpip and shows a toast. Other reasons do nothing.
          if(_pk.param1 == 2)
          {
            tableInfo._club_data_info.not_sitdown_by_vpip = true;
            tableInfo.AddToastMessage(LocalizationService.Instance.GetTextByKey("msg_vpip_auto_stand_up").ParceNewLine(), true);
          }
        }
        else if(_pk.noticeTy == _e_notice.sitout_timeout)
        {
          // Unlike kick-outs, this message box has no close callback, so the table stays open
          // after it is dismissed.
          tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
            , LocalizationService.Instance.GetTextByKey("title_notice_popup")
            , LocalizationService.Instance.GetTextByKey("msg_leave_seat_for_others").ParceNewLine()
            , LocalizationService.Instance.GetTextByKey("btn_ok")
            , ""
            , null);
        }
        else if(_pk.noticeTy == _e_notice.enter_all_allin)
        {
          // Only sets all_allin; nothing here clears it.
          tableInfo.all_allin = true;
        }
        
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        // This section runs after every notice type, but only the hello notice does anything here.
        if (table != null && (table is NHPLOGameTable))
        {
          NHPLOGameTable nHPLOGameTable = (table as NHPLOGameTable);

          if (_pk.noticeTy == _e_notice.hello)
          {
            // For hello, param1 carries the server seat index. It is converted to a display index
            // to find the seat widget, and cast to sbyte for the chat packets.
            int displaySeat = tableInfo.ToDisplaySeatIndex((int)_pk.param1);
            PlayerSeatController psc = table.GetPlayerSeatController();
            if(psc != null)
            {
              PlayerSeat psController = psc.GetPlayerSeat(displaySeat);


              if(null != psController)
              {
                SeatInfo info = psController.GetSeatInfo();
                if(info != null)
                {
                  // Two chat packets are built locally from the greeting seat's user data: first
                  // an emoji, then a bubble. Neither goes into the chat log through add_chat, so
                  // the greeting is drawn but not stored.
                  gcs_play.P_Chat_INFO pk = new gcs_play.P_Chat_INFO();

                  pk.type = gcd._e_chat.emoji;
                  pk.seat_idx = (sbyte)_pk.param1;
                  pk.user_no = info.GetUserInfo().GetUserNo();
                  pk.nickname = info.GetUserInfo().GetNickName();
                  pk.user_img = info.GetUserInfo().GetAvatarImageName();
                  pk.user_img_prev = info.GetUserInfo().GetAvatarImageName();
                  pk.user_membership = info.GetUserInfo().GetMemberShip();
                  // A fixed emoji message value is used for the greeting emoji.
                  pk.msg = "4";
                  // Both packets get the current local time converted to server time, because
                  // there is no server timestamp for a greeting.
                  pk.msg_time = GlobalTimeManager.ToSVTime(System.DateTime.Now);

                  // noticeTy is passed so the drawing can tell greeting chats from ordinary ones.
                  nHPLOGameTable.Draw_P_Chat_INFO(pk, _pk.noticeTy);

                  // A new packet object is created rather than reusing the first, so the emoji
                  // packet already handed to the drawing is left as it was.
                  pk = new gcs_play.P_Chat_INFO();
                  pk.type = gcd._e_chat.chat_bubble;
                  pk.seat_idx = (sbyte)_pk.param1;
                  pk.user_no = info.GetUserInfo().GetUserNo();
                  pk.nickname = info.GetUserInfo().GetNickName();
                  pk.user_img = info.GetUserInfo().GetAvatarImageName();
                  pk.user_img_prev = info.GetUserInfo().GetAvatarImageName();
                  pk.user_membership = info.GetUserInfo().GetMemberShip();
                  pk.msg = LocalizationService.Instance.GetTextByKey("msg_emoji_hello");
                  pk.msg_time = GlobalTimeManager.ToSVTime(System.DateTime.Now);

                  nHPLOGameTable.Draw_P_Chat_INFO(pk, _pk.noticeTy);
                }
              }
            }
          }
        }
        return true;
      }
      /// <summary>
      /// Callback of the kick-out message boxes. It closes the table only when the button code is
      /// Yes; any other code leaves it open.
      /// </summary>
      public void OnConfirmCloseTableMessageBox(E_BUTTON_TYPE returnCode, object callback_data_)
      {
        if (returnCode == E_BUTTON_TYPE.Yes)
        {
          TableInfoManager.Instance.CloseTable(_gcKey);
        }
      }
    }
    /// <summary>
    /// Copies two play options into static GameConfig fields. There is no table lookup or pause
    /// check, so the values hold for every table and are applied even while paused.
    /// </summary>
    public class Play_Option_INFO : GsCommand<gcs_play.P_Play_Option_INFO>
    {
      protected override bool RunCommand()
      {
	      // _handHistoryMaxCount and _sitoutKeepTime are process-wide, so the last table to send
	      // this packet sets them for all.
	      GameConfig._handHistoryMaxCount = _pk.handHistoryMaxStageCnt;
	      GameConfig._sitoutKeepTime = _pk.sitout_keep_time;

        return true;
      }
    }

    /// <summary>
    /// The realtime-result handlers in this group (hand, player, special) each forward their packet
    /// to the realtime result popup of this table and change no model state.
    /// </summary>
    public class Realtime_Result_Hnd_INFO : GsCommand<gcs_play.P_Realtime_Result_Hnd_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          TablePopupController controller = table.GetTablePopupController();
          
          if (controller.IsAssigned())
          {
            // Publish reaches only InGameRealTimeResultPopup popups held by this table's
            // controller.
            controller.Publish((BasePopupMonoBehaviour popup, gcs_play.P_Realtime_Result_Hnd_INFO pk) =>
            {
              popup.ResDataInfo(pk);
            }, _pk, PopupController.PopupType.InGameRealTimeResultPopup);
          }
        }
        return true;
      }
    }
    /// <summary>
    /// Same flow as the hand-result handler, but for per-player results.
    /// </summary>
    public class Realtime_Result_Player_INFO : GsCommand<gcs_play.P_Realtime_Result_Player_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          TablePopupController controller = table.GetTablePopupController();

          if (controller.IsAssigned())
          {
            controller.Publish((BasePopupMonoBehaviour popup, gcs_play.P_Realtime_Result_Player_INFO pk) =>
                {
                  popup.ResDataInfo(pk);
                }, _pk, PopupController.PopupType.InGameRealTimeResultPopup);
          }
        }

        return true;
      }
    }
    public class Realtime_Result_RES : GsCommand<gcs_play.P_Realtime_Result_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        return true;
      }
    }
    /// <summary>
    /// Same flow as the hand-result handler, but for special results.
    /// </summary>
    public class Realtime_Result_Spc_INFO : GsCommand<gcs_play.P_Realtime_Result_Spc_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          TablePopupController controller = table.GetTablePopupController();
        
          if (controller.IsAssigned())
          {
            controller.Publish((BasePopupMonoBehaviour popup, gcs_play.P_Realtime_Result_Spc_INFO pk) =>
            {
              popup.ResDataInfo(pk);
            }, _pk, PopupController.PopupType.InGameRealTimeResultPopup);
          }
        }
        return true;
      }
    }
    /// <summary>
    /// Handles the final realtime result when a ring game ends. It either tears down the connection
    /// with a notice, or plays the ring-game result sequence.
    /// </summary>
    public class Realtime_Result_Final_CMD : GsCommand<gcs_play.P_Realtime_Result_Final_CMD>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


	      // Stored before anything else, because get_rg_Realtime_Result_Final_CMD_end_time below
	      // reads the end time from this stored packet.
	      tableInfo.set_rg_Realtime_Result_Final_CMD(_pk);

        // When process_stage_yn is false, the session is dropped and an empty-table message with
        // the close-table callback is queued. The result sequence below is then skipped.
        if (_pk.process_stage_yn == false)
        {
          tableInfo.GetSession()?.SetNoUse(true);

          SocketManager.Instance.req_relay_disconnect(_gcKey);

          tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
          , LocalizationService.Instance.GetTextByKey("title_info")
          , LocalizationService.Instance.GetTextByKey("msg_empry_table_watching"), null, null
          , OnConfirmCloseTableMessageBox);
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);
        if (null != table)
        {
          // The splash effect is terminated on every final result, whichever branch ran above.
          table.Splash.OnTerminate(); // 임시 처리
          // The result sequence runs only for NHPLOGameTable when process_stage_yn is true. The
          // union flag is true for any non-zero union_no.
          if (table is NHPLOGameTable && _pk.process_stage_yn)
          {
		        PopupManager.Instance. ShowInGamesRingGameResult_Seq(
		        _gcKey,
		        tableInfo.GetClubNo(),
		        0 != tableInfo._club_data_info.union_no,
		        _pk.game_option_no,
		        _pk.start_time,
		        tableInfo.get_rg_Realtime_Result_Final_CMD_end_time(),
		        GlobalTimeManager.GetLocalTimeZoneMinute(),
		        tableInfo.GetSmallBlind(),
		        tableInfo.GetBigBlind(),
		        tableInfo.GetAnte(),
		        tableInfo.GetSINo(),
		        tableInfo.GetName()
		        );
          }
        }
        return true;
      }
      public void OnConfirmCloseTableMessageBox(E_BUTTON_TYPE returnCode, object callback_data_)
      {
        if (returnCode == E_BUTTON_TYPE.Yes)
        {
          TableInfoManager.Instance.CloseTable(_gcKey);
        }
      }
    }
    /// <summary>
    /// Updates the splash-item ticket state (on/off and remaining stage count) on the table's
    /// splash component.
    /// </summary>
    public class Splash_Ticket_Update_INFO : GsCommand<gcs_play.P_Splash_Ticket_Update_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          table.Splash.OnTicketInfo(_pk.is_on, _pk.remain_stage_cnt);
        }
        return true;

      }
    }
    /// <summary>
    /// Passes the server's valid target seats to the splash component for aiming.
    /// </summary>
    public class Splash_Item_Prepare_RES : GsCommand<gcs_play.P_Splash_Item_Prepare_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }

      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          table.Splash.AimTargets(_pk.targ_seats);
        }
        return true;
      }
    }
    /// <summary>
    /// Plays the splash effect for the local player's own item use. No source seat comes with the
    /// packet, unlike the broadcast form.
    /// </summary>
    public class Splash_Item_Use_RES : GsCommand<gcs_play.P_Splash_Item_Use_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          // item_ty is narrowed to byte for the splash component.
          table.Splash.PlayOnUse((byte)_pk.item_ty, _pk.targ_seats);
        }
        return true;
      }
    }
    /// <summary>
    /// Plays a splash effect broadcast for any player, from sour_seat to the target seats.
    /// </summary>
    public class Splash_Item_Use_INFO : GsCommand<gcs_play.P_Splash_Item_Use_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (null != table)
        {
          table.Splash.Play((byte)_pk.item_ty, _pk.sour_seat, _pk.targ_seats);
        }
        return true;
      }
    }   
    public class Club_Game_Start_RES : GsCommand<gcs_play.P_Club_Game_Start_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
	      tableInfo.IsAppPause();

        return true;
      }
    }
    /// <summary>
    /// Handles the reply to joining a waiting list. Only insufficient chips reaches the table
    /// drawing, and two codes count as quiet success.
    /// </summary>
    public class Wait_List_Add_Wait_RES : GsCommand<gcs_play.P_Wait_List_Add_Wait_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        // Case order does not matter in a C# switch. An insufficient-chip reply draws,
        // already-listed and no_error do nothing, and every other code goes to the localized error
        // handler.
        switch(_pk.err_cd)
        {
          // Only this case looks up the table, so the pause check applies to the insufficient-chip
          // drawing alone.
          case gs._e_err_t.ls_gs_buyin_insufficient_chip:
            {

              TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
              if (tableInfo == null)
              {
                return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
              }
              if (tableInfo.IsAppPause())
              {
                return true;
              }


              GameTable table = tableInfo.GetGameTable();
              if (table != null && (table is NHPLOGameTable))
              {
                (table as NHPLOGameTable).Draw_P_Wait_List_Add_Wait_RES(_pk);
              }

              return true;
            }
          default:
            return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
          // Already being on the list is treated the same as success: no message and no drawing.
          case gs._e_err_t.ls_gs_already_exist_wait_list:
            break;
          case gs._e_err_t.no_error:
            break;
        }

        
        return true;
      }
    }
    /// <summary>
    /// Handles the reply to leaving a waiting list, with the table model untouched.
    /// </summary>
    public class Wait_List_Cancel_Wait_RES : GsCommand<gcs_play.P_Wait_List_Cancel_Wait_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        // Not being on the list is treated as success and shows no error. Other non-success codes
        // go to the localized error handler.
        if(_pk.err_cd == gs._e_err_t.ls_gs_not_exist_wait_list)
        {
          
        }
        else if(_pk.err_cd != gs._e_err_t.no_error)
        {
          return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }


       

        return true;
      }
    }
    /// <summary>
    /// Passes waiting-list changes to the table drawing; no model state is updated.
    /// </summary>
    public class Wait_List_Update_Wait_INFO : GsCommand<gcs_play.P_Wait_List_Update_Wait_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {

        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable)?.Draw_P_Wait_List_Update_Wait_INFO(_pk);
        }


        return true;
      }
    }
    /// <summary>
    /// Handles a club game starting. It stores the new expiry, redraws the auto-start button and
    /// forwards the packet to the realtime result popup.
    /// </summary>
    public class Club_Game_Start_INFO : GsCommand<gcs_play.P_Club_Game_Start_INFO>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // Assumes _club_data_info is already set from Club_Data_INFO. Club_Game_Update_INFO guards
        // this same write against null, and this handler does not.
        tableInfo._club_data_info.expire_time = _pk.expireTime;

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);
        
        if (null != table)
        {
          // Redrawn after expire_time is stored, so the button reflects the new expiry.
          table.DisplayAutoStartButton();

          TablePopupController controller = table.GetTablePopupController();

          if(controller.IsAssigned())
          {
            controller.Publish(
              (BasePopupMonoBehaviour popup, gcs_play.P_Club_Game_Start_INFO pk) =>
            {
              popup.ResDataInfo(pk);
            }, _pk, PopupController.PopupType.InGameRealTimeResultPopup);
          }
        }


        return true;
      }
    }
    /// <summary>
    /// Refreshes the club game's expiry time. Nothing is drawn.
    /// </summary>
    public class Club_Game_Update_INFO : GsCommand<gcs_play.P_Club_Game_Update_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // A table that has not yet received Club_Data_INFO has no club data, and the expiry update
        // is skipped.
        if (tableInfo._club_data_info is not null)
        {
          tableInfo._club_data_info.expire_time = _pk.expireTime;
        }

        return true;
      }
    }
    public class Club_Game_Result_INFO : GsCommand<gcs_play.P_Club_Game_Result_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
	      tableInfo.IsAppPause();

        return true;
      }
    }
    /// <summary>
    /// Handles the reply to this client's own sit-down or stand-up request. It works out which
    /// seat, if any, the drawing should treat as the local player's, and passes that on.
    /// </summary>
    public class Seat_RES : GsCommand<gcs_play.P_Seat_RES>
    {
      protected override void OnInit()
      {
        _direct = true;
      }
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        // Defaults passed to the drawing: -1 and false mean there is no local seat to arrange.
        // Only a successful stand-up with an existing local seat changes them.
        int arrangeSeatIndex = -1;
        bool isMySeat = false;

        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          // isAdd false with SD_SITDOWN is the removal of a seated state, which is how Seat_INFO
          // treats it as well. A failed stand-up must still clear the pending stand-up request.
          if (_pk.isAdd == false
            && (uint)_e_seat_state_t.SD_SITDOWN == _pk.actSeatState)
          {
            // The reset happens only when the client still has a seat at this table.
            SeatInfo myseatInfo = tableInfo.GetMySeatInfo();
            if (myseatInfo != null)
            {
              // 어떠한 경우에도 유저의 stand up req 는 리셋 해 줘야 한다.
              tableInfo._stand_up_req_yn = false;
            }
          }
        }
        else
        {
          // On a successful sit-down, the server's joined-hand count for the player is stored
          // before drawing.
          if (_pk.isAdd)
          {
            if ((uint)_e_seat_state_t.SD_SITDOWN == _pk.actSeatState)
            {
              tableInfo._join_hand_cnt = _pk.join_hand_cnt;
            }
          }
          else
          {
            // On a successful stand-up, the local seat's real index is captured and isMySeat is
            // set, so the drawing can rearrange around the seat being left.
            if ((uint)_e_seat_state_t.SD_SITDOWN == _pk.actSeatState)
            {
              SeatInfo seatInfo = tableInfo.GetMySeatInfo();

              if (seatInfo != null)
              {
                arrangeSeatIndex = seatInfo.GetRealSeatIndex();
                isMySeat = true;
              }
            }
          }
        }


        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        // The arrange index and my-seat flag computed above reach the drawing here, including on
        // error replies, where they stay -1 and false.
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Seat_RES(_pk, arrangeSeatIndex, isMySeat);
        }

        return true;
      }
    }
    /// <summary>
    /// Applies a seat change broadcast to the table. Only the listed hold'em and Omaha variants are
    /// handled; any other game returns true with no change.
    /// </summary>
    public class Seat_INFO : GsCommand<gcs_play.P_Seat_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        switch (tableInfo.GetGame())
        {
          case _e_game.Holdem:
          case _e_game.Omaha4:
          case _e_game.Omaha5:
          case _e_game.Omaha6:
          case _e_game.Omaha4HL:
          case _e_game.Omaha5HL:
          case _e_game.Omaha6HL:
          case _e_game.SixPlusHo:
          	// The variant handler's result is passed up, so a false from it makes RunCommand
          	// return false.
          	if (!RunHoldemOmahaCommand(tableInfo)) return false;
            break;
        }
        return true;
      }

      /// <summary>
      /// Updates the seat model for one seat change, then refreshes multi-table UI and draws.
      /// Adding a sit-down creates or refreshes the seat; removing a sit-down deletes it; other
      /// states only update the state value.
      /// </summary>
      private bool RunHoldemOmahaCommand(TableInfo tableInfo_)
      {
        // Looked up by server seat index. It is null when the model has no seat there yet.
        SeatInfo seatInfo = tableInfo_.GetSeatInfoByRealSeatIndex(_pk.seatIdx);

        bool isPrevMySeat = false;
        // Captured before any change, so the drawing gets the arrange seat as it was before this
        // packet.
        int arngeSeat = tableInfo_.GetArrangeSeat();

        // is_add selects between a state being added to a seat and one being removed.
        if (_pk.is_add)
        {
          switch ((_e_seat_state_t)_pk.actSeatState)
          {
            case _e_seat_state_t.SD_SITDOWN:
              // A new seat is built from userData with no bounty gain yet, and added to the table
              // model. The my-seat flag comes from comparing user numbers with the local account.
              if (seatInfo == null)
              {
                UserInfo userInfo = new UserInfo();
                userInfo.SetUserNo(_pk.userData.user_no);
                userInfo.SetUserID(_pk.userData.user_id);
                userInfo.SetNickName(_pk.userData.nickname);
                userInfo.SetCountry(_pk.userData.country_code);
                userInfo.SetChip(_pk.userData.user_chip);
                userInfo.SetAvatarImageName(_pk.userData.user_img);
                userInfo.SetMemberShip(_pk.userData.user_membership);

                seatInfo = new SeatInfo();
                seatInfo.SetMySeat(AccountManager.Instance.GetUserNo() == _pk.userData.user_no);
                seatInfo.SetRealSeatIndex(_pk.seatIdx);
                seatInfo.SetGCKey(_gcKey);
                seatInfo.SetUserInfo(userInfo);
                seatInfo.SetState(_pk.curSeatState);
                seatInfo._vpip_bps = _pk.cur_vpip_bps;
                seatInfo.RunIcon = _pk.run_icon;
                seatInfo.SetBountyPrize(_pk.bounty_chip);
                seatInfo.SetBountyPrizeGain(0);

                tableInfo_.AddSeatInfo(seatInfo);
              }
              else
              {
                // An existing seat may only be refreshed for the same user. A different user
                // number at an occupied seat is logged as an error and ends the handler with the
                // logger's result.
                if (_pk.userData.user_no != seatInfo.GetUserInfo().GetUserNo())
                {
                  return HSDebug.ErrLog(GetType().Name, "한 사람의 자리 정보가 여러번 왔음.");
                }


                // Profile and chip fields are overwritten in place, so existing references to this
                // UserInfo see the new values.
                seatInfo.GetUserInfo().SetUserID(_pk.userData.user_id);
                seatInfo.GetUserInfo().SetNickName(_pk.userData.nickname);
                seatInfo.GetUserInfo().SetCountry(_pk.userData.country_code);
                seatInfo.GetUserInfo().SetChip(_pk.userData.user_chip);
                seatInfo.GetUserInfo().SetAvatarImageName(_pk.userData.user_img);
                seatInfo.GetUserInfo().SetMemberShip(_pk.userData.user_membership);

                seatInfo.SetMySeat(AccountManager.Instance.GetUserNo() == _pk.userData.user_no);
                seatInfo.SetRealSeatIndex(_pk.seatIdx);
                seatInfo.SetGCKey(_gcKey);
                seatInfo.SetState(_pk.curSeatState);
              }

              // The display index is recomputed on every sit-down, for both new and refreshed
              // seats.
              seatInfo.SetDisplaySeatIndex(tableInfo_.ToDisplaySeatIndex(_pk.seatIdx));
              
              break;
            // For sit-out and any other state, only the state value changes. A missing seat is
            // left alone, as the existing comments note for kick-outs.
            case _e_seat_state_t.SD_SITOUT:
              {
                if (seatInfo == null)
                {
                  // 강퇴 당하는것을 대비한 처리
                }
                else
                {
                  seatInfo.SetState(_pk.curSeatState);
                }
              }
              break;
            default:
              {
                if (seatInfo == null)
                {
                  // 강퇴 당하는것을 대비한 처리
                }
                else
                {
                  seatInfo.SetState(_pk.curSeatState);
                }
              }
              break;
          }

          // In the add path, isPrevMySeat is read after the update, so it reflects the my-seat
          // flag just written.
          if (seatInfo != null)
          {
            isPrevMySeat = seatInfo.IsMySeat();
          }
        }
        else
        {
          // In the remove path, isPrevMySeat is read before removal, because once the seat is
          // removed its flag can no longer be read.
          if (seatInfo != null)
          {
            isPrevMySeat = seatInfo.IsMySeat();
          }

          switch ((_e_seat_state_t)_pk.actSeatState)
          {
            case _e_seat_state_t.SD_SITDOWN:
              {
                if (seatInfo != null)
                {
                  // Removes the seat from the model. If the local player stood up, the pending
                  // stand-up request is cleared even if the seat was already gone.
                  tableInfo_.RemoveSeatInfo(_pk.seatIdx);
                }

                if (isPrevMySeat == true)
                {
                  tableInfo_._stand_up_req_yn = false;
                }
              }
              break;
            case _e_seat_state_t.SD_SITOUT:
              {
                if (seatInfo == null)
                {
                  // 강퇴 당하는것을 대비한 처리
                }
                else
                {
                  seatInfo.SetState(_pk.curSeatState);
                }
              }
              break;

            default:
              {
                if (seatInfo == null)
                {
                  // 강퇴 당하는것을 대비한 처리
                }
                else
                {
                  seatInfo.SetState(_pk.curSeatState);
                }
              }
              break;
          }
        }

        // The multi-table button and bottom menu are refreshed only when the change involved the
        // local player and the app is not running as a multi-process client.
        if (isPrevMySeat == true && !App.IsMultiProcess())
        {
          GameUIManager.Instance.GetMultiTableBtn().OnChangeState(tableInfo_.GetGCIndex());
          GameUIManager.Instance.GetBottomMenu().Refresh();
        }

        GameTable table = tableInfo_.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        // There is no separate null test here: the type test is false for a null table, so drawing
        // is skipped.
        if (table is NHPLOGameTable)
        {
          (table as NHPLOGameTable).Draw_P_Seat_INFO(_pk, isPrevMySeat, arngeSeat);
        }
        return true;
      }
    }
    /// <summary>
    /// Passes a seat command to the table drawing; no model state is updated.
    /// </summary>
    public class Seat_CMD : GsCommand<gcs_play.P_Seat_CMD>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        GameTable table = tableInfo.GetGameTable();
        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable)?.Draw_P_Seat_CMD(_pk);
        }

        return true;
      }
    }
    /// <summary>
    /// Stores when a seat's sit-out ends, converted from server time to local time, then draws the
    /// sit-out timer.
    /// </summary>
    public class Sitout_Time_INFO : GsCommand<gcs_play.P_Sitout_Time_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        SeatInfo seat = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seat);
        if (seat != null)
        {
          // Only seats present in the model get the expiry. The drawing below still runs for a
          // missing seat.
          seat.SetSitoutExpireTime(GlobalTimeManager.ToLocalTime(_pk.timer.sv_time_end));
        }


        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Sitout_Time_INFO(_pk);
        }

        return true;
      }
    }
    /// <summary>
    /// Starts a new stage (hand) on the table: it records the stage number, clears the previous
    /// stage's data, tells the multi-table button, then draws.
    /// </summary>
    public class Stage_No_INFO : GsCommand<gcs_play.P_Stage_No_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // The stage number is set before ClearStageData runs, and both happen before the table is
        // drawn.
        tableInfo.SetStageNo(_pk.stageNo);
        tableInfo.ClearStageData();

        // The multi-table button is indexed by the table's GC index, not by the key.
        GameUIManager.Instance.GetMultiTableBtn().OnStageClear(tableInfo.GetGCIndex());

        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (table != null && (table is NHPLOGameTable))
        {
          (table as NHPLOGameTable).Draw_P_Stage_No_INFO(_pk);
        }

        return true;
      }
    }
    /// <summary>
    /// Finishes entering a table. A failure drops the connection and offers to remove the table
    /// page; success registers the table with the multi-table button and the menu.
    /// </summary>
    public class Table_Enter_Complete_INFO : GsCommand<gcs_play.P_Table_Enter_Complete_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // A failed enter marks the session no-use and requests a relay disconnect before showing
        // the failure message.
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          tableInfo.GetSession()?.SetNoUse(true);

          SocketManager.Instance.req_relay_disconnect(_gcKey);

          // Confirming the failure message removes this table from the page UI through
          // OnConfirmOK.
          tableInfo.AddMessageBox(E_MESSAGEBOX_TYPE.OK
          , LocalizationService.Instance.GetTextByKey("title_info")
          , LocalizationService.Instance.GetTextByKey("msg_table_enter_fail"), null, null
          , OnConfirmOK);
        }
        else
        {
          GameUIManager.Instance.GetMultiTableBtn().OnTableEnter(tableInfo);
          MultiProcessHelper.UpdateMenu(_gcKey);
        }

        // Runs after both success and failure in multi-game mode; the existing comment gives the
        // reason for ending the enter explicitly.
        if (App.IsMultiGame())
        {
          // 명시적으로 종료하지 않으면 로비의 opne_merge sp 가 끊겨서 취소 됨
          MultiProcessHelper.CompleteEnterGame();
        }

        return true;
      }
      /// <summary>
      /// Callback of the enter-failure box. It removes the table page only for a Yes button code.
      /// </summary>
      public void OnConfirmOK(E_BUTTON_TYPE returnCode, object callback_data_)
      {
        if (returnCode == E_BUTTON_TYPE.Yes)
        {
        	GameUIManager.Instance.GetPageUI().RemoveTableByGCKey(_gcKey);
        }
      }

    }
    /// <summary>
    /// Resets and refills the table model at the start of entering a table. It also clears the
    /// pause when the entry is an app refresh, and draws before the pause check.
    /// </summary>
    public class Table_Enter_Start_INFO : GsCommand<gcs_play.P_Table_Enter_Start_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }

        // The as-cast yields null for a missing table or a non-NHPLOGameTable, and both cases skip
        // the pause reset and the drawing below.
        NHPLOGameTable gameTable = tableInfo.GetGameTable() as NHPLOGameTable;
        // On an app refresh, the table's pause is cleared and the multi-table button is refreshed
        // before IsAppPause is checked below.
        if (_pk.is_app_refresh)
        {
          if (null != gameTable)
          {
            gameTable.SetAppPause(false);
          }
          GameUIManager.Instance.GetMultiTableBtn().Refresh();
        }

        // Popups are closed and the start packet is drawn before the pause check, so these run
        // even when the model reset below is skipped.
        if (null != gameTable)
        {
          TablePopupController controller = gameTable.GetTablePopupController();
          if (controller != null)
          {
            controller.ClosePopup(PopupController.PopupType.MessageNotice_HandForHand);
            controller.ClosePopup(PopupController.PopupType.AllinInsuranceOpponentPopup);
          }

          gameTable.Draw_P_Table_Enter_Start_INFO(_pk);
        }

        // Only the model reset and refill below depend on the pause state.
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // table info reset.
        tableInfo.ResetData();
        // After ResetData, table identity, types, blind option and name are copied from the
        // packet. A club game is marked as not public.
        tableInfo.SetSINo(_pk.si_no);
        tableInfo.SetTourType(_pk.tour_type);
        tableInfo.SetGameType(_pk.gameLimitTy);
        tableInfo.SetGameOptionType(_pk.gameOptionTy);
        tableInfo.SetBlindOptionNo(_pk.blind_option_no);
        tableInfo.SetName(_pk.table_name);
        tableInfo.Public_game_yn = !_pk.is_club_game;

        // Mismatches between client and server seat count, table number or tournament id are only
        // logged. The handler continues with the server's data.
        if (_pk.max_seat != tableInfo.GetMaxSeat())
        {
          HSDebug.ErrLog(GetType().Name, "max_seat not match. cl:{0}, sv:{1}", tableInfo.GetMaxSeat(), _pk.max_seat);
        }
        // Table numbering depends on tour type: ring games (none) only check the number,
        // sit-and-go adopts the server number, and MTT checks the tournament id and then adopts
        // the number.
        switch (tableInfo.GetTourType())
        {
          case tour._e_tour_type.none:
            {
              if (_pk.table_no != tableInfo.GetTableNo())
              {
                HSDebug.ErrLog(GetType().Name, "table_no not match. cl:{0}, sv:{1}", tableInfo.GetTableNo(), _pk.table_no);
              }

              break;
            }
          case tour._e_tour_type.sng_game:
          {
            tableInfo.SetTableNo(_pk.table_no);
            break;
          }
          case tour._e_tour_type.mtt_game:
          {
            if (_pk.tournament_id != tableInfo.get_tour_no())
            {
              HSDebug.ErrLog( GetType().Name, "tournament_id not match. cl:{0}, sv:{1}", tableInfo.get_tour_no(), _pk.tournament_id );
            }
            tableInfo.SetTableNo(_pk.table_no);
            break;
          }

        }


        return true;
      }
    }
    public class Table_Leave_Complete_INFO : GsCommand<gcs_play.P_Table_Leave_Complete_INFO>
    {

    }
    /// <summary>
    /// Applies a turn timer to one seat or to a list of seats, then draws it.
    /// </summary>
    public class Time_INFO : GsCommand<gcs_play.P_Time_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo;
        NHPLOGameTable table;
        // When the table exists but is not an NHPLOGameTable, the error is logged and the model is
        // still updated. Only the drawing at the end is skipped.
        if (!TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out table))
        {
          if (tableInfo == null)
          {
            return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
          }
          HSDebug.ErrLog(GetType().Name, "gameTable is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // Only the four turn-wait timer types are handled. Any other type returns before any model
        // update or drawing.
        switch (_pk.rTTD.timeTy)
        {
          case _e_time.turnWaitTime:
          case _e_time.turnBuyInWaitTime:
          case _e_time.turnBettingWaitTime:
          case _e_time.turnLockWaitTime:
            break;
          default:
            return true;
        }

        // A seatIdx of -4 means the timer applies to every seat in seat_list instead of to a
        // single seat.
        if (_pk.rTTD.seatIdx == -4)
        {
          // Each listed seat gets its last action cleared and the new timer. Seats missing from
          // the model are skipped.
          foreach (sbyte arrange_seat in _pk.rTTD.seat_list)
          {
            SeatInfo seatinfo = tableInfo.GetSeatInfoByRealSeatIndex(arrange_seat);

            if (null != seatinfo)
            {
              seatinfo.SetLastAction(_e_select_flag.CO_BTN_NONE);
              seatinfo.SetTimer(_pk.rTTD.timeTy, _pk.rTTD.timer);

              // The multi-table button is refreshed when the local player's turn timer changes.
              if (seatinfo.IsMySeat())
              {
                GameUIManager.Instance.GetMultiTableBtn().Refresh();
              }
            }
          }
        }
        else
        {
          SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(_pk.rTTD.seatIdx);

          if (null != seatInfo)
          {
            seatInfo.SetLastAction(_e_select_flag.CO_BTN_NONE);
            seatInfo.SetTimer(_pk.rTTD.timeTy, _pk.rTTD.timer);

            if (seatInfo.IsMySeat())
            {
              GameUIManager.Instance.GetMultiTableBtn().Refresh();
            }
          }
        }

        // Drawing is skipped while the table's game is the zero enum value.
        if (tableInfo.GetGame() != 0)
        {
          if (null != table)
          {
            table.Draw_P_Time_INFO(_pk);
          }
        }

        return true;
      }
    }
    /// <summary>
    /// Applies per-seat turn timers from a list, then draws. Unlike Time_INFO, other timer types
    /// still reach the drawing, with no model change.
    /// </summary>
    public class Time_List_INFO : GsCommand<gcs_play.P_Time_List_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo;
        NHPLOGameTable table;
        if (!TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out table))
        {
          if (tableInfo == null)
          {
            return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
          }
          HSDebug.ErrLog(GetType().Name, "gameTable is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        switch (_pk.timeTy)
        {
          case _e_time.turnWaitTime:
          case _e_time.turnBuyInWaitTime:
          case _e_time.turnBettingWaitTime:
          case _e_time.turnLockWaitTime:
            {
              // Each entry carries its own seat and timer, but all share the packet's timer type.
              foreach (gcs.P_Turn_Time_Data2 data in _pk.datas)
              {
                SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(data.seatIdx);

                if (null != seatInfo)
                {
                  seatInfo.SetLastAction(_e_select_flag.CO_BTN_NONE);
                  seatInfo.SetTimer(_pk.timeTy, data.timer);

                  if (seatInfo.IsMySeat())
                  {
                    GameUIManager.Instance.GetMultiTableBtn().Refresh();
                  }
                }
              }
            }
            break;
          default:
            break;
        }

        if (tableInfo.GetGame() != 0)
        {
          if (null != table)
          {
            table.Draw_P_Time_List_INFO(_pk);
          }
        }

        return true;
      }
    }
    /// <summary>
    /// Clears the timer for a seat once the server accepts a timeout. An error leaves the timer as
    /// it was.
    /// </summary>
    public class Timeout_RES : GsCommand<gcs_play.P_Timeout_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        if (_pk.err_cd == gs._e_err_t.no_error)
        {
          tableInfo.TimerClear(_pk.seatIdx);
        }

        return true;
      }
    }

    public class User_Currency_INFO : GsCommand<gcs_play.P_User_Currency_INFO>
    {

    }

    /// <summary>
    /// Stores a seat's new play state and draws the change along with the seat's previous state.
    /// </summary>
    public class Sit_Play_INFO : GsCommand<gcs_play.P_Sit_Play_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }


        SeatInfo seat = tableInfo.GetSeatInfoByRealSeatIndex(_pk.seatIdx);

        // 0 is passed as the previous state when the seat is not in the model, so the drawing gets
        // 0 instead of a real earlier state.
        uint prevSeatSstate = 0;
        if(seat != null)
        {
          prevSeatSstate = seat.GetState();
          seat.SetState(_pk.seatState);
        }


        GameTable table = tableInfo.GetGameTable();
        HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        if (table is NHPLOGameTable)
        {
          (table as NHPLOGameTable).Draw_P_Sit_Play_INFO(_pk, prevSeatSstate);
        }

        return true;
      }
    }

    #region Multi-table

    public class Stage_End_Complete_RES : GsCommand<gcs_play.P_Stage_End_Complete_RES>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
	      tableInfo.IsAppPause();

        return true;
      }
    }

    #endregion
    #region Login

    /// <summary>
    /// Copies the local player's profile from the enter packet into AccountManager: nickname, image
    /// and country.
    /// </summary>
    public class Enter_Player_INFO : GsCommand<gcs_play.P_Enter_Player_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }
      
        AccountManager.Instance.SetNickName(_pk.userData.nickname);
        AccountManager.Instance.SetSignUpCountryCode(_pk.userData.country_code);
        AccountManager.Instance.SetImageName(_pk.userData.user_img);
        // The same country_code is written as both the sign-up and the selected country.
        AccountManager.Instance.SetSelectCountryCode(_pk.userData.country_code);
        return true;
      }

    }

    #endregion

    /// <summary>
    /// Handles the reply to changing one of the local player's table options. It updates the input
    /// toggle, and for the first-straddler option also the seat's straddle flag.
    /// </summary>
    public class Change_User_Option_RES : GsCommand<gcs_play.P_Change_User_Option_RES>
    {
      protected override bool RunCommand()
      {

        TableInfo tableInfo;
        NHPLOGameTable table;
        // Both the table model and an NHPLOGameTable are required. The two logs tell which one is
        // missing.
        if (!TableInfoManager.Instance.TryGetGameTable<NHPLOGameTable>(_gcKey, out tableInfo, out table))
        {
          if (tableInfo == null)
          {
            return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
          }
          return HSDebug.ErrLog(GetType().Name, "gameTable is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause())
        {
          return true;
        }

        // An error returns the HandleLocalize result, and the toggle keeps its old value.
        if (_pk.err_cd != gs._e_err_t.no_error)
        {
          return ErrorCodeHelper.HandleLocalize(_pk.err_cd, System.Reflection.MethodInfo.GetCurrentMethod().Name, -1, _gcKey);
        }

        // The bool conversion of table is used as the existence test here, instead of a null
        // comparison.
        HSDebug.IsTrue((bool)table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

        NHPLOInputController controller = table.GetNHPLOInputController();
        if (controller != null)
        {
          controller.SetToggle(_pk.changeTy, _pk.flag);
        }
        
        // For the first-straddler option, the flag is written to the seat model and then to the
        // seat widget at the seat's display index.
        if(_pk.changeTy == gcd._e_user_option.first_straddler)
        {
          SeatInfo info = tableInfo.GetMySeatInfo();
          // A client without a seat returns here, which also skips the bottom-menu refresh below.
          if (info == null) return true;

          info.SetStraddle(_pk.flag);

          table.GetPlayerSeatController().GetPlayerSeat(info.GetDisplaySeatIndex()).SetStraddle(_pk.flag);
        }

        // The bottom menu is refreshed only outside multi-process mode, matching the seat
        // handler's refresh rule.
        if (!App.IsMultiProcess())
        {
          GameUIManager.Instance.GetBottomMenu().Refresh();
        }

        return true;
      }
    }

    /// <summary>
    /// Passes the user option data to the table drawing unless the app is paused; no model state is
    /// updated.
    /// </summary>
    public class Change_User_Option_Data_INFO : GsCommand<gcs_play.P_Change_User_Option_Data_INFO>
    {
      protected override bool RunCommand()
      {
        TableInfo tableInfo = TableInfoManager.Instance.GetTableInfoByGCKey(_gcKey);
        if (tableInfo == null)
        {
          return HSDebug.ErrLog(GetType().Name, "table info is null(gckey:{0})", _gcKey);
        }
        if (tableInfo.IsAppPause() == false)
        {

          GameTable table = tableInfo.GetGameTable();
          HSDebug.IsTrue(null != table, "GetGameTable", System.Reflection.MethodInfo.GetCurrentMethod().Name);

          if (table != null && (table is NHPLOGameTable))
          {
            (table as NHPLOGameTable).Draw_P_Change_User_Option_Data_INFO(_pk);
          }
        }

        return true;
      }
    }
	}
}
