/*
 * Shows an agent's statistics in a club popup. ShowPopup reads the club, agent and role from
 * _vParam and sends one statistics request, and ResDataInfo routes each response back into the
 * view. The full response fills the profile, the downline counts and the credit and chip blocks
 * chosen by _role, and it stores the overall game figures under _e_gametype.all in _statisticsMap.
 * Game-type figures come from filter responses, or from that cache when the filter popup returns a
 * choice. The duration buttons only pick which list entry of _currentStatistics is shown. Send-out
 * and claim-back responses repeat the statistics request, so the whole view reloads.
 */
using System.Collections.Generic;
using hs_network;
using static RALVEREL.lcs;
using static RALVEREL.lcs_base;
using static RALVEREL.lcs_club;
using UnityEngine;
using UnityEngine.UI;
using Util;

namespace RALVEREL
{
	public class LobbyClubMemberDetailAgentStatisticsPopup : FullPopupMonoBehaviour
	{
		[SerializeField] private Text _titleText;
		[Header("Profile")]
		[SerializeField] private UIAvatar _avatarUi;
		[SerializeField] private Text _userNameText;
		[SerializeField] private Text _userIDText;
		[SerializeField] private Button _grantCreditButton;

		[Header("Downline")]
		[SerializeField] private GameObject _downlineTitleObj;
		[SerializeField] private Text _downlineValueText;
		[SerializeField] private GameObject _subAgentTitleObj;
		[SerializeField] private Text _subAgentValueText;
		[SerializeField] private GameObject _subAgentDonwlineTitleObj;
		[SerializeField] private Text _subAgentDownlineValueText;

		[Header("Creadits & Chips")]
		[Header("Super Agent")]
		[SerializeField] private GameObject _superAgentCreditChipsObj;
		[SerializeField] private Text _superAgentCreditsText;
		[SerializeField] private Text _superAgentSubAgentCreditsText;
		[SerializeField] private Text _superAgentTotalCreditsText;
		[Space]
		[SerializeField] private Text _superAgentChipsText;
		[SerializeField] private Text _superAgentSubAgentChipsText;
		[SerializeField] private Text _superAgentSADownlineChipsText;
		[SerializeField] private Text _superAgentSubAgentDownlineChipsText;
		[SerializeField] private Text _superAgentTotalChipsText;
		[Header("Agent")]
		[SerializeField] private GameObject _agentCreditChipsObj;
		[SerializeField] private Text _agentCreditsText;
		[Space]
		[SerializeField] private Text _agentChipsText;
		[SerializeField] private Text _agentDownlineChipsText;
		[SerializeField] private Text _agentTotalChipsText;

		[Header("Game Info")]
		[SerializeField] private TorlaNia[] _durationButtons;
		[SerializeField] private Text _handsText;
		[SerializeField] private Text _feeText;
		[SerializeField] private Text _winningText;

		/// <summary>
		/// _clubNo is the club the popup is opened from and _agentClubNo is the agent's own club;
		/// the grant-credit button shows only when the two match.
		/// </summary>
		private int _clubNo;
		private int _agentClubNo;
		private long _agentNo;
		private string _role;
		/// <summary>
		/// Picks the entry read from each list in _currentStatistics; it holds the position of the
		/// last tapped duration button and starts at 0.
		/// </summary>
		private int _currentIndex;
        private _s_agent_statistics _currentStatistics;
		private _s_club_profile _profile;

		[SerializeField] private Button _filterButton;
		[SerializeField] private Text _filterText;
		private FilterInfo _filterInfo;
		/// <summary>
		/// Indexes _filterInfo.data; an index at or past its length reads as _e_gametype.all
		/// through GameType.
		/// </summary>
		private int _selectFilterIdx;


		/// <summary>
		/// Caches figures per game type, so switching back to a type already seen sends no request;
		/// a type that arrives again overwrites its entry rather than adding a second one.
		/// </summary>
		private readonly Dictionary<_e_gametype, _s_agent_statistics> _statisticsMap = new Dictionary<_e_gametype, _s_agent_statistics>();

		protected LobbyClubMemberDetailAgentStatisticsPopup() : base(PopupController.PopupType.ClubMemberAgentStatistics)
		{
		}

		protected override void Start()
		{
			base.Start();
			for (var i = 0; i < _durationButtons.Length; i++)
			{
				// Copies the loop counter so each listener keeps its own button index; a closure
				// over i would see the single shared loop variable at its final value.
				var index = i;
				_durationButtons[i].onClick.AddListener(() =>
				{
					OnClickDuration(index);
				});
			}

			_grantCreditButton.onClick.AddListener(OnClickGrantCredit);

			_filterButton.onClick.AddListener(OnClickFilter);
			// The filter starts at its first entry, whose label is shown and whose index GameType
			// reads later.
			_filterInfo = FilterDataHelper.GetFilterInfo(_e_filter_type.GameType);
			_filterText.text = _filterInfo.data[0].field;
			_selectFilterIdx = 0;
		}

		public override bool ShowPopup()
		{
			var rect = transform.GetComponent<RectTransform>();
			// The cast to object tests for a real reference and bypasses Unity's overloaded null
			// comparison.
			if ((object)rect != null)
				UIUtil.SetOffsets(rect, 0f, 0f, 0f, 0f);

			_clubNo = _vParam.GetInt("club_no");
			_agentNo = _vParam.GetLong("agent_no");
			_agentClubNo = _vParam.GetInt("agent_club_no");
			_profile = (_s_club_profile)_vParam.GetObject("profile");
			_role = _vParam.GetString("role");

            // Granting credit is offered only when the agent belongs to the club this popup was
            // opened from.
            _grantCreditButton.gameObject.SetActive(_clubNo == _agentClubNo);

			_titleText.text = ModuleClub.GetString_RoleStatisticsTitle(_role);

			// Only the full statistics request goes out here; game-type figures follow from
			// ResStatistics or from the filter.
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Statistics_REQ(_clubNo, _agentNo, _agentClubNo, GlobalTimeManager.GetTimeString(System.DateTime.Now, true));

			return true;
		}

		public override void ResDataInfo(pk_encoder pk)
		{
			base.ResDataInfo(pk);

			if (pk is P_Club_Agent_Statistics_RES)
			{
				ResStatistics((P_Club_Agent_Statistics_RES)pk);
			}

			if (pk is P_Club_Agent_Statistics_Filter_RES)
			{
				P_Club_Agent_Statistics_Filter_RES res = (P_Club_Agent_Statistics_Filter_RES)pk;
				// Stores or replaces the figures for the returned game type, then shows them at
				// once.
				if (_statisticsMap.ContainsKey(res.game_ty)) _statisticsMap[res.game_ty] = res.statistics_data;
				else _statisticsMap.Add(res.game_ty, res.statistics_data);

				_currentStatistics = res.statistics_data;
				SettingGameTypeStat();
			}

			if (pk is P_Club_Agent_Send_Out_RES)
			{
				// After a send-out response, the full statistics are requested again, so every
				// block is redrawn from new data through ResStatistics.
				LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Statistics_REQ(_clubNo, _agentNo, _agentClubNo, GlobalTimeManager.GetTimeString(System.DateTime.Now, true));
			}

			if (pk is P_Club_Agent_Claim_Back_RES)
			{
				// The same full reload follows a claim-back response.
				LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Statistics_REQ(_clubNo, _agentNo, _agentClubNo, GlobalTimeManager.GetTimeString(System.DateTime.Now, true));
			}
		}

		private void ResStatistics(P_Club_Agent_Statistics_RES res)
		{
			SetUIProfile(res);
			SetUIDownlines(res.data);
			SetUICreditsAndChips(res.data);


			// The overall figures always refresh the all entry, even while another type is
			// selected, so a later switch back to the all filter reads them from the cache.
			if (_statisticsMap.ContainsKey(_e_gametype.all)) _statisticsMap[_e_gametype.all] = res.data.overall_data;
			else _statisticsMap.Add(_e_gametype.all, res.data.overall_data);

			// With a specific game type selected, that type's figures are requested again so the
			// shown numbers match the filter label.
			if (_filterInfo != null && GameType != _e_gametype.all)
			{
				LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Statistics_Filter_REQ(_clubNo, _agentNo, _agentClubNo, GameType, GlobalTimeManager.GetTimeString(System.DateTime.Now, true));
				return;
			}

			// Reached only when the all filter is selected or the filter is not set up yet, so the
			// overall figures are shown directly.
			_currentStatistics = res.data.overall_data;
			SettingGameTypeStat();

		}

		private void OnClickDuration(int index)
		{
			_currentIndex = index;
			SettingGameTypeStat();
		}

		/// <summary>
		/// Reads the same index from three parallel lists, so it needs _currentStatistics set by a
		/// response and an entry at _currentIndex in each list; cash values are formatted for
		/// _clubNo.
		/// </summary>
		private void SettingGameTypeStat()
		{
			_handsText.text = GlobalFunction.DisplayNumerical(_currentStatistics.hands_list[_currentIndex]);
			_feeText.text = GlobalFunction.DisplayCash(_clubNo, _currentStatistics.rake_fee_list[_currentIndex]);
			_winningText.text = GlobalFunction.DisplayWinLoseCash(_clubNo, _currentStatistics.winnings_list[_currentIndex]);
		}

		private void SetUIProfile(P_Club_Agent_Statistics_RES res)
		{
			if (_avatarUi.IsAssigned())
			{
				// The image falls back from user_img to user_img_prev, then to the fixed default
				// name when both are null or empty.
				var img = "avata_02";
				if (!string.IsNullOrEmpty(res.data.agent.user_img)) img = res.data.agent.user_img;
				else if (!string.IsNullOrEmpty(res.data.agent.user_img_prev)) img = res.data.agent.user_img_prev;
				_avatarUi.SetAvatar(res.data.agent.nickname, img, res.data.agent.user_membership);
				_avatarUi.SetFlag(res.data.agent.country_code);
			}

			// Text fields are tested with Unity's implicit bool, so an unassigned or destroyed
			// field is skipped.
			if (_userNameText)
				_userNameText.text = res.data.agent.nickname;

			if (_userIDText)
				_userIDText.text = GlobalFunction.GetClubIDString(res.data.agent.user_id);
		}

		private void SetUIDownlines(_s_club_agent_detail data)
		{
            // Role "A" fills only the downline count and shows "-" in the two sub-agent value
            // texts, with their titles hidden; role "X" fills all three counts with titles; any
            // other role hides every title and empties the texts.
            switch (_role)
            {
				case "A":
					_downlineTitleObj.SetActive(true);
					_subAgentValueText.alignment = TextAnchor.MiddleLeft;
					_downlineValueText.text = data.downline_user_cnt.ToString();
					_subAgentTitleObj.SetActive(false);
					_subAgentValueText.alignment = TextAnchor.MiddleCenter;
					_subAgentValueText.text = "-";
					_subAgentDonwlineTitleObj.SetActive(false);
					_subAgentDownlineValueText.alignment = TextAnchor.MiddleCenter;
					_subAgentDownlineValueText.text = "-";
					break;
				case "X":
					_downlineTitleObj.SetActive(true);
					_downlineValueText.alignment = TextAnchor.MiddleLeft;
					_downlineValueText.text = data.downline_user_cnt.ToString();
					_subAgentTitleObj.SetActive(true);
					_subAgentValueText.alignment = TextAnchor.MiddleLeft;
					_subAgentValueText.text = data.sub_agent_cnt.ToString();
					_subAgentDonwlineTitleObj.SetActive(true);
					_subAgentDownlineValueText.alignment = TextAnchor.MiddleLeft;
					_subAgentDownlineValueText.text = data.sub_agent_downline_cnt.ToString();
					break;
				default:
					_downlineTitleObj.SetActive(false);
					_downlineValueText.text = string.Empty;
					_subAgentTitleObj.SetActive(false);
					_subAgentValueText.text = string.Empty;
					_subAgentDonwlineTitleObj.SetActive(false);
					_subAgentDownlineValueText.text = string.Empty;
                    break;
            }
		}

		private void SetUICreditsAndChips(_s_club_agent_detail data)
		{
            // Role "A" uses the block under _agentCreditChipsObj and role "X" uses the one under
            // _superAgentCreditChipsObj; any other role hides both.
            switch (_role)
            {
                case "A":
					_superAgentCreditChipsObj.SetActive(false);
					_agentCreditChipsObj.SetActive(true);
					_agentCreditsText.text = GlobalFunction.DisplayCash(_clubNo, data.agent_credit);
					_agentChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.agent_chips);
					_agentDownlineChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.downline_sum_chips);
					// Total chips are the agent's own chips plus the downline sum, e.g. 120 + 380
					// is shown as 500.
					_agentTotalChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.agent_chips + data.downline_sum_chips);
					break;
                case "X":
					_superAgentCreditChipsObj.SetActive(true);
					_agentCreditChipsObj.SetActive(false);
					_superAgentCreditsText.text = GlobalFunction.DisplayCash(_clubNo, data.agent_credit);
					_superAgentSubAgentCreditsText.text = GlobalFunction.DisplayCash(_clubNo, data.sub_agent_credit);
					// Total credits add the agent's own credit and the sub-agents' credit, e.g. 50
					// + 70 is shown as 120.
					_superAgentTotalCreditsText.text = GlobalFunction.DisplayCash(_clubNo, data.agent_credit + data.sub_agent_credit);
					_superAgentChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.agent_chips);
					_superAgentSubAgentChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.sub_agent_sum_chips);
					_superAgentSADownlineChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.downline_sum_chips);
					_superAgentSubAgentDownlineChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.sub_agent_downline_sum_chips);
					// Total chips sum four parts (own, sub-agents', downline and sub-agents'
					// downline), e.g. 100 + 200 + 300 + 400 is shown as 1000.
					_superAgentTotalChipsText.text = GlobalFunction.DisplayCash(_clubNo, data.agent_chips + data.sub_agent_sum_chips + data.downline_sum_chips + data.sub_agent_downline_sum_chips);
					break;
				default:
					_superAgentCreditChipsObj.SetActive(false);
					_agentCreditChipsObj.SetActive(false);
					break;
            }
		}

		private void OnClickGrantCredit()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowClubMemberGrantCredit(_clubNo, _agentNo, _role, _profile);
		}

		/// <summary>
		/// Maps the selected filter entry to a game type through its etc value. It dereferences
		/// _filterInfo, which Start sets, and ResStatistics checks for null before reading it.
		/// </summary>
		private _e_gametype GameType
		{
			get
			{
				if (_selectFilterIdx < _filterInfo.data.Length) return (_e_gametype)_filterInfo.data[_selectFilterIdx].etc;
				return _e_gametype.all;
			}
		}

		private void OnClickFilter()
		{
			FSMonoSingleton<PopupManager>.Instance.ShowFilterPopup(_filterInfo, _selectFilterIdx, OnCompleteSelect, ETheme.Dark);
		}

		/// <summary>
		/// Updates the label and index first so GameType reflects the new choice. Cached figures
		/// are shown at once; otherwise a filter request goes out, and ResDataInfo shows and caches
		/// the answer.
		/// </summary>
		private void OnCompleteSelect(int idx)
		{
			_filterText.text = _filterInfo.data[idx].field;
			_selectFilterIdx = idx;

			if (_statisticsMap.ContainsKey(GameType))
			{
				_currentStatistics = _statisticsMap[GameType];
				SettingGameTypeStat();
				return;
			}
			
			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Agent_Statistics_Filter_REQ(_clubNo, _agentNo, _agentClubNo, GameType, GlobalTimeManager.GetTimeString(System.DateTime.Now, true));
		}
	}
}
