/*
 * Drives the list of agents that a club player can be linked to. Init and every accepted search
 * clear the list and request the first page. Further pages are requested as the scroll reports
 * deeper visible rows. Responses arrive through ResDataInfo and become row models that share one
 * selection callback, and the link button sends a link request for the selected agent.
 */
using Com.TheFallenGames.OSA.Core;
using hs_network;
using static RALVEREL.lcs_club;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailAgentLinkPanel : MonoBehaviour
    {
        [SerializeField]
        LobbyClubMemberDetailAgentLinkScroll _scroll;

        /// <summary>
        /// Start index of the last request sent; -1 means none, so a request starting at 0 is never
        /// skipped right after a reset.
        /// </summary>
        int _sendDataIdx = -1;
        /// <summary>
        /// Count of rows received so far, which is also the start index of the next page; it resets
        /// when a page with s_idx 0 arrives.
        /// </summary>
        int _recvDataIdx;

        [SerializeField]
        InputField _searchInput;
        [SerializeField]
        ToggleGroup _toggleGroup;
        [SerializeField]
        Button _linkButton;

        int _clubNo;
        long _agentNo;
        long _playerNo;
        string _searchText = string.Empty;
        long _selectAgentNo;

        void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
            _searchInput.onValueChanged.AddListener(OnChangeSearch);
            _linkButton.onClick.AddListener(OnClickLink);
        }

        public void Init(int clubNo, long playerNo)
        {
            _clubNo = clubNo;
            _playerNo = playerNo;

            _linkButton.interactable = false;

            ResetScroll();
        }

        void OnChangeSelect(long userNo, bool isOn)
        {
            if (isOn)
            {
                // 하나만 선택 가능
                _selectAgentNo = userNo;
                // Turning one row on clears isOn in every other loaded model, which keeps the list
                // to a single choice.
                foreach (var item in _scroll.Data)
                {
                    var data = item.data;
                    if (data != null && data.agent.ud.user_no != userNo)
                    {
                        data.isOn = false;
                    }
                }
            }
            else
            {
                _selectAgentNo = 0;
            }

            // Enabled while any loaded row is selected; rows not yet fetched have null data and
            // are skipped.
            _linkButton.interactable = _scroll.Data.Count(t => t.data is { isOn: true }) > 0;
        }

        void OnChangeLastIndex(int lastIndex)
        {
            // Asks for more only once the viewed index reaches the received count: with 10 rows
            // received, row 10 becoming visible requests from index 10.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        void OnChangeSearch(string search)
        {
            // Strips zero-width spaces at both ends. Lengths 1 and 2 are ignored, so "ab" keeps
            // the old search while "" or "abc" reloads.
            search = search.Trim('\u200B');
            var count = search.Length;
            if (count > 0 && count < 3)
                return;
            _searchText = search;
            ResetScroll();
        }

        public void ResDataInfo(pk_encoder pk)
        {
            if (pk is P_Club_Member_Agent_List_RES res)
            {
                ResList(res);
            }
        }

        void ResList(P_Club_Member_Agent_List_RES res)
        {
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }
            // Example: a 10-row page at s_idx 0 sets the count to 10, and the next page at s_idx
            // 10 raises it to 20.
            _recvDataIdx += res.data_list.Count;

            var models = new List<LobbyClubMemberDetailAgentLinkScroll.ModelData>();
            foreach (var agent in res.data_list)
            {
                // isOn is restored from _selectAgentNo, so a selection survives reloads and later
                // pages.
                models.Add(new LobbyClubMemberDetailAgentLinkScroll.ModelData
                {
                    agent = agent,
                    isOn = agent.ud.user_no == _selectAgentNo,
                    onChangeSelect = OnChangeSelect
                });
            }
            _scroll.SetDisp(res.total_cnt, res.s_idx, models);
        }

        void ResetScroll()
        {
            if (_scroll.Data == null)
                return;

            // Before the scroll is initialized there are no rows to clear, but the first page is
            // still requested.
            if (_scroll.IsInitialized)
            {
                _scroll.Data.RemoveItems(0, _scroll.Data.Count);
                _scroll.Refresh();
            }
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void SendListUpdate(int startIdx)
        {
            // Drops a request whose start equals the last one sent, so repeated last-index events
            // send only once.
            if (_sendDataIdx == startIdx)
                return;
            _sendDataIdx = startIdx;
            // The first page asks for one page of rows; later pages ask for three pages at once.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Agent_List_REQ(_clubNo, _sendDataIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _searchText, _playerNo);
        }

        void OnClickLink()
        {
            // Does nothing unless a loaded row has isOn set.
            if (!_scroll.Data.Any(x => x.data is { isOn: true }))
                return;
            // Links the first selected loaded row; OnChangeSelect normally leaves only one
            // selected.
            var agentNo = _scroll.Data.First(x => x.data is { isOn: true }).data.agent.ud.user_no;
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Member_Agent_Upline_Link_REQ(_clubNo, true, _playerNo, agentNo);
        }
    }
}
