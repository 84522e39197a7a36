/*
 * Lists the union member clubs with their credit balances and lets the user select several, then
 * open the send-out or claim-back popup for them. Enter clears the rows and the selection and asks
 * for the first page; replies fill the scroll; and the scroll's last-index events ask for further
 * pages, with _sendDataIdx blocking repeat requests. The selection lives in _selectClubList as
 * club numbers: item toggles update it through OnChangeSelect, and new pages restore it into each
 * ModelData.isSelect. The sort filter's order byte goes out with every request.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Localization;


namespace RALVEREL
{
    public class LobbyClubUnionGrantCreditTradePanel : BasePanel
    {
        [SerializeField] protected LobbyClubUnionGrantCreditTradeScroll _scroll;
        /// <summary>
        /// Count of rows received since the last page at index 0, which is also the next start
        /// index; _sendDataIdx is the last requested start, with -1 meaning none.
        /// </summary>
        private int _recvDataIdx = 0;
        private int _sendDataIdx = -1;

        /// <summary>
        /// Selected club numbers; they persist across pages and filter changes and are cleared only
        /// in Enter.
        /// </summary>
        private readonly List<int> _selectClubList = new List<int>();

        [SerializeField] private Text _unionMemberCreditText;
        [SerializeField] private Text _unionTotalCreditText;
        [SerializeField] private Text _selectCountText;

        [SerializeField] private Button _sendOutBtn;
        [SerializeField] private Button _claimBackBtn;

        [SerializeField] private UIFilter _filter;
        private FilterInfo _filterInfo;
        private int _selectFilterIdx = 0;
        /// <summary>
        /// Order byte of the chosen filter entry, sent with each list request.
        /// </summary>
        private byte _filterOrder;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;

            _sendOutBtn.onClick.AddListener(OnClickSendOut);
            _claimBackBtn.onClick.AddListener(OnClickClaimBack);
            _filter._button.onClick.AddListener(OnClickFilter);
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            if (_recvDataIdx <= lastIndex)
            {
                // 추가 데이터 요청
                SendListUpdate(_recvDataIdx);
            }
        }

        public override void Init(int clubNo)
        {
            _clubNo = clubNo;
            // The entries come from FilterDataHelper for TradeCredit, and entry 0 is shown first.
            _filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.TradeCredit);
            _filterOrder = 0;
            _filter.SetFilterData(_filterInfo.data[0]);
        }

        public override void Enter()
        {
            base.Enter();
            
            // Empties the rows from any earlier visit; _recvDataIdx restarts when the index-0
            // reply arrives.
            _scroll.Data.RemoveItems(0, _scroll.Data.Count);

            _selectClubList.Clear();
            _selectCountText.text = string.Empty;
            _unionMemberCreditText.text = string.Empty;
            _unionTotalCreditText.text = string.Empty;
            
            ResetScroll();
        }

        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_club.P_Club_Union_Credit_Main_RES res: ResList(res); break;
            }
        }

        private void ResList(lcs_club.P_Club_Union_Credit_Main_RES res)
        {
            _unionMemberCreditText.text = GlobalFunction.DisplayCash(res.club_no, res.total_club_balance);
            // An unlimited club shows a label in place of an amount.
            _unionTotalCreditText.text = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo) 
                                             ? LocalizationService.Instance.GetTextByKey("label_club_chip_unlimited")
                                             : GlobalFunction.DisplayCash(res.club_no, res.club_balance);

            // A page at index 0 restarts the received count before this page is added.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }

            _recvDataIdx += res.datas.Count;

            var datas = new List<LobbyClubUnionGrantCreditTradeScroll.ModelData>();
            foreach (var data in res.datas)
            {
                datas.Add(new LobbyClubUnionGrantCreditTradeScroll.ModelData
                {
                    data = data,
                    clubNo = _clubNo,
                    isSelect = _selectClubList.Contains(data.club_no),
                    onChangeSelect = OnChangeSelect
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, datas);

            // A userNo of -1 with false removes nothing unless -1 was added, so this call only
            // refreshes the count text and the buttons for the new total.
            OnChangeSelect(-1, false);
        }

        private void ResetScroll()
        {
            if (_scroll.Data == null)
            {
                return;
            }

            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            if (_sendDataIdx == startIdx)
            {
                return;
            }

            _sendDataIdx = startIdx;
            // First page asks for one screen of rows and later pages for three screens.
            SocketManager.Instance.Sender.lcs_club_P_Club_Union_Credit_Main_REQ(_clubNo, _filterOrder,
                _sendDataIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }

        /// <summary>
        /// userNo receives the club_no passed by the item toggle; the Contains checks keep each
        /// club in the list once.
        /// </summary>
        private void OnChangeSelect(int userNo, bool isOn)
        {
            if (isOn)
            {
                if (!_selectClubList.Contains(userNo))
                {
                    _selectClubList.Add(userNo);
                }
            }
            else
            {
                if (_selectClubList.Contains(userNo))
                {
                    _selectClubList.Remove(userNo);
                }
            }

            var selectCount = _selectClubList.Count;
            // Example: 3 selected out of 40 rows shows "3 / 40", with the 3 enlarged, bold and
            // green; the total includes rows not yet loaded.
            _selectCountText.text = $"<size=36><color=#10cb78><b>{selectCount}</b></color></size> / {_scroll.Data.Count}";
            // Both actions are enabled only while at least one club is selected.
            _claimBackBtn.interactable = selectCount > 0;
            _sendOutBtn.interactable = selectCount > 0;
        }

        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx,
                                                                   OnCompleteSelectClub, ETheme.Dark);
        }

        private void OnCompleteSelectClub(int idx)
        {
            _filter.SetFilterData(_filterInfo.data[idx]);
            _selectFilterIdx = idx;
            // Entry index and order byte are stored before the list reloads from index 0.
            _filterOrder = _filterInfo.data[_selectFilterIdx].order;
            ResetScroll();
        }

        private void OnClickSendOut()
        {
            if (_selectClubList.Count == 0)
            {
                return;
            }

            // ToList hands the popup a new list rather than _selectClubList itself.
            FSMonoSingleton<PopupManager>.Instance.ShowUnionGrantSendOut(_clubNo, _selectClubList.Distinct().ToList());
        }

        private void OnClickClaimBack()
        {
            if (_selectClubList.Count == 0)
            {
                return;
            }

            FSMonoSingleton<PopupManager>.Instance.ShowUnionGrantClaimBack(_clubNo, _selectClubList.Distinct().ToList());
        }
    }
}
