/*
 * Runs the player tab of the downline popup: it asks the server for pages of an agent's members
 * sorted by the chosen filter and turns each reply into scroll rows. Awake loads the sort filter
 * list before Start reads entry 0 from it. A filter change updates the label and restarts the
 * list. Replies fill the scroll at their start index and advance the received-row count.
 */
using System.Collections.Generic;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubMemberDetailDownlinePlayerPanel : LobbyClubMemberDetailDownlinePanel
    {
        [SerializeField]
        private Button _filterButton;
        [SerializeField]
        private Text _totalPlayerText;
        [SerializeField]
        private Text _sortByText;

        /// <summary>
        /// Index into the filter's data list. Both the request sort and each row's orderField are
        /// read from it.
        /// </summary>
        private int _selectedIndex;

        private FilterInfo _filterInfo;
        private void Awake()
        {
            // Loaded in Awake so the filter list exists before Start and any request read from it.
            _filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.DownlineSort);
        }

        protected override void Start()
        {
            base.Start();
            _selectedIndex = 0;
            var data = _filterInfo.data[_selectedIndex];
            _sortByText.text = data.field;
            // Only an order of 1 shows the up arrow. Any other value shows the down arrow.
            _sortByText.text += data.order != 1 ? "▼" : "▲";
            _filterButton.onClick.AddListener(OnClickFilter);
        }
        public override void ResDataInfo(hs_network.pk_encoder pk)
        {
            if (pk is P_Club_Agent_Member_RES agentMemberRes)
                ResMember(agentMemberRes);
        }


        protected override void SendListUpdate(int startIdx)
        {
            // The same start index is never sent twice in a row, so repeated scroll events do not
            // duplicate a page request.
            if (_sendDataIdx == startIdx) return;
            _sendDataIdx = startIdx;
            var data = _filterInfo.data[_selectedIndex];
            // The first page asks for one screen of rows and later pages ask for three. With a
            // page count of 10, start 0 requests 10 rows and start 10 requests 30.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Member_REQ(_clubNo, _agentNo, (string)data.etc, data.order, startIdx, startIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _searchText);
        }
        private void OnClickFilter()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectedIndex, OnChangeFilterIndex, ETheme.Dark);
        }
        private void OnChangeFilterIndex(int filterIndex)
        {
            _selectedIndex = filterIndex;
            var data = _filterInfo.data[_selectedIndex];
            _sortByText.text = data.field;
            _sortByText.text += data.order != 1 ? "▼" : "▲";
            // Changing the sort restarts the list from the top so rows in the old order are not
            // mixed with the new ones.
            ResetScroll();
        }
        private void ResMember(P_Club_Agent_Member_RES res)
        {
            // A reply for index 0 is a fresh list, so the received count restarts before this page
            // is added.
            if (res.s_idx == 0)
            {
                _recvDataIdx = 0;
            }
            _recvDataIdx += res.datas.Count;
            var models = new List<LobbyClubMemberDetailDownlineScroll.ModelData>();
            foreach (var item in res.datas)
            {
                models.Add(new LobbyClubMemberDetailDownlineScroll.ModelData()
                {
                    clubNo = _clubNo,
                    orderFieldValue = item.order_field_value,
                    member = item.member,
                    agentName = _agentName,
                    agentType = res.agent_ty,
                    alias = item.alias,
                    orderField = (string)_filterInfo.data[_selectedIndex].etc
                });
            }
            _scroll.SetDisp(res.total_cnt, res.s_idx, models);
            _totalPlayerText.text = res.total_cnt.ToString();
        }
    }
}
