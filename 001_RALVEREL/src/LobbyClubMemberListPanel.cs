/*
 * Paged member list for one club, filtered by role tab and search text and sorted by the choice
 * made in the filter popup. It pages like the applicant panel: SendListUpdate sends requests, and
 * the next page is fetched when the scroll's last viewed index reaches _recvDataIdx. Any change of
 * role, search or order restarts from index 0 through ResetScroll. In ResDataInfo, list pages fill
 * the scroll, alias and membership replies update one row in place, and the other listed member
 * edits reload the list. The club counter is requested again only after more than a minute;
 * otherwise the last counter received is reused.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Cysharp.Threading.Tasks;
using hs_network;
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubMemberListPanel : BasePanel
	{
		[SerializeField] protected LobbyClubMemberListScroll _scroll;
		[SerializeField] protected ClubTabRoleGroup _tabGroup;

		protected int _recvDataIdx;

		[SerializeField] private Text _totalMemberText;

		protected int _sendDataIdx = -1;
		private string _searchText = string.Empty;
		private string _role = string.Empty;
        
		/// <summary>
		/// Created and started on the first request. It measures time since the counter was last
		/// requested.
		/// </summary>
		private Stopwatch _stopwatch;
		/// <summary>
		/// Counter from the last reply that carried one. It is copied into replies that do not.
		/// </summary>
		private lcs._s_club_counter _oldCounter;

		[SerializeField] UIFilter _filter;
		private FilterInfo _filterInfo;
		private int _selectFilterIdx = 0;
		private string _orderField;
		private byte _orderKey;
		
		[SerializeField] InputField _searchInput;


		protected virtual void Start()
		{
			_scroll.onChangeLastIndex += OnChangeLastIndex;
			_searchInput.onValueChanged.AddListener(OnChangeSearch);
			_filter._button.onClick.AddListener(OnClickFilter);
			
			_tabGroup.OnSelectTab.AddListener(OnClickRole);
		}

		void OnChangeLastIndex(int lastIndex)
		{
			if (_recvDataIdx <= lastIndex)
			{
				SendListUpdate(_recvDataIdx);
			}
		}


        public override void Init(int clubNo)
        {
	        base.Init(clubNo);
	        
	        _clubNo = clubNo;
	        
			// The first filter entry is the default order until the popup selects another.
			_filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.ClubMember);
			FilterInfo.Data filterData = _filterInfo.data[0];
			_filter.SetFilterData(filterData);
			// etc is taken as the order field name, which item rows switch on to format their
			// value column.
			_orderField = (string)filterData.etc;
			_orderKey = filterData.order;
        }

        public override void Enter()
		{
			base.Enter();

			ResetScroll();
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			switch (pk)
			{
				case lcs_club.P_Club_Counter_Main_RES res:
					ResList(res);
					break;

				case lcs_club.P_Club_Member_Alias_Note_Edit_RES res:
					ResEdit(res);
					break;

				case lcs_club.P_Club_Member_Detail_Send_Membership_RES res:
					ResMembership(res);
					break;

				case lcs_club.P_Club_Member_Role_Edit_RES _:
				case lcs_club.P_Club_Member_Del_RES _:
				case lcs_club.P_Club_Member_Agent_Upline_Link_RES _: 
				case lcs_club.P_Club_Agent_Downline_Edit_RES _:
				case lcs_club.P_Club_Member_Detail_MenuPermission_Set_RES _:
				case lcs_club.P_Club_Member_AccessGame_Set_RES _:
					ResetScroll();
					break;
			}
		}

		private void ResList(lcs_club.P_Club_Counter_Main_RES res)
		{
			if (0 == res.s_idx)
			{
				_recvDataIdx = 0;
			}

			_recvDataIdx += res.data_list.Count;

			var models = new List<LobbyClubMemberListScroll.ModelData>();
			foreach (var d in res.data_list)
			{
				models.Add(new LobbyClubMemberListScroll.ModelData {data = d, clubNo = _clubNo, orderField = _orderField});
			}

			if (res.is_request_of_club_counter)
			{
				// A reply without a counter gets the cached copy, so code that reads
				// res.counter_data afterward sees the last known values.
				_oldCounter = res.counter_data;
			}
			else res.counter_data = _oldCounter;
			
			_scroll.SetDisp(res.total_cnt, res.s_idx, models);

			// The total is shown with thousands separators ("N0").
			_totalMemberText.text = string.Format(LazySingleton<Localization.LocalizationService>.Instance.GetTextByKey("label_total_members_color"), res.total_cnt.ToString("N0"));
		}

		private void ResEdit(lcs_club.P_Club_Member_Alias_Note_Edit_RES res)
		{
			// Edits for other clubs are ignored, and only the first row for that user is updated.
			if (res.club_no != _clubNo) return;

			LobbyClubMemberListScroll.Model model = _scroll.Data.FirstOrDefault(x => x.data != null && x.data.data.ud.user_no == res.member_user_no);
			if (null == model) return;

			model.data.data.alias = res.alias;
			
			_scroll.ResetItems(_scroll.Data.Count, false, true);
		}

		private void ResMembership(lcs_club.P_Club_Member_Detail_Send_Membership_RES res)
		{
			if (_clubNo != res.club_no) return;

			LobbyClubMemberListScroll.Model model = _scroll.Data.FirstOrDefault(x => x.data != null && x.data.data.ud.user_no == res.member_user_no);
			if (null == model) return;

			model.data.data.ud.user_membership = res.member_grade;
			
			_scroll.ResetItems(_scroll.Data.Count, false, false);
		}

		protected virtual void ResetScroll()
		{
			if (null == _scroll.Data) return;

			_sendDataIdx = -1; 
			SendListUpdate(0);
		}

		private void SendListUpdate(int startIdx)
		{
			if (_sendDataIdx == startIdx) return;

			_sendDataIdx = startIdx;


			var isRequestCounter = true;
			// The first request starts the timer and asks for the counter. A later request asks
			// again only after more than 60000 ms and restarts the timer. Otherwise the timer
			// resumes and no counter is asked for. Example: at 30 s the counter is not requested,
			// and at 61 s it is requested and timing starts over.
			if (_stopwatch == null)
			{
				_stopwatch = new Stopwatch();
				_stopwatch.Start();
			}
			else
			{
				// Stopping and then starting again keeps the elapsed time accumulating, because
				// only Restart resets it.
				_stopwatch.Stop();

				if (_stopwatch.ElapsedMilliseconds > (60 * 1000))
				{
					_stopwatch.Restart();
				}
				else
				{
					_stopwatch.Start();
					isRequestCounter = false;
				}
			}
			
			
			// Same page size rule as the applicant list: one page for index 0, three pages
			// otherwise.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Counter_Main_REQ(_clubNo, false, _role, _orderField, _orderKey, startIdx, (_sendDataIdx == 0) ? _scroll.GetPageCount() : _scroll.GetPageCount() * 3, _searchText, isRequestCounter);
		}
		
		
		private void OnClickFilter()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelectOrder, ETheme.Dark);
		}
		private void OnCompleteSelectOrder(int idx)
		{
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
			var length = search.Length;
			// One or two characters leave the previous search unchanged, an empty string clears
			// the search, and three or more characters search. Example: typing "ab" keeps the old
			// text.
			if (length > 0 && length < 3)
			{
				return;
			}

			_searchText = search;
			ResetScroll();
		}

		private void OnClickRole(string s)
		{
			_role = s;
			ResetScroll();
		}
	}
}
