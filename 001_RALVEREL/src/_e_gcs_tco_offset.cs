/*
 * Int codes for the TGM-prefixed messages, laid out in 10xx, 11xx, 12xx and 13xx blocks; 1101,
 * 1201, 1211 and 1301 are also used in _e_gcs_play_offset.
 */
using UnityEngine;

namespace RALVEREL
{
    public enum _e_gcs_tco_offset
    {
        TGM_State_Info					= 1001,

        TGM_GameStart_NOTI				= 1011,
        TGM_Notice_NOTI					= 1012,
        TGM_Level_NOTI					= 1013,
        TGM_BreakTime_NOTI				= 1014,
        TGM_Tour_Level_INFO				= 1015,
        TGM_LR_INFO						= 1016,

        TGM_Player_Info					= 1021,

        TGM_Tour_Data_Info				= 1031,

        TGM_Prize_INFO					= 1041,

        TGM_Stack_INFO					= 1051,

        TGM_Rebuy_CMD					= 1301,
        TGM_Rebuy_REQ					= 1304,
        TGM_Rebuy_RES					= 1305,
        TGM_Rebuy_INFO					= 1306,
        TGM_Addon_CMD					= 1311,
        TGM_AddonCheck_REQ				= 1312,
        TGM_AddonCheck_RES				= 1313,
        TGM_Addon_REQ					= 1314,
        TGM_Addon_RES					= 1315,
        TGM_Addon_INFO					= 1316,

        /// <summary>
        /// Source order here is 1091, 1094, 1092, 1093, so reading members top to bottom does not
        /// give ascending values.
        /// </summary>
        TGM_Reward_NOTI					= 1091,
        TGM_Reward_NOTI_SPLIT			= 1094,
        TGM_Rank_INFO					= 1092,
        TGM_CURRENT_INFO				= 1093,
        TGM_Enter_Final_Table_INFO		= 1101,
        TGM_Realtime_Result_Final_CMD	= 1201,

        TGM_Bounty_INFO					= 1211,
        TGM_Bounty_Result_INFO			= 1221,

    }

}
