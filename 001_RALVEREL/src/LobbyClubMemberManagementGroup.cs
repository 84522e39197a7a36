/*
 * Fills the management section of a club member's detail view, with one row per management action.
 * SetUI sets the header from the member's role and toggles the new badge. Each SetUI* method asks
 * ModuleClub whether its row applies for the member role, the viewer's role and isMyClub. It then
 * either shows the row and fills it from the _s_club_profile, or hides it. HideAllItems turns
 * every row off, and each setter also hides its own row when its check fails, so a row left over
 * from an earlier member does not stay visible.
 */
using UnityEngine;
using UnityEngine.UI;
using static RALVEREL.lcs;

namespace RALVEREL
{
    public class LobbyClubMemberManagementGroup : UIMonoBehaviour
    {
        [SerializeField] Text _titleText;
        [SerializeField] GameObject _newIconObj;

        [Space]
        [SerializeField] public ManagementItemUpline UplineAgent;
        [SerializeField] public ManagementItemWithStatus DonwlineAgent;
        [SerializeField] public ManagementItem Statistics;
        [SerializeField] public ManagementItem GrantCredits;
        [SerializeField] public ManagementItemWithIcon Permission;
        [SerializeField] public ManagementItemWithIcon Restrict;
        [SerializeField] public ManagementItemWithStatus BanChat;

        public void HideAllItems()
        {
            UplineAgent.SetActive(false);
            DonwlineAgent.SetActive(false);
            Statistics.SetActive(false);
            GrantCredits.SetActive(false);
            Permission.SetActive(false);
            Restrict.SetActive(false);
            BanChat.SetActive(false);
        }

        public void SetUI(string myRole, string memberRole, bool isNew, bool isMyClub)
        {
            _titleText.text = ModuleClub.GetString_RoleManagement(memberRole);
            _newIconObj.SetActive(isNew);
        }

        public void SetUIUpline(string myRole, string memberRole, _s_club_profile profile, bool isMyClub)
        {
            if (ModuleClub.IsIncludeUplineAgent(memberRole, myRole, isMyClub))
            {
                UplineAgent.SetActive(true);
                // The row can appear for other clubs when ModuleClub allows it, but the arrow
                // shows only when isMyClub is true.
                UplineAgent.ArrowObj.SetActive(isMyClub);

                // An empty upline nickname is taken as having no linked upline, so the row shows
                // its not-linked state instead of an avatar.
                if (!string.IsNullOrEmpty(profile.member_upline_agent.nickname))
                {
                    // The image falls back in this order: user_img, then user_img_prev, then the
                    // built-in name. For example, an empty user_img with user_img_prev set uses
                    // user_img_prev.
                    string profileImageName = "avata_02";
                    if (!string.IsNullOrEmpty(profile.member_upline_agent.user_img))
                    {
                        profileImageName = profile.member_upline_agent.user_img;
                    }
                    else if (!string.IsNullOrEmpty(profile.member_upline_agent.user_img_prev))
                    {
                        profileImageName = profile.member_upline_agent.user_img_prev;
                    }

                    // The role letter is read from the profile's own agent_ty, not from
                    // member_upline_agent. Any agent type other than the two cases leaves it
                    // empty.
                    string roleSymbol = "";
                    switch (profile.agent_ty)
                    {
                        case _e_agent.agent:
                            roleSymbol = "A";
                            break;
                        case _e_agent.super_agent:
                            roleSymbol = "X";
                            break;
                    }

                    var uiData = new UIAvatar.UIData
                    {
                        NickName = profile.member_upline_agent.nickname,
                        Id = profile.member_upline_agent.user_id,
                        ProfileImageName = profileImageName,
                        MembershipType = profile.member_upline_agent.user_membership,
                        Role = roleSymbol,
                        FlagImageName = profile.member_upline_agent.country_code,
                        IsBlocked = false,
                    };
                    UplineAgent.SetUILinked(uiData);
                }
                else
                {
                    UplineAgent.SetUINotLinked();
                }
            }
            else
            {
                UplineAgent.SetActive(false);
            }
        }

        public void SetUIDownlineAgent(string myRole, string memberRole, _s_club_profile profile, bool isMyClub)
        {
            if (ModuleClub.IsIncludeDownlineAgent(memberRole, myRole, isMyClub))
            {
                DonwlineAgent.SetActive(true);
                // The status text is the profile's agent_downline_members count, formatted by
                // GlobalFunction.DisplayNumerical.
                DonwlineAgent.TextStatus.text = GlobalFunction.DisplayNumerical(profile.agent_downline_members);
            }
            else
            {
                DonwlineAgent.SetActive(false);
            }
        }

        public void SetUIStatistics(string myRole, string memberRole, _s_club_profile profile, bool isMyClub)
        {
            if (ModuleClub.IsIncludeStatistics(memberRole, myRole, isMyClub))
            {
                Statistics.SetActive(true);
                // The title text varies with the member's role.
                Statistics.TitleText.text = ModuleClub.GetString_RoleStatistics(memberRole, "");
            }
            else
            {
                Statistics.SetActive(false);
            }
        }

        public void SetUIGrantCredits(string myRole, string memberRole, _s_club_profile profile, bool isMyClub)
        {
            // This row has no content to fill, so setting its visibility is the whole update.
            GrantCredits.SetActive(ModuleClub.IsIncludeGrantCredits(memberRole, myRole, isMyClub));
        }

        public void SetUIPermissions(string myRole, string memberRole, _s_club_profile profile, bool isMyClub)
        {
            if (ModuleClub.IsIncludePermission(memberRole, myRole, isMyClub))
            {
                Permission.SetActive(true);
                // The icon visibility follows profile.is_restrict_menu_permission.
                Permission.Icon.gameObject.SetActive(profile.is_restrict_menu_permission);
                Permission.TitleText.text = ModuleClub.GetString_PermissionMenu(memberRole);
            }
            else
            {
                Permission.SetActive(false);
            }
        }

        public void SetUIRestrict(string myRole, string memberRole, _s_club_profile profile, bool isMyClub)
        {
            if (ModuleClub.IsIncludeRestrictAccess(memberRole, myRole, isMyClub))
            {
                Restrict.SetActive(true);
                // The icon visibility follows profile.is_restrict_game.
                Restrict.Icon.gameObject.SetActive(profile.is_restrict_game);
                Restrict.TitleText.text = ModuleClub.GetString_Restrict(memberRole, "");
            }
            else
            {
                Restrict.SetActive(false);
            }
        }

        public void SetUIBanChat(string myRole, string memberRole, _s_club_profile profile, bool isMyClub)
        {
            if (ModuleClub.IsIncludeBanChat(memberRole, myRole, isMyClub))
            {
                BanChat.SetActive(true);
                // The status is cleared first so that earlier ban text does not remain when
                // is_chat_block is false or the expire time is negative.
                BanChat.TextStatus.text = string.Empty;
                BanChat.TitleText.text = ModuleClub.GetString_BatChat(isMyClub);

                if (profile.is_chat_block)
                {
                    // An expire time of 0 shows the label_permanent text. A positive value is a
                    // server time: it is converted with the profile's time_zone_minute offset and
                    // shown as a dashed date-time, possibly with a UTC suffix. A negative value
                    // leaves the status empty.
                    if (profile.chat_block_expire_time == 0)
                    {
                        BanChat.TextStatus.text = LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_permanent");
                    }
                    else if (profile.chat_block_expire_time > 0)
                    {
                        BanChat.TextStatus.text = GlobalTimeManager.AddString_TimeZoneUTCIf(GlobalTimeManager.ToString_YYMMDDHHMM_Dash(
                            GlobalTimeManager.ConvertSVToTimezoneTime(profile.chat_block_expire_time, profile.time_zone_minute, true)), profile.time_zone_minute);
                    }
                }
            }
            else
            {
                BanChat.SetActive(false);
            }
        }
    }
}
