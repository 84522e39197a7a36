/*
 * Lists a club's trade records page by page, filtered by trade type, sort order, date range and
 * search text. Enter, and any filter or search change, call ResetScroll, which requests the first
 * page. As the scroll binds rows at or past the count received so far, OnChangeLastIndex asks for
 * the next page starting there. SendListUpdate remembers the last start index it sent so the same
 * page is not requested twice. ResList adds each response's row count to the received total before
 * handing the slice to the scroll. Filter choices are kept both as popup indices and as the values
 * sent to the server.
 */
namespace RALVEREL
{
    using RALVEREL.club;
    using Localization;
    using Lobby;
    using UnityEngine;
    using UI;
    using UnityEngine.UI;
    using UnityEngine.Events;

    public class LobbyClubCounterRecodePanel : BasePanel
    {
        [SerializeField] protected LobbyClubCounterRecodeScroll _scroll;
        /// <summary>
        /// Start index of the last request sent. The value -1 means none, so the request for 0
        /// after a reset is never skipped.
        /// </summary>
        protected int _sendDataIdx = -1;
        /// <summary>
        /// Rows received so far, which is also the start index of the next page to request.
        /// </summary>
        protected int _recvDataIdx = 0;

        [SerializeField] Button _applicationButton;
        [SerializeField] Text _clubChipText;

        [SerializeField] UIFilter _filter;
        private int _typeFilterIdx; // 0 : All, 1 : Send out, 2 : Claim back...
        private int _orderFilterIdx; // 0 : Newest first, 1 : Old first...
        private int _periodFilterIdx; // 0 : Today, 1 : Yesterday...  
        private _e_filter_trade _trade;
        /// <summary>
        /// Order value sent to the server: 2 when the popup chose index 0, otherwise 1.
        /// </summary>
        private byte _tradeOrder;
        private long _startTime;
        private long _endTime;

        [SerializeField] InputField _searchInput;
        private string _searchText = string.Empty;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;

            _filter._button.onClick.AddListener(OnClickFilter);

            if (_searchInput)
            {
                _searchInput.onValueChanged.AddListener(OnChangeSearch);
            }

            if (_applicationButton)
            {
                _applicationButton.onClick.AddListener(OnClickChipApplicationPop);
            }
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Rows below _recvDataIdx are already loaded, so nothing is sent for them. Example:
            // with 20 received, binding row 19 returns early, while binding row 20 requests a page
            // starting at 20.
            if (_recvDataIdx > lastIndex)
                return;

            SendListUpdate(_recvDataIdx);
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);
            _clubNo = clubNo;
            // These defaults match popup indices 0, 0 and 0: all trades, newest first, and today.
            _trade = _e_filter_trade.all;
            _tradeOrder = 2;
            // Today spans local midnight to the next midnight, each converted to server time.
            _startTime = GlobalTimeManager.ToSVTime(System.DateTime.Today, false);
            _endTime = GlobalTimeManager.ToSVTime(System.DateTime.Today.AddDays(1), false);
            _filter.SetFilterData(new FilterInfo.Data()
            {
                field = ToStringPeriod(0) + ","
                            + ToStringTrade(_trade) + ","
                            + ToStringOrder(_tradeOrder)
            });
        }

        public override void Enter()
        {
            base.Enter();
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_club.P_Club_Trade_Record_RES res:
                    ResList(res);
                    break;
            }
        }

        private void ResList(lcs_club.P_Club_Trade_Record_RES res)
        {
            // A response starting at 0 restarts the count, so a reset does not add onto the old
            // total.
            if (res.s_idx == 0)
                _recvDataIdx = 0;

            // Example: a first page of 10 rows and then a page at 10 with 30 rows leaves
            // _recvDataIdx at 40.
            _recvDataIdx += res.data_list.Count;

            var scrollModels = new System.Collections.Generic.List<LobbyClubCounterRecodeScroll.ModelData>();
            foreach (var item in res.data_list)
            {
                scrollModels.Add(new LobbyClubCounterRecodeScroll.ModelData()
                {
                    data = item,
                    clubNo = _clubNo,
                    timeZoneMinute = res.time_zone_minute
                });
            }
            // total_cnt sizes the scroll with placeholders, and only this slice is filled in,
            // starting at s_idx.
            _scroll.SetDisp(res.total_cnt, res.s_idx, scrollModels);

            if (_clubChipText)
            {
                _clubChipText.text = GlobalFunction.DisplayCash(res.club_no, res.club_chip);
            }
        }

        protected virtual void ResetScroll()
        {
            // Data stays null until the scroll's Awake runs, and no request is sent before then.
            if (_scroll.Data == null)
                return;

            // Clearing the last sent index lets the request for 0 go through even when 0 was the
            // previous one.
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        void SendListUpdate(int startIdx)
        {
            // A repeated start index is dropped, so several binds at the same edge send only one
            // request.
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            LazySingleton<SocketManager>.Instance.Sender
                .lcs_club_P_Club_Trade_Record_REQ(_clubNo, _startTime, _endTime, _trade, _tradeOrder, _sendDataIdx, 
                    _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _searchText);
        }

        // On Click Buttons
        public void OnClickChipApplicationPop()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowClubCounterChipApplication(_clubNo);
        }

        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterCreditPopup(_typeFilterIdx, _orderFilterIdx, _periodFilterIdx, OnCompleteSelectFilter);
        }

        private void OnCompleteSelectFilter(int type, int order, int period)
        {
            _typeFilterIdx = type;
            _orderFilterIdx = order;
            _periodFilterIdx = period;

            switch (type)
            {
                case 1:
                    _trade = _e_filter_trade.send_out;
                    break;
                case 2:
                    _trade = _e_filter_trade.claim_back;
                    break;
                default:
                    _trade = _e_filter_trade.all;
                    break;
            }

            // Popup order 0 becomes 2, which ToStringOrder labels as newest; any other order
            // becomes 1.
            _tradeOrder = (byte)(order == 0 ? 2 : 1);

            var today = System.DateTime.Today;
            switch (period)
            {
                // Ranges are whole local days. Yesterday ends at today's midnight. Past 7 starts
                // six days back, so today is the seventh day. Past 30 likewise starts 29 days
                // back.
                case 1: // yesterday
                    _startTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(-1), false);
                    _endTime = GlobalTimeManager.ToSVTime(today, false);
                    break;
                case 2: // past 7
                    _startTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(-6), false);
                    _endTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(1), false);
                    break;
                case 3: // past 30
                    _startTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(-29), false);
                    _endTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(1), false);
                    break;
                default: // today
                    _startTime = GlobalTimeManager.ToSVTime(today, false);
                    _endTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(1), false);
                    break;
            }

            _filter.SetFilterData(new FilterInfo.Data()
            {
                field = ToStringPeriod(period) + ","
                            + ToStringTrade(_trade) + ","
                            + ToStringOrder(_tradeOrder)
            });

            // Any filter change restarts paging from row 0.
            ResetScroll();
        }

        private string ToStringOrder(int order)
        {
            return order == 2 ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_new") : LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_old");
        }

        private string ToStringTrade(_e_filter_trade trade)
        {
            switch (trade)
            {
                case _e_filter_trade.send_out: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_send");
                case _e_filter_trade.claim_back: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_claim");
                default: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_all");
            }
        }

        private string ToStringPeriod(int period)
        {
            switch (period)
            {
                case 1: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_yesterday");
                case 2: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_past7");
                case 3: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_past30");
                default: return LazySingleton<LocalizationService>.Instance.GetTextByKey("label_trade_filter_today");
            }
        }

        private void OnChangeSearch(string search)
        {
            // Zero-width spaces are trimmed from both ends before the length is measured.
            search = search.Trim('\u200B');
            int len = search.Length;
            // One or two characters are ignored. An empty field, or three or more characters,
            // stores the search and reloads, so clearing the field also reloads the list.
            if (len > 0 && len < 3)
                return;

            _searchText = search;
            ResetScroll();
        }
    }
}
