/*
 * Shows one club member's profile, balances and statistics, and opens the management popups for
 * that member. Initialize sets the club numbers and the role filter. The server's detail reply
 * (ResDetail) then fills _profile, which SetUI, the click handlers and later replies all read, so
 * most actions depend on that reply arriving first. Every server reply comes in through
 * ResDataInfo, which patches _profile or the statistics cache and then redraws. Statistics are
 * cached per period with a timer, so repeated button clicks can reuse recent data. Two markers
 * stop a permission check or a chat-block check from being sent again while one is still pending.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using Util;

namespace RALVEREL
{
    public abstract class LobbyClubMemberDetailPanel : BasePanel
    {
        /// <summary>
        /// Seconds passed to each period's DateTimer when UpdateStatData first creates it.
        /// </summary>
        const float StatCacheSec = 10;

        /// <summary>
        /// Source of every widget this panel reads and wires; it must be assigned in the Inspector
        /// because Start uses it without a check.
        /// </summary>
        [SerializeField] protected LobbyClubMemberDetailHolder _holder;

        /// <summary>
        /// Club number of the shown member; it is compared with _clubNo to tell whether the member
        /// belongs to the viewing club (isMyClub).
        /// </summary>
        protected int _memberClubNo;
        protected long _memberUserNo;
        protected string _userId;

        protected bool _isUnion;

        /// <summary>
        /// Server detail data for the member, set by ResDetail and then edited in place by later
        /// replies and by the alias and note fields.
        /// </summary>
        protected lcs._s_club_profile _profile;

        /// <summary>
        /// Last picked custom range, handed back to the date picker as its initial values; both
        /// bounds start at today.
        /// </summary>
        private DateTime _startTime = DateTime.Today;
        private DateTime _endTime = DateTime.Today;
        /// <summary> 클럽원 정보 보기, 권한 요청 관련 </summary>
        private Marker _checkMarker = new Marker();
        /// <summary> 채팅제한 관련 체크 </summary>
        private Marker _checkChatBlockMarker = new Marker();

        /// <summary>
        /// Latest statistics for each period; SetStatUI reads from here, so a period must be stored
        /// before it can be shown.
        /// </summary>
        private Dictionary<_e_club_stat_period, lcs_base._s_club_statistics> _statDict = new Dictionary<_e_club_stat_period, lcs_base._s_club_statistics>();
        /// <summary>
        /// One timer per period, restarted whenever that period's statistics are stored; the stat
        /// buttons check it to choose between a new request and the cached entry.
        /// </summary>
        private Dictionary<_e_club_stat_period, DateTimer> _statTimerDict = new Dictionary<_e_club_stat_period, DateTimer>();
        /// <summary>
        /// Index of the selected stat button: 0 is overall, 1 is the past seven days and 2 is
        /// custom, matching _gameStatButtons and the toggle group.
        /// </summary>
        private int _statButtonIdx;
        /// <summary>
        /// Role choices for the role-change popup; null when the member is from another club, which
        /// turns ShowFilterRole and OnCompleteChangeRole into no-ops.
        /// </summary>
        private FilterInfo _filterInfo;
        /// <summary>
        /// Period currently shown, reused by SetUI so that a full redraw keeps the chosen period.
        /// </summary>
        private _e_club_stat_period _currentPeriod;

        /// <summary>
        /// Fixed role code supplied by each subclass; it is passed together with the ClubManager
        /// role to ModuleClub and the management group to decide which menus appear.
        /// </summary>
        protected abstract string Role { get; }

        /// <summary>
        /// Wires each button and input field once; every one of the seven management items must
        /// have a Button.
        /// </summary>
        protected virtual void Start()
        {
            _holder._traceButton.onClick.AddListener(OnClickTracePlayer);
            _holder._sendMemberShipButton.onClick.AddListener(OnClickSendMembership);
            _holder._removalButton.onClick.AddListener(OnClickRemovalPlayer);

            _holder._aliasInputField.onEndEdit.AddListener(OnEndEdit_Alias);
            _holder._noteInputField.onEndEdit.AddListener(OnEndEdit_Note);

            _holder._gameStatButtons[0].onClick.AddListener(OnClickStatOverall);
            _holder._gameStatButtons[1].onClick.AddListener(OnClickStatPastSevenDays);
            _holder._gameStatButtons[2].onClick.AddListener(OnClickStatCustom);

            _holder._roleFilterButton.onClick.AddListener(OnClickChangeRole);
            _holder._manageGroup.UplineAgent.Button.onClick.AddListener(OnClickUplineAgent);
            _holder._manageGroup.DonwlineAgent.Button.onClick.AddListener(OnClickDownlineAgent);
            _holder._manageGroup.Statistics.Button.onClick.AddListener(OnClickStatistics);
            _holder._manageGroup.GrantCredits.Button.onClick.AddListener(OnClickGrantCredits);
            _holder._manageGroup.Permission.Button.onClick.AddListener(OnClickPermission);
            _holder._manageGroup.Restrict.Button.onClick.AddListener(OnClickRestrict);
            _holder._manageGroup.BanChat.Button.onClick.AddListener(OnClickBanChat);
        }

        /// <summary>
        /// Called before the detail reply arrives. When the member's club equals the viewing club,
        /// the role-change filter is built from the role that ClubManager holds for clubNo.
        /// </summary>
        public virtual void Initialize(int clubNo, int userClubNo, bool isUnion)
        {
            _clubNo = clubNo;
            _memberClubNo = userClubNo;
            _isUnion = isUnion;

            if (_clubNo == _memberClubNo)
            {
                // 자기 자신의 클럽이라면
                _filterInfo = ModuleClub.GetFilterInfo_RoleChange(LazySingleton<ClubManager>.Instance.GetRole(clubNo));
            }
            else
            {
                _filterInfo = null;
            }
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            // Base handling runs first; each packet type below then updates local state and
            // redraws only what it changed.
            base.ResDataInfo(pk);
            if (pk is lcs_club.P_Club_Member_Detail_RES _detailRes)
            {
                ResDetail(_detailRes);
            }
            else if (pk is lcs_club.P_Club_Member_Detail_Statistics_RES _statRes)
            {
                ResStat(_statRes);
            }
            else if (pk is lcs_club.P_Club_Member_Role_Edit_RES
                || pk is lcs_club.P_Club_Member_Del_RES)
            {
            }
            else if (pk is lcs_club.P_Club_Agent_Send_Out_RES _sendOutRes)
            {
                // Adds the sent amount to the stored balance, then redraws everything; for
                // example, a balance of 500 with change_balance 200 becomes 700.
                _profile.member_club_balance += _sendOutRes.change_balance;
                SetUI();
            }
            else if (pk is lcs_club.P_Club_Agent_Claim_Back_RES _claimBackRes)
            {
                // A nonzero change is subtracted (500 - 200 = 300); a change of zero sets the
                // balance to 0 instead of leaving it as it was.
                if (_claimBackRes.change_balance != 0)
                    _profile.member_club_balance -= _claimBackRes.change_balance;
                else
                    _profile.member_club_balance = 0;
                SetUI();
            }
            else if (pk is lcs_club.P_Club_Member_Detail_Send_Membership_RES _sendMemberShipRes)
            {
                ResMembership(_sendMemberShipRes);
            }
            else if (pk is lcs_club.P_Club_Member_Detail_ChatBlock_Before_RES res) // 채팅블럭 사전체크 응답
            {
                // Acts only on a successful reply to a check this panel sent.
                if (res.err_cd == 0 && _checkChatBlockMarker.Marked)
                {
                    _profile.is_chat_block = res.is_chat_block;
                    _profile.time_zone_minute = res.time_zone_minute;
                    _profile.chat_block_expire_time = res.chat_block_expire_dt;
                    // Refreshes the ban-chat item with the new block state before opening the
                    // popup.
                    _holder._manageGroup.SetUIBanChat(LazySingleton<ClubManager>.Instance.GetRole(_clubNo)
                        , Role, _profile, _clubNo == _memberClubNo);
                    
                    // A blocked member gets the unblock popup, which carries the expiry and the
                    // time zone; otherwise the ban popup opens.
                    if (_profile.is_chat_block)
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowClubMemberBanChatUnblockPopup(_clubNo,
                            _memberClubNo, _memberUserNo,
                            _profile.chat_block_expire_time, _profile.time_zone_minute);                        
                    }
                    else
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowClubMemberBanChatPopup(_clubNo,_memberClubNo, _memberUserNo);                        
                    }
                }
                // Cleared on every reply, including errors, so the ban-chat button works again.
                _checkChatBlockMarker.Unmark();
            }
            else if (pk is lcs_club.P_Club_Member_MenuPermission_Check_RES _checkRes)
            {
                // The removal check ("p4") and the role-change check ("p6") share this marker; the
                // reply's menu_name decides which popup opens.
                if (_checkRes.err_cd == 0 && _checkMarker.Marked)
                {
                    switch (_checkRes.menu_name)
                    {
                        case "p4":
                            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberRemoval(_clubNo, _profile.member.user_name, _memberUserNo, _userId, _profile.member.user_img, _profile.member.user_img_prev, _profile.member.user_membership, _profile.member.country_code, _profile.member.role);
                            break;
                        case "p6":
                            ShowFilterRole();
                            break;
                    }
                }
                // Cleared on every reply, including errors, so another permission check can be
                // sent.
                _checkMarker.Unmark();
            }
        }

        /// <summary>
        /// Stores the statistics for a period, replacing any older entry, and restarts that
        /// period's timer; the timer is created with StatCacheSec the first time a period is
        /// stored.
        /// </summary>
        private void UpdateStatData(_e_club_stat_period period, lcs_base._s_club_statistics statistics)
        {
            _statDict.AddOrUpdate(period, statistics);

            DateTimer dateT;
            if (!_statTimerDict.TryGetValue(period, out dateT))
            {
                dateT = new DateTimer(StatCacheSec, true, true);
                _statTimerDict.Add(period, dateT);
            }

            dateT.SetNow();
        }

        /// <summary>
        /// Takes the club number, user id and member number from the reply, so these replace what
        /// Initialize or earlier replies set.
        /// </summary>
        private void ResDetail(lcs_club.P_Club_Member_Detail_RES res)
        {
            _clubNo = res.club_no;
            _userId = res.data.member.user_id;
            _memberUserNo = res.member_user_no;
            _profile = res.data;

            // 최초 응답은 OverAll
            _currentPeriod = _e_club_stat_period.all;
            // The detail reply carries the overall statistics, so the overall period is stored and
            // shown first.
            UpdateStatData(_e_club_stat_period.all, _profile.overall_data);

            SetUI();
        }

        private void ResMembership(lcs_club.P_Club_Member_Detail_Send_Membership_RES res)
        {
            // Ignores grade updates addressed to a different club.
            if (_clubNo != res.club_no)
                return;
            _profile.member.user_membership = res.member_grade;
            SetUI();
        }

        /// <summary>
        /// Fills the avatar, nickname and id from avatar data alone, without needing _profile;
        /// unassigned widgets are skipped.
        /// </summary>
        public void SetDefaultUI(UIAvatar.UIData uiAvatar)
        {
            if (_holder._avatarUi.IsAssigned())
                _holder._avatarUi.SetUI(uiAvatar);
            if (_holder._playerNicknameText)
                _holder._playerNicknameText.text = uiAvatar.NickName;
            if (_holder._playerIDText)
                _holder._playerIDText.text = GlobalFunction.GetClubIDString(uiAvatar.Id);
        }

        protected virtual void SetUI()
        {
            // Picks the avatar image: user_img if set, else user_img_prev, else the default
            // "avata_02".
            string resultImg = "avata_02";
            if (!string.IsNullOrEmpty(_profile.member.user_img))
                resultImg = _profile.member.user_img;
            else if (!string.IsNullOrEmpty(_profile.member.user_img_prev))
                resultImg = _profile.member.user_img_prev;

            var isMyClub = _clubNo == _memberClubNo;
            if (!isMyClub && !string.IsNullOrWhiteSpace(_profile.club_name))
            {
                // 다른 클럽 && 이름 있음		
                _holder._clubNameObj.SetActive(true);
                _holder._clubNameText.text = _profile.club_name;
            }
            else
            {
                _holder._clubNameObj.SetActive(false);
            }

            if (_holder._avatarUi.IsAssigned())
            {
                _holder._avatarUi.SetAvatar(_profile.member.user_name, resultImg, _profile.member.user_membership);
                _holder._avatarUi.SetFlag(_profile.member.country_code);
                _holder._avatarUi.SetGrade(_profile.member.role);
            }

            if (_holder._tracePlayerCountText)
                _holder._tracePlayerCountText.text = GlobalFunction.DisplayNumerical(_profile.playing_game_cnt);
            if (_holder._playerNicknameText)
                _holder._playerNicknameText.text = _profile.member.user_name;
            if (_holder._playerIDText)
                _holder._playerIDText.text = GlobalFunction.GetClubIDString(_userId.ToString());
            if (_holder._playerLastLoginText)
                _holder._playerLastLoginText.text = GlobalTimeManager.ToString_YYMMDDHHMMSS_Dash(GlobalTimeManager.ToLocalTime(_profile.last_login, true));

            if (_holder._playerClubBalanceText)
            {
                // When the panel's Role passes ModuleClub.IsMasterOrManager and the member is in
                // the viewing club, the balance shows the unlimited label instead of a number.
                if (ModuleClub.IsMasterOrManager(Role) && _memberClubNo == _clubNo)
                {
                    _holder._playerClubBalanceText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited");
                }
                else
                {
                    _holder._playerClubBalanceText.text = GlobalFunction.DisplayCash(_clubNo, _profile.member_club_balance);
                }
            }

            if (_holder._playerClubChipText)
                _holder._playerClubChipText.text = GlobalFunction.DisplayCash(_clubNo, _profile.member_club_chip);

            if (_holder._aliasNote.IsAssigned())
            {
                // Alias and note are shown unless admin_role counts as a player; an empty alias or
                // note leaves the field's current text unchanged.
                if (!ModuleClub.IsPlayer(_profile.admin_role))
                {
                    _holder._aliasNote.gameObject.SetActive(true);
                    if (!string.IsNullOrEmpty(_profile.alias))
                        _holder._aliasInputField.text = _profile.alias;
                    if (!string.IsNullOrEmpty(_profile.note))
                        _holder._noteInputField.text = _profile.note;
                }
                else
                {
                    _holder._aliasNote.gameObject.SetActive(false);
                }
            }

            // The role ClubManager holds for this club; it is paired with the panel's Role and
            // isMyClub for each menu check below.
            var role = LazySingleton<ClubManager>.Instance.GetRole(_clubNo);

            // 역할변경(필터) 메뉴
            if (ModuleClub.IsIncludeChangeRole(Role, role, isMyClub))
                _holder._roleObj.SetActive(true);
            else
                _holder._roleObj.SetActive(false);

            // 삭제 메뉴
            if (ModuleClub.IsIncludeMemberRemoval(Role, role, isMyClub))
                _holder._removalPlayerButtonObj.SetActive(true);
            else
                _holder._removalPlayerButtonObj.SetActive(false);

            // 관리 리스트
            SetUIManagement();

            // Redraws the stats for the period currently shown, which must already be in
            // _statDict.
            SetStatUI(_currentPeriod);
        }

        /// <summary>
        /// Hides the whole management group when ModuleClub excludes it. Otherwise it sets up the
        /// group, hides all items, and then calls one setter per item, each with the same role
        /// pair, profile and club match.
        /// </summary>
        protected virtual void SetUIManagement()
        {
            var isMyClub = _clubNo == _memberClubNo;
            var role = LazySingleton<ClubManager>.Instance.GetRole(_clubNo);
            if (!ModuleClub.IsIncludeManagement(Role, role, isMyClub))
            {
                _holder._manageGroup.SetActive(false);
                return;
            }

            _holder._manageGroup.SetActive(true);
            _holder._manageGroup.SetUI(role, Role, false, isMyClub);
            _holder._manageGroup.HideAllItems();
            _holder._manageGroup.SetUIUpline(role, Role, _profile, isMyClub);
            _holder._manageGroup.SetUIDownlineAgent(role, Role, _profile, isMyClub);
            _holder._manageGroup.SetUIStatistics(role, Role, _profile, isMyClub);
            _holder._manageGroup.SetUIGrantCredits(role, Role, _profile, isMyClub);
            _holder._manageGroup.SetUIPermissions(role, Role, _profile, isMyClub);
            _holder._manageGroup.SetUIRestrict(role, Role, _profile, isMyClub);
            _holder._manageGroup.SetUIBanChat(role, Role, _profile, isMyClub);
        }

        private void ResStat(lcs_club.P_Club_Member_Detail_Statistics_RES res)
        {
            // The reply's own period becomes the current one, so later redraws follow the latest
            // answer.
            _currentPeriod = res.period;
            UpdateStatData(res.period, res.statistics);
            SetStatUI(res.period);
        }

        private void SetStatUI(_e_club_stat_period period)
        {
            // Indexer lookup, so the period must have been stored by UpdateStatData first.
            var stat = _statDict[period];

            if (_holder._statHandsText)
                _holder._statHandsText.text = string.Format(LazySingleton<LocalizationService>.Instance.GetTextByKey("label_career_hands"), GlobalFunction.DisplayNumerical(stat.hands));
            if (_holder._statRakeText)
                _holder._statRakeText.text = GlobalFunction.DisplayCash(_clubNo, stat.rake_fee);

            if (_holder._statWinOrLossText)
                _holder._statWinOrLossText.text = GlobalFunction.DisplayWinLoseCash(_clubNo, stat.winnings);
            if (_holder._statSentOutText)
                _holder._statSentOutText.text = GlobalFunction.DisplayCash(_clubNo, stat.send_out);
            if (_holder._statClaimBackText)
                _holder._statClaimBackText.text = GlobalFunction.DisplayCash(_clubNo, stat.claim_back);
        }

        /// <summary>
        /// Preselects the filter entry whose etc value equals the member's role. With no match the
        /// first entry is preselected; with several matches the last one wins.
        /// </summary>
        private void ShowFilterRole()
        {
            if (_filterInfo == null)
                return;

            var selectedIdx = 0;
            for (int i= 0; i < _filterInfo.data.Length; i++)
            {
                if (_filterInfo.data[i].etc.Equals(_profile.member.role))
                    selectedIdx = i;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, selectedIdx, OnCompleteChangeRole, ETheme.Dark);
        }

        private void OnClickStatOverall()
        {
            _statButtonIdx = 0;
            // Sends a new request when overall has no timer or its timer is ready; otherwise it
            // shows the cached overall stats at once. In the request branch, ResStat sets
            // _currentPeriod when the reply arrives.
            if (!_statTimerDict.ContainsKey(_e_club_stat_period.all) || _statTimerDict[_e_club_stat_period.all].IsReady())
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_Statistics_REQ(_clubNo, _profile.member.user_no, _memberClubNo, _e_club_stat_period.all);
            else
            {
                _currentPeriod = _e_club_stat_period.all;
                SetStatUI(_e_club_stat_period.all);
            }
                
            // Resets the custom button label, which may still show a picked date range.
            _holder._customText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_custom");
        }

        private void OnClickStatPastSevenDays()
        {
            _statButtonIdx = 1;
            // Same cache rule as overall, applied to the seven-day period.
            if (!_statTimerDict.ContainsKey(_e_club_stat_period.days_7) || _statTimerDict[_e_club_stat_period.days_7].IsReady())
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_Statistics_REQ(_clubNo, _profile.member.user_no, _memberClubNo, _e_club_stat_period.days_7);
            else
            {
                _currentPeriod = _e_club_stat_period.days_7;
                SetStatUI(_e_club_stat_period.days_7);
            }

            _holder._customText.text = LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_custom");
        }

        private void OnClickStatCustom()
        {
            // Reselects the previous button before the picker opens; the custom button is selected
            // only in OnCompleteDatePick.
            _holder._statToggle.SetSelect(_statButtonIdx, false);
            FSMonoSingleton<PopupManager>.Instance.ShowDatePickerPopup(_e_date_type.before, _e_date_load_type.member_detail, _startTime, _endTime, 4, 90, OnCompleteDatePick);
        }

        public void OnCompleteDatePick(DateTime startTime, DateTime endTime)
        {
            // A custom range is always requested, with no cache check.
            _statButtonIdx = 2;
            _holder._statToggle.SetSelect(_statButtonIdx, false);

            _startTime = startTime;
            _endTime = endTime;
            // The label shows the picked days, but the request's end is one day later. For
            // example, picking 3/1 to 3/7 shows "3/1 ~ 3/7" and sends 3/1 to 3/8.
            _holder._customText.text = $"{startTime.Month}/{startTime.Day} ~ {endTime.Month}/{endTime.Day}";
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_Statistics_REQ(_clubNo, _profile.member.user_no, _memberClubNo, GlobalTimeManager.ToSVFormatString(startTime), GlobalTimeManager.ToSVFormatString(endTime.AddDays(1)));
        }

        #region On_ Click
        /// <summary>
		/// 유저 추적 버튼 핸들러
		/// </summary>
		public void OnClickTracePlayer()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberTracePlayer(_clubNo, _memberUserNo, _memberClubNo);
        }

        public void OnClickRemovalPlayer()
        {
            // Ignores clicks while a permission check is pending; the "p4" reply opens the removal
            // popup.
            if (_checkMarker.Marked)
                return;
            _checkMarker.Mark();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_MenuPermission_Check_REQ(_clubNo, "p4");
        }

        public void OnClickSendMembership()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberSendMembership(_clubNo, _memberClubNo, _profile.member.user_name, _profile.member.user_no, _profile.member.user_id, _profile.member.user_img, _profile.member.user_img_prev, _profile.member.user_membership, _profile.member.country_code, _profile.member.role, _profile.is_membership_subscription);
        }

        public void OnEndEdit_Alias(string inputText)
        {
            // Skips unchanged text, so leaving the field untouched sends nothing.
            if (inputText.Equals(_profile.alias))
                return;
            // The character class removes every \r, \n and '|' before the value is stored, shown
            // and sent along with the current note.
            _profile.alias = Regex.Replace(inputText, @"[\r|\n]", string.Empty);
            _holder._aliasInputField.text = _profile.alias;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Alias_Note_Edit_REQ(_clubNo, _memberUserNo, _memberClubNo, _profile.alias, _profile.note);
            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_alias_saved"), false);
        }
        public void OnEndEdit_Note(string inputText)
        {
            if (inputText.Equals(_profile.note))
                return;
            // Same cleanup as the alias; the request carries both the alias and the note.
            _profile.note = Regex.Replace(inputText, @"[\r|\n]", string.Empty);
            _holder._noteInputField.text = _profile.note;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Alias_Note_Edit_REQ(_clubNo, _memberUserNo, _memberClubNo, _profile.alias, _profile.note);
            FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_note_saved"), false);
        }

        void OnClickChangeRole()
        {
            // Shares _checkMarker with removal, so a pending check of either kind blocks the other
            // button.
            if (_checkMarker.Marked)
                return;
            _checkMarker.Mark();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_MenuPermission_Check_REQ(_clubNo, "p6");
        }

        private void OnCompleteChangeRole(int idx)
        {
            if (_filterInfo == null)
                return;

            // The filter entry's etc holds the role as a string; choosing the member's current
            // role does nothing.
            var selectedRole = (string)_filterInfo.data[idx].etc;
            if (string.Equals(_profile.member.role, selectedRole))
                return;

            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberRoleChange(_clubNo, _profile.member.user_name, _memberUserNo, _userId, _profile.member.user_img, _profile.member.user_img_prev,
                    _profile.member.user_membership, _profile.member.country_code, _profile.member.role, selectedRole);
        }

        protected virtual void OnClickUplineAgent()
        {
            // Only members of the viewing club can be linked or unlinked.
            if (_clubNo != _memberClubNo)
                return;

            // When linked, opens the unlink popup with the upline agent (user number 0, role "X"
            // for a super agent, else "A") and this member with the panel's Role; otherwise it
            // opens the link popup.
            if (_holder._manageGroup.UplineAgent.IsLinked())
            {
                FSMonoSingleton<PopupManager>.Instance.
                    ShowClubMemberAgentUnLink(_clubNo, new PopupData.UnlinkPlayer(0, _profile.member_upline_agent.nickname, _profile.member_upline_agent.user_id, _profile.member_upline_agent.user_img, _profile.member_upline_agent.user_img_prev,
                    _profile.member_upline_agent.user_membership, _profile.member_upline_agent.country_code, _profile.agent_ty == _e_agent.super_agent ? "X" : "A"),
                    new PopupData.UnlinkPlayer(_profile.member.user_no, _profile.member.user_name, _userId, _profile.member.user_img, _profile.member.user_img_prev,
                    _profile.member.user_membership, _profile.member.country_code, Role));
            }
            else
            {
                FSMonoSingleton<PopupManager>.Instance.ShowClubMemberAgentLink(_clubNo, _profile.member.user_no);
            }
        }

        protected virtual void OnClickDownlineAgent()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberDownline(_clubNo, _memberUserNo, _userId, _profile.member.user_name, _profile.alias);
        }

        protected virtual void OnClickStatistics()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberAgentStatistics(_clubNo, _memberClubNo, _memberUserNo, Role, _profile);
        }

        protected virtual void OnClickGrantCredits()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberGrantCredit(_clubNo, _memberUserNo, Role, _profile);
        }

        protected virtual void OnClickPermission()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubMemberPermissionPopup(_clubNo, _memberUserNo, Role);
        }

        protected virtual void OnClickRestrict()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubRestrictAccessPopup(_clubNo, _memberUserNo, _memberClubNo, false, Role);
        }

        protected virtual void OnClickBanChat()
        {
            // Guarded by its own marker, separate from the permission checks; the reply in
            // ResDataInfo opens the ban or unblock popup.
            if (_checkChatBlockMarker.Marked)
                return;
            _checkChatBlockMarker.Mark();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Detail_ChatBlock_Before_REQ(_clubNo, _memberClubNo, _memberUserNo, "p5");
        }
        #endregion
    }
}
