/*
 * Holds the club role rules and role-based strings used by club screens, plus a process-wide set
 * of private game keys. Roles are single-letter codes in Role, ranked by IsLowerRole from Master
 * down through Manager, SuperAgent and Agent to Player; each IsInclude check combines that ranking
 * with the acting role and whether the target is in the viewer's own club. The string helpers map
 * a role to localized labels, titles, colors and icon names, falling back to a default or empty
 * string for roles they do not list. Membership info is read back from PlayerPrefs as JSON.
 */
using System;
using System.Collections.Generic;
using Localization;
using UnityEngine;
using static RALVEREL.Api;

using Newtonsoft.Json;

namespace RALVEREL
{
	/// <summary>
	/// 클럽 데이터 관련 기능을 제공한다.
	/// </summary>
	public static class ModuleClub
	{
		#region Development Logic (테이블 프라이빗 던전 입장)

		/// <summary>
		/// Remembers tour and table pairs packed into one ulong by Macro.MAKEULONG; the set is
		/// static, so entries last until Clear, and adding a pair twice has no extra effect.
		/// </summary>
		public static class PrivateGame
		{
			/// <summary>
			/// A table number of 0 is the default, so Add(tour) and Exist(tour) refer to the same
			/// tour-only key.
			/// </summary>
			public static void Add(int tour_no_, int table_no_ = 0)
			{
			    _keys.Add(Macro.MAKEULONG(tour_no_, table_no_));
			}
			
			public static bool Exist(int tour_no_, int table_no_ = 0)
			{
			    return _keys.Contains(Macro.MAKEULONG(tour_no_, table_no_));
			}

            public static void Clear()
            {
                _keys.Clear();
            }
			
			private static SortedSet<ulong>  _keys = new SortedSet<ulong>();
		}

		#endregion

		#region 권한 역할

		 // 해당 역할이 매니져와 같거나 상위인지 반환
		public static bool IsMasterOrManager(this string role) { return IsManager(role) || IsMaster(role); }

        // 해당 역할이 운영자인지 반환
        public static bool IsMaster(string role) { return string.Equals(role, Role.Master); }
        // 해당 역할이 매니저인지 반환
        public static bool IsManager(string role) { return string.Equals(role, Role.Manager); }
        // 해당 역할이 슈퍼에이전트인지 반환
        public static bool IsSuperAgent(string role) { return string.Equals(role, Role.SuperAgent); }
        // 해당 역할이 일반에이전트인지 반환
        public static bool IsAgent(string role) { return string.Equals(role, Role.Agent); }
        // 해당 역할이 회원인지 반환
        public static bool IsPlayer(string role) { return string.Equals(role, Role.Player); }
        // 관리 기능 허용 여부
        public static bool IsIncludeManagement(string target, string admin, bool isMyClub)
        {
	        // Targets outside the viewer's own club are always allowed here; inside it, Agents are
	        // refused and anyone else needs a target of strictly lower rank.
	        if (!isMyClub)
	        {
		        return true;
	        }
	        
            if (IsAgent(admin))
            {
                return false;
            }

            return IsLowerRole(target, admin);
        }

        // 권한 기능 허용 여부
        public static bool IsIncludeChangeRole(string target, string admin, bool isMyClub)
        {
	        // Own club only, acting role not Agent, target strictly lower; e.g. a SuperAgent may
	        // change an Agent's role but not a Manager's.
	        if (!isMyClub || !IsLowerRole(target, admin) || IsAgent(admin))
	        {
		        return false;
	        }

            return true;
        }

    #region 멤버 탈퇴
    public static bool IsIncludeMemberRemoval(string target, string admin, bool isMyClub)
    {
	    // Adds SuperAgent to the refused acting roles, so only a Master or Manager can remove a
	    // lower-ranked member of their own club.
	    if (!isMyClub || !IsLowerRole(target, admin) || IsAgent(admin) || IsSuperAgent(admin))
	    {
		    return false;
	    }

      return true;
    }
    #endregion
        
    // 상위 에이전트 허용 가능 여부
    public static bool IsIncludeUplineAgent(string target, string admin, bool isMyClub)
	{
        // isMyClub is not consulted. Traced: Master on Agent gives true, SuperAgent on Agent
        // false, SuperAgent on Player true, Manager on SuperAgent false because the target must be
        // Player or Agent.
        if (!IsLowerRole(target, admin) || IsAgent(admin))
        {
            return false;   
        }

        if (IsSuperAgent(admin) && IsAgent(target))
        {
            return false;
        }

        return IsPlayer(target) || IsAgent(target);
    }

	// 하위 에이전트 허용 가능 여부
    public static bool IsIncludeDownlineAgent(string target, string admin, bool isMyClub)
    {
	    // Own club, strictly lower target, acting role not Agent, and the target must itself be
	    // SuperAgent or Agent.
	    if (!isMyClub || !IsLowerRole(target, admin) || IsAgent(admin))
	    {
		    return false;
	    }

        return IsSuperAgent(target) || IsAgent(target);
    }

	// 통계 기능 허용 가능 여부
    public static bool IsIncludeStatistics(string target, string admin, bool isMyClub)
    {
        // isMyClub is ignored; since the target must be SuperAgent or Agent and strictly lower, an
        // Agent or Player acting role always gets false.
        if (!IsLowerRole(target, admin))
        {
            return false;
        }

        return IsSuperAgent(target) || IsAgent(target);
    }

    /// <summary>
    /// 여신금지급 기능
    /// </summary>
    public static bool IsIncludeGrantCredits(string target, string admin, bool isMyClub)
    {
	    // Same target filter as statistics but limited to the own club; an Agent acting role gives
	    // false because no SuperAgent or Agent ranks below it.
	    if (!isMyClub || !IsLowerRole(target, admin))
	    {
		    return false;
	    }

        return IsSuperAgent(target) || IsAgent(target);
    }

    // (슈퍼)에이전트 권한 부여 기능
    public static bool IsIncludePermission(string target, string admin, bool isMyClub)
	{
		// Manager targets pass only for a Master, since IsLowerRole ranks Manager below Master
		// alone.
		if (!isMyClub || !IsLowerRole(target, admin))
		{
			return false;
		}

		return IsManager(target) || IsSuperAgent(target) || IsAgent(target);
	}

	// 에이전트 테이블 제한
    public static bool IsIncludeRestrictAccess(string target, string admin, bool isMyClub)
    {
    	// For another club the acting role is replaced by Manager, so SuperAgent, Agent and Player
    	// targets are allowed there whatever the viewer's role.
    	if (!isMyClub)
	    {
		    return IsLowerRole(target, Role.Manager);
	    }
    
        if (!IsLowerRole(target, admin) || IsAgent(admin))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 채팅 밴 기능
    /// </summary>
    public static bool IsIncludeBanChat(string target, string admin, bool isMyClub)
    {
	    // Another club's members are always allowed; in the own club only Master or Manager may
	    // ban, and only strictly lower targets.
	    if (!isMyClub)
	    {
		    return true;
	    }
	    
        if (!IsLowerRole(target, admin) || IsAgent(admin) || IsSuperAgent(admin))
        {
            return false;
        }

        return true;
    }

    // 어떤 역할이 낮은 역할인지 비교
    public static bool IsLowerRole(string target, string admin)
    {
        // Strict comparison by the order Master, Manager, SuperAgent, Agent, Player: equal roles,
        // a Master target, and unknown, empty or null targets all give false. Example: target
        // Agent with admin SuperAgent gives true, target SuperAgent with admin SuperAgent gives
        // false.
        switch (target)
        {
            case Role.Master:
                return false;
            case Role.Manager:
                if(admin == Role.Master) return true;
                break;
            case Role.SuperAgent:
                if (admin == Role.Master || admin == Role.Manager)
                {
                    return true;
                }

                break;
            case Role.Agent:
                if (admin == Role.Master || admin == Role.Manager || admin == Role.SuperAgent)
                {
                    return true;
                }

                break;
            case Role.Player:
                if (admin == Role.Master || admin == Role.Manager || admin == Role.SuperAgent || admin == Role.Agent)
                {
                    return true;
                }

                break;
        }

        return false;
    }

	// 역할에 따른 필터 정보를 반환
    public static FilterInfo GetFilterInfo_RoleChange(string role)
    {
        // Only Master, Manager and SuperAgent have filter info; Agent, Player and unknown roles
        // return null.
        switch (role)
        {
            case Role.Master:
                return FilterDataHelper.GetFilterInfo(_e_filter_type.MemberRole_Master);
            case Role.Manager:
                return FilterDataHelper.GetFilterInfo(_e_filter_type.MemberRole_Manager);
            case Role.SuperAgent:
                return FilterDataHelper.GetFilterInfo(_e_filter_type.MemberRole_SuperAgent);
        }

        return null;
	}

	// 역할에 따른 문자열을 반환
    public static string GetString_RoleName(string role, string defaultValue = "")
    {
        // Unlisted roles, including Role.Empty, return defaultValue.
        switch (role)
        {
            case Role.Master:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_master");
            case Role.Manager:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_manager");
            case Role.SuperAgent:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_super_agent");
            case Role.Agent:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent");
            case Role.Player:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_player");
        }
        
        return defaultValue;
	}

	// 역할에 따른 문자열을 반환
	public static string GetString_RoleNameUpper(string role, string defaultValue = "")
	{
		// Master has no case here, so it returns defaultValue like any unknown role.
		switch (role)
		{
			case Role.Manager:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_manager_upper");
			case Role.SuperAgent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sa_upper");
			case Role.Agent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent_upper");
			case Role.Player:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_player_upper");
		}

		return defaultValue;
	}

	// 역할에 따른 관리 문자열 반환
	public static string GetString_RoleManagement(string role)
	{
		// The name lookup runs before the blank check; a null or whitespace role returns an empty
		// string, and an unknown non-blank role is formatted with an empty name.
		string roleName = ModuleClub.GetString_RoleName(role);

		if(String.IsNullOrWhiteSpace(role))
		{
			return String.Empty;
		}
		
		return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_management_menu"), roleName);
	}

	public static string GetString_RoleStatistics(string role, string defaultValue = "")
	{
		switch (role)
		{
			// Only SuperAgent and Agent have statistics labels; other roles get defaultValue.
			case Role.SuperAgent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_sa_statistics");
			case Role.Agent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent_statistics");
		}
        
		return defaultValue;
	}

	public static string GetString_RoleStatisticsTitle(string role, string defaultValue = "")
	{
		switch (role)
		{
			case Role.SuperAgent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_sa_statistics");
			case Role.Agent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_agent_statistics");
		}
        
		return defaultValue;
	}

	public static string GetString_RoleCreditBalance(string role, string defaultValue = "")
	{
		switch (role)
		{
			// SuperAgent and Agent share one credit balance label.
			case Role.SuperAgent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent_credit_balance");
			case Role.Agent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent_credit_balance");
		}

		return defaultValue;
	}

	// 역할에 따른 관리 문자열 반환
	public static string GetString_PermissionMenu(string role)
	{
		string roleName = ModuleClub.GetString_RoleName(role);

		if (string.IsNullOrWhiteSpace(role))
		{
			return String.Empty;
		}
		
		return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_permission_menu"), roleName);
	}
	
	// 역할에 따른 관리 문자열 반환
	public static string GetString_PermissionTitle(string role)
	{
		// Uses the upper-case name, so a Master role is formatted with an empty name.
		string roleName = ModuleClub.GetString_RoleNameUpper(role);

		if (string.IsNullOrWhiteSpace(role))
		{
			return String.Empty;
		}
		
		return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("title_permission_menu"), roleName);
	}

	//역할에 따른 권한 정보 반환
	public static string GetString_PermissionInfo(string role)
	{
		string roleName = ModuleClub.GetString_RoleName(role);

		if (string.IsNullOrWhiteSpace(role))
		{
			return String.Empty;
		}
		
		// ParceNewLine is applied to the template before the role name is inserted.
		return string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_permission_info").ParceNewLine(), roleName);
	}

	// 역할에 따른 관리 문자열 반환
	public static string GetString_Restrict(string role, string defaultValue = "")
	{
		switch (role)
		{
			// Master returns an empty string rather than defaultValue.
			case Role.Master: return String.Empty;
			case Role.Manager:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_restrict_access_m");
			case Role.SuperAgent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_restrict_access_sa");
			case Role.Agent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_restrict_access_a");
			case Role.Player:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_restrict_access_p");
		}
        
		return defaultValue;
	}

	// 역할에 따른 제한 타이틀
	public static string GetString_RestrictTitle(string role, string defaultValue = "")
	{
		switch (role)
		{
			case Role.Master: return String.Empty;
			case Role.Manager:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_restrict_access_m");
			case Role.SuperAgent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_restrict_access_sa");
			case Role.Agent:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_restrict_access_a");
			case Role.Player:
				return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_restrict_access_p");
		}
        
		return defaultValue;
	}

	// 역할에 따른 색상 코드를 반환
	public static string GetColorRole(string role)
    {
        // Returns the role's color string from Theme.Color, or empty for unlisted roles.
        switch (role)
        {
            case Role.Master:
                return Theme.Color.ROLE_MASTER_COLOR;
            case Role.Manager:
                return Theme.Color.ROLE_MANAGER_COLOR;
            case Role.SuperAgent:
                return Theme.Color.ROLE_SA_COLOR;
            case Role.Agent:
                return Theme.Color.ROLE_AGENT_COLOR;
            case Role.Player:
                return Theme.Color.ROLE_PLAYER_COLOR;
        }

        return string.Empty;
	}

	/// <summary>
	/// (내 클럽) : (채팅 OP)  /  (연합 클럽) : (채팅금지)
	/// </summary>
	public static string GetString_BatChat(bool isMyClub)
	{
		// Selects the union ban label for another club and the in-club label for the own club.
		if (!isMyClub)
		{
			return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ban_chat_union");
		}
		
		return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_ban_chat_in_club");
	}

	public static string GetString_RoleIcon(string role, string defaultValue = "")
	{
		// Returns icon names; Player and unlisted roles have none and get defaultValue.
		switch (role)
		{
			case Role.Master:
				return "ggi_Icon_Master";
			case Role.Manager:
				return "ggi_Icon_Manager";
			case Role.SuperAgent:
				return "ggi_Icon_SA";
			case Role.Agent:
				return "ggi_Icon_Agent";
		}

		return defaultValue;
	}

	public static string GetString_AdminTitle(string role, string defaultValue = "")
    {
        switch (role)
        {
            // Master and Manager share the club admin title, SuperAgent and Agent the agent admin
            // title, and Player gets the member detail title.
            case Role.Master:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_club_admin");
            case Role.Manager:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_club_admin");
            case Role.SuperAgent:
            case Role.Agent:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_agnet_admin");
            case Role.Player:
                return LazySingleton<LocalizationService>.Instance.GetTextByKey("title_member_detail");
        }

        return defaultValue;
    }

	public static string GetString_ChatBlockPeriod(_e_chat_block_period period)
	{
		switch (period)
		{
			// Each fixed period inserts its day count into the same option template, e.g.
			// block_7day formats it with 7; permanent uses its own key, and none or unlisted
			// values return empty.
			case _e_chat_block_period.block_1day: return String.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chat_ban_option"), 1);
			case _e_chat_block_period.block_7day: return String.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chat_ban_option"), 7);
			case _e_chat_block_period.block_30day: return String.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chat_ban_option"), 30);
			case _e_chat_block_period.block_60day: return String.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chat_ban_option"), 60);
			case _e_chat_block_period.block_90day: return String.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chat_ban_option"), 90);
			case _e_chat_block_period.permenent: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_chat_ban_option_permanent");
			case _e_chat_block_period.none: return String.Empty;
			default: return string.Empty;
		}
	}
	


	// PlayerPrefs 에 저장된 클럽 멤버십 정보를 불러와서 리스트로 복원합니다.
	public static List<ClubMembershipInfo> GetClubMembershipInfos()
	{
		// Deserializes the JSON saved under MemberShip_info; if nothing was saved PlayerPrefs
		// returns an empty string and Json.NET returns null, not an empty list.
		return JsonConvert.DeserializeObject<List<ClubMembershipInfo>>(PlayerPrefs.GetString("MemberShip_info"));
	}

	// constant

	public static class Role
	{
		/// <summary>
		/// Role codes are compared as plain strings; Empty has no case in IsLowerRole or the
		/// switch-based helpers, so it always falls through to their default result.
		/// </summary>
		public const string Empty = "";
		public const string Master = "S";
		public const string Manager = "M";
		public const string SuperAgent = "X";
		public const string Agent = "A";
		public const string Player = "R";
	}

	public static class Permission
	{
		/// <summary>
		/// Permission codes p1 to p9 keyed by the action each permits.
		/// </summary>
		public const string SendOutChipsAndCredits = "p1";
		public const string ClaimBackChipsAndCredits = "p2";
		public const string MemberApplicants = "p3";
		public const string MemberRemoval = "p4";
		public const string BanChat = "p5";
		public const string ChangeMemberRole = "p6";
		public const string RestrictAccessForTable = "p7";
		public const string CreateLeaderboard = "p8";
		public const string KickThePlayerFromTheTable = "p9";
	}

	#endregion
	}
}
