/*
 * Runs the club counter's chip request list as a paged scroll and handles approving or rejecting
 * requests in bulk. Entering the panel, or any approve response, restarts the list from index 0.
 * The scroll then reports its last visible index, and each list response is appended to the
 * scroll. Two counters link these steps: one counts the rows received and one remembers the start
 * index last requested, so a page is never asked for twice in a row. List and balance responses
 * also refresh the club chip balance and the total of requested chips.
 */
using System.Collections.Generic;
using RALVEREL.club;
using Localization;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubCounterApplicationPanel : BasePanel
    {
        [SerializeField] protected LobbyClubCounterApplicationScroll _scroll;
        /// <summary>
        /// Number of rows received so far, and so the start index of the next page to fetch.
        /// </summary>
        protected int _recvDataIdx = 0;
        /// <summary>
        /// Start index of the last list request sent; -1 means none, so a request from 0 is never
        /// blocked.
        /// </summary>
        protected int _sendDataIdx = -1;

        [SerializeField] private Text _cashierTradeRequestClubChipText;
        [SerializeField] private Text _cashierTradeRequestPlayerRequestTotalChipText;

        [SerializeField] private Button _approveButton;
        [SerializeField] private Button _rejectButton;

        /// <summary>
        /// Taken from each list response and sent with the bulk approve and reject requests.
        /// </summary>
        private int _lastRequestIdx = 0;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
            _approveButton.onClick.AddListener(OnClickApproveAll);
            _rejectButton.onClick.AddListener(OnClickRejectAll);
        }

        /// <summary>
        /// Example: with 10 rows received, scrolling to last index 10 requests the next page from
        /// index 10, while a last index of 9 requests nothing.
        /// </summary>
        private void OnChangeLastIndex(int lastIndex)
        {
            if (_recvDataIdx <= lastIndex)
                SendListUpdate(_recvDataIdx);
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);
        }

        public override void Enter()
        {
            base.Enter();
            ResetScroll();
        }

        /// <summary>
        /// Responses are routed by packet type; other packet types are ignored.
        /// </summary>
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            switch (pk)
            {
                case lcs_club.P_Club_Chip_Request_List_RES requestList:
                    ResList(requestList);
                    break;
                case lcs_club.P_Club_Chip_Request_Approve_RES approveRoom:
                    // Any approve response, single or bulk, reloads the list from the first page
                    // so that the rows match the server again.
                    ResetScroll();
                    break;
                case lcs_club.P_Club_Get_Balance_RES balanceRes:
                    ResBalance(balanceRes);
                    break;
            }
        }

        private void ResList(lcs_club.P_Club_Chip_Request_List_RES res)
        {
            // A response starting at index 0 is a fresh first page, so the received count starts
            // over before this page is added.
            if (res.s_idx == 0)
                _recvDataIdx = 0;

            _recvDataIdx += res.data_list.Count;

            var list = new List<LobbyClubCounterApplicationScroll.ModelData>();
            foreach (var data in res.data_list)
            {
                list.Add(new LobbyClubCounterApplicationScroll.ModelData()
                {
                    data = data,
                    clubNo = _clubNo,
                    timeZoneMinute = res.time_zone_minute,
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, list);

            // The bulk buttons are usable only while the server reports at least one pending
            // request.
            _approveButton.interactable = res.total_cnt > 0;
            _rejectButton.interactable = res.total_cnt > 0;

            _lastRequestIdx = res.last_chip_request_idx;

            // Clubs with unlimited chips show a localized label in place of a balance.
            _cashierTradeRequestClubChipText.text = LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo)
                ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited")
                : GlobalFunction.DisplayCash(res.club_no, res.club_balance);
            _cashierTradeRequestPlayerRequestTotalChipText.text =
                $"{LazySingleton<LocalizationService>.Instance.GetTextByKey("btn_total_amount")} {GlobalFunction.DisplayCash(res.club_no, res.total_request_balance)}";
        }

        /// <summary>
        /// 클럽 정보 수신
        /// </summary>
        private void ResBalance(lcs_club.P_Club_Get_Balance_RES res)
        {
            // Error responses change nothing, and only the entry for this panel's club updates the
            // label.
            if (res.err_cd != 0)
                return;

            foreach (var data in res.datas)
            {
                if (_clubNo == data.club_no)
                {
                    _cashierTradeRequestClubChipText.text =
                        LazySingleton<ClubManager>.Instance.IsUnlimitedClubChips(_clubNo)
                            ? LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_chip_unlimited")
                            : GlobalFunction.DisplayCash(data.club_no, data.club_balance);
                }
            }
        }

        protected virtual void ResetScroll()
        {
            // Does nothing until the scroll has Data; Enter calls this on every entry.
            if (_scroll.Data == null)
                return;

            // Clearing the last start index lets the request from 0 pass the duplicate check in
            // SendListUpdate.
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            // Repeated scroll events with the same last index end here, so one page is not
            // requested twice.
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            // The first page asks for one page of rows and later pages ask for three; with a page
            // count of 10, that is 10 rows from 0 and then 30 rows from 10.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Chip_Request_List_REQ(_clubNo, startIdx,
                _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3);
        }

        private void OnClickApproveAll()
        {
            // The bulk request uses true and the last request index from the latest list response
            // instead of a single row's index.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Chip_Request_Approve_REQ(_clubNo, true, _lastRequestIdx,
                club._e_approve.approve);
        }

        private void OnClickRejectAll()
        {
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Chip_Request_Approve_REQ(_clubNo, true, _lastRequestIdx,
                club._e_approve.reject);
        }
    }
}
