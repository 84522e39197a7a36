/*
 * Shows a club's union credit trade records as a paged list, filtered by target club, trade type,
 * sort order and date range. Init sets the default filters (all clubs, all trades, order 2, today)
 * and Enter asks for the first page. Server replies come in through ResDataInfo: record pages fill
 * the scroll, the club list builds the club filter popup, send-out and claim-back replies reload
 * from index 0, and balance replies update the balance text. The scroll reports the highest item
 * index it has shown, and when that reaches the received count the next page is requested.
 */
using Localization;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RALVEREL.club;

namespace RALVEREL
{
    public class LobbyClubUnionGrantCreditRecodePanel : BasePanel
    {
        [SerializeField] private Text _memberBalanceText;

        [SerializeField] protected LobbyClubUnionGrantCreditRecodeScroll _scroll;
        /// <summary>
        /// Number of records received since the last page that started at index 0, which is also
        /// the start index of the next page to request.
        /// </summary>
        protected int _recvDataIdx = 0;
        /// <summary>
        /// Start index of the last request sent; -1 means none is pending, so a request for any
        /// index, 0 included, goes through.
        /// </summary>
        protected int _sendDataIdx = -1;

        [SerializeField] private UIFilter _clubFilter;
        /// <summary>
        /// Entry 0 is always the all-clubs entry with etc 0; once the club list arrives, entries
        /// 1..n hold each club's name with etc set to its club_no.
        /// </summary>
        private FilterInfo _filterInfoClub;
        private int _selectFilterIdxClub = 0;
        /// <summary>
        /// The selected club entry's etc, sent with every record request; 0 is the all-clubs entry.
        /// </summary>
        private int _targetClubNo;

        [SerializeField] private UIFilter _filter;
        /// <summary>
        /// Indices last picked in the credit filter popup, passed back in so the popup reopens on
        /// the same choices.
        /// </summary>
        private int           _typeFilterIdx  = 0;
        private int           _orderFilterIdx = 0;
        private int           _periodFilterIdx = 0;

        private _e_filter_trade _trade;
        /// <summary>
        /// 2 when order index 0 is picked, otherwise 1; ToStringOrder labels 2 as newest and any
        /// other value as oldest.
        /// </summary>
        private byte _tradeOrder;

        /// <summary>
        /// Period bounds converted with GlobalTimeManager.ToSVTime and sent with each record
        /// request.
        /// </summary>
        private long _startTime;
        private long _endTime;

        protected virtual void Start()
        {
            // The scroll fires this each time a higher item index is bound, which drives paging.
            _scroll.onChangeLastIndex += OnChangeLastIndex;

            // The club filter is optional in the inspector, so its button is wired only when
            // assigned.
            if (_clubFilter != null)
            {
                _clubFilter._button.onClick.AddListener(OnClickFilterClub);
            }
            _filter._button.onClick.AddListener(OnClickFilter);
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: after 20 records, _recvDataIdx is 20; SetDisp pads the list to total_cnt
            // with empty rows, so when row 20 is shown, 20 <= 20 and the page starting at 20 is
            // requested.
            if (_recvDataIdx <= lastIndex)
            {
                // 추가 데이터 요청
                SendListUpdate(_recvDataIdx);
            }
        }

        public override void Init(int clubNo)
        {
            _clubNo = clubNo;
            // Until the club list is fetched the filter holds only the all-clubs entry, and
            // OnClickFilterClub uses that length of 1 to decide to fetch it.
            _filterInfoClub = new FilterInfo
            {
                title = LocalizationService.Instance.GetTextByKey("title_sort_filter"),
                data  = new FilterInfo.Data[1]
            };
            _filterInfoClub.data[0] = new FilterInfo.Data
            {
                field = LocalizationService.Instance.GetTextByKey("label_club_filter_all_club"),
                etc   = 0
            };

            if (_clubFilter)
            {
                FilterInfo.Data data = _filterInfoClub.data[0];
                _clubFilter.SetFilterData(data);
                _targetClubNo = (int)data.etc;
            }

            _trade      = _e_filter_trade.all;
            _tradeOrder = 2;

            // Default range is local midnight today to midnight tomorrow, the same as period 0 in
            // OnCompleteSelectFilter.
            _startTime = GlobalTimeManager.ToSVTime(DateTime.Today);
            _endTime   = GlobalTimeManager.ToSVTime(DateTime.Today.AddDays(1));

            // The filter label joins the period, trade and order texts with commas.
            _filter.SetFilterData(new FilterInfo.Data
            {
                field = ToStringPeriod(0) + "," +
                        ToStringTrade(_trade) + "," +
                        ToStringOrder(_tradeOrder)
            });
        }

        public override void Enter()
        {
            base.Enter();

            // Needs Init to have run first, since the request uses _clubNo, the times and the
            // filters it sets.
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_club.P_Club_Union_Trade_Record_RES    resTradeRecord: ResList(resTradeRecord);         break;
                case lcs_club.P_Club_Union_Club_List_All_RES   resClubList   : ResClubList(resClubList);        break;
                // Send-out and claim-back replies both fall through to ResetScroll, reloading the
                // records from index 0 after a trade.
                case lcs_club.P_Club_Union_Send_Out_RES:
                case lcs_club.P_Club_Union_Claim_Back_RES                    : ResetScroll();                       break;
                case lcs_club.P_Club_Get_Balance_RES           resBalance    : ResBalance(resBalance);        break;
            }
        }

        private void ResList(lcs_club.P_Club_Union_Trade_Record_RES res)
        {
            // A page at index 0 is a fresh load, so the counter restarts before adding this page's
            // count.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }

            // Example: a first page at s_idx 0 with 8 records gives 8; the next page at s_idx 8
            // with 24 records gives 32.
            _recvDataIdx += res.datas.Count;

            var datas = new List<LobbyClubUnionGrantCreditRecodeScroll.ModelData>();
            foreach (var data in res.datas)
            {
                datas.Add(new LobbyClubUnionGrantCreditRecodeScroll.ModelData
                {
                    data = data,
                    clubNo = _clubNo,
                    timeZoneMinute = res.time_zone_minute
                });
            }

            // SetDisp resizes the list to total_cnt and writes these records starting at s_idx.
            _scroll.SetDisp(res.total_cnt, res.s_idx, datas);
            
            if (_memberBalanceText)
            {
                // The trade record reply also carries the club balance, so the balance text is
                // refreshed with every page.
                UIUtil.TextResizeWidth(_memberBalanceText, GlobalFunction.DisplayGameChip(false, res.club_no, res.club_balance));
            }
        }
        
        private void ResClubList(lcs_club.P_Club_Union_Club_List_All_RES res)
        {
            // The array has one slot more than the club count, so slot 0 can hold the all-clubs
            // entry.
            _filterInfoClub = new FilterInfo
            {
                title = LocalizationService.Instance.GetTextByKey("title_sort_filter"),
                data  = new FilterInfo.Data[res.datas.Count + 1]
            };
            _filterInfoClub.data[0] = new FilterInfo.Data
            {
                field = LocalizationService.Instance.GetTextByKey("label_club_filter_all_club"), 
                etc   = 0
            };
            for (int i = 0; i < res.datas.Count; i++)
            {
                _filterInfoClub.data[i + 1] = new FilterInfo.Data
                {
                    field = res.datas[i].club_name,
                    etc   = res.datas[i].club_no
                };
            }
            
            // The popup opens as soon as the list arrives, so the first click on the club filter
            // both fetches and shows it.
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfoClub, _selectFilterIdxClub,
                                                                   OnCompleteSelectClub, ETheme.Dark);
        }
        
        private void ResBalance(lcs_club.P_Club_Get_Balance_RES res)
        {
            // Only a no_error reply updates the text; other error codes are ignored.
            switch (res.err_cd)
            {
                case ls._e_err_t.no_error:
                    foreach (lcs.P_Club_Balance data in res.datas)
                    {
                        // The reply may list several clubs; only this panel's club updates the
                        // text.
                        if (_clubNo == data.club_no)
                        {
                            if (_memberBalanceText)
                            {
                                UIUtil.TextResizeWidth(_memberBalanceText, GlobalFunction.DisplayGameChip(false, data.club_no, data.club_balance));
                            }
                        }
                    }
                    break;
            }
        }

        private void ResetScroll()
        {
            // Data is created in the scroll's Awake, so a null here means the scroll is not ready
            // and no request is sent.
            if (_scroll.Data == null)
            {
                return;
            }

            // Clearing to -1 lets SendListUpdate(0) go through even when the last request also
            // started at 0.
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            // Each newly shown higher index fires OnChangeLastIndex, so without this check the
            // same page would be requested again while its reply is still pending.
            if (_sendDataIdx == startIdx)
            {
                return;
            }

            _sendDataIdx = startIdx;
            // The first page asks for one screen of rows and later pages for three screens, e.g. a
            // page count of 8 gives 8, then 24.
            SocketManager.Instance
                         .Sender
                         .lcs_club_P_Club_Union_Trade_Record_REQ(_clubNo, _startTime, _endTime, 
                                                                 _trade, _tradeOrder, 
                                                                 _sendDataIdx, 
                                                                 _sendDataIdx == 0
                                                                     ? _scroll.GetPageCount()
                                                                     : _scroll.GetPageCount() * 3, 
                                                                 _targetClubNo);
        }

        private void OnClickFilterClub()
        {
            // More than one entry means the club list is already loaded; otherwise it is requested
            // and ResClubList opens the popup on reply.
            if (_filterInfoClub.data.Length > 1)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfoClub, _selectFilterIdxClub,
                                                                       OnCompleteSelectClub, ETheme.Dark);
            }
            else
            {
                SocketManager.Instance.Sender.lcs_club_P_Club_Union_Club_List_All_REQ(_clubNo);
            }
        }

        private void OnCompleteSelectClub(int idx)
        {
            // idx indexes _filterInfoClub.data; label, index and target club are all set before
            // the list reloads.
            _clubFilter.SetFilterData(_filterInfoClub.data[idx]);
            _selectFilterIdxClub = idx;
            _targetClubNo = (int)_filterInfoClub.data[_selectFilterIdxClub].etc;
            ResetScroll();
        }

        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterCreditPopup
            (_typeFilterIdx, _orderFilterIdx, _periodFilterIdx, 
             OnCompleteSelectFilter);
        }

        private void OnCompleteSelectFilter(int type, int order, int period)
        {
            _typeFilterIdx = type;
            _orderFilterIdx = order;
            _periodFilterIdx = period;

            // Type index 1 is send-out, 2 is claim-back, anything else is all.
            _trade = type switch
            {
                1 => _e_filter_trade.send_out,
                2 => _e_filter_trade.claim_back,
                _ => _e_filter_trade.all
            };

            _tradeOrder = order == 0 ? (byte)2 : (byte)1;

            DateTime today = DateTime.Today;
            // If today is day D: period 1 spans D-1 00:00 to D 00:00; period 2 spans D-6 00:00 to
            // D+1 00:00, seven days including today; period 3 spans D-29 to D+1, thirty days; any
            // other value is today only.
            switch (period)
            {
                case 1:
                    _startTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(-1));
                    _endTime   = GlobalTimeManager.ToSVTime(today);
                    break;
                case 2:
                    _startTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(-6));
                    _endTime   = GlobalTimeManager.ToSVTime(today.Date.AddDays(1));
                    break;
                case 3:
                    _startTime = GlobalTimeManager.ToSVTime(today.Date.AddDays(-29));
                    _endTime   = GlobalTimeManager.ToSVTime(today.Date.AddDays(1));
                    break;
                default:
                    _startTime = GlobalTimeManager.ToSVTime(today);
                    _endTime   = GlobalTimeManager.ToSVTime(today.Date.AddDays(1));
                    break;
            }

            // Same label format as in Init, built from the new choices.
            _filter.SetFilterData(new FilterInfo.Data
            {
                field = ToStringPeriod(period) + "," +
                        ToStringTrade(_trade) + "," +
                        ToStringOrder(_tradeOrder)
            });

            // Reloads from index 0 so the new filters apply to the whole list.
            ResetScroll();
        }

        /// <summary>
        /// Receives the _tradeOrder byte widened to int.
        /// </summary>
        private string ToStringOrder(int order)
        {
            return order switch
            {
                2       => LocalizationService.Instance.GetTextByKey("label_trade_filter_new"),
                _       => LocalizationService.Instance.GetTextByKey("label_trade_filter_old")
            };
        }

        private string ToStringTrade(_e_filter_trade trade)
        {
            return trade switch
            {
                _e_filter_trade.send_out   => LocalizationService.Instance.GetTextByKey("label_trade_filter_send"),
                _e_filter_trade.claim_back => LocalizationService.Instance.GetTextByKey("label_trade_filter_claim"),
                _                          => LocalizationService.Instance.GetTextByKey("label_trade_filter_all"),
            };
        }

        private string ToStringPeriod(int period)
        {
            return period switch
            {
                1       => LocalizationService.Instance.GetTextByKey("label_trade_filter_yesterday"),
                2       => LocalizationService.Instance.GetTextByKey("label_trade_filter_past7"),
                3       => LocalizationService.Instance.GetTextByKey("label_trade_filter_past30"),
                _       => LocalizationService.Instance.GetTextByKey("label_trade_filter_today"),
            };
        }
    }
}
