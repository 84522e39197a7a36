namespace RALVEREL
{
    /// <summary>
    /// Club inbox messages whose body needs its own layout; the value is the message's
    /// string_code (it also names the texts inbox_title_N / inbox_msg_N).
    /// </summary>
    public enum InBoxContents
    {
        PromotionWillExpire = 1,
        PromotionFinished = 2,
    }

    /// <summary>Tabs of the club data-export popup, in button order.</summary>
    public enum EExportTabIndex
    {
        Data = 0,
        History = 1,
    }

    /// <summary>
    /// Target of a notification (alert mark) request; P00_Inbox asks for the lobby-wide state
    /// (club number 0).
    /// </summary>
    public enum Pub_Notification_Type
    {
        P00_Inbox = 0,
    }

    /// <summary>Sprite atlases loaded from Resources; the name is the atlas's name.</summary>
    public enum ResourcesLoadType
    {
        Load,
    }

    /// <summary>Result code of the web API answers; anything but Success is an error.</summary>
    public enum WebApiError
    {
        Success = 0,
    }

    /// <summary>Rows of the tournament detail lists, top to bottom; row 0 is the separator line.</summary>
    public enum _e_list_index
    {
        LineContinuation = 0,
        GameKinds,
        Table,
        BuyIn,
        StartingChips,
        Players,
        LateRegistration,
        ReEntry,
        Break,
    }

    /// <summary>A toggle's stored state (PlayerPrefs keeps 1 for on).</summary>
    public enum _e_toggle_onoff
    {
        off = 0,
        on = 1,
    }

    /// <summary>Panels of the live event detail popup.</summary>
    public static class liveevent_detail
    {
        /// <summary>Index among LiveEventDetailPopup's normal panels (p1 = 0, p2 = 1, p3 = 2, p4 = 3).</summary>
        public enum _e_panel_type
        {
            AVAILABLE_COMFIRM = 1,
        }
    }
}

namespace braintree
{
    /// <summary>What the Braintree web shop sells in one visit (its "p" parameter).</summary>
    public enum eProduct
    {
        SUBSCRIPTION = 0,
        DIAMOND = 1,
    }
}
