/*
 * Maps each data-export type to its rules for the current club state and the caller's role:
 * whether the export is forced, whether it is shown, its daily diamond allowance, and its
 * localized header. Every method returns its empty result (false, 0 or an empty string) for roles
 * that ModuleClub.IsPlayer accepts, so only non-player roles reach the type-specific rules. Roles
 * are compared as the codes "S", "M", "X" and "A".
 */
using Localization;

namespace RALVEREL
{
    public static class ModuleDataExport
    {
        #region Const
        public static bool ToForced(this DataExportType type, EClubState eClubState, string role)
        {
            if (ModuleClub.IsPlayer(role))
            {
                return false;
            }

            // eClubState is not read, so the answer depends only on the type: Data is forced,
            // every other type is not.
            return type switch
            {
                DataExportType.Data => true,
                _ => false
            };
        }

        public static bool ToVisible(this DataExportType type, EClubState eClubState, string role)
        {
            if (ModuleClub.IsPlayer(role))
            {
                return false;
            }

            // Leaderboard is visible only to S and M; every other type is visible to any
            // non-player role regardless of club state.
            return type switch
            {
                DataExportType.Leaderboard => role == "S" || role == "M",
                _ => true
            };
        }

        /// <summary>
        /// 你每日可以使用的鑽石數量
        /// </summary>
        public static int ToDiaPerDay(this DataExportType type, EClubState eClubState, string role)
        {
            if (ModuleClub.IsPlayer(role))
            {
                return 0;
            }
            // Data and MemberBalance depend on club state, e.g. Data for a Club gives 80 and
            // MemberBalance for a UnionMaster also gives 80; any state outside the three listed
            // yields 0.
            switch (type)
            {
                case DataExportType.Data:
                    return eClubState switch
                    {
                        EClubState.UnionMaster or EClubState.UnionMember => 250,
                        EClubState.Club => 80,
                        _ => 0
                    };

                case DataExportType.MemberBalance:
                    return eClubState switch
                    {
                        EClubState.UnionMaster or EClubState.UnionMember => 80,
                        EClubState.Club => 20,
                        _ => 0
                    };

                // Trade records and diamond statements allow 50 whatever the club state and role,
                // once the player check has passed.
                case DataExportType.TradeRecord:
                case DataExportType.DiamondStatement:
                    return 50;

                case DataExportType.Leaderboard:
                    // Matches ToVisible: 50 for S or M, 0 for other roles.
                    return role == "S" || role == "M" ? 50 : 0;
                default:
                    return 0;
            }
        }

        public static string ToString_Header(this DataExportType type, EClubState eClubState, string role)
        {
            if (ModuleClub.IsPlayer(role))
            {
                return string.Empty;
            }
            // The header is chosen by type, then club state, then role, and read from
            // LocalizationService by key; any combination without a matching case breaks out to
            // the final empty string.
            switch (type)
            {
                case DataExportType.Data:
                    switch (eClubState)
                    {
                        case EClubState.UnionMaster:
                            // In the union master state S and M get the union-wide label while X
                            // and A get their role labels, e.g. Data, UnionMaster, X returns
                            // label_sa_data.
                            switch (role)
                            {
                                case "S":
                                case "M":
                                    return LocalizationService.Instance.GetTextByKey("label_union_data");

                                case "X":
                                    return LocalizationService.Instance.GetTextByKey("label_sa_data");

                                case "A":
                                    return LocalizationService.Instance.GetTextByKey("label_agent_data");
                            }
                            break;
                        case EClubState.UnionMember:
                        case EClubState.Club:
                            // Union members and plain clubs share one set of labels, differing
                            // from the union master case only for S and M.
                            switch (role)
                            {
                                case "S":
                                case "M":
                                    return LocalizationService.Instance.GetTextByKey("label_club_data");

                                case "X":
                                    return LocalizationService.Instance.GetTextByKey("label_sa_data");

                                case "A":
                                    return LocalizationService.Instance.GetTextByKey("label_agent_data");
                            }
                            break;
                    }
                    break;
                case DataExportType.MemberBalance:
                    switch (eClubState)
                    {
                        case EClubState.UnionMaster:
                            switch (role)
                            {
                                case "S":
                                case "M":
                                    return LocalizationService.Instance.GetTextByKey("label_union_member_balance");
                                // X and A share the downline balance label in every handled club
                                // state.
                                case "X":
                                case "A":
                                    return LocalizationService.Instance.GetTextByKey("label_downline_member_balance");
                            }
                            break;
                        case EClubState.UnionMember:
                        case EClubState.Club:
                            switch (role)
                            {
                                case "S":
                                case "M":
                                    return LocalizationService.Instance.GetTextByKey("label_club_member_balance");
                                case "X":
                                case "A":
                                    return LocalizationService.Instance.GetTextByKey("label_downline_member_balance");
                            }
                            break;
                    }
                    break;
                // These three types use a fixed label whatever the club state and role.
                case DataExportType.TradeRecord:
                    return LocalizationService.Instance.GetTextByKey("label_trade_record");
                case DataExportType.DiamondStatement:
                    return LocalizationService.Instance.GetTextByKey("label_diamond_statement");
                case DataExportType.Leaderboard:
                    return LocalizationService.Instance.GetTextByKey("label_leaderboard_result");
                default:
                    break;
            }

            // Reached by unlisted types, club states other than the three handled ones, and roles
            // other than S, M, X and A.
            return string.Empty;
        }
        #endregion
    }
}
