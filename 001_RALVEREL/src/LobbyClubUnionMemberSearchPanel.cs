/*
 * Runs the paged union member search. Club filter, sort order, role tab and search text all feed
 * one list request, and replies are merged into the scroll by start index. Init must run before
 * Enter so the filters and target club exist; Enter then requests the first page. More pages are
 * requested when the scroll reports a visible index reaching the count received so far, and
 * _sendDataIdx stops the same start index being requested twice in a row. Member edit replies
 * reload from the start; membership grade replies patch the cached row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Localization;
using hs_network;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
    public class LobbyClubUnionMemberSearchPanel : BasePanel
    {
        [SerializeField]
        protected LobbyClubUnionMemberSearchScroll _scroll;

        [SerializeField]
        protected ClubTabRoleGroup _tabGroup;

        /// <summary>
        /// Rows received counting from index 0; it is the start index of the next page request.
        /// </summary>
        protected int _recvDataIdx = 0;

        [SerializeField]
        private UIFilter _clubFilter;
        /// <summary>
        /// Holds only the all-clubs row until the club list is fetched on first filter click.
        /// </summary>
        private FilterInfo _filterInfoClub;
        private int _selectFilterIdxClub;
        private int _targetClubNo;

        [SerializeField]
        private UIFilter _orderFilter;
        private FilterInfo _filterInfoOrder;
        private int _selectFilterIdxOrder;
        private string _orderField;
        private byte _orderKey;

        [SerializeField]
        private InputField _searchInput;

        protected virtual void Start()
        {
            _scroll.onChangeLastIndex += OnChangeLastIndex;
            _searchInput.onValueChanged.AddListener(OnChangeSearch);
            _clubFilter._button.onClick.AddListener(OnClickFilterClub);
            _orderFilter._button.onClick.AddListener(OnClickFilterOrder);
            _tabGroup.OnSelectTab.AddListener(OnClickRole);
        }

        private void OnChangeLastIndex(int lastIndex)
        {
            // Example: 10 rows received and index 10 is bound, so 10 <= 10 requests from 10.
            // Binding 11 or 12 repeats SendListUpdate(10), which _sendDataIdx suppresses.
            if (_recvDataIdx <= lastIndex)
            {
                SendListUpdate(_recvDataIdx);
            }
        }

        public override void Init(int clubNo)
        {
            base.Init(clubNo);

            //==========================Club==========================
            _filterInfoClub = new FilterInfo
            {
                title = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_sort_filter"),
                data = new FilterInfo.Data[1]
            };
            // The all-clubs row carries 0 as its club number, which becomes the initial
            // _targetClubNo.
            _filterInfoClub.data[0] = new FilterInfo.Data
            {
                field = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_filter_all_club"),
                etc = 0
            };

            //==========================Order==========================
            _filterInfoOrder = FilterDataHelper.GetFilterInfo(_e_filter_type.UnionMember);

            //==========================Value Set==========================
            var clubFilterInfoData = _filterInfoClub.data[0];
            _clubFilter.SetFilterData(clubFilterInfoData);
            _targetClubNo = (int)clubFilterInfoData.etc;

            // The first sort row is the default; its etc is the field name string and order the
            // sort key byte.
            var orderFilterInfoData = _filterInfoOrder.data[0];
            _orderFilter.SetFilterData(orderFilterInfoData);
            _orderField = (string)orderFilterInfoData.etc;
            _orderKey = orderFilterInfoData.order;
        }

        public override void Enter()
        {
            ResetScroll();
        }

        public override void ResDataInfo(pk_encoder pk)
        {
            switch (pk)
            {
                case P_Club_Union_Member_List_RES res:
                    ResList(res);
                    break;

                case P_Club_Union_Club_List_All_RES resClubListAll:
                    ResClubList(resClubListAll);
                    break;

                //멤버십 등급 변경
                case P_Club_Member_Detail_Send_Membership_RES:
                    // A grade change is patched locally without refetching the list.
                    ResMembership(pk as P_Club_Member_Detail_Send_Membership_RES);
                    break;

                // Role, removal, agent, permission and access changes can alter any row, so the
                // list is reloaded from the start.
                case P_Club_Member_Role_Edit_RES:
                case P_Club_Member_Del_RES:
                case P_Club_Member_Agent_Upline_Link_RES:
                case P_Club_Agent_Downline_Edit_RES:
                case P_Club_Member_Detail_MenuPermission_Set_RES:
                case P_Club_Member_AccessGame_Set_RES:
                    ResetScroll();
                    break;
            }
        }

        private void ResList(P_Club_Union_Member_List_RES res)
        {
            // A reply for start index 0 is a fresh list, so the received counter restarts.
            if (res.s_idx == 0)
                _recvDataIdx = 0;

            // Example: pages of 10 then 30 rows leave the counter at 40, the start of the next
            // request.
            _recvDataIdx += res.datas.Count;

            var modelDatas = new List<LobbyClubUnionMemberSearchScroll.ModelData>();
            foreach (var data in res.datas)
            {
                modelDatas.Add(new LobbyClubUnionMemberSearchScroll.ModelData()
                {
                    data = data,
                    clubNo = _clubNo,
                    orderField = res.order_field
                });
            }

            _scroll.SetDisp(res.total_cnt, res.s_idx, modelDatas);
        }

        private void ResMembership(P_Club_Member_Detail_Send_Membership_RES res)
        {
            // Replies for other clubs are ignored.
            if (_clubNo != res.club_no)
            {
                return;
            }

            // x.data is null for placeholder rows, which are skipped.
            var data = _scroll.Data.FirstOrDefault(x => (x.data != null && x.data.data.user_no == res.member_user_no));
            if(data == null)
            {
                return;
            }
            data.data.data.ud.user_membership = res.member_grade;

            // Rebinds the items so the changed grade is drawn.
            _scroll.ResetItems(_scroll.Data.Count);
        }

        protected virtual void ResetScroll()
        {
            // Data is created in the scroll's Awake; before that no request is sent.
            if (_scroll.Data == null)
            {
                return;
            }

            // Setting -1 clears the dedup guard so SendListUpdate(0) is not skipped after an
            // earlier first-page request.
            _sendDataIdx = -1;
            SendListUpdate(0);
        }

        private void ResClubList(P_Club_Union_Club_List_All_RES res)
        {
            // Rebuilds the filter as all-clubs followed by each union club, then opens it at the
            // current selection.
            _filterInfoClub = new FilterInfo
            {
                title = LazySingleton<LocalizationService>.Instance.GetTextByKey("title_sort_filter"),
                data = new FilterInfo.Data[res.datas.Count + 1]
            };

            _filterInfoClub.data[0] = new FilterInfo.Data
            {
                field = LazySingleton<LocalizationService>.Instance.GetTextByKey("label_club_filter_all_club"),
                etc = 0
            };

            for (int i = 0; i < res.datas.Count; i++)
            {
                _filterInfoClub.data[i + 1] = new FilterInfo.Data
                {
                    field = res.datas[i].club_name,
                    etc = res.datas[i].club_no
                };
            }

            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfoClub, _selectFilterIdxClub, OnCompleteSelectClub, ETheme.Dark);
        }

        private void SendListUpdate(int startIdx)
        {
            // The same start index as the previous request is not sent again.
            if (_sendDataIdx == startIdx)
                return;

            _sendDataIdx = startIdx;
            // The first page asks for one page of rows and later pages for three; with a page
            // count of 10 that is 10 from 0, then 30 from 10.
            LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Member_List_REQ(_clubNo, _role, _orderField, _orderKey, startIdx, _sendDataIdx == 0 ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _searchText, _targetClubNo);
        }

        private void OnClickFilterClub()
        {
            // With only the all-clubs row, the club list is requested; ResClubList opens the
            // filter when it arrives, and later clicks reuse that list.
            if (_filterInfoClub.data.Length > 1)
            {
                FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfoClub, _selectFilterIdxClub, OnCompleteSelectClub, ETheme.Dark);
            }
            else
            {
                LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Union_Club_List_All_REQ(_clubNo);
            }
        }

        private void OnCompleteSelectClub(int idx)
        {
            _clubFilter.SetFilterData(_filterInfoClub.data[idx]);
            _selectFilterIdxClub = idx;
            // etc holds the club number boxed as an int; 0 is the all-clubs row.
            _targetClubNo = (int)_filterInfoClub.data[_selectFilterIdxClub].etc;

            ResetScroll();
        }

        private void OnClickFilterOrder()
        {
            FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfoOrder, _selectFilterIdxOrder, OnCompleteSelectOrder, ETheme.Dark);
        }

        private void OnCompleteSelectOrder(int idx)
        {
            _orderFilter.SetFilterData(_filterInfoOrder.data[idx]);
            _selectFilterIdxOrder = idx;
            // etc is the sort field name and order the key sent with it.
            _orderField = (string)_filterInfoOrder.data[idx].etc;
            _orderKey = _filterInfoOrder.data[idx].order;

            ResetScroll();
        }

        private void OnChangeSearch(string search)
        {
            // Zero-width spaces are trimmed so they do not count toward the length.
            search= search.Trim('\u200B');
            var len = search.Length;
            // One or two characters keep the previous search. An empty string clears the filter,
            // and three or more characters search.
            if (len > 0 && len<3)
            {
                return;
            }
            
            _searchText = search;
            ResetScroll();
        }

        /// <summary>
        /// Start index of the last request, or -1 when none is pending to dedupe against.
        /// </summary>
        protected int _sendDataIdx = -1;
        private string _searchText = string.Empty;
        /// <summary>
        /// Role from the tab group; it starts empty.
        /// </summary>
        private string _role = string.Empty;

        private void OnClickRole(string s)
        {
            _role = s;
            ResetScroll();
        }
    }
}
