/*
 * Shows a plain member's own club stats: the join date plus game and hand counts for each game
 * type, grouped under expandable cells with one open at a time. InitData requests the member data
 * and wires the cells. The response arrives through ResDataInfo, which handles only that packet
 * and passes nothing to the base class.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RALVEREL
{
	public class LobbyClubAdminPanelPlayer : LobbyClubAdminPanel
	{
		[SerializeField] private Text[] _nlhDataTexts;
		[SerializeField] private Text[] _ploDataTexts;
		[SerializeField] private Text[] _shoDataTexts;
		[SerializeField] private Text[] _sngDataTexts;
		[SerializeField] private Text[] _mttDataTexts;
		
		[SerializeField] private LobbyClubAdminPlayerGameCell[] _gameCells;
		
		public override void InitData(int clubNo, string role)
		{
			base.InitData(clubNo, role);

			LazySingleton<SocketManager>.Instance.Sender.lcs_club_P_Club_Admin_Main_Member_REQ(_clubNo);

			// Opens the first cell and collapses the rest; the second argument is true here at
			// setup and false on later clicks.
			for (int i = 0, n = _gameCells.Length; i < n; ++i)
			{
				_gameCells[i].Expand(i == 0, true);

				// A per-iteration copy is needed because a C# for-loop variable is shared by all
				// iterations, so capturing i directly would give every listener the final value n.
				var buttonIndex = i;
				_gameCells[i].Button.onClick.AddListener(() => OnClickGameCell(buttonIndex));
			}
		}

		private void OnClickGameCell(int index)
		{
			for (int i = 0, n = _gameCells.Length; i < n; ++i)
			{
				// Only the clicked cell stays expanded; clicking a cell that is already open keeps
				// it open.
				_gameCells[i].Expand(i == index, false);
			}	
		}
		
		public override void ResDataInfo(hs_network.pk_encoder pk)
		{
			if (pk is lcs_club.P_Club_Admin_Main_Member_RES res)
			{
				ResMember(res);
			}
		}
		
		private void ResMember(lcs_club.P_Club_Admin_Main_Member_RES res)
		{
			_holder._dateText.text = GlobalTimeManager.GetYearMonthDayString(GlobalTimeManager.ToLocalTime(res.join_time, true));

			// Every text is reset to zero first, so a game type missing from the response shows 0
			// instead of a stale count.
			for (var i = 0; i < _nlhDataTexts.Length; ++i)
			{
				_nlhDataTexts[i].text = GlobalFunction.DisplayNumerical(0);
			}

			for (var i = 0; i < _ploDataTexts.Length; ++i)
			{
				_ploDataTexts[i].text = GlobalFunction.DisplayNumerical(0);
			}

			for (var i = 0; i < _shoDataTexts.Length; ++i)
			{
				_shoDataTexts[i].text = GlobalFunction.DisplayNumerical(0);
			}

			for (var i = 0; i < _sngDataTexts.Length; ++i)
			{
				_sngDataTexts[i].text = GlobalFunction.DisplayNumerical(0);
			}

			for (var i = 0; i < _mttDataTexts.Length; ++i)
			{
				_mttDataTexts[i].text = GlobalFunction.DisplayNumerical(0);
			}

			if (res.datas.Count > 0)
			{
				for (int i = 0; i < res.datas.Count; i++)
				{
					// Index 0 takes the game count and index 1 the hand count, so each array needs
					// at least two texts. An entry of another type is skipped, and a repeated type
					// overwrites the earlier one.
					if (res.datas[i].game_type == _e_club_game_type2.ring_nlh)
					{
						_nlhDataTexts[0].text = GlobalFunction.DisplayNumerical(res.datas[i].play_game_cnt);
						_nlhDataTexts[1].text = GlobalFunction.DisplayNumerical(res.datas[i].play_hand_cnt);
					}
					else if (res.datas[i].game_type == _e_club_game_type2.ring_plo)
					{
						_ploDataTexts[0].text = GlobalFunction.DisplayNumerical(res.datas[i].play_game_cnt);
						_ploDataTexts[1].text = GlobalFunction.DisplayNumerical(res.datas[i].play_hand_cnt);
					}
					else if (res.datas[i].game_type == _e_club_game_type2.ring_sho)
					{
						_shoDataTexts[0].text = GlobalFunction.DisplayNumerical(res.datas[i].play_game_cnt);
						_shoDataTexts[1].text = GlobalFunction.DisplayNumerical(res.datas[i].play_hand_cnt);
					}
					else if (res.datas[i].game_type == _e_club_game_type2.mtt)
					{
						_mttDataTexts[0].text = GlobalFunction.DisplayNumerical(res.datas[i].play_game_cnt);
						_mttDataTexts[1].text = GlobalFunction.DisplayNumerical(res.datas[i].play_hand_cnt);
					}
					else if (res.datas[i].game_type == _e_club_game_type2.sng)
					{
						_sngDataTexts[0].text = GlobalFunction.DisplayNumerical(res.datas[i].play_game_cnt);
						_sngDataTexts[1].text = GlobalFunction.DisplayNumerical(res.datas[i].play_hand_cnt);
					}
				}
			}
		}
	}
}
