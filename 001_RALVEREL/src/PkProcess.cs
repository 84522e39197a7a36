/*
 * Routes decoded packets to typed command objects. RunLs takes the lcs segments and RunGs the gcs
 * segments; each casts the high value hv to a segment enum and the low value lv to that segment's
 * offset enum. The chosen Run_ method then maps the offset to the nested command type of the same
 * name and calls _command.Push with that type, the packet and a key. The key is the caller's gcKey
 * for gcs traffic and -1L for lcs traffic. Offsets listed against an empty break are dropped
 * quietly, while any offset not listed is reported through HSDebug.ErrLog.
 */
namespace RALVEREL
{
    /// <summary>
    /// Keeps no state of its own apart from the two injected services, so each call to RunLs or
    /// RunGs is routed without regard to any earlier packet. Routing a new offset means adding a
    /// case to the Run_ method for its segment. The entry methods only need to change when a whole
    /// segment is added.
    /// </summary>
    public abstract class PkProcess
    {
        /// <summary>
        /// Relay service handed to the constructor and kept as protected so subclasses can reach
        /// it; the routing in this class goes only through _command.
        /// </summary>
        protected PkRelayService _pkRelay;
        /// <summary>
        /// Receiver of every routed packet: each recognised offset ends in a call to Push on this
        /// service. The constructor assigns whatever it is given, so if this were null the first
        /// routed packet would throw a NullReferenceException instead of being logged.
        /// </summary>
        protected PkCommandService _command;

        #region Protocol
        /// <summary>
        /// Handles the CO segment of game-connection traffic. It is reached from RunGs, which has
        /// already cast the low value to _e_gcs_co_offset. It forwards gcKey unchanged, so each
        /// pushed command carries the key RunGs was called with.
        /// </summary>
        protected void Run_gcs_co(_e_gcs_co_offset offset, PacketObject data, long gcKey)
        {
            // The offset comes from a plain cast of a ushort, so it can hold a number that no enum
            // member has. Such a value matches no case label and lands in the default branch,
            // where it is logged instead of pushed.
            switch (offset)
            {
                // Trace: RunGs(7, hv, lv, data) with (byte)hv equal to _e_gcs_seg.CO and lv equal
                // to the value of Option_INFO comes here and calls
                // _command.Push<Cmd_gcs_co.Option_INFO>(data, 7). The type argument is fixed at
                // compile time, so the offset alone picks the command class, and nothing at run
                // time checks that the offset name and the type name agree.
                case _e_gcs_co_offset.Option_INFO: _command.Push<Cmd_gcs_co.Option_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Table_Data_INFO: _command.Push<Cmd_gcs_co.Table_Data_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.PCard_INFO: _command.Push<Cmd_gcs_co.PCard_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.BCard_INFO: _command.Push<Cmd_gcs_co.BCard_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.CardHand_INFO: _command.Push<Cmd_gcs_co.CardHand_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.ChipTable_INFO: _command.Push<Cmd_gcs_co.ChipTable_INFO>(data, gcKey); break;
                // Blind_CMD, Blind_RES and Blind_INFO are separate enum members with separate
                // command types, so the suffix carries through to the choice of command. C#
                // rejects two case labels with the same constant value, so these members must keep
                // distinct values for this switch to compile.
                case _e_gcs_co_offset.Blind_CMD: _command.Push<Cmd_gcs_co.Blind_CMD>(data, gcKey); break;
                case _e_gcs_co_offset.Blind_RES: _command.Push<Cmd_gcs_co.Blind_RES>(data, gcKey); break;
                case _e_gcs_co_offset.Blind_INFO: _command.Push<Cmd_gcs_co.Blind_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Ante_INFO: _command.Push<Cmd_gcs_co.Ante_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Wait_for_BB_INFO: _command.Push<Cmd_gcs_co.Wait_for_BB_INFO>(data, gcKey); break;
                // Each of the four Select offsets gets its own command. Select_Reserve_Save_INFO,
                // a related name, is not among them: it sits in the ignored stack further down, so
                // such a packet produces neither a command nor a log entry.
                case _e_gcs_co_offset.Select_CMD: _command.Push<Cmd_gcs_co.Select_CMD>(data, gcKey); break;
                case _e_gcs_co_offset.Select_INFO: _command.Push<Cmd_gcs_co.Select_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Select_Reserve_INFO: _command.Push<Cmd_gcs_co.Select_Reserve_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Select_RES: _command.Push<Cmd_gcs_co.Select_RES>(data, gcKey); break;
                // Case order has no effect on matching here, since every label with statements
                // ends in its own break. The Show_PCard_Open entries can therefore be listed RES,
                // INFO, CMD without changing which command each packet gets.
                case _e_gcs_co_offset.Show_INFO: _command.Push<Cmd_gcs_co.Show_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Show_PCard_Open_RES: _command.Push<Cmd_gcs_co.Show_PCard_Open_RES>(data, gcKey); break;
                case _e_gcs_co_offset.Show_PCard_Open_INFO: _command.Push<Cmd_gcs_co.Show_PCard_Open_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Show_PCard_Open_CMD: _command.Push<Cmd_gcs_co.Show_PCard_Open_CMD>(data, gcKey); break;
                case _e_gcs_co_offset.Show_Rabbit_Card_CMD: _command.Push<Cmd_gcs_co.Show_Rabbit_Card_CMD>(data, gcKey); break;
                case _e_gcs_co_offset.Show_Rabbit_Card_RES: _command.Push<Cmd_gcs_co.Show_Rabbit_Card_RES>(data, gcKey); break;
                // Result_INFO and RIT_Result_INFO go to different command types, so a handler
                // registered for one never receives packets of the other.
                case _e_gcs_co_offset.Result_INFO: _command.Push<Cmd_gcs_co.Result_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.RIT_Result_INFO: _command.Push<Cmd_gcs_co.RIT_Result_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Table_State_INFO: _command.Push<Cmd_gcs_co.Table_State_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Dealer_Seat_INFO: _command.Push<Cmd_gcs_co.Dealer_Seat_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Blind_Seat_INFO: _command.Push<Cmd_gcs_co.Blind_Seat_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.DeadBlind_Seat_INFO: _command.Push<Cmd_gcs_co.DeadBlind_Seat_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.PCard_Show_INFO: _command.Push<Cmd_gcs_co.PCard_Show_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.Win_Prob_INFO: _command.Push<Cmd_gcs_co.Win_Prob_INFO>(data, gcKey); break;
                // The RIT_PROPOSE and RIT_CONFIRM families each have CMD, RES and INFO forms, and
                // all six are routed. Each packet is pushed with no memory of earlier ones, so any
                // pairing of a CMD with a later RES has to be kept by whatever consumes the
                // commands.
                case _e_gcs_co_offset.RIT_PROPOSE_CMD: _command.Push<Cmd_gcs_co.RIT_PROPOSE_CMD>(data, gcKey); break;
                case _e_gcs_co_offset.RIT_PROPOSE_RES: _command.Push<Cmd_gcs_co.RIT_PROPOSE_RES>(data, gcKey); break;
                case _e_gcs_co_offset.RIT_PROPOSE_INFO: _command.Push<Cmd_gcs_co.RIT_PROPOSE_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.RIT_CONFIRM_CMD: _command.Push<Cmd_gcs_co.RIT_CONFIRM_CMD>(data, gcKey); break;
                case _e_gcs_co_offset.RIT_CONFIRM_RES: _command.Push<Cmd_gcs_co.RIT_CONFIRM_RES>(data, gcKey); break;
                case _e_gcs_co_offset.RIT_CONFIRM_INFO: _command.Push<Cmd_gcs_co.RIT_CONFIRM_INFO>(data, gcKey); break;
                // RIT_Buy_Add_Time_RES is the only Buy_Add_Time offset named in this switch; any
                // other offset of that family would fall to the default branch and be logged.
                case _e_gcs_co_offset.RIT_Buy_Add_Time_RES: _command.Push<Cmd_gcs_co.RIT_Buy_Add_Time_RES>(data, gcKey); break;
                // AII_Propose_CMD and AII_Propose_CMD_INFO differ only by suffix but are distinct
                // members mapped to distinct command types. Renaming either enum member means
                // changing both this label and the matching Cmd_gcs_co type name, or the file
                // stops compiling.
                case _e_gcs_co_offset.AII_Propose_CMD: _command.Push<Cmd_gcs_co.AII_Propose_CMD>(data, gcKey); break;
                case _e_gcs_co_offset.AII_Propose_CMD_INFO: _command.Push<Cmd_gcs_co.AII_Propose_CMD_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.AII_Propose_RES: _command.Push<Cmd_gcs_co.AII_Propose_RES>(data, gcKey); break;
                case _e_gcs_co_offset.AII_Propose_INFO: _command.Push<Cmd_gcs_co.AII_Propose_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.AII_Propose_Mandatory_INFO: _command.Push<Cmd_gcs_co.AII_Propose_Mandatory_INFO>(data, gcKey); break;
                case _e_gcs_co_offset.AII_Payout_INFO: _command.Push<Cmd_gcs_co.AII_Payout_INFO>(data, gcKey); break;
                // Time_Bank_Select_RES and Time_Bank_Start_INFO are routed, while
                // Time_Bank_Start_CMD is in the ignored stack below. A start command of this
                // family is therefore accepted silently and produces no Push.
                case _e_gcs_co_offset.Time_Bank_Select_RES: _command.Push<Cmd_gcs_co.Time_Bank_Select_RES>(data, gcKey); break;
                case _e_gcs_co_offset.Time_Bank_Start_INFO: _command.Push<Cmd_gcs_co.Time_Bank_Start_INFO>(data, gcKey); break;
                // Card_Squeeze_Start_CMD is routed but Card_Squeeze_End_CMD is ignored below. To
                // give an ignored offset a handler, remove it from that stack as well, because
                // listing the same label twice in one switch is a compile error.
                case _e_gcs_co_offset.Card_Squeeze_Start_CMD: _command.Push<Cmd_gcs_co.Card_Squeeze_Start_CMD>(data, gcKey); break;

                // Six labels share one empty break. These offsets are matched and dropped with no
                // Push and no log line, which is what separates them from unknown values.
                // Inserting a statement between stacked labels would end the group early, because
                // C# does not let a case with statements fall through to the next label.
                case _e_gcs_co_offset.Select_Reserve_Save_INFO:
                case _e_gcs_co_offset.Call_Time_Start_RES:
                case _e_gcs_co_offset.Call_Time_Start_INFO:
                case _e_gcs_co_offset.Call_Time_Data_INFO:
                case _e_gcs_co_offset.Time_Bank_Start_CMD:
                case _e_gcs_co_offset.Card_Squeeze_End_CMD:
                    break;
                // Any offset not named above ends here. ErrLog gets a prefix naming this method
                // and a format string filled with offset.ToString(). For a named member that
                // string is the member name; for an undefined value such as 9999 it is the digits
                // "9999". Nothing is pushed for the packet.
                default: HSDebug.ErrLog("Error On PkProcess+Run_gcs_co : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the CONN segment. For lv 1102, RunGs has already called AddGs with this gcKey
        /// before entering, so that call is made before the command for such a packet is pushed.
        /// </summary>
        protected void Run_gcs_conn(_e_gcs_conn_offset offset, PacketObject data, long gcKey)
        {
            switch (offset)
            {
                // Connect_Version_RES and Connect_RES are routed as separate commands. The
                // dispatcher does not require one before the other and pushes either one whenever
                // it arrives.
                case _e_gcs_conn_offset.Connect_Version_RES: _command.Push<Cmd_gcs_conn.Connect_Version_RES>(data, gcKey); break;
                case _e_gcs_conn_offset.Connect_RES: _command.Push<Cmd_gcs_conn.Connect_RES>(data, gcKey); break;
                case _e_gcs_conn_offset.Login_INFO: _command.Push<Cmd_gcs_conn.Login_INFO>(data, gcKey); break;
                case _e_gcs_conn_offset.GCS_Error_INFO: _command.Push<Cmd_gcs_conn.GCS_Error_INFO>(data, gcKey); break;
                case _e_gcs_conn_offset.Close_RES: _command.Push<Cmd_gcs_conn.Close_RES>(data, gcKey); break;
                case _e_gcs_conn_offset.App_Refresh_RES: _command.Push<Cmd_gcs_conn.App_Refresh_RES>(data, gcKey); break;
                case _e_gcs_conn_offset.Transfer_Reconnect_CMD: _command.Push<Cmd_gcs_conn.Transfer_Reconnect_CMD>(data, gcKey); break;

                // Turn_Ping_INFO is matched and dropped: it never reaches _command and is not
                // logged. Adding a handler for it means replacing this break with a Push line.
                case _e_gcs_conn_offset.Turn_Ping_INFO: break;
                // Unlisted CONN offsets are logged with this method's prefix, and nothing is
                // pushed. The AddGs call in RunGs for lv 1102 runs before this switch, so it
                // happens whether or not 1102 is routed here.
                default: HSDebug.ErrLog("Error On PkProcess+Run_gcs_conn : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the PLAY segment, the longest of the gcs tables. Like the other gcs methods, it
        /// forwards the caller's gcKey rather than -1L.
        /// </summary>
        protected void Run_gcs_play(_e_gcs_play_offset offset, PacketObject data, long gcKey)
        {
            switch (offset)
            {
                // Trace: a PLAY packet whose lv equals the value of Table_Enter_Start_INFO calls
                // _command.Push<Cmd_gcs_play.Table_Enter_Start_INFO>(data, gcKey). The Complete
                // and Leave offsets below each have their own type, so enter start and enter
                // complete reach different commands.
                case _e_gcs_play_offset.Table_Enter_Start_INFO: _command.Push<Cmd_gcs_play.Table_Enter_Start_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Table_Enter_Complete_INFO: _command.Push<Cmd_gcs_play.Table_Enter_Complete_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Table_Leave_Complete_INFO: _command.Push<Cmd_gcs_play.Table_Leave_Complete_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Play_Option_INFO: _command.Push<Cmd_gcs_play.Play_Option_INFO>(data, gcKey); break;
                // Seat_RES, Seat_INFO and Seat_CMD are routed independently. The switch holds
                // nothing between packets, so it does not wait for a RES after a CMD, and it does
                // not drop an INFO that arrives first.
                case _e_gcs_play_offset.Seat_RES: _command.Push<Cmd_gcs_play.Seat_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Seat_INFO: _command.Push<Cmd_gcs_play.Seat_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Seat_CMD: _command.Push<Cmd_gcs_play.Seat_CMD>(data, gcKey); break;
                case _e_gcs_play_offset.Sitout_Time_INFO: _command.Push<Cmd_gcs_play.Sitout_Time_INFO>(data, gcKey); break;
                // The Buyin trio follows the same one-member-one-type pattern. A Buyin member
                // added to the enum later would be logged by the default branch until a case line
                // for it is added here.
                case _e_gcs_play_offset.Buyin_CMD: _command.Push<Cmd_gcs_play.Buyin_CMD>(data, gcKey); break;
                case _e_gcs_play_offset.Buyin_RES: _command.Push<Cmd_gcs_play.Buyin_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Buyin_INFO: _command.Push<Cmd_gcs_play.Buyin_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Time_INFO: _command.Push<Cmd_gcs_play.Time_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Time_List_INFO: _command.Push<Cmd_gcs_play.Time_List_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Timeout_RES: _command.Push<Cmd_gcs_play.Timeout_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Stage_No_INFO: _command.Push<Cmd_gcs_play.Stage_No_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Sit_Play_INFO: _command.Push<Cmd_gcs_play.Sit_Play_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Stage_End_Complete_RES: _command.Push<Cmd_gcs_play.Stage_End_Complete_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Enter_Player_INFO: _command.Push<Cmd_gcs_play.Enter_Player_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Change_User_Option_RES: _command.Push<Cmd_gcs_play.Change_User_Option_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Change_User_Option_Data_INFO: _command.Push<Cmd_gcs_play.Change_User_Option_Data_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.User_Currency_INFO: _command.Push<Cmd_gcs_play.User_Currency_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Profile_Self_Get_RES: _command.Push<Cmd_gcs_play.Profile_Self_Get_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Profile_Player_Get_RES: _command.Push<Cmd_gcs_play.Profile_Player_Get_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Profile_Kick_Out_RES: _command.Push<Cmd_gcs_play.Profile_Kick_Out_RES>(data, gcKey); break;
                // Five chat offsets are routed here. The Chat_RES of the lcs SYS segment belongs
                // to a different enum and is in Run_lcs_sys's ignored stack, so only this
                // PLAY-segment chat response produces a command.
                case _e_gcs_play_offset.Chat_RES: _command.Push<Cmd_gcs_play.Chat_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Chat_INFO: _command.Push<Cmd_gcs_play.Chat_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Chat_Enter_INFO: _command.Push<Cmd_gcs_play.Chat_Enter_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Chat_Before_RES: _command.Push<Cmd_gcs_play.Chat_Before_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Chat_Reco_Emoji_INFO: _command.Push<Cmd_gcs_play.Chat_Reco_Emoji_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Win_Loss_Update_INFO: _command.Push<Cmd_gcs_play.Win_Loss_Update_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.VPIP_Update_INFO: _command.Push<Cmd_gcs_play.VPIP_Update_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Straddle_Bubble_INFO: _command.Push<Cmd_gcs_play.Straddle_Bubble_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.NOTICE_INFO: _command.Push<Cmd_gcs_play.NOTICE_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.LEVEL_UP_INFO: _command.Push<Cmd_gcs_play.LEVEL_UP_INFO>(data, gcKey); break;
                // Hand history offsets of this segment go to Cmd_gcs_play types. Hnd_Hst_Main_RES
                // and Hnd_Hst_Detail_RES of the lcs SYS segment go to Cmd_lcs_sys types through
                // Run_lcs_sys instead, so the same family name maps to two command classes
                // depending on the segment byte.
                case _e_gcs_play_offset.Hnd_Hst_Info_V2_RES: _command.Push<Cmd_gcs_play.Hnd_Hst_Info_V2_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Hnd_Hst_Stage_End_INFO: _command.Push<Cmd_gcs_play.Hnd_Hst_Stage_End_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Hnd_Hst_Enter_INFO: _command.Push<Cmd_gcs_play.Hnd_Hst_Enter_INFO>(data, gcKey); break;
                // The Realtime_Result group mixes RES, INFO and CMD suffixes, and each one is
                // pushed with the same gcKey as it arrives. TGM_Realtime_Result_Final_CMD in
                // Run_gcs_tco is a separate member that maps to Cmd_gcs_tco, not to this type.
                case _e_gcs_play_offset.Realtime_Result_RES: _command.Push<Cmd_gcs_play.Realtime_Result_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Realtime_Result_Player_INFO: _command.Push<Cmd_gcs_play.Realtime_Result_Player_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Realtime_Result_Hnd_INFO: _command.Push<Cmd_gcs_play.Realtime_Result_Hnd_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Realtime_Result_Spc_INFO: _command.Push<Cmd_gcs_play.Realtime_Result_Spc_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Realtime_Result_Final_CMD: _command.Push<Cmd_gcs_play.Realtime_Result_Final_CMD>(data, gcKey); break;
                case _e_gcs_play_offset.Wait_List_Add_Wait_RES: _command.Push<Cmd_gcs_play.Wait_List_Add_Wait_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Wait_List_Cancel_Wait_RES: _command.Push<Cmd_gcs_play.Wait_List_Cancel_Wait_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Wait_List_Update_Wait_INFO: _command.Push<Cmd_gcs_play.Wait_List_Update_Wait_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Splash_Ticket_Update_INFO: _command.Push<Cmd_gcs_play.Splash_Ticket_Update_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Splash_Item_Prepare_RES: _command.Push<Cmd_gcs_play.Splash_Item_Prepare_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Splash_Item_Use_RES: _command.Push<Cmd_gcs_play.Splash_Item_Use_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Splash_Item_Use_INFO: _command.Push<Cmd_gcs_play.Splash_Item_Use_INFO>(data, gcKey); break;
                // Club offsets arriving on a game connection go to Cmd_gcs_play types and keep
                // gcKey. Club traffic of the lcs CLUB segment goes through Run_lcs_club with -1L.
                // Similarly named offsets, such as the MenuPermission checks, therefore reach two
                // different command classes.
                case _e_gcs_play_offset.Club_Game_Start_RES: _command.Push<Cmd_gcs_play.Club_Game_Start_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Game_Start_INFO: _command.Push<Cmd_gcs_play.Club_Game_Start_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Game_Update_INFO: _command.Push<Cmd_gcs_play.Club_Game_Update_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Data_INFO: _command.Push<Cmd_gcs_play.Club_Data_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Option_RES: _command.Push<Cmd_gcs_play.Club_Option_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Game_Result_INFO: _command.Push<Cmd_gcs_play.Club_Game_Result_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Option_Change_RES: _command.Push<Cmd_gcs_play.Club_Option_Change_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Option_Change_INFO: _command.Push<Cmd_gcs_play.Club_Option_Change_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Auth_Buyin_Register_INFO: _command.Push<Cmd_gcs_play.Club_Auth_Buyin_Register_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Auth_Buyin_List_RES: _command.Push<Cmd_gcs_play.Club_Auth_Buyin_List_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Auth_Buyin_Process_RES: _command.Push<Cmd_gcs_play.Club_Auth_Buyin_Process_RES>(data, gcKey); break;
                case _e_gcs_play_offset.Club_Auth_Buyin_Process_INFO: _command.Push<Cmd_gcs_play.Club_Auth_Buyin_Process_INFO>(data, gcKey); break;
                case _e_gcs_play_offset.Club_MenuPermission_Check_RES: _command.Push<Cmd_gcs_play.Club_MenuPermission_Check_RES>(data, gcKey); break;

                // App_Background_INFO is matched and dropped, with no Push and no log entry.
                case _e_gcs_play_offset.App_Background_INFO: break;
                // Unlisted PLAY offsets are logged with this method's prefix, and nothing is
                // pushed.
                default: HSDebug.ErrLog("Error On PkProcess+Run_gcs_play : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the TCO segment. Unlike the other gcs methods it has no ignored stack, so every
        /// TCO offset not routed here reaches the default branch and is logged.
        /// </summary>
        protected void Run_gcs_tco(_e_gcs_tco_offset offset, PacketObject data, long gcKey)
        {
            switch (offset)
            {
                // Trace: a TCO packet with lv equal to the value of TGM_State_Info calls
                // _command.Push<Cmd_gcs_tco.TGM_State_Info>(data, gcKey). Member names in this
                // enum mix the Info, INFO and NOTI spellings, and each command type copies its
                // member's spelling exactly, so a new case has to do the same.
                case _e_gcs_tco_offset.TGM_State_Info: _command.Push<Cmd_gcs_tco.TGM_State_Info>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_GameStart_NOTI: _command.Push<Cmd_gcs_tco.TGM_GameStart_NOTI>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Notice_NOTI: _command.Push<Cmd_gcs_tco.TGM_Notice_NOTI>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Level_NOTI: _command.Push<Cmd_gcs_tco.TGM_Level_NOTI>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_BreakTime_NOTI: _command.Push<Cmd_gcs_tco.TGM_BreakTime_NOTI>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Tour_Level_INFO: _command.Push<Cmd_gcs_tco.TGM_Tour_Level_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_LR_INFO: _command.Push<Cmd_gcs_tco.TGM_LR_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Player_Info: _command.Push<Cmd_gcs_tco.TGM_Player_Info>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Tour_Data_Info: _command.Push<Cmd_gcs_tco.TGM_Tour_Data_Info>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Prize_INFO: _command.Push<Cmd_gcs_tco.TGM_Prize_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Stack_INFO: _command.Push<Cmd_gcs_tco.TGM_Stack_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Reward_NOTI: _command.Push<Cmd_gcs_tco.TGM_Reward_NOTI>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Rank_INFO: _command.Push<Cmd_gcs_tco.TGM_Rank_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_CURRENT_INFO: _command.Push<Cmd_gcs_tco.TGM_CURRENT_INFO>(data, gcKey); break;
                // TGM_Reward_NOTI and TGM_Reward_NOTI_SPLIT are separate members with separate
                // command types, so a split reward notification does not reach the command for the
                // plain one.
                case _e_gcs_tco_offset.TGM_Reward_NOTI_SPLIT: _command.Push<Cmd_gcs_tco.TGM_Reward_NOTI_SPLIT>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Enter_Final_Table_INFO: _command.Push<Cmd_gcs_tco.TGM_Enter_Final_Table_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Realtime_Result_Final_CMD: _command.Push<Cmd_gcs_tco.TGM_Realtime_Result_Final_CMD>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Bounty_INFO: _command.Push<Cmd_gcs_tco.TGM_Bounty_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Bounty_Result_INFO: _command.Push<Cmd_gcs_tco.TGM_Bounty_Result_INFO>(data, gcKey); break;
                // Rebuy and Addon each have CMD, RES and INFO offsets, and Addon has an extra
                // TGM_AddonCheck_RES. Each is pushed on arrival, and any ordering between them is
                // left to the command handlers.
                case _e_gcs_tco_offset.TGM_Rebuy_CMD: _command.Push<Cmd_gcs_tco.TGM_Rebuy_CMD>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Rebuy_RES: _command.Push<Cmd_gcs_tco.TGM_Rebuy_RES>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Rebuy_INFO: _command.Push<Cmd_gcs_tco.TGM_Rebuy_INFO>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Addon_CMD: _command.Push<Cmd_gcs_tco.TGM_Addon_CMD>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_AddonCheck_RES: _command.Push<Cmd_gcs_tco.TGM_AddonCheck_RES>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Addon_RES: _command.Push<Cmd_gcs_tco.TGM_Addon_RES>(data, gcKey); break;
                case _e_gcs_tco_offset.TGM_Addon_INFO: _command.Push<Cmd_gcs_tco.TGM_Addon_INFO>(data, gcKey); break;
                // Logs any unlisted TCO offset. ErrLog receives the method prefix, the format
                // string and offset.ToString().
                default: HSDebug.ErrLog("Error On PkProcess+Run_gcs_tco : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the CLUB segment of lobby traffic. This path has no connection key, so every
        /// case passes -1L in its place. A command type that is also reached from a gcs path would
        /// see -1L here instead of a real key.
        /// </summary>
        protected void Run_lcs_club(_e_lcs_club_offset offset, PacketObject data)
        {
            // lv from RunLs is cast to _e_lcs_club_offset without any range check, as in the gcs
            // methods, so undefined numbers fall to the default branch.
            switch (offset)
            {
                // Trace: RunLs(hv, lv, pko) with (byte)hv equal to _e_lcs_seg.CLUB and lv equal to
                // the value of Club_Main_Lobby_InGame_RES calls
                // _command.Push<Cmd_lcs_club.Club_Main_Lobby_InGame_RES>(pko, -1L).
                case _e_lcs_club_offset.Club_Main_Lobby_InGame_RES: _command.Push<Cmd_lcs_club.Club_Main_Lobby_InGame_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Main_Lobby_Start_RES: _command.Push<Cmd_lcs_club.Club_Main_Lobby_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Main_Lobby_Update_INFO: _command.Push<Cmd_lcs_club.Club_Main_Lobby_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Main_Lobby_End_RES: _command.Push<Cmd_lcs_club.Club_Main_Lobby_End_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Create_RES: _command.Push<Cmd_lcs_club.Club_Create_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Create_Before_RES: _command.Push<Cmd_lcs_club.Club_Create_Before_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Create_Step2_RES: _command.Push<Cmd_lcs_club.Club_Create_Step2_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Join_Search_RES: _command.Push<Cmd_lcs_club.Club_Join_Search_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Join_RES: _command.Push<Cmd_lcs_club.Club_Join_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Join_Approve_INFO: _command.Push<Cmd_lcs_club.Club_Join_Approve_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Join_INFO: _command.Push<Cmd_lcs_club.Club_Join_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Notice_Edit_RES: _command.Push<Cmd_lcs_club.Club_Notice_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Name_Edit_RES: _command.Push<Cmd_lcs_club.Club_Name_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Logo_Edit_RES: _command.Push<Cmd_lcs_club.Club_Logo_Edit_RES>(data, -1L); break;
                // The Start, Update and End offsets of a view are separate members with separate
                // commands. This class keeps no state between them, so each is pushed as it comes,
                // whether or not a Start was seen.
                case _e_lcs_club_offset.Club_Lobby_View_Start_RES: _command.Push<Cmd_lcs_club.Club_Lobby_View_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Lobby_View_Update_INFO: _command.Push<Cmd_lcs_club.Club_Lobby_View_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Lobby_View_End_RES: _command.Push<Cmd_lcs_club.Club_Lobby_View_End_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Game_List_Start_RES: _command.Push<Cmd_lcs_club.Club_Game_List_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Game_List_Update_INFO: _command.Push<Cmd_lcs_club.Club_Game_List_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Game_List_End_RES: _command.Push<Cmd_lcs_club.Club_Game_List_End_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_RG_Detail_Start_RES: _command.Push<Cmd_lcs_club.Club_RG_Detail_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_RG_Detail_Update_INFO: _command.Push<Cmd_lcs_club.Club_RG_Detail_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_RG_Detail_End_RES: _command.Push<Cmd_lcs_club.Club_RG_Detail_End_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_RG_Detail_Wait_List_Add_RES: _command.Push<Cmd_lcs_club.Club_RG_Detail_Wait_List_Add_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_RG_Detail_Wait_List_Cancel_RES: _command.Push<Cmd_lcs_club.Club_RG_Detail_Wait_List_Cancel_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Check_Password_RES: _command.Push<Cmd_lcs_club.Club_Check_Password_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Create_Game_Before_RES: _command.Push<Cmd_lcs_club.Club_Create_Game_Before_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Templ_List_RES: _command.Push<Cmd_lcs_club.Club_Templ_List_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Templ_Delete_RES: _command.Push<Cmd_lcs_club.Club_Templ_Delete_RES>(data, -1L); break;
                // Ring, Sng and Mtt each have create, template-create, template-detail and
                // template-save responses. That makes twelve routed offsets in this run, each
                // mapped to its own command type.
                case _e_lcs_club_offset.Club_Ring_Create_Game_RES: _command.Push<Cmd_lcs_club.Club_Ring_Create_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Ring_Templ_Create_Game_RES: _command.Push<Cmd_lcs_club.Club_Ring_Templ_Create_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Ring_Templ_Detail_RES: _command.Push<Cmd_lcs_club.Club_Ring_Templ_Detail_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Ring_Templ_Save_RES: _command.Push<Cmd_lcs_club.Club_Ring_Templ_Save_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Sng_Create_Game_RES: _command.Push<Cmd_lcs_club.Club_Sng_Create_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Sng_Templ_Create_Game_RES: _command.Push<Cmd_lcs_club.Club_Sng_Templ_Create_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Sng_Templ_Detail_RES: _command.Push<Cmd_lcs_club.Club_Sng_Templ_Detail_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Sng_Templ_Save_RES: _command.Push<Cmd_lcs_club.Club_Sng_Templ_Save_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Mtt_Create_Game_RES: _command.Push<Cmd_lcs_club.Club_Mtt_Create_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Mtt_Templ_Create_Game_RES: _command.Push<Cmd_lcs_club.Club_Mtt_Templ_Create_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Mtt_Templ_Detail_RES: _command.Push<Cmd_lcs_club.Club_Mtt_Templ_Detail_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Mtt_Templ_Save_RES: _command.Push<Cmd_lcs_club.Club_Mtt_Templ_Save_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Set_StartTime_RES: _command.Push<Cmd_lcs_club.Club_Set_StartTime_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_PinOfTop_Edit_RES: _command.Push<Cmd_lcs_club.Club_PinOfTop_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Stop_MTT_RES: _command.Push<Cmd_lcs_club.Club_Stop_MTT_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Prize_Pool_RES: _command.Push<Cmd_lcs_club.Club_Prize_Pool_RES>(data, -1L); break;
                // The Autho_Buyin offsets of this segment go to Cmd_lcs_club, while the
                // Club_Auth_Buyin offsets of the PLAY segment go to Cmd_gcs_play. Autho and Auth
                // are spellings from different enums and cannot be swapped in a case label.
                case _e_lcs_club_offset.Club_Autho_Buyin_Register_INFO: _command.Push<Cmd_lcs_club.Club_Autho_Buyin_Register_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Autho_Buyin_Approve_RES: _command.Push<Cmd_lcs_club.Club_Autho_Buyin_Approve_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Autho_Buyin_Approve_INFO: _command.Push<Cmd_lcs_club.Club_Autho_Buyin_Approve_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Autho_Buyin_Edit_RES: _command.Push<Cmd_lcs_club.Club_Autho_Buyin_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Autho_Buyin_Edit_INFO: _command.Push<Cmd_lcs_club.Club_Autho_Buyin_Edit_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Sng_Auto_Create_Edit_RES: _command.Push<Cmd_lcs_club.Club_Sng_Auto_Create_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Autho_Ask_List_RES: _command.Push<Cmd_lcs_club.Club_Autho_Ask_List_RES>(data, -1L); break;
                // Club_Autho_List_Update_Icon_CMD and its RES are both routed, so a CMD offset
                // arriving on the lobby side produces a command object just as a response does.
                case _e_lcs_club_offset.Club_Autho_List_Update_Icon_CMD: _command.Push<Cmd_lcs_club.Club_Autho_List_Update_Icon_CMD>(data, -1L); break;
                case _e_lcs_club_offset.Club_Autho_List_Update_Icon_RES: _command.Push<Cmd_lcs_club.Club_Autho_List_Update_Icon_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Autho_Buyin_Cancel_RES: _command.Push<Cmd_lcs_club.Club_Autho_Buyin_Cancel_RES>(data, -1L); break;
                // The Satellite and Multiday groups end in End_INFO rather than End_RES. Each
                // label has to use the suffix the enum defines, since naming a member that does
                // not exist fails to compile.
                case _e_lcs_club_offset.Club_Satellite_Candidate_Start_RES: _command.Push<Cmd_lcs_club.Club_Satellite_Candidate_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Satellite_Candidate_Update_INFO: _command.Push<Cmd_lcs_club.Club_Satellite_Candidate_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Satellite_Candidate_End_INFO: _command.Push<Cmd_lcs_club.Club_Satellite_Candidate_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Satellite_Upcoming_Start_RES: _command.Push<Cmd_lcs_club.Club_Satellite_Upcoming_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Satellite_Upcoming_Update_INFO: _command.Push<Cmd_lcs_club.Club_Satellite_Upcoming_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Satellite_Upcoming_End_INFO: _command.Push<Cmd_lcs_club.Club_Satellite_Upcoming_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Multiday_Day1_Start_RES: _command.Push<Cmd_lcs_club.Club_Multiday_Day1_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Multiday_Day1_Update_INFO: _command.Push<Cmd_lcs_club.Club_Multiday_Day1_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Multiday_Day1_End_INFO: _command.Push<Cmd_lcs_club.Club_Multiday_Day1_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Counter_Main_RES: _command.Push<Cmd_lcs_club.Club_Counter_Main_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Detail_RES: _command.Push<Cmd_lcs_club.Club_Member_Detail_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Detail_Statistics_RES: _command.Push<Cmd_lcs_club.Club_Member_Detail_Statistics_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Detail_Send_Membership_RES: _command.Push<Cmd_lcs_club.Club_Member_Detail_Send_Membership_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Detail_MenuPermission_Get_RES: _command.Push<Cmd_lcs_club.Club_Member_Detail_MenuPermission_Get_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Detail_MenuPermission_Set_RES: _command.Push<Cmd_lcs_club.Club_Member_Detail_MenuPermission_Set_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Role_Edit_RES: _command.Push<Cmd_lcs_club.Club_Member_Role_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Role_Change_INFO: _command.Push<Cmd_lcs_club.Club_Member_Role_Change_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Alias_Note_Edit_RES: _command.Push<Cmd_lcs_club.Club_Member_Alias_Note_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_AccessGame_Get_RES: _command.Push<Cmd_lcs_club.Club_Member_AccessGame_Get_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_AccessGame_Set_RES: _command.Push<Cmd_lcs_club.Club_Member_AccessGame_Set_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Del_RES: _command.Push<Cmd_lcs_club.Club_Member_Del_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Del_INFO: _command.Push<Cmd_lcs_club.Club_Member_Del_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Agent_List_RES: _command.Push<Cmd_lcs_club.Club_Member_Agent_List_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Agent_Upline_Link_RES: _command.Push<Cmd_lcs_club.Club_Member_Agent_Upline_Link_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Trace_Start_RES: _command.Push<Cmd_lcs_club.Club_Member_Trace_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Trace_Update_INFO: _command.Push<Cmd_lcs_club.Club_Member_Trace_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Trace_End_RES: _command.Push<Cmd_lcs_club.Club_Member_Trace_End_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Detail_ChatBlock_Set_RES: _command.Push<Cmd_lcs_club.Club_Member_Detail_ChatBlock_Set_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_Detail_ChatBlock_Before_RES: _command.Push<Cmd_lcs_club.Club_Member_Detail_ChatBlock_Before_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Member_MenuPermission_Check_RES: _command.Push<Cmd_lcs_club.Club_Member_MenuPermission_Check_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Statistics_RES: _command.Push<Cmd_lcs_club.Club_Agent_Statistics_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Statistics_Filter_RES: _command.Push<Cmd_lcs_club.Club_Agent_Statistics_Filter_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Member_RES: _command.Push<Cmd_lcs_club.Club_Agent_Member_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Downline_Search_RES: _command.Push<Cmd_lcs_club.Club_Agent_Downline_Search_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Downline_Edit_RES: _command.Push<Cmd_lcs_club.Club_Agent_Downline_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Get_Balance_RES: _command.Push<Cmd_lcs_club.Club_Agent_Get_Balance_RES>(data, -1L); break;
                // For the agent credit operations, the dispatcher does not inspect the payload:
                // data is handed to Push exactly as received, and any checks on it happen in the
                // command types.
                case _e_lcs_club_offset.Club_Agent_Grant_Credit_RES: _command.Push<Cmd_lcs_club.Club_Agent_Grant_Credit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Send_Out_RES: _command.Push<Cmd_lcs_club.Club_Agent_Send_Out_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Agent_Claim_Back_RES: _command.Push<Cmd_lcs_club.Club_Agent_Claim_Back_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Applicants_RES: _command.Push<Cmd_lcs_club.Club_Applicants_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Applicants_Approve_RES: _command.Push<Cmd_lcs_club.Club_Applicants_Approve_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Set_Auto_Approve_RES: _command.Push<Cmd_lcs_club.Club_Set_Auto_Approve_RES>(data, -1L); break;
                // Send_Out and Claim_Back each have a Pretest response and a final response. Both
                // are routed, so the pretest step and the final step each produce their own
                // command.
                case _e_lcs_club_offset.Club_Send_Out_Pretest_RES: _command.Push<Cmd_lcs_club.Club_Send_Out_Pretest_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Send_Out_RES: _command.Push<Cmd_lcs_club.Club_Send_Out_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Claim_Back_Pretest_RES: _command.Push<Cmd_lcs_club.Club_Claim_Back_Pretest_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Claim_Back_RES: _command.Push<Cmd_lcs_club.Club_Claim_Back_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_SendOut_ClaimBack_INFO: _command.Push<Cmd_lcs_club.Club_SendOut_ClaimBack_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_SendOut_ClaimBack_Manage_INFO: _command.Push<Cmd_lcs_club.Club_SendOut_ClaimBack_Manage_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Trade_Record_RES: _command.Push<Cmd_lcs_club.Club_Trade_Record_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Chip_Request_List_RES: _command.Push<Cmd_lcs_club.Club_Chip_Request_List_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Chip_Request_RES: _command.Push<Cmd_lcs_club.Club_Chip_Request_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Chip_Request_Noti_INFO: _command.Push<Cmd_lcs_club.Club_Chip_Request_Noti_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Chip_Request_Approve_RES: _command.Push<Cmd_lcs_club.Club_Chip_Request_Approve_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Chip_Request_Approve_INFO: _command.Push<Cmd_lcs_club.Club_Chip_Request_Approve_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_List_RES: _command.Push<Cmd_lcs_club.Club_Data_List_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_RG_Game_RES: _command.Push<Cmd_lcs_club.Club_Data_RG_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_RG_Rank_RES: _command.Push<Cmd_lcs_club.Club_Data_RG_Rank_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_TG_Game_RES: _command.Push<Cmd_lcs_club.Club_Data_TG_Game_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_TG_Rank_RES: _command.Push<Cmd_lcs_club.Club_Data_TG_Rank_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_Export_EMail_RES: _command.Push<Cmd_lcs_club.Club_Data_Export_EMail_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_Export_RES: _command.Push<Cmd_lcs_club.Club_Data_Export_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_Export_History_RES: _command.Push<Cmd_lcs_club.Club_Data_Export_History_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Data_Export_History_Resend_RES: _command.Push<Cmd_lcs_club.Club_Data_Export_History_Resend_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Admin_Main_RES: _command.Push<Cmd_lcs_club.Club_Admin_Main_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Admin_Main_Member_RES: _command.Push<Cmd_lcs_club.Club_Admin_Main_Member_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Popup_Notice_Load_RES: _command.Push<Cmd_lcs_club.Club_Popup_Notice_Load_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Popup_Notice_Edit_RES: _command.Push<Cmd_lcs_club.Club_Popup_Notice_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Popup_Notice_Get_RES: _command.Push<Cmd_lcs_club.Club_Popup_Notice_Get_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Disband_RES: _command.Push<Cmd_lcs_club.Club_Disband_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Leave_Club_RES: _command.Push<Cmd_lcs_club.Club_Leave_Club_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Edit_Currency_Symbol_RES: _command.Push<Cmd_lcs_club.Club_Edit_Currency_Symbol_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Edit_Currency_Symbol_INFO: _command.Push<Cmd_lcs_club.Club_Edit_Currency_Symbol_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Admin_Game_History_RES: _command.Push<Cmd_lcs_club.Club_Admin_Game_History_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Game_Result_Detail_RG_RES: _command.Push<Cmd_lcs_club.Club_Game_Result_Detail_RG_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Game_Result_Detail_TG_RES: _command.Push<Cmd_lcs_club.Club_Game_Result_Detail_TG_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Admin_Gift_Membership_Log_RES: _command.Push<Cmd_lcs_club.Club_Admin_Gift_Membership_Log_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Admin_Time_Zone_Edit_RES: _command.Push<Cmd_lcs_club.Club_Admin_Time_Zone_Edit_RES>(data, -1L); break;
                // The Union offsets follow the same one-to-one mapping from enum member to
                // Cmd_lcs_club type, with create, join, member, credit and removal responses kept
                // as separate commands.
                case _e_lcs_club_offset.Club_Union_Main_Before_RES: _command.Push<Cmd_lcs_club.Club_Union_Main_Before_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Main_RES: _command.Push<Cmd_lcs_club.Club_Union_Main_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Create_RES: _command.Push<Cmd_lcs_club.Club_Union_Create_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Create_Cancel_RES: _command.Push<Cmd_lcs_club.Club_Union_Create_Cancel_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Join_Before_RES: _command.Push<Cmd_lcs_club.Club_Union_Join_Before_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Join_RES: _command.Push<Cmd_lcs_club.Club_Union_Join_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Join_Cancel_RES: _command.Push<Cmd_lcs_club.Club_Union_Join_Cancel_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_INFO: _command.Push<Cmd_lcs_club.Club_Union_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Member_List_RES: _command.Push<Cmd_lcs_club.Club_Union_Member_List_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Applicant_RES: _command.Push<Cmd_lcs_club.Club_Union_Applicant_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Applicant_Approve_RES: _command.Push<Cmd_lcs_club.Club_Union_Applicant_Approve_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Select_Box_Club_RES: _command.Push<Cmd_lcs_club.Club_Union_Select_Box_Club_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Club_List_RES: _command.Push<Cmd_lcs_club.Club_Union_Club_List_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Club_List_All_RES: _command.Push<Cmd_lcs_club.Club_Union_Club_List_All_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Club_Detail_RES: _command.Push<Cmd_lcs_club.Club_Union_Club_Detail_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Club_RestrictGame_Get_RES: _command.Push<Cmd_lcs_club.Club_Union_Club_RestrictGame_Get_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Club_RestrictGame_Set_RES: _command.Push<Cmd_lcs_club.Club_Union_Club_RestrictGame_Set_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Auth_CreateTable_RES: _command.Push<Cmd_lcs_club.Club_Union_Auth_CreateTable_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Club_Suspend_RES: _command.Push<Cmd_lcs_club.Club_Union_Club_Suspend_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Data_RES: _command.Push<Cmd_lcs_club.Club_Union_Data_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Credit_Main_RES: _command.Push<Cmd_lcs_club.Club_Union_Credit_Main_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Credit_Check_RES: _command.Push<Cmd_lcs_club.Club_Union_Credit_Check_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Send_Out_RES: _command.Push<Cmd_lcs_club.Club_Union_Send_Out_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Claim_Back_RES: _command.Push<Cmd_lcs_club.Club_Union_Claim_Back_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Grant_Credit_INFO: _command.Push<Cmd_lcs_club.Club_Union_Grant_Credit_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Trade_Record_RES: _command.Push<Cmd_lcs_club.Club_Union_Trade_Record_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Remove_Club_RES: _command.Push<Cmd_lcs_club.Club_Union_Remove_Club_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Leave_Union_RES: _command.Push<Cmd_lcs_club.Club_Union_Leave_Union_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Union_Disband_RES: _command.Push<Cmd_lcs_club.Club_Union_Disband_RES>(data, -1L); break;
                // The TLB groups Manage_List, Manage_View_Detail and Manage_View_Ranking each have
                // Start_RES, Update_INFO and End_INFO. They are mirrored by the List, View_Detail
                // and View_Ranking groups below, giving eighteen pass-through entries across these
                // six groups.
                case _e_lcs_club_offset.Club_TLB_Template_List_RES: _command.Push<Cmd_lcs_club.Club_TLB_Template_List_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Template_Edit_RES: _command.Push<Cmd_lcs_club.Club_TLB_Template_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Template_View_RES: _command.Push<Cmd_lcs_club.Club_TLB_Template_View_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Template_Del_RES: _command.Push<Cmd_lcs_club.Club_TLB_Template_Del_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Template_Select_Clubs_RES: _command.Push<Cmd_lcs_club.Club_TLB_Template_Select_Clubs_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_List_Start_RES: _command.Push<Cmd_lcs_club.Club_TLB_Manage_List_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_List_Update_INFO: _command.Push<Cmd_lcs_club.Club_TLB_Manage_List_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_List_End_INFO: _command.Push<Cmd_lcs_club.Club_TLB_Manage_List_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_View_Detail_Start_RES: _command.Push<Cmd_lcs_club.Club_TLB_Manage_View_Detail_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_View_Detail_Update_INFO: _command.Push<Cmd_lcs_club.Club_TLB_Manage_View_Detail_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_View_Detail_End_INFO: _command.Push<Cmd_lcs_club.Club_TLB_Manage_View_Detail_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_View_Ranking_Start_RES: _command.Push<Cmd_lcs_club.Club_TLB_Manage_View_Ranking_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_View_Ranking_Update_INFO: _command.Push<Cmd_lcs_club.Club_TLB_Manage_View_Ranking_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_View_Ranking_End_INFO: _command.Push<Cmd_lcs_club.Club_TLB_Manage_View_Ranking_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_View_RES: _command.Push<Cmd_lcs_club.Club_TLB_Manage_View_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_Edit_RES: _command.Push<Cmd_lcs_club.Club_TLB_Manage_Edit_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_Manage_Del_RES: _command.Push<Cmd_lcs_club.Club_TLB_Manage_Del_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_List_Start_RES: _command.Push<Cmd_lcs_club.Club_TLB_List_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_List_Update_INFO: _command.Push<Cmd_lcs_club.Club_TLB_List_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_List_End_INFO: _command.Push<Cmd_lcs_club.Club_TLB_List_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_View_Detail_Start_RES: _command.Push<Cmd_lcs_club.Club_TLB_View_Detail_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_View_Detail_Update_INFO: _command.Push<Cmd_lcs_club.Club_TLB_View_Detail_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_View_Detail_End_INFO: _command.Push<Cmd_lcs_club.Club_TLB_View_Detail_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_View_Ranking_Start_RES: _command.Push<Cmd_lcs_club.Club_TLB_View_Ranking_Start_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_View_Ranking_Update_INFO: _command.Push<Cmd_lcs_club.Club_TLB_View_Ranking_Update_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_View_Ranking_End_INFO: _command.Push<Cmd_lcs_club.Club_TLB_View_Ranking_End_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_End_Notify_Close_RES: _command.Push<Cmd_lcs_club.Club_TLB_End_Notify_Close_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_TLB_End_Notify_INFO: _command.Push<Cmd_lcs_club.Club_TLB_End_Notify_INFO>(data, -1L); break;
                case _e_lcs_club_offset.Club_Get_Balance_RES: _command.Push<Cmd_lcs_club.Club_Get_Balance_RES>(data, -1L); break;
                case _e_lcs_club_offset.Club_Membership_Update_INFO: _command.Push<Cmd_lcs_club.Club_Membership_Update_INFO>(data, -1L); break;
                // Three offsets share this break and are dropped silently. One of them is
                // Club_Blind_Struct_RES, so blind-structure responses of this segment never reach
                // a command. The MTT segment's Tour_Blinds responses are routed by Run_lcs_mtt.
                case _e_lcs_club_offset.Club_Blind_Struct_RES:
                case _e_lcs_club_offset.Club_Lounge_Join_INFO: 
                case _e_lcs_club_offset.Club_Test_Buy_Chip_RES: 
                    break;
                // Logs any unlisted CLUB offset and pushes nothing.
                default: HSDebug.ErrLog("Error On PkProcess+Run_lcs_club : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }        
        /// <summary>
        /// Handles the MSG segment, passing -1L as the key. It has no ignored stack, so every MSG
        /// offset not routed here is logged.
        /// </summary>
        protected void Run_lcs_msg(_e_lcs_msg_offset offset, PacketObject data)
        {
            switch (offset)
            {
                // SYS_WIDE_MSG_INFO and SYS_WIDE_MSG_CANCEL_INFO map to separate commands. A
                // cancel is pushed as its own command, and this class does not remove or alter
                // anything pushed earlier.
                case _e_lcs_msg_offset.SYS_WIDE_MSG_INFO: _command.Push<Cmd_lcs_msg.SYS_WIDE_MSG_INFO>(data, -1L); break;
                case _e_lcs_msg_offset.SYS_WIDE_MSG_CANCEL_INFO: _command.Push<Cmd_lcs_msg.SYS_WIDE_MSG_CANCEL_INFO>(data, -1L); break;
                case _e_lcs_msg_offset.Banner_List_RES: _command.Push<Cmd_lcs_msg.Banner_List_RES>(data, -1L); break;
                case _e_lcs_msg_offset.Banner_Get_Tour_RES: _command.Push<Cmd_lcs_msg.Banner_Get_Tour_RES>(data, -1L); break;
                case _e_lcs_msg_offset.BRAVONOR_Draw_Event_CMD: _command.Push<Cmd_lcs_msg.BRAVONOR_Draw_Event_CMD>(data, -1L); break;
                case _e_lcs_msg_offset.BRAVONOR_Draw_Event_Apply_RES: _command.Push<Cmd_lcs_msg.BRAVONOR_Draw_Event_Apply_RES>(data, -1L); break;
                case _e_lcs_msg_offset.Refer_Friend_Event_Get_RES: _command.Push<Cmd_lcs_msg.Refer_Friend_Event_Get_RES>(data, -1L); break;
                case _e_lcs_msg_offset.Refer_Friend_Event_Referrer_Reward_RES: _command.Push<Cmd_lcs_msg.Refer_Friend_Event_Referrer_Reward_RES>(data, -1L); break;
                case _e_lcs_msg_offset.Refer_Friend_Event_Referee_Reward_RES: _command.Push<Cmd_lcs_msg.Refer_Friend_Event_Referee_Reward_RES>(data, -1L); break;
                case _e_lcs_msg_offset.Refer_Friend_Event_Bahama_Get_RES: _command.Push<Cmd_lcs_msg.Refer_Friend_Event_Bahama_Get_RES>(data, -1L); break;
                case _e_lcs_msg_offset.Subscription_Trial_Event_Popup_INFO: _command.Push<Cmd_lcs_msg.Subscription_Trial_Event_Popup_INFO>(data, -1L); break;
                // Force_Update_App_Version_Change_INFO gets no special treatment: it reaches
                // _command through the same single Push call as its neighbours.
                case _e_lcs_msg_offset.Force_Update_App_Version_Change_INFO: _command.Push<Cmd_lcs_msg.Force_Update_App_Version_Change_INFO>(data, -1L); break;
                case _e_lcs_msg_offset.User_Config_List_INFO: _command.Push<Cmd_lcs_msg.User_Config_List_INFO>(data, -1L); break;
                case _e_lcs_msg_offset.User_Config_Set_RES: _command.Push<Cmd_lcs_msg.User_Config_Set_RES>(data, -1L); break;
                
                // The blank line above the default holds no case. A new MSG offset needs its own
                // case line, or it is logged here.
                default: HSDebug.ErrLog("Error On PkProcess+Run_lcs_msg : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the MTT segment, passing -1L as the key.
        /// </summary>
        protected void Run_lcs_mtt(_e_lcs_mtt_offset offset, PacketObject data)
        {
            switch (offset)
            {
                // The Lists view uses Start_RES, Update_INFO and End_RES. The detail, state,
                // players, tables and prize views below use a Change_INFO in the middle instead.
                // All parts are pushed independently.
                case _e_lcs_mtt_offset.MTT_Lists_Start_RES: _command.Push<Cmd_lcs_mtt.MTT_Lists_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Lists_Update_INFO: _command.Push<Cmd_lcs_mtt.MTT_Lists_Update_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Lists_End_RES: _command.Push<Cmd_lcs_mtt.MTT_Lists_End_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Registration_RES: _command.Push<Cmd_lcs_mtt.MTT_Registration_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Registration_Cancel_RES: _command.Push<Cmd_lcs_mtt.MTT_Registration_Cancel_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Registration_Before_RES: _command.Push<Cmd_lcs_mtt.MTT_Registration_Before_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Autho_Buyin_Registration_RES: _command.Push<Cmd_lcs_mtt.MTT_Autho_Buyin_Registration_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Registration_INFO: _command.Push<Cmd_lcs_mtt.MTT_Registration_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Detail_Info_Start_RES: _command.Push<Cmd_lcs_mtt.MTT_Detail_Info_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Detail_Change_INFO: _command.Push<Cmd_lcs_mtt.MTT_Detail_Change_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Detail_Info_End_RES: _command.Push<Cmd_lcs_mtt.MTT_Detail_Info_End_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_State_Start_RES: _command.Push<Cmd_lcs_mtt.MTT_State_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_State_Change_INFO: _command.Push<Cmd_lcs_mtt.MTT_State_Change_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_State_End_RES: _command.Push<Cmd_lcs_mtt.MTT_State_End_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Players_Start_RES: _command.Push<Cmd_lcs_mtt.MTT_Players_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Players_Change_INFO: _command.Push<Cmd_lcs_mtt.MTT_Players_Change_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Players_End_RES: _command.Push<Cmd_lcs_mtt.MTT_Players_End_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tables_Start_RES: _command.Push<Cmd_lcs_mtt.MTT_Tables_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tables_Change_INFO: _command.Push<Cmd_lcs_mtt.MTT_Tables_Change_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tables_End_RES: _command.Push<Cmd_lcs_mtt.MTT_Tables_End_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Blinds_Info_RES: _command.Push<Cmd_lcs_mtt.Tour_Blinds_Info_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Blinds_Detail_Info_RES: _command.Push<Cmd_lcs_mtt.Tour_Blinds_Detail_Info_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Blinds_Latest_RES: _command.Push<Cmd_lcs_mtt.Tour_Blinds_Latest_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Prize_Start_RES: _command.Push<Cmd_lcs_mtt.MTT_Prize_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Prize_Change_INFO: _command.Push<Cmd_lcs_mtt.MTT_Prize_Change_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Prize_End_RES: _command.Push<Cmd_lcs_mtt.MTT_Prize_End_RES>(data, -1L); break;
                // MTT_Tour_Enter_RES and MTT_Tour_Enter_CMD both produce commands, so an enter CMD
                // coming from the lobby side is pushed in the same way as a response.
                case _e_lcs_mtt_offset.MTT_Tour_Enter_RES: _command.Push<Cmd_lcs_mtt.MTT_Tour_Enter_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tour_Enter_CMD: _command.Push<Cmd_lcs_mtt.MTT_Tour_Enter_CMD>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tables_Detail_RES: _command.Push<Cmd_lcs_mtt.MTT_Tables_Detail_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tables_Detail_Change_INFO: _command.Push<Cmd_lcs_mtt.MTT_Tables_Detail_Change_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tables_Detail_End_RES: _command.Push<Cmd_lcs_mtt.MTT_Tables_Detail_End_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tour_Bust_Out_INFO: _command.Push<Cmd_lcs_mtt.MTT_Tour_Bust_Out_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.MTT_Tour_Create_RES: _command.Push<Cmd_lcs_mtt.MTT_Tour_Create_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Auto_Payout_Latest_RES: _command.Push<Cmd_lcs_mtt.Tour_Auto_Payout_Latest_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Auto_Payout_Detail_RES: _command.Push<Cmd_lcs_mtt.Tour_Auto_Payout_Detail_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Auto_Payout_Detail_Step2_RES: _command.Push<Cmd_lcs_mtt.Tour_Auto_Payout_Detail_Step2_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Apply_INFO: _command.Push<Cmd_lcs_mtt.Tour_Apply_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.Tour_Stop_INFO: _command.Push<Cmd_lcs_mtt.Tour_Stop_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.Result_Rank_INFO_RES: _command.Push<Cmd_lcs_mtt.Result_Rank_INFO_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Result_Rank_RES: _command.Push<Cmd_lcs_mtt.Result_Rank_RES>(data, -1L); break;
                // The Live_Tour redeem, register and cancel responses are routed one per type.
                // This includes Live_Tour_Register_RALVEREL_RES, a separate member from
                // Live_Tour_Register_RES with its own command type.
                case _e_lcs_mtt_offset.Live_Tour_Redeem_Amazon_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_Redeem_Amazon_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_Redeem_Luxonpay_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_Redeem_Luxonpay_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_Register_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_Register_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_Cancel_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_Cancel_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_Register_RALVEREL_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_Register_RALVEREL_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.My_Ticket_List_RES: _command.Push<Cmd_lcs_mtt.My_Ticket_List_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_List_Start_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_List_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_List_Update_INFO: _command.Push<Cmd_lcs_mtt.Live_Tour_List_Update_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_List_Detail_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_List_Detail_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Live_Tour_Redeem_Before_RES: _command.Push<Cmd_lcs_mtt.Live_Tour_Redeem_Before_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Satellite_Upcoming_List_Start_RES: _command.Push<Cmd_lcs_mtt.Satellite_Upcoming_List_Start_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Satellite_Upcoming_List_Update_INFO: _command.Push<Cmd_lcs_mtt.Satellite_Upcoming_List_Update_INFO>(data, -1L); break;
                case _e_lcs_mtt_offset.Satellite_Upcoming_List_End_RES: _command.Push<Cmd_lcs_mtt.Satellite_Upcoming_List_End_RES>(data, -1L); break;
                case _e_lcs_mtt_offset.Ended_Tour_Load_RES: _command.Push<Cmd_lcs_mtt.Ended_Tour_Load_RES>(data, -1L); break;
                // These two labels share one break and are dropped silently.
                // Live_Tour_List_End_INFO is one of them, so of the Live_Tour_List family only
                // Start_RES, Update_INFO and Detail_RES reach a command.
                case _e_lcs_mtt_offset.Live_Tour_Luxonpay_Autho_INFO: //수신하지 않음
                case _e_lcs_mtt_offset.Live_Tour_List_End_INFO: //수신하지 않음
                    break;
                // Logs unlisted MTT offsets with this method's prefix.
                default: HSDebug.ErrLog("Error On PkProcess+Run_lcs_mtt : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the RING segment, passing -1L as the key.
        /// </summary>
        protected void Run_lcs_ring(_e_lcs_ring_offset offset, PacketObject data)
        {
            switch (offset)
            {
                // Table info is routed through its Start, Change and End offsets. For group info,
                // only Group_Info_Start_RES and Group_Change_INFO are routed, because the group's
                // End and Update offsets sit in the ignored stack below.
                case _e_lcs_ring_offset.RingGame_Table_Info_Start_RES: _command.Push<Cmd_lcs_ring.RingGame_Table_Info_Start_RES>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Table_Change_INFO: _command.Push<Cmd_lcs_ring.RingGame_Table_Change_INFO>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Table_Info_End_RES: _command.Push<Cmd_lcs_ring.RingGame_Table_Info_End_RES>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Group_Info_Start_RES: _command.Push<Cmd_lcs_ring.RingGame_Group_Info_Start_RES>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Group_Change_INFO: _command.Push<Cmd_lcs_ring.RingGame_Group_Change_INFO>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_GS_Info_RES: _command.Push<Cmd_lcs_ring.RingGame_GS_Info_RES>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Create_RES: _command.Push<Cmd_lcs_ring.RingGame_Create_RES>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Create_INFO: _command.Push<Cmd_lcs_ring.RingGame_Create_INFO>(data, -1L); break;
                // The event history view is routed in full: its RES, Change_INFO and End_RES all
                // produce commands, unlike the group view.
                case _e_lcs_ring_offset.RingGame_Event_History_RES: _command.Push<Cmd_lcs_ring.RingGame_Event_History_RES>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Event_History_Change_INFO: _command.Push<Cmd_lcs_ring.RingGame_Event_History_Change_INFO>(data, -1L); break;
                case _e_lcs_ring_offset.RingGame_Event_History_End_RES: _command.Push<Cmd_lcs_ring.RingGame_Event_History_End_RES>(data, -1L); break;
                // Seven labels, spread over blank lines, share the break at the end of this stack:
                // Game_Option_List_INFO, the three Table_detail offsets and three Group offsets.
                // Blank lines do not end a stack. Adding a Push line with a break after
                // Game_Option_List_INFO would split that one off and leave the other six ignored.
                case _e_lcs_ring_offset.Game_Option_List_INFO:

                case _e_lcs_ring_offset.RingGame_Table_detail_Info_Start_RES:
                case _e_lcs_ring_offset.RingGame_Table_detail_Change_INFO:
                case _e_lcs_ring_offset.RingGame_Table_detail_Info_End_RES:

                case _e_lcs_ring_offset.RingGame_Group_Update_CMD:
                case _e_lcs_ring_offset.RingGame_Group_Info_End_CMD:
                case _e_lcs_ring_offset.RingGame_Group_Info_End_RES: break;
                // Logs unlisted RING offsets.
                default: HSDebug.ErrLog("Error On PkProcess+Run_lcs_ring : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the SHOP segment, passing -1L as the key. It has no ignored stack, so any other
        /// shop offset is logged.
        /// </summary>
        protected void Run_lcs_shop(_e_lcs_shop_offset offset, PacketObject data)
        {
            switch (offset)
            {
                // The subscription purchase steps Before, Step1 and StepReset are separate
                // commands, and the dispatcher does not track which step came last.
                case _e_lcs_shop_offset.Purchase_Subscription_Before_RES: _command.Push<Cmd_lcs_shop.Purchase_Subscription_Before_RES>(data, -1L); break;
                case _e_lcs_shop_offset.Purchase_Subscription_Step1_RES: _command.Push<Cmd_lcs_shop.Purchase_Subscription_Step1_RES>(data, -1L); break;
                case _e_lcs_shop_offset.Purchase_Subscription_StepReset_RES: _command.Push<Cmd_lcs_shop.Purchase_Subscription_StepReset_RES>(data, -1L); break;
                case _e_lcs_shop_offset.Purchase_Before_RES: _command.Push<Cmd_lcs_shop.Purchase_Before_RES>(data, -1L); break;
                // Store responses are split by platform: Purchase_AOS_RES and
                // AOS_Purchase_Subscription_RES on one side, the IOS_ offsets on the other, and
                // Xsolla_Purchase_INFO for the Xsolla path, each with its own command type.
                case _e_lcs_shop_offset.Purchase_AOS_RES: _command.Push<Cmd_lcs_shop.Purchase_AOS_RES>(data, -1L); break;
                case _e_lcs_shop_offset.AOS_Purchase_Subscription_RES: _command.Push<Cmd_lcs_shop.AOS_Purchase_Subscription_RES>(data, -1L); break;
                case _e_lcs_shop_offset.IOS_Purchase_RES: _command.Push<Cmd_lcs_shop.IOS_Purchase_RES>(data, -1L); break;
                case _e_lcs_shop_offset.IOS_Purchase_Subscription_RES: _command.Push<Cmd_lcs_shop.IOS_Purchase_Subscription_RES>(data, -1L); break;
                case _e_lcs_shop_offset.IOS_Subscription_Renew_RES: _command.Push<Cmd_lcs_shop.IOS_Subscription_Renew_RES>(data, -1L); break;
                case _e_lcs_shop_offset.Xsolla_Purchase_INFO: _command.Push<Cmd_lcs_shop.Xsolla_Purchase_INFO>(data, -1L); break;
                // The club membership purchase offsets belong to the shop segment and map to
                // Cmd_lcs_shop. They are separate from Club_Membership_Update_INFO of the CLUB
                // segment, which maps to Cmd_lcs_club.
                case _e_lcs_shop_offset.Club_Membership_Info_RES: _command.Push<Cmd_lcs_shop.Club_Membership_Info_RES>(data, -1L); break;
                case _e_lcs_shop_offset.Club_Membership_Purchase_Step1_RES: _command.Push<Cmd_lcs_shop.Club_Membership_Purchase_Step1_RES>(data, -1L); break;
                case _e_lcs_shop_offset.Club_Membership_Purchase_RES: _command.Push<Cmd_lcs_shop.Club_Membership_Purchase_RES>(data, -1L); break;
                // Logs unlisted SHOP offsets.
                default: HSDebug.ErrLog("Error On PkProcess+Run_lcs_shop : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        /// <summary>
        /// Handles the SYS segment, passing -1L as the key. This is the longest lcs table after
        /// CLUB, covering balance, inbox, profile, history, server notices and login.
        /// </summary>
        protected void Run_lcs_sys(_e_lcs_sys_offset offset, PacketObject data)
        {
            switch (offset)
            {
                case _e_lcs_sys_offset.Messenger_New_Chat_INFO: _command.Push<Cmd_lcs_sys.Messenger_New_Chat_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.GS_Info_RES: _command.Push<Cmd_lcs_sys.GS_Info_RES>(data, -1L); break;
                case _e_lcs_sys_offset.GS_Info_Before_RES: _command.Push<Cmd_lcs_sys.GS_Info_Before_RES>(data, -1L); break;
                // Get_Balance_RES, Get_Balance_INFO and Balance_Update_Event_INFO are three
                // separate commands; this method does not merge a balance update with a
                // get-balance response.
                case _e_lcs_sys_offset.Get_Balance_RES: _command.Push<Cmd_lcs_sys.Get_Balance_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Get_Balance_INFO: _command.Push<Cmd_lcs_sys.Get_Balance_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Balance_Update_Event_INFO: _command.Push<Cmd_lcs_sys.Balance_Update_Event_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Inbox_System_List_RES: _command.Push<Cmd_lcs_sys.Inbox_System_List_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Inbox_System_Detail_RES: _command.Push<Cmd_lcs_sys.Inbox_System_Detail_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Inbox_Club_List_RES: _command.Push<Cmd_lcs_sys.Inbox_Club_List_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Notification_RES: _command.Push<Cmd_lcs_sys.Notification_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Notification_INFO: _command.Push<Cmd_lcs_sys.Notification_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.SYS_Release_Lock_INFO: _command.Push<Cmd_lcs_sys.SYS_Release_Lock_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.SYS_Block_INFO: _command.Push<Cmd_lcs_sys.SYS_Block_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Password_Change_RES: _command.Push<Cmd_lcs_sys.Password_Change_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Password_Set_RES: _command.Push<Cmd_lcs_sys.Password_Set_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Bind_Email_RES: _command.Push<Cmd_lcs_sys.Bind_Email_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Change_Before_RES: _command.Push<Cmd_lcs_sys.Profile_Change_Before_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_KYC_Get_RES: _command.Push<Cmd_lcs_sys.Profile_KYC_Get_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_KYC_Reject_Info_RES: _command.Push<Cmd_lcs_sys.Profile_KYC_Reject_Info_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Avatar_Nick_Edit_RES: _command.Push<Cmd_lcs_sys.Profile_Avatar_Nick_Edit_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Nickname_Change_Before_RES: _command.Push<Cmd_lcs_sys.Profile_Nickname_Change_Before_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Nickname_Change_RES: _command.Push<Cmd_lcs_sys.Profile_Nickname_Change_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Avatar_Change_RES: _command.Push<Cmd_lcs_sys.Profile_Avatar_Change_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Load_Labels_RES: _command.Push<Cmd_lcs_sys.Profile_Load_Labels_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Save_Labels_RES: _command.Push<Cmd_lcs_sys.Profile_Save_Labels_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Player_Label_RES: _command.Push<Cmd_lcs_sys.Profile_Player_Label_RES>(data, -1L); break;
                
                // The Nft avatar offsets are routed alongside the plain avatar ones.
                // Profile_Avatar_Change_RES and Profile_Avatar_Change_INFO are separate members
                // with separate command types.
                case _e_lcs_sys_offset.Profile_Avatar_Nft_Connect_RES: _command.Push<Cmd_lcs_sys.Profile_Avatar_Nft_Connect_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Avatar_Nft_Disconnect_RES: _command.Push<Cmd_lcs_sys.Profile_Avatar_Nft_Disconnect_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Avatar_Nft_Search_RES: _command.Push<Cmd_lcs_sys.Profile_Avatar_Nft_Search_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Avatar_Change_INFO: _command.Push<Cmd_lcs_sys.Profile_Avatar_Change_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Avatar_Nft_Connect_INFO: _command.Push<Cmd_lcs_sys.Profile_Avatar_Nft_Connect_INFO>(data, -1L); break;
                
                case _e_lcs_sys_offset.Profile_Game_Player_Label_Edit_RES: _command.Push<Cmd_lcs_sys.Profile_Game_Player_Label_Edit_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Game_Player_Note_Edit_RES: _command.Push<Cmd_lcs_sys.Profile_Game_Player_Note_Edit_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Profile_Update_CountryCode_INFO: _command.Push<Cmd_lcs_sys.Profile_Update_CountryCode_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.ME_Coupon_Reward_RES: _command.Push<Cmd_lcs_sys.ME_Coupon_Reward_RES>(data, -1L); break;
                case _e_lcs_sys_offset.ME_TDollar_History_RES: _command.Push<Cmd_lcs_sys.ME_TDollar_History_RES>(data, -1L); break;
                case _e_lcs_sys_offset.ME_TDollar_Redeem_RES: _command.Push<Cmd_lcs_sys.ME_TDollar_Redeem_RES>(data, -1L); break;
                case _e_lcs_sys_offset.ME_Ticket_History_RES: _command.Push<Cmd_lcs_sys.ME_Ticket_History_RES>(data, -1L); break;
                case _e_lcs_sys_offset.ME_Live_Ticket_History_RES: _command.Push<Cmd_lcs_sys.ME_Live_Ticket_History_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Hnd_Hst_Main_RES: _command.Push<Cmd_lcs_sys.Hnd_Hst_Main_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Hnd_Hst_Detail_RES: _command.Push<Cmd_lcs_sys.Hnd_Hst_Detail_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Pub_Hnd_Hst_Main_RES: _command.Push<Cmd_lcs_sys.Pub_Hnd_Hst_Main_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Pub_Hnd_Hst_List_RES: _command.Push<Cmd_lcs_sys.Pub_Hnd_Hst_List_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Career_Main_RES: _command.Push<Cmd_lcs_sys.Career_Main_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Career_Game_History_RES: _command.Push<Cmd_lcs_sys.Career_Game_History_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Setting_Change_RES: _command.Push<Cmd_lcs_sys.Setting_Change_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Setting_Get_RES: _command.Push<Cmd_lcs_sys.Setting_Get_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Currency_log_RES: _command.Push<Cmd_lcs_sys.Currency_log_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Statistics_RES: _command.Push<Cmd_lcs_sys.Statistics_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Delete_Account_Check_RES: _command.Push<Cmd_lcs_sys.Delete_Account_Check_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Delete_Account_RES: _command.Push<Cmd_lcs_sys.Delete_Account_RES>(data, -1L); break;
                // Ring_Enter_CMD is pushed from the SYS segment as Cmd_lcs_sys.Ring_Enter_CMD, not
                // through Run_lcs_ring. The segment byte decides which method and which command
                // class handle an offset.
                case _e_lcs_sys_offset.Ring_Enter_CMD: _command.Push<Cmd_lcs_sys.Ring_Enter_CMD>(data, -1L); break;
                // Error_INFO is routed, while Server_Error_INFO is in the ignored stack at the
                // end, so only one of these two error offsets produces a command.
                case _e_lcs_sys_offset.Error_INFO: _command.Push<Cmd_lcs_sys.Error_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Notice_Msg_INFO: _command.Push<Cmd_lcs_sys.Notice_Msg_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.User_Membership_Change_INFO: _command.Push<Cmd_lcs_sys.User_Membership_Change_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.User_Membership_Expire_Check_RES: _command.Push<Cmd_lcs_sys.User_Membership_Expire_Check_RES>(data, -1L); break;
                case _e_lcs_sys_offset.Server_Time_RES: _command.Push<Cmd_lcs_sys.Server_Time_RES>(data, -1L); break;
                case _e_lcs_sys_offset.View_Redraw_INFO: _command.Push<Cmd_lcs_sys.View_Redraw_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Maintenance_Reserve_INFO: _command.Push<Cmd_lcs_sys.Maintenance_Reserve_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Reload_API_Config_INFO: _command.Push<Cmd_lcs_sys.Reload_API_Config_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Change_LS_INFO: _command.Push<Cmd_lcs_sys.Change_LS_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Maintenance_Start_INFO: _command.Push<Cmd_lcs_sys.Maintenance_Start_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Bundle_Update_INFO: _command.Push<Cmd_lcs_sys.Bundle_Update_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.Version_Certify_RES: _command.Push<Cmd_lcs_sys.Version_Certify_RES>(data, -1L); break;
                // The CONN_ offsets cover login, lock, tour list, register, update, completion and
                // logout. They belong to the lcs SYS enum and are unrelated to the gcs CONN
                // segment handled by Run_gcs_conn.
                case _e_lcs_sys_offset.CONN_Login_RES: _command.Push<Cmd_lcs_sys.CONN_Login_RES>(data, -1L); break;
                case _e_lcs_sys_offset.CONN_Login_Lock_INFO: _command.Push<Cmd_lcs_sys.CONN_Login_Lock_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.CONN_TourList_INFO: _command.Push<Cmd_lcs_sys.CONN_TourList_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.CONN_Register_RES: _command.Push<Cmd_lcs_sys.CONN_Register_RES>(data, -1L); break;
                case _e_lcs_sys_offset.CONN_Login_Update_RES: _command.Push<Cmd_lcs_sys.CONN_Login_Update_RES>(data, -1L); break;
                case _e_lcs_sys_offset.CONN_Login_Complete_INFO: _command.Push<Cmd_lcs_sys.CONN_Login_Complete_INFO>(data, -1L); break;
                case _e_lcs_sys_offset.CONN_Logout_RES: _command.Push<Cmd_lcs_sys.CONN_Logout_RES>(data, -1L); break;

                // Three labels share this break: Career_Select_Box_Club_RES, Server_Error_INFO and
                // Chat_RES are matched and dropped without a log line.
                case _e_lcs_sys_offset.Career_Select_Box_Club_RES:
                case _e_lcs_sys_offset.Server_Error_INFO:
                case _e_lcs_sys_offset.Chat_RES: break;
                // Logs unlisted SYS offsets with this method's prefix.
                default: HSDebug.ErrLog("Error On PkProcess+Run_lcs_sys : ", "Cmd not found {0}", offset.ToString()); break;
            }
        }
        #endregion

        /// <summary>
        /// Stores both services without checking them. The class has no parameterless constructor,
        /// so every subclass has to pass both services through this one.
        /// </summary>
        public PkProcess(PkRelayService pkRelay, PkCommandService command)
        {
            _pkRelay = pkRelay;
            _command = command;
        }

        /// <summary>
        /// Entry point for lcs packets: hv selects the segment and lv the offset within it. The
        /// method is virtual, so a subclass can add its own handling around this routing or replace
        /// it.
        /// </summary>
        public virtual bool RunLs(ushort hv, ushort lv, PacketObject pko)
        {
            // The segment is found by narrowing hv to a byte, which in an unchecked context keeps
            // only the low eight bits. For example, hv 0x0105 becomes 0x05 and is treated as
            // whichever segment has value 5. The switch has no default, so a byte with no segment
            // case is ignored without a log entry.
            switch ((_e_lcs_seg)(byte)hv)
            {
                case _e_lcs_seg.SYS: Run_lcs_sys((_e_lcs_sys_offset)lv, pko); break; 
                case _e_lcs_seg.MTT: Run_lcs_mtt((_e_lcs_mtt_offset)lv, pko); break;
                case _e_lcs_seg.RING: Run_lcs_ring((_e_lcs_ring_offset)lv, pko); break;
                case _e_lcs_seg.CLUB: Run_lcs_club((_e_lcs_club_offset)lv, pko); break;
                case _e_lcs_seg.MSG: Run_lcs_msg((_e_lcs_msg_offset)lv, pko); break;
                case _e_lcs_seg.SHOP: Run_lcs_shop((_e_lcs_shop_offset)lv, pko); break; 
                // LOCAL is matched and skipped, so nothing is pushed for it.
                case _e_lcs_seg.LOCAL: break; 
            }

            // The result is false on every path, whether or not a command was pushed, so a caller
            // cannot use it to tell a routed packet from a dropped one.
            return false;
        }

        /// <summary>
        /// Entry point for gcs packets: gcKey is carried into every Run_gcs method and from there
        /// into Push. Like RunLs, it is virtual and returns false on every path.
        /// </summary>
        public virtual bool RunGs(long gcKey, ushort hv, ushort lv, PacketObject data)
        {
            // Uses the same narrowing as RunLs: only the low byte of hv picks the segment, and
            // segments without a case fall out of the switch silently.
            switch ((_e_gcs_seg)(byte)hv)
            {
                case _e_gcs_seg.CONN:
                    // The check uses the raw lv before any cast and sits only inside the CONN
                    // segment, so the same lv arriving in PLAY, CO or TCO does not trigger it.
                    if(lv == 1102)
                    {
                        // Registers gcKey through the command object of the SocketManager instance
                        // obtained from LazySingleton. This happens before the packet is
                        // dispatched, so AddGs has already been called by the time the matching
                        // Push runs.
                        LazySingleton<SocketManager>.Instance.Command.AddGs(gcKey);
                    }
                    
                    // Runs for every CONN packet, including lv 1102 right after the registration
                    // above. The two steps run in sequence inside this one case, with no break
                    // between them.
                    Run_gcs_conn((_e_gcs_conn_offset)lv, data, gcKey);
                    break;
                case _e_gcs_seg.PLAY: Run_gcs_play((_e_gcs_play_offset)lv, data, gcKey); break;
                case _e_gcs_seg.CO: Run_gcs_co((_e_gcs_co_offset)lv, data, gcKey); break;
                case _e_gcs_seg.TCO: Run_gcs_tco((_e_gcs_tco_offset)lv, data, gcKey); break;
                // OFC is matched and skipped, so OFC packets are never pushed and never logged.
                case _e_gcs_seg.OFC: break;
            }

            // Always false, as in RunLs.
            return false;
        }
    }
}
