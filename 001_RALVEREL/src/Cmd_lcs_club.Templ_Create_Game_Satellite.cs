/*
 * Handles server replies and notices for club game creation, game templates, satellites, multi-day
 * tournaments and tournament host settings. Each nested class derives from LsCommand over one
 * packet type and overrides RunCommand, which reads the received packet in _pk and updates popups
 * through the PopupManager singleton. Most handlers first clear the network-wait overlay, then
 * branch on err_cd: failures go to ErrorCodeHelper.HandleLocalize, and successes refresh, open or
 * close popups. Popups are reached in two ways: a lookup by popup type followed by a cast, where
 * an absent popup simply skips that step, or Publish, which passes the packet to the listed popup
 * types. The template replies work together: a detail reply opens the new-table popup filled from
 * the template, and a save reply refreshes the template panel and then closes that new-table
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace RALVEREL
{
  public static partial class Cmd_lcs_club
  {
    /// <summary>
    /// Reply sent before the create-game popup opens. On success it opens that popup for the club,
    /// passing the packet's flag for whether union games may be created.
    /// </summary>
    public class Club_Create_Game_Before_RES : LsCommand<lcs_club.P_Club_Create_Game_Before_RES>
    {
      protected override bool RunCommand()
      {
        // The overlay is cleared before the error check, so it closes after a failure as well as
        // after a success.
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          FSMonoSingleton<PopupManager>.Instance.ShowClubCreateGame(_pk.club_no, _pk.can_create_union_game);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// Template list reply. No err_cd is checked and no overlay is hidden. The list is drawn only
    /// if the create-game popup is open; otherwise the packet has no effect.
    /// </summary>
    public class Club_Templ_List_RES : LsCommand<lcs_club.P_Club_Templ_List_RES>
    {
      protected override bool RunCommand()
      {
        // The as cast yields null when no popup of this type is open or it has another class, and
        // the null check below then turns the draw into a no-op.
        Lobby_Create_Game_Popup popupByGckey =
            FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                Lobby_Create_Game_Popup;
        if (null != popupByGckey)
          popupByGckey.Draw_P_Club_Templ_List_RES(_pk);
        return true;
      }
    }
    /// <summary>
    /// Ring-game template detail. On success it opens the new-table popup in new_ring_game mode,
    /// pre-filled from this packet.
    /// </summary>
    public class Club_Ring_Templ_Detail_RES : LsCommand<lcs_club.P_Club_Ring_Templ_Detail_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          // The game type starts as Holdem and is replaced only by the first check that matches.
          // IsOmaha is tested before IsSixPlusHo, so a si_no matching both gives Omaha4, and a
          // si_no matching neither stays Holdem.
          _e_game gameType = _e_game.Holdem;
          if (ModuleGameType.IsOmaha(_pk.si_no))
            gameType = _e_game.Omaha4;
          else if (ModuleGameType.IsSixPlusHo(_pk.si_no))
            gameType = _e_game.SixPlusHo;
          // The union flag is read from the template data in the packet. This ring reply passes
          // the packet as the fifth argument. The SNG detail reply passes it seventh, after two
          // nulls, and the MTT detail reply passes it sixth, after one null.
          FSMonoSingleton<PopupManager>.Instance.ShowClubCreateGameNewTable(_pk.club_no, _pk.temp.is_union_game,
              Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_ring_game, gameType, _pk,
              si_no: _pk.si_no);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// Ring template save. On success it refreshes the template list for the saved si_no, then
    /// closes the new-table editor.
    /// </summary>
    public class Club_Ring_Templ_Save_RES : LsCommand<lcs_club.P_Club_Ring_Templ_Save_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          Lobby_Create_Game_Popup popupByGckey =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                  Lobby_Create_Game_Popup;
          // The template panel is refreshed before the new-table popup closes. The two lookups are
          // independent, so a missing popup skips only its own step.
          if (null != popupByGckey)
            popupByGckey.ShowTempletePanel(_pk.si_no);
          Lobby_Create_Game_New_Table_Popup popupByGckey2 =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType
                  .ClubCreateGameNewTable) as Lobby_Create_Game_New_Table_Popup;
          if (null != popupByGckey2)
            popupByGckey2.ClosePopup(false);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// Template delete reply. It does not clear the wait overlay. On success it only tells the
    /// create-game popup, if one is open, that the deletion finished.
    /// </summary>
    public class Club_Templ_Delete_RES : LsCommand<lcs_club.P_Club_Templ_Delete_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          Lobby_Create_Game_Popup popupByGckey =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                  Lobby_Create_Game_Popup;
          if (null != popupByGckey)
            popupByGckey.DeleteTempleteRES();
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// SNG creation reply. It returns early after reporting an error. On success it closes both the
    /// create-game popup and the new-table popup.
    /// </summary>
    public class Club_Sng_Create_Game_RES : LsCommand<lcs_club.P_Club_Sng_Create_Game_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd != ls._e_err_t.no_error)
        {
          // GetCurrentMethod().Name returns the name of the executing method, RunCommand, not the
          // class name. Every handler in this file therefore reports the same method name, and
          // only err_cd and club_no tell the calls apart.
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
          return true;
        }
        // The create-game popup is closed first and the new-table popup second. Each step is
        // skipped when its popup is not open.
        Lobby_Create_Game_Popup popupByGckey =
            FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                Lobby_Create_Game_Popup;
        if (null != popupByGckey)
          popupByGckey.ClosePopup(false);
        Lobby_Create_Game_New_Table_Popup popupByGckey2 =
            FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType
                .ClubCreateGameNewTable) as Lobby_Create_Game_New_Table_Popup;
        if (null != popupByGckey2)
          popupByGckey2.ClosePopup(false);
        return true;
      }
    }
    /// <summary>
    /// SNG create-from-template reply. It closes the template lock system popup rather than the
    /// network-wait overlay, and on success closes only the create-game popup.
    /// </summary>
    public class Club_Sng_Templ_Create_Game_RES : LsCommand<lcs_club.P_Club_Sng_Templ_Create_Game_RES>
    {
      protected override bool RunCommand()
      {
        // This runs before err_cd is checked, so the lock popup closes on every result.
        FSMonoSingleton<PopupManager>.Instance.CloseSystemPopup(PopupController.PopupType.ClubCreateTempleteLock);
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          Lobby_Create_Game_Popup popupByGckey =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                  Lobby_Create_Game_Popup;
          if (null != popupByGckey)
            popupByGckey.ClosePopup(false);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// SNG template detail. On success it opens the new-table popup in new_mtt_game mode, with the
    /// packet passed after two nulls.
    /// </summary>
    public class Club_Sng_Templ_Detail_RES : LsCommand<lcs_club.P_Club_Sng_Templ_Detail_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          // Same game-type mapping as the ring detail reply: Omaha is checked first, and Holdem is
          // the fallback.
          _e_game gameType = _e_game.Holdem;
          if (ModuleGameType.IsOmaha(_pk.si_no))
            gameType = _e_game.Omaha4;
          else if (ModuleGameType.IsSixPlusHo(_pk.si_no))
            gameType = _e_game.SixPlusHo;
          FSMonoSingleton<PopupManager>.Instance.ShowClubCreateGameNewTable(_pk.club_no, _pk.temp.is_union_game,
              Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_mtt_game, gameType, null, null, _pk,
              si_no: _pk.si_no);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// SNG template save. It takes the same steps as the ring save: refresh the template panel for
    /// si_no, then close the new-table popup.
    /// </summary>
    public class Club_Sng_Templ_Save_RES : LsCommand<lcs_club.P_Club_Sng_Templ_Save_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          Lobby_Create_Game_Popup popupByGckey =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                  Lobby_Create_Game_Popup;
          if (null != popupByGckey)
            popupByGckey.ShowTempletePanel(_pk.si_no);
          Lobby_Create_Game_New_Table_Popup popupByGckey2 =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType
                  .ClubCreateGameNewTable) as Lobby_Create_Game_New_Table_Popup;
          if (null != popupByGckey2)
            popupByGckey2.ClosePopup(false);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// MTT creation reply. It closes the same popups as the SNG creation reply, and it also
    /// publishes the packet afterwards on every result.
    /// </summary>
    public class Club_Mtt_Create_Game_RES : LsCommand<lcs_club.P_Club_Mtt_Create_Game_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        // On success the game list popup and the new-table popup are closed, as for a sit-and-go.
        if (_pk.err_cd != ls._e_err_t.no_error)
        {
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        }
        else
        {
          Lobby_Create_Game_Popup popupByGckey =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                  Lobby_Create_Game_Popup;
          if (null != popupByGckey)
            popupByGckey.ClosePopup(false);
          Lobby_Create_Game_New_Table_Popup popupByGckey2 =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType
                  .ClubCreateGameNewTable) as Lobby_Create_Game_New_Table_Popup;
          if (null != popupByGckey2)
            popupByGckey2.ClosePopup(false);
        }
        // After a failure the new-table popup, still open, receives the result, for example to
        // re-enable its inputs.
        FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
            PopupController.PopupType.ClubCreateGameNewTable);
        return true;
      }
    }
    /// <summary>
    /// MTT create-from-template reply. It touches neither the overlay nor the lock popup. On
    /// success it closes only the create-game popup.
    /// </summary>
    public class Club_Mtt_Templ_Create_Game_RES : LsCommand<lcs_club.P_Club_Mtt_Templ_Create_Game_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          Lobby_Create_Game_Popup popupByGckey =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                  Lobby_Create_Game_Popup;
          if (null != popupByGckey)
            popupByGckey.ClosePopup(false);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// MTT template detail. On success it opens the new-table popup in new_mtt_game mode, with the
    /// packet passed as the sixth argument after one null.
    /// </summary>
    public class Club_Mtt_Templ_Detail_RES : LsCommand<lcs_club.P_Club_Mtt_Templ_Detail_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          _e_game gameType = _e_game.Holdem;
          if (ModuleGameType.IsOmaha(_pk.si_no))
            gameType = _e_game.Omaha4;
          else if (ModuleGameType.IsSixPlusHo(_pk.si_no))
            gameType = _e_game.SixPlusHo;
          FSMonoSingleton<PopupManager>.Instance.ShowClubCreateGameNewTable(_pk.club_no, _pk.temp.is_union_game,
              Lobby_Create_Game_New_Table_Popup._e_new_table_open_type.new_mtt_game, gameType, null, _pk, si_no: _pk.si_no);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// MTT template save. It refreshes the template panel for si_no, then closes the new-table
    /// popup.
    /// </summary>
    public class Club_Mtt_Templ_Save_RES : LsCommand<lcs_club.P_Club_Mtt_Templ_Save_RES>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.HideLoadingUI_NetworkWait();
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          Lobby_Create_Game_Popup popupByGckey =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType.ClubCreateGame) as
                  Lobby_Create_Game_Popup;
          if (null != popupByGckey)
            popupByGckey.ShowTempletePanel(_pk.si_no);
          Lobby_Create_Game_New_Table_Popup popupByGckey2 =
              FSMonoSingleton<PopupManager>.Instance.GetPopupByGCKey(PopupController.PopupType
                  .ClubCreateGameNewTable) as Lobby_Create_Game_New_Table_Popup;
          if (null != popupByGckey2)
            popupByGckey2.ClosePopup(false);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// The satellite candidate messages all feed the member-detail satellite-target popup through
    /// Publish. Start and Update check err_cd first, while End publishes without any check.
    /// </summary>
    public class Club_Satellite_Candidate_Start_RES : LsCommand<lcs_club.P_Club_Satellite_Candidate_Start_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
              PopupController.PopupType.ClubMemberDetailSatelliteTarget);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    public class Club_Satellite_Candidate_Update_INFO : LsCommand<lcs_club.P_Club_Satellite_Candidate_Update_INFO>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
              PopupController.PopupType.ClubMemberDetailSatelliteTarget);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    public class Club_Satellite_Candidate_End_INFO : LsCommand<lcs_club.P_Club_Satellite_Candidate_End_INFO>
    {
      protected override bool RunCommand()
      {
        // No err_cd check here: the end notice is always forwarded.
        FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
            PopupController.PopupType.ClubMemberDetailSatelliteTarget);
        return true;
      }
    }
    /// <summary>
    /// The upcoming-satellite messages go to the tournament information popup type. Update and
    /// Start report errors first, while the End notice is published unconditionally.
    /// </summary>
    public class Club_Satellite_Upcoming_Update_INFO : LsCommand<lcs_club.P_Club_Satellite_Upcoming_Update_INFO>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
              PopupController.PopupType.Tournament_Infomation);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    public class Club_Satellite_Upcoming_End_INFO : LsCommand<lcs_club.P_Club_Satellite_Upcoming_End_INFO>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
            PopupController.PopupType.Tournament_Infomation);
        return true;
      }
    }
    public class Club_Satellite_Upcoming_Start_RES : LsCommand<lcs_club.P_Club_Satellite_Upcoming_Start_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
        {
          FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
              PopupController.PopupType.Tournament_Infomation);
        }
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// The multi-day Day 1 messages follow the same pattern as the upcoming-satellite ones, and
    /// they also target the tournament information popup type.
    /// </summary>
    public class Club_Multiday_Day1_Update_INFO : LsCommand<lcs_club.P_Club_Multiday_Day1_Update_INFO>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
          FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
              PopupController.PopupType.Tournament_Infomation);
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    public class Club_Multiday_Day1_End_INFO : LsCommand<lcs_club.P_Club_Multiday_Day1_End_INFO>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
            PopupController.PopupType.Tournament_Infomation);
        return true;
      }
    }
    public class Club_Multiday_Day1_Start_RES : LsCommand<lcs_club.P_Club_Multiday_Day1_Start_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd == ls._e_err_t.no_error)
          FSMonoSingleton<PopupManager>.Instance.Publish(popup => popup.ResDataInfo(_pk),
              PopupController.PopupType.Tournament_Infomation);
        else
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        return true;
      }
    }
    /// <summary>
    /// Start-time edit reply. On success it shows a toast, publishes to three popup types, then
    /// redraws one satellite information popup.
    /// </summary>
    public class Club_Set_StartTime_RES : LsCommand<lcs_club.P_Club_Set_StartTime_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd != ls._e_err_t.no_error)
        {
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        }
        else
        {
          // A zero tour_no ends the handler: no toast is shown and no popup is updated.
          if (_pk.tour_no == 0)
            return true;
          FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(
              LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_start_time_edit_complete"), false);
          // This form of Publish passes both the packet and relay_gc_index to each listed popup
          // type: tournament information, time select and date-time select.
          FSMonoSingleton<PopupManager>.Instance.Publish(
              (popup, pk) =>
                  popup.ResDataInfo(pk, pk.relay_gc_index), _pk, _pk.relay_gc_index,
              PopupController.PopupType.Tournament_Infomation, PopupController.PopupType.TimeSelect,
              PopupController.PopupType.DateTimeSelect);
          // With a positive relay index in a single-process app, only the satellite popup matching
          // both index and tour is redrawn. The system popup is then never consulted, even when
          // GetPopup finds nothing. Example: relay_gc_index 3 and tour_no 10 call GetPopup(3, 10).
          // Index 0, or a multi-process app, calls GetSystemPopup(10) instead.
          if (0 < _pk.relay_gc_index && !App.IsMultiProcess())
          {
            SatelliteInformationPopup popup =
                SatelliteInformationPopup.GetPopup(_pk.relay_gc_index, _pk.tour_no);
            if (null != popup)
              popup.Draw_P_Club_Set_StartTime_RES(_pk);
            return true;
          }
          SatelliteInformationPopup systemPopup = SatelliteInformationPopup.GetSystemPopup(_pk.tour_no);
          if (null != systemPopup)
            systemPopup.Draw_P_Club_Set_StartTime_RES(_pk);
        }
        return true;
      }
    }
    public class Club_PinOfTop_Edit_RES : LsCommand<lcs_club.P_Club_PinOfTop_Edit_RES>
    {
      protected override bool RunCommand()
      {
        switch (_pk.err_cd)
        {
          // Success shows the on or off toast that matches pin_of_top, then continues to the popup
          // updates below the switch.
          case ls._e_err_t.no_error:
            if (_pk.pin_of_top)
              FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(
                  LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_pin_on"), false);
            else
              FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(
                  LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_pin_off"), false);

            break;
          // This error is reported, but the handler continues. pin_of_top is forced to false in
          // the packet, so the popups below are drawn as unpinned.
          case ls._e_err_t.cant_edit_pin_of_top:
            ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
            _pk.pin_of_top = false;
            break;
          // Any other error ends the handler here and returns whatever HandleLocalize returns.
          // This is the only path in the file whose result is not the literal true.
          default:
            return ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        }
        FSMonoSingleton<PopupManager>.Instance.Publish(
            (popup, pk) => popup.ResDataInfo(pk), _pk,
            PopupController.PopupType.HostSettingPopup_MTT);
        // The system popup for tour_no takes priority. Otherwise the open popup list is searched,
        // and the first popup whose TourNo matches is redrawn. When GetPopups returns false, the
        // handler stops without drawing.
        Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
        if (null != systemPopup)
        {
          systemPopup.Draw_P_Club_PinOfTop_Edit_RES(_pk);
          return true;
        }
        if (!Tournament_InformationPopup.GetPopups(out List<Tournament_InformationPopup> popups))
          return true;
        systemPopup = popups.Find(x => x.TourNo == _pk.tour_no);
        if (null != systemPopup)
          systemPopup.Draw_P_Club_PinOfTop_Edit_RES(_pk);
        return true;
      }
    }
    /// <summary>
    /// Stop or cancel MTT reply. Errors are only reported. On success the handler shows a toast and
    /// publishes the packet.
    /// </summary>
    public class Club_Stop_MTT_RES : LsCommand<lcs_club.P_Club_Stop_MTT_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd != ls._e_err_t.no_error)
        {
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name, _pk.club_no);
        }
        else
        {
          // is_cancel chooses the cancel message. Only the stop message is passed through
          // ParceNewLine before it is shown.
          FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(_pk.is_cancel ? LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("msg_mtt_cancel_complete") : Localization.StringExtension.ParceNewLine(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey(
              "msg_mtt_stop_complete")), false);
          // The packet goes to the auto buy-in popup and to both host setting popups, MTT and SNG.
          FSMonoSingleton<PopupManager>.Instance.Publish(
              (popup, pk) => popup.ResDataInfo(pk), _pk,
              PopupController.PopupType.AuthoBuyIn_Popup, PopupController.PopupType.HostSettingPopup_MTT,
              PopupController.PopupType.HostSettingPopup_SNG);
        }
        return true;
      }
    }
    /// <summary>
    /// Prize-pool reply. Only failures are handled, and success has no visible effect.
    /// HandleLocalize receives no club number here, unlike the other handlers.
    /// </summary>
    public class Club_Prize_Pool_RES : LsCommand<lcs_club.P_Club_Prize_Pool_RES>
    {
      protected override bool RunCommand()
      {
        if (_pk.err_cd != ls._e_err_t.no_error)
          ErrorCodeHelper.HandleLocalize(_pk.err_cd, MethodBase.GetCurrentMethod().Name);
        return true;
      }
    }
    /// <summary>
    /// Buy-in register notice, handled without any err_cd check. It publishes to the auto buy-in
    /// popup, then redraws a tournament information popup using the same system-first lookup as the
    /// pin reply.
    /// </summary>
    public class Club_Autho_Buyin_Register_INFO : LsCommand<lcs_club.P_Club_Autho_Buyin_Register_INFO>
    {
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.Publish(
            (popup, pk) =>
                popup.ResDataInfo(pk), _pk, PopupController.PopupType.AuthoBuyIn_Popup);
        Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
        if (null != systemPopup)
        {
          systemPopup.Draw_P_Club_Autho_Buyin_Register_INFO(_pk);
          return true;
        }
        if (!Tournament_InformationPopup.GetPopups(out List<Tournament_InformationPopup> popups))
          return true;
        systemPopup = popups.Find(x => x.TourNo == _pk.tour_no);
        if (null != systemPopup)
          systemPopup.Draw_P_Club_Autho_Buyin_Register_INFO(_pk);
        return true;
      }
    }
    public partial class Club_Autho_Buyin_Edit_INFO : LsCommand<lcs_club.P_Club_Autho_Buyin_Edit_INFO>
    {
      /// <summary>
      /// Handles buy-in edits the same way register notices are handled. It publishes to the auto
      /// buy-in popup, then redraws the system popup for tour_no if one exists, else the first open
      /// popup with that TourNo.
      /// </summary>
      protected override bool RunCommand()
      {
        FSMonoSingleton<PopupManager>.Instance.Publish(
            (popup, pk) => popup.ResDataInfo(pk), _pk,
            PopupController.PopupType.AuthoBuyIn_Popup);
        Tournament_InformationPopup systemPopup = Tournament_InformationPopup.GetSystemPopup(_pk.tour_no);
        if (null != systemPopup)
        {
          systemPopup.Draw_P_Club_Autho_Buyin_Edit_INFO(_pk);
          return true;
        }
        if (!Tournament_InformationPopup.GetPopups(out List<Tournament_InformationPopup> popups))
          return true;
        // Find returns only the first match, so if several open popups share the tour number, only
        // one is redrawn.
        systemPopup = popups.Find(x => x.TourNo == _pk.tour_no);
        if (null != systemPopup)
          systemPopup.Draw_P_Club_Autho_Buyin_Edit_INFO(_pk);
        return true;
      }
    }
  }
}
