/*
 * Maps player status values to display values. A run icon becomes a run type, and a VPIP
 * restriction plus the current value becomes a restriction level that ToColor turns into a text
 * color.
 */
using UnityEngine;

namespace RALVEREL
{
    public static class ModulePlayer
    {
        /// <summary>
        /// Margin above the restriction within which the level is warning rather than safe.
        /// </summary>
        private const int VpipBpsThreshold_Warning = 1000;

        private const string RawVpipBpsColor_Normal = "#FFFFFF";
        private const string RawVpipBpsColor_Alert = "#FF2400";
        private const string RawVpipBpsColor_Warning = "#ECE90E";
        private const string RawVpipBpsColor_Safe = "#00FF90";

        /// <summary>
        /// Normal and any unlisted icon both map to the normal run type.
        /// </summary>
        public static _e_run_type GetRunType(_e_run_icon_t runIcon)
        {
            switch (runIcon)
            {
                case _e_run_icon_t.very_cold:
                    return _e_run_type.very_cold;
                case _e_run_icon_t.cold:
                    return _e_run_type.cold;
                case _e_run_icon_t.hot:
                    return _e_run_type.hot;
                case _e_run_icon_t.very_hot:
                    return _e_run_type.very_hot;
                case _e_run_icon_t.normal:
                default:
                    return _e_run_type.normal;
            }
        }

        /// <summary>
        /// Zero restriction or zero hands gives none. Otherwise, with restrictBps 2000, a
        /// currentBps of 1500 is alert, 2500 is warning because 2000 + 1000 exceeds it, and 3000 or
        /// more is safe.
        /// </summary>
        public static _e_vpip_restriction_type GetVpipRestrictionType(int restrictBps, int currentBps, int handCount)
        {
            if (0 == restrictBps || 0 == handCount)
                return _e_vpip_restriction_type.none;

            if (restrictBps > currentBps)
                return _e_vpip_restriction_type.alert;
            if (restrictBps + VpipBpsThreshold_Warning > currentBps)
                return _e_vpip_restriction_type.warning;

            return _e_vpip_restriction_type.safe;
        }
        
        /// <summary>
        /// The none level and any unlisted level both use the normal white.
        /// </summary>
        public static Color ToColor(this _e_vpip_restriction_type type)
        {
            switch (type)
            {
                case _e_vpip_restriction_type.alert:
                    return GlobalFunction.GetColor(RawVpipBpsColor_Alert);
                case _e_vpip_restriction_type.warning:
                    return GlobalFunction.GetColor(RawVpipBpsColor_Warning);
                case _e_vpip_restriction_type.safe:
                    return GlobalFunction.GetColor(RawVpipBpsColor_Safe);
                case _e_vpip_restriction_type.none:
                default:
                    return GlobalFunction.GetColor(RawVpipBpsColor_Normal);
            }
        }
    }
}
