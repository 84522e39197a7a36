/*
 * Runs the club counter panel that lists members for chip trading, with sorting, search and role
 * filters, multi-select and claim-back or send-out actions. Init sets headers, the chip icon and
 * visible controls from the user's club role; Enter clears state and ResetScroll asks the server
 * for page 0. Server replies arrive through ResDataInfo: list pages feed the scroll and balance
 * texts, balance replies refresh the club balance, and pretest replies open the confirm popups.
 * Scrolling near the end of the received rows calls OnChangeLastIndex, which requests the next
 * page from the count received so far.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using static RALVEREL.lcs;
using Localization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static RALVEREL.lcs_club;

namespace RALVEREL
{
    public class LobbyClubCounterTradePanel : BasePanel
    {
        [SerializeField] protected LobbyClubCounterTradeScroll _scroll;
        /// <summary>
        /// Count of rows received so far in the current query; also the start index of the next
        /// page request.
        /// </summary>
        private int _recvDataIdx;

        [SerializeField] private Button _claimButton;
        [SerializeField] private Button _sendButton;
        [SerializeField] private Button _clubChipRequestButton;

        [SerializeField] private Text _clubManageChipsText;
        [SerializeField] private Text _clubChipsHeaderText;
        [SerializeField] private Text _myGameChipsHeaderText;
        [SerializeField] private Text _myGameChipsText;
        [SerializeField] private Text _memberChipsText;

        [SerializeField] private Image _chipImage;

        [SerializeField] private ClubTabRoleGroup _tabRoleGroup;

        /// <summary>
        /// Start index of the last list request; repeated requests for the same start are dropped,
        /// and -1 means none sent.
        /// </summary>
        private int _sendDataIdx = -1;
        /// <summary>
        /// User numbers of selected members; kept across pages so reloaded rows can restore their
        /// toggle state.
        /// </summary>
        private readonly List<long> _selectUserList = new List<long>();
        private const int MaxSelectCount = 100;

        /// <summary>
        /// Marked while a claim-back or send-out pretest is waiting for its reply, which blocks
        /// further clicks.
        /// </summary>
        private Marker _pretestMarker = new Marker();
        private bool _unlimitedChips;
        private long _clubBalance;
        /// <summary>
        /// Times list requests to decide whether a request asks the server to log it; null means
        /// the next request starts a new timing window.
        /// </summary>
        private Stopwatch _stopwatch;

        // sort
        [SerializeField] private UIFilter _filter;
        private FilterInfo _filterInfo;
        private int _selectFilterIdx = 0;
        private string _orderField;
        private string _searchText = string.Empty;
        private byte _orderKey;
        [SerializeField] private InputField _searchInput;
        private string _role = string.Empty;
        /// <summary>
        /// Last counter totals from a reply that carried them, reused for replies that do not.
        /// </summary>
        private _s_club_counter _oldCounter = null;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
            _searchInput.onValueChanged.AddListener(OnChangeSearch);
            _filter._button.onClick.AddListener(OnClickFilter);
            _tabRoleGroup.OnSelectTab.AddListener(OnClickRole);

            _claimButton.onClick.AddListener(OnClickClaimBack);
            _sendButton.onClick.AddListener(OnClickSendOut);
            _clubChipRequestButton.onClick.AddListener(OnClickChipApplication);
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: 30 rows received and the list shows row 30; the request for the page
            // starting at 30 is sent, and repeats are dropped by SendListUpdate.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);
            _pretestMarker.Unmark();

            // 필터 초기화
            _filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.TradeChip);
            FilterInfo.Data info = _filterInfo.data[0];
            _filter.SetFilterData(info);
            // The filter entry's etc value is the server order field; order is its direction key.
            _orderField = (string)info.etc;
            _orderKey = info.order;

            _unlimitedChips = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo);
            // Master or manager roles see club-level labels and the club chip icon; other roles
            // see personal and agent wording.
            _myGameChipsHeaderText.text = ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_clubNo)) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent1_chips") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_my_chips");
            _chipImage.sprite = FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetNAtlasSprite("NoCompress", ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_clubNo)) ? "ggi_icon_ClubChip_Big" : "ggi_icon_mychip_Big");

            _clubChipsHeaderText.text = ModuleClub.IsMasterOrManager(LazySingleton<ClubManager>.Instance.GetRole(_clubNo)) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chips") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_agent_balance");

            string role = LazySingleton<ClubManager>.Instance.GetRole(_clubNo);
            // Roles not listed below leave the request button and tab group as they were.
            switch (role)
            { 
                case "S":
                case "M":
                {
                    _clubChipRequestButton.gameObject.SetActive(false);
                        
                    _tabRoleGroup.SetActive(true);
                    _tabRoleGroup.EnumerateTab((tab) =>
                    {
                        // Managers can filter every role tab except "S".
                        if (tab.Role == "S")
                            tab.SetActive(false);
                        else
                            tab.SetActive(true);
                    });
                    break;
                }
                case "A":
                case "R":
                    _clubChipRequestButton.gameObject.SetActive(true);

                    _tabRoleGroup.SetActive(false);
                    break;
                case "X":
                {
                    _clubChipRequestButton.gameObject.SetActive(true);

                    _tabRoleGroup.SetActive(true);
                    _tabRoleGroup.EnumerateTab((tab) =>
                    {
                        // Role "X" can only filter the tabs outside "S", "M" and "X".
                        if (tab.Role == "S" || tab.Role == "M" || tab.Role == "X")
                            tab.SetActive(false);
                        else
                            tab.SetActive(true);
                    });
                    break;
                }
            }
        }

        public override void Enter()
        {
            base.Enter();
            // Rows, selections and totals are cleared so nothing from a previous visit shows
            // before the first reply.
            _scroll.Data.RemoveItems(0, _scroll.Data.Count);
            _selectUserList.Clear();
            _clubManageChipsText.text = string.Empty;
            _myGameChipsText.text = string.Empty;
            _memberChipsText.text = string.Empty;
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is P_Club_Counter_Main_RES mainRes)
            {
                ResList(mainRes);
            }
            else if (pk is P_Club_Get_Balance_RES balanceRes)
            {
                ResBalance(balanceRes);
            }
            else if (pk is P_Club_Send_Out_RES || pk is P_Club_Claim_Back_RES)
            {
                // Clearing the stopwatch makes the next list request start a new logging window.
                ClearStopwatch();
            }
            else if (pk is P_Club_Claim_Back_Pretest_RES claimBackRes)
            {
                // The popup opens only if this panel is still waiting; the marker is released
                // whatever the result.
                if (0 == claimBackRes.err_cd && _pretestMarker.Marked)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowClubCounterClaimBack(_clubNo, _clubBalance, pk);
                }
                _pretestMarker.Unmark();
            }
            else if (pk is P_Club_Send_Out_Pretest_RES sendOutRes)
            {
                if (0 == sendOutRes.err_cd && _pretestMarker.Marked)
                {
                    FSMonoSingleton<PopupManager>.Instance.ShowClubCounterSendOut(_clubNo, _clubBalance, pk);
                }
                _pretestMarker.Unmark();
            }
        }

        public void ClearStopwatch()
        {
            if (null == _stopwatch)
                return;

            _stopwatch.Stop();
            _stopwatch = null;
        }

        private void ResList(P_Club_Counter_Main_RES res)
        {
            // A reply for start index 0 restarts the received count, so a fresh query does not add
            // to the old one.
            if (0 == res.s_idx)
                _recvDataIdx = 0;
            _recvDataIdx += res.data_list.Count;

            // Each row keeps its selection if the user was picked earlier, even on another page or
            // before a reload.
            var list = new List<LobbyClubCounterTradeScroll.ModelData>();
            foreach (var data in res.data_list)
            {
                list.Add(new LobbyClubCounterTradeScroll.ModelData()
                {
                    data = data,
                    clubNo = _clubNo,
                    isSelect = _selectUserList.Contains(data.ud.user_no),
                    onChangeSelect = OnChangeSelect,
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, list);

            // Replies without counter totals are filled from the cached ones so the header texts
            // below stay current.
            if (res.is_request_of_club_counter)
                _oldCounter = res.counter_data;
            else
                res.counter_data = _oldCounter;

            _clubBalance = res.counter_data.club_balance;
            _clubManageChipsText.text = _unlimitedChips ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited") : GlobalFunction.DisplayCash(res.club_no, res.counter_data.club_balance);
            _myGameChipsText.text = GlobalFunction.DisplayCash(res.club_no, res.counter_data.club_chip);
            _memberChipsText.text = GlobalFunction.DisplayCash(res.club_no, res.counter_data.member_total_chip);

            OnChangeSelect(-1, false);
        }

        private void ResBalance(P_Club_Get_Balance_RES res)
        {
            // Failed balance replies leave the shown balance unchanged.
            if (0 != res.err_cd)
                return;

            foreach (var data in res.datas)
            {
                // The reply can list several clubs; only this panel's club updates the text and
                // stored balance.
                if (_clubNo == data.club_no)
                {
                    _clubManageChipsText.text = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo) ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited") : GlobalFunction.DisplayCash(data.club_no, data.club_balance);
                    _clubBalance = data.club_balance;
                }
            }
        }

        public void ResetScroll()
        {
            // Data is null until the scroll's Awake has run, so no request can be sent before
            // then.
            if (null == _scroll.Data)
                return;

            // Resetting to -1 lets a new request for page 0 pass the duplicate check in
            // SendListUpdate.
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            bool insertLog = true;
            // insertLog is true for the first request of a window and when more than a minute has
            // built up; otherwise the watch keeps running and the request is not logged.
            if (null == _stopwatch)
            {
                _stopwatch = new Stopwatch();
                _stopwatch.Start();
            }
            else
            {
                _stopwatch.Stop();
                if (_stopwatch.ElapsedMilliseconds > 60 * 1000) // 1분
                {
                    _stopwatch.Restart();
                }
                else
                {
                    _stopwatch.Start();
                    insertLog = false;
                }
            }
           
            // A first page asks for one screenful from GetPageCount; later pages ask for three
            // times that.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Counter_Main_REQ(_clubNo, true, _role, _orderField, _orderKey, startIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _searchText, insertLog);
        }

        private void OnChangeSelect(long userNo, bool isOn)
        {
            // Only loaded rows are searched; an unknown user number changes nothing.
            var model = _scroll.Data.FirstOrDefault(x => null != x.data && x.data.data.ud.user_no == userNo);
            if (null == model)
                return;

            // A repeated event with an unchanged state returns early.
            if (model.data.isSelect == isOn)
                return;

            if (isOn)
            {
                if (false == _selectUserList.Contains(userNo))
                {
                    // At most 100 users can be selected; past that a toast is shown and the row is
                    // redrawn so its toggle returns to off.
                    if (_selectUserList.Count < MaxSelectCount)
                    {
                        model.data.isSelect = true;
                        _selectUserList.Add(userNo);
                    }
                    else
                    {
                        FSMonoSingleton<PopupManager>.Instance.ShowToastMessage(LazySingleton<LocalizationService>.Instance.GetTextByKey("msg_counter_max_members"));
                        _scroll.ForceUpdateViewsHolderIfVisible(_scroll.Data.List.IndexOf(model));
                    }
                }
            }
            else
            {
                if (_selectUserList.Contains(userNo))
                {
                    _selectUserList.Remove(userNo);
                    model.data.isSelect = false;
                }
            }

            // Both actions need at least one selected member.
            _claimButton.interactable = 0 < _selectUserList.Count;
            _sendButton.interactable = 0 < _selectUserList.Count;
        }

        private void OnClickClaimBack()
        {
            // Ignored with nothing selected or while a pretest reply is still pending.
            if (_selectUserList.Count == 0 || _pretestMarker.Marked)
                return;

            _pretestMarker.Mark();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Claim_Back_Pretest_REQ(_clubNo, _selectUserList.Distinct().ToList());
        }

        private void OnClickSendOut()
        {
            if (_selectUserList.Count == 0 || _pretestMarker.Marked)
                return;

            _pretestMarker.Mark();
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Send_Out_Pretest_REQ(_clubNo, _selectUserList.Distinct().ToList());
        }

        private void OnClickChipApplication()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubCounterChipApplication(_clubNo, true);
        }

        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelectOrder, ETheme.Dark);
        }

        private void OnCompleteSelectOrder(int idx)
        {
            // Applies the chosen sort entry and reloads from the first page.
            _filter.SetFilterData(_filterInfo.data[idx]);
            _selectFilterIdx = idx;
            _orderField = (string)_filterInfo.data[_selectFilterIdx].etc;
            _orderKey = _filterInfo.data[_selectFilterIdx].order;

            ResetScroll();
        }

        private void OnChangeSearch(string search)
        {
            // Zero-width spaces are trimmed from both ends before the length check.
            search = search.Trim('\u200B');
            var len = search.Length;
            // One or two characters do nothing, so "ab" keeps the previous search; empty text
            // clears the search and three or more characters search.
            if (0 < len && len < 3)
            {
                return;
            }
            _searchText = search;

            ResetScroll();
        }

        private void OnClickRole(string s)
        {
            // The chosen role tab filters the list and the list restarts from page 0.
            _role = s;
            ResetScroll();
        }
    }
}
