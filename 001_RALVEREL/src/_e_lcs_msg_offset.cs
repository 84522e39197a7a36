/*
 * Int codes for message and config traffic in 10xx, 20xx and 30xx blocks; each _RES is its _REQ
 * value plus one. The event group at 1031 opens with a _CMD, which pushes its request to the even
 * 1032.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_lcs_msg_offset
    {
        // OFC  메시지
        SYS_WIDE_MSG_INFO               = 1001,
        SYS_WIDE_MSG_CANCEL_INFO        = 1002,

        Banner_List_REQ                 = 1011,
        Banner_List_RES                 = 1012,
        
        Banner_Get_Tour_REQ			    = 1021,
        Banner_Get_Tour_RES			    = 1022,

        BRAVONOR_Draw_Event_CMD			        = 1031,
        BRAVONOR_Draw_Event_Apply_REQ	        = 1032,
        BRAVONOR_Draw_Event_Apply_RES	        = 1033,

        Refer_Friend_Event_Get_REQ			        = 1041,
        Refer_Friend_Event_Get_RES			        = 1042,
        Refer_Friend_Event_Referrer_Reward_REQ		= 1043,
        Refer_Friend_Event_Referrer_Reward_RES		= 1044,
        Refer_Friend_Event_Referee_Reward_REQ		= 1045,
        Refer_Friend_Event_Referee_Reward_RES		= 1046,
        Refer_Friend_Event_Bahama_Get_REQ				    = 1047,
        Refer_Friend_Event_Bahama_Get_RES				    = 1048,

        Subscription_Trial_Event_Popup_INFO                 = 1051,

        Force_Update_App_Version_Change_INFO   = 2001,

        // OFC(WAP) - 유저 서버 정보
        User_Config_List_INFO           = 3001,

        /// <summary>
        /// 3002 is undeclared, so the config set pair starts at 3003, after the lone INFO at 3001.
        /// </summary>
        User_Config_Set_REQ             = 3003,
        User_Config_Set_RES             = 3004,
	}
}
