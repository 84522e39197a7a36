namespace RALVEREL
{
    /// <summary>
    /// Protocol numbers of the LOCAL segment exchanged between the lobby process and its table
    /// processes (PC edition); each is the offset given to the matching local_sys message id.
    /// </summary>
    public enum _e_gmc_pc2_pc : ushort
    {
        REQ_CIP = 1,                    // Create_Channel_INFO: a table asks for its channel and session
        RES_CIP = 2,                    // MGC_PRE_DATA_INFO: the lobby's session data for a table
        RELOAD_GAME_SETTING = 3,        // Reload_GameSetting_Req
        RELOAD_GAME_SETTING_LOAD = 4,   // Reload_GameSetting_Info
        SHOW_LOBBY = 5,
        RELOAD_BLOCK_AVATA = 6,
        CHANGE_TABLE_NO = 7,
        SET_LOGIN_MANAGER_STATE = 8,
        SET_SELECT_TIME = 9,
        CLUB_CHANNEL_MESSAGE = 10,      // Set_No_TopMost: raise the receiving process's window
        SHOW_COUNTER = 11,
        MyProfile_Update = 12,
        SMART_FOCUS = 13,
        SMART_FOCUS_GC = 14,
        UPDATE_SUBSCRIPTION = 15,       // My_Subscription_Update
        MBS_SHOP = 16,                  // Get_Membership: open the membership shop in the lobby

        RELAY_CONNECT = 110,            // MGC_Relay_Connect_Req
        RELAY_CONNECTED = 111,
        RELAY_CLIENT_RECONNECT = 112,   // MGC_Relay_ReConnect
        RELAY_DISCONNECT = 113,
        RELAY_DISCONNECTED = 114,

        CHANGE_LAYOUT = 200,            // GMC_Change_LayOut
        GAME_SETTING = 201,
        NOTICE = 202,
        RECONNECT = 203,

        CLOSE = 9999,                   // GMC_Close_Req
    }
}
