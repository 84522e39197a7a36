/*
 * Drives the run-it-multiple-times showdown animation for a table, dealing each run's board, then
 * settling each run's pots in turn. Play stores the table and result packet, pre-builds community
 * cards and queued hand texts, deals card sprites and starts board 0. From there, card and board
 * completion callbacks step through the flop, turn and river states and then the boards. Each
 * board's settlement runs on one shared DOTween sequence that calls OnCompleteBoardShow, and the
 * final board plays the acquired-chips effects. The fields _board_idx, _card_ani_type,
 * _process_type and _win_prob_idx carry this state between callbacks, so the callbacks must arrive
 * in that order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using static RALVEREL.gcs;
using static RALVEREL.gcs_co;
using UnityEngine;

namespace RALVEREL
{
	public class RITDotweenAnimation : MonoBehaviour
	{
		/// <summary>
		/// Holds up to three boards, indexed 0 to 2. With two runs only boards 0 and 2 are used
		/// (see GetNextBoardIdx).
		/// </summary>
		[SerializeField] private RITCommunityCards[] _boards;
		/// <summary>
		/// Indexed by potIdx in DisplayChip, one slot per paid player, so each array needs at least
		/// as many entries as players paid in a run.
		/// </summary>
		[SerializeField] private RITChipPot[] _chipPotsHigh;
		[SerializeField] private RITChipPot[] _chipPotsLow;
		/// <summary>
		/// Start point of every chip-pot tween; chips fly from here to each winner's seat.
		/// </summary>
		[SerializeField] private Transform _potPos;

		/// <summary>
		/// Returns null before Play and after OnEnd.
		/// </summary>
		public P_RIT_Result_INFO GetRITResultInfo()
		{
			return _pk;
		}

		private void Awake()
		{
			// _table is still null here, so ClearHand and HideWinAll return early; only the
			// sequence, pots and boards are reset.
			ClearData();
		}

		public void ClearData()
		{
			ClearBoardSequence();
			
			ClearHand();
			
			HidePotAll();
			HideWinAll();

			foreach (var board in _boards)
			{
				board.Clear();
			}

			_handInfos?.Clear();
		}

		/// <summary>
		/// Index into the current run's winProbList. It is reset to 0 when a board starts, and each
		/// ShowWinProb call advances it by one.
		/// </summary>
		private int _win_prob_idx = 0;
		/// <summary>
		/// Number of runs. It is set from handDataList.Count in Play and chooses between the
		/// two-board and three-board layouts.
		/// </summary>
		private int _multi_time_cnt = 3;
		private int _board_idx = 0;
		/// <summary>
		/// Number of cards dealt per run. A value of 1 means only the river is dealt and 2 means
		/// turn plus river; any other value starts from the flop.
		/// </summary>
		private int _card_cnt = 5;
		private _e_card_ani_type _card_ani_type = _e_card_ani_type.flop;
		private _e_process _process_type = _e_process.card_deal;
		
		/// <summary>
		/// Order matters here: UpdateCommunityCards must run before hand_text_analysis, which reads
		/// _communityCardsList by run index. Then OnCompleteBoard(-1) maps to board 0 and starts
		/// its first reveal.
		/// </summary>
		public void Play(NHPLOGameTable table_, P_RIT_Result_INFO pk_)
		{
			_table = table_;
			_pk = pk_;
			UpdateCommunityCards();

			hand_text_analysis();

			_multi_time_cnt = pk_.handDataList.Count;
			_board_idx = 0;

			_card_ani_type = _e_card_ani_type.flop;
			_process_type = _e_process.card_deal;
			SetCard(table_.GetTableInfo().GetGame(), pk_);

			OnCompleteBoard(-1);
		}

		private void HideWinProb()
		{
			_table.HideWinProb();
		}
		
		private void ShowWinProb()
		{
			int idx = GetPKIdx(_board_idx);

			TableInfo table_info = _table.GetTableInfo();

			// Throws if more cards are revealed than win-probability entries exist for this run.
			RIT_WinProb winProb = _pk.handDataList[idx].winProbList[_win_prob_idx];
			var winProbList = new List<PlayerEquity>();
			foreach (var v in winProb.userWinProbList)
			{
				winProbList.Add(new PlayerEquity(v.seatIdx, v.winProb10k, EEquityType.None));
			}
			
			// Each seat's equity is sorted first and then applied to the SeatInfo of its real seat
			// index; afterwards every non-null seat is told to display it.
			TableCommonFuction.SortEquity(ref winProbList);
			foreach (var winProb_t in winProbList)
			{
				SeatInfo seatInfo = table_info?.GetSeatInfoByRealSeatIndex(winProb_t.seatIdx);
				seatInfo?.SetWinProb(0, true, winProb_t._equity, winProb_t._type);
			}
			if (null != _table.GetPlayerSeatController())
			{
				foreach (var v in _table.GetPlayerSeatController().GetPlayerSeatList())
				{
					if (null != v)
					{
						v.DisplayWinProb(true);
					}
				}
			}

			_win_prob_idx++;
		}
		
		public enum _e_card_ani_type
		{
			flop,
			turn,
			river,
		}

		/// <summary>
		/// Loads each run's card sprites onto its board without showing them. Because prev_idx++ is
		/// a post-increment, GetNextBoardIdx receives -1, 0, 1 in turn, giving boards 0,2 for two
		/// runs or 0,1,2 for three.
		/// </summary>
		private void SetCard(_e_game game, P_RIT_Result_INFO pk_)
		{
			int prev_idx = -1;
			
			foreach (var pkData in pk_.handDataList)
			{
				int curr_idx = GetNextBoardIdx(prev_idx++);
				var cards = _boards[curr_idx].Cards;
				foreach (var card in pkData.bCardList)
				{
					Card temp_card = new Card(card.cardVal);
					// posNum is 1-based, so posNum 4 fills cards[3], the turn slot.
					cards[card.posNum - 1].SetCard(FSMonoSingleton<SpriteAtlasUGUIManager>.Instance.GetCardSprite(temp_card.ToImageFileName(CardDefine.ToCategory(game))), Color.white);
				}

				_card_cnt = pkData.bCardList.Count;
			}
		}

		/// <summary>
		/// Activates and animates only the cards for the current stage: slots 0 to 2 for the flop,
		/// slot 3 for the turn and slot 4 for the river. Each move's completion is expected to
		/// reach OnCompleteCard.
		/// </summary>
		private void StartAni()
		{
			var cards = _boards[_board_idx].Cards;
			if (false == _boards[_board_idx].activeSelf)
			{
				_boards[_board_idx].SetActive(true);
			}

			if (_e_card_ani_type.flop == _card_ani_type)
			{
				// Clears the previous board's hand text before a new flop is shown.
				ClearHand();

				cards[0].SetActive(true);
				cards[1].SetActive(true);
				cards[2].SetActive(true);

				cards[0].DoPlayMove();
				cards[1].DoPlayMove();
				cards[2].DoPlayMove();
			}
			else if (_e_card_ani_type.turn == _card_ani_type)
			{
				cards[3].SetActive(true);
				cards[3].DoPlayMove();
			}
			else if (_e_card_ani_type.river == _card_ani_type)
			{
				cards[4].SetActive(true);
				cards[4].DoPlayMove();
			}
		}

		/// <summary>
		/// Settlement steps: show_0 to show_2 select the board being paid out. Any other value
		/// makes StartShowBoard return early.
		/// </summary>
		public enum _e_process
		{
			card_deal,
			show_0,
			show_1,
			show_2,
			end,
		}

		/// <summary>
		/// Shows the hand text only on the local player's seat, using the last entry of
		/// topCardHandList. Hi-lo games get a two-line text. Otherwise text appears only when
		/// IsWeekHand holds; else an empty string with zero lines is shown.
		/// </summary>
		private void DisplayHandString(int pkIdx)
		{
			TableInfo table_info = _table.GetTableInfo();
			var playerList = _pk.handDataList[pkIdx].resultList;
			var playerHitCardsDict =
				_pk.handDataList[pkIdx].topCardHandList.Last().user_list.ToDictionary(x => x.seatIdx);
			foreach (var player in playerList)
			{
				PlayerSeat playerSeat =
					_table.GetPlayerSeatController().GetPlayerSeat(table_info.ToDisplaySeatIndex(player.seatIdx));
				if (null == playerSeat)
				{
					continue;
				}

				if (false == playerSeat.IsMySeat())
				{
					continue;
				}

				// Throws KeyNotFoundException if a result seat is missing from the last top-card
				// list.
				var cardHands = playerHitCardsDict[player.seatIdx].card_hands;

				_e_game game = table_info.GetGame();

				int displayLine = 0;
				string handText = string.Empty;

				if (ModuleGameType.IsHiLo(game))
				{
					displayLine = 2;
					handText = ModuleHand.MakeHandString_HiLo(playerSeat.GetSeatInfo().GetHoleCards(),
						_communityCardsList[pkIdx], cardHands);
				}
				else if (ModuleHand.IsWeekHand(cardHands[0].handResult, game))
				{
					displayLine = 1;
					handText = ModuleHand.MakeHandString(playerSeat.GetSeatInfo().GetHoleCards(),
						_communityCardsList[pkIdx], cardHands);
				}

				playerSeat.GetPlayerStatusPanel().DisplayHand(handText, displayLine);
			}
		}

		/// <summary>
		/// Animates one run's payouts and win markers. Tweens and delays are set up now, while the
		/// low-hand reveal is appended to the given sequence. StartShowBoard appends its 2 s
		/// interval after this, so OnCompleteBoardShow fires after 2 s, or after 3.5 s when a low
		/// winner exists.
		/// </summary>
		private void DisplayChip(int pk_idx_, Sequence sequence)
		{
			int potIdx = 0;
			long addTotal = 0;
			bool isMe = false;
			var tableInfo = _table.GetTableInfo();
			bool potHighWinnerFlags = false;
			bool potLowWinnerFlags = false;
			
			var handData = _pk.handDataList[pk_idx_];
			var playerList = handData.resultList;
			var resultHandDict = handData.topCardHandList.Last().user_list.ToDictionary(x => x.seatIdx);
			// Both flag maps start false for every seat in the final top-card list and become true
			// only for seats paid from the high or low side.
			var highFlags = resultHandDict.ToDictionary(
				x => x.Value.seatIdx,
				_ => false
			);
			var lowFlags = resultHandDict.ToDictionary(
				x => x.Value.seatIdx,
				_ => false
			);

			foreach (var player in playerList)
			{
				// Players with no positive pot amount are skipped and do not consume a chip-pot
				// slot.
				if (player.returnChips.All(x => x.returnPotChip <= 0))
				{
					continue;
				}

				int dispIdx = tableInfo.ToDisplaySeatIndex(player.seatIdx);
				isMe = this.isMe(dispIdx);
				if (isMe)
				{
					addTotal += player.returnChips.Sum(x => x.returnPotChip);;
				}
				
				var w_seat = _table.GetChipsController().GetBettingChips(dispIdx);
				foreach (var ret in player.returnChips)
				{
					if (ret.returnChip <= 0)
					{
						continue;
					}
					
					// potIdx counts paid players, not returns, so a player's high and low returns
					// use the same slot index in the two separate arrays.
					var chipPot = ret.is_high_card ? _chipPotsHigh[potIdx] : _chipPotsLow[potIdx];

					if (ret.is_high_card)
					{
						highFlags[player.seatIdx] = true;
					}
					else
					{
						lowFlags[player.seatIdx] = true;
					}

					chipPot.Show(ret.returnPotChip, tableInfo.GetClubNo(), tableInfo.GetBigBlind());

					var tweener = chipPot.Play(_potPos.position, w_seat.tfAni.position);
					// High pots move after 0.7 s and low pots after 2.2 s, so the low payout
					// follows the low-hand reveal appended below.
					tweener.SetDelay(ret.is_high_card ? 0.7f : 2.2f);
					if (ret.is_high_card)
					{
						if (false == potHighWinnerFlags)
						{
							// Only the first tween of each side gets the move sound, so two high
							// winners give one sound, not two.
							tweener.OnStart(PlayWinChipMoveSound);
							potHighWinnerFlags = true;
						}
					}
					else
					{
						if (false == potLowWinnerFlags)
						{
							tweener.OnStart(PlayWinChipMoveSound);
							potLowWinnerFlags = true;
						}
					}
				}

				
				potIdx++;
			}

			
			HideWinAll();

			bool isHiLo = ModuleGameType.IsHiLo(tableInfo.GetGame());
			foreach (var highFlag in highFlags)
			{
				var holeCardPositions = resultHandDict[highFlag.Key].card_hands[0].CardPos;
				if (holeCardPositions.Count > 0)
				{
					// Every seat's high hole cards are passed with its win flag, so losers are
					// updated too; only winners get board highlights and a win label.
					_table.PlayWinHoldCards(highFlag.Key, 0, highFlag.Value, holeCardPositions);
					if (highFlag.Value)
					{
						_boards[_board_idx].DoHighlight(CardDefine.GetHoleCardCount(tableInfo.GetGame()), holeCardPositions);
						switch (handData.win_ty)
						{
							case _e_co_win.fold_win:
								DisplayWin(tableInfo.ToDisplaySeatIndex(highFlag.Key), _e_win_type.normal);
								break;
							case _e_co_win.normal_win:
								DisplayWin(tableInfo.ToDisplaySeatIndex(highFlag.Key), isHiLo ? _e_win_type.high : _e_win_type.normal);
								break;
							case _e_co_win.scoop_win:
								DisplayWin(tableInfo.ToDisplaySeatIndex(highFlag.Key), _e_win_type.scoop);
								break;
						}
					}
				}
			}

			if (lowFlags.Any(x => x.Value)) // low hand가 있으면
			{
				// seqeunce로 지연 후 진행.
				sequence.AppendInterval(1.5f);
				// Runs after the 1.5 s interval. normal_win clears the high labels and shows low
				// labels. scoop_win keeps the scoop labels and only highlights the low cards.
				sequence.AppendCallback(() =>
				{
					switch (handData.win_ty)
					{
						case _e_co_win.normal_win:
							HideWinAll();
							// low도 보여줘야 한다.
							foreach (var lowFlag in lowFlags)
							{
								var holeCardPositions = resultHandDict[lowFlag.Key].card_hands[1].CardPos;
								if (holeCardPositions.Count == 0)
								{
									continue;
								}
								
								_table.PlayWinHoldCards(lowFlag.Key, _board_idx, lowFlag.Value, holeCardPositions);
								
								if (lowFlag.Value)
								{
									DisplayWin(tableInfo.ToDisplaySeatIndex(lowFlag.Key), _e_win_type.low);
									_boards[_board_idx].DoHighlight(CardDefine.GetHoleCardCount(tableInfo.GetGame()), holeCardPositions);
								}
							}

							break;
						case _e_co_win.scoop_win:
							foreach (var lowFlag in lowFlags)
							{
								var holeCardPositions = resultHandDict[lowFlag.Key].card_hands[1].CardPos;
								if (holeCardPositions.Count == 0)
								{
									continue;
								}
								
								_table.PlayWinHoldCards(lowFlag.Key, _board_idx, lowFlag.Value, holeCardPositions);
								
								if (lowFlag.Value)
								{
									_boards[_board_idx].DoHighlight(CardDefine.GetHoleCardCount(tableInfo.GetGame()), holeCardPositions);
								}
							}
							break;
						
					}
				});
			}

			if (isMe)
			{
				// The bigger sound needs a positive big blind; e.g. bb 100 and addTotal 5000
				// reaches 50 × 100 and plays LobbyWind2.
				long bb = tableInfo.GetBigBlind();
				LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(
					bb > 0 && addTotal >= 50 * bb
						? SoundService._e_effect.LobbyWind2
						: SoundService._e_effect.LobbyWind1, tableInfo.GetGCIndex());
			}
		}
		
		private void PlayWinChipMoveSound()
		{
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Chip_Move_To_Winner, _table.GetTableInfo().GetGCIndex());
		}
		
		private Sequence _showBoardSequence = null;

		/// <summary>
		/// Kills the sequence only while it is playing; the reference is dropped either way, so
		/// callbacks of a finished or paused sequence are not killed here.
		/// </summary>
		private void ClearBoardSequence()
		{
			if (_showBoardSequence != null && _showBoardSequence.IsPlaying())
			{
				_showBoardSequence.Kill();
			}

			_showBoardSequence = null;
		}

		/// <summary>
		/// Starts settlement of the board chosen by _process_type. A new sequence is created first,
		/// so PlayAcquiredChips and DisplayChip always have one to append to.
		/// </summary>
		private void StartShowBoard()
		{
			ClearBoardSequence();

			_showBoardSequence = DOTween.Sequence();

			switch (_process_type)
			{
				case _e_process.show_0:
					_board_idx = 0;
					break;
				case _e_process.show_1:
					_board_idx = 1;
					break;
				case _e_process.show_2:
					_board_idx = 2;
					break;
				default:
					return;
			}

			int pkIdx = GetPKIdx(_board_idx);
			TableInfo table_info = _table.GetTableInfo();

			// Greys out every board except the one being settled and clears old highlights.
			for (int i = 0; i <= 2; i++)
			{
				SetDim(i, _board_idx != i);
			}

			if (_board_idx == 0 || _board_idx == 1)
			{
				// Boards 0 and 1 remove their run's pot from side pot 0. The last board clears all
				// side pots, so any remainder goes with it.
				table_info.SidePotDecrise(0, _pk.handDataList[pkIdx].totalPotChip);
			}
			else
			{
				table_info.ClearSidePot();
			}

			_table.RefleshSidePot();
			
			DisplayHandString(pkIdx);
			DisplayChip(pkIdx, _showBoardSequence);

			_showBoardSequence.AppendInterval(2f);
			_showBoardSequence.AppendCallback(() => { OnCompleteBoardShow(_board_idx); });

		}

		/// <summary>
		/// One precomputed hand label; LineCount is 2 for hi-lo, 1 for a weak-hand label and 0 with
		/// empty text otherwise.
		/// </summary>
		private struct HandInfo
		{
			public string Text;
			public int LineCount;

			public HandInfo(string text, int lineCount)
			{
				Text = text;
				LineCount = lineCount;
			}
		}
		
		/// <summary>
		/// Filled by hand_text_analysis in run order, one entry per top-card list, and drained one
		/// per OnCompleteCard.
		/// </summary>
		private Queue<HandInfo> _handInfos = new Queue<HandInfo>();

		private bool isMe(int disp_idx_)
		{
			var playerSeat = _table.GetPlayerSeatController().GetPlayerSeat(disp_idx_);
			// The status panel must also exist, so a seat without one never counts as the local
			// player.
			return null != playerSeat && null != playerSeat.GetPlayerStatusPanel() && playerSeat.IsMySeat();
		}

		/// <summary>
		/// Adds the chips to the seat's user info before redrawing, so the display shows the new
		/// total.
		/// </summary>
		private void AddChip(int disp_idx_, long chips_)
		{
			var playerSeat = _table.GetPlayerSeatController().GetPlayerSeat(disp_idx_);
			if (null != playerSeat)
			{
				SeatInfo seatInfo = playerSeat.GetSeatInfo();
				if (null != seatInfo)
				{
					seatInfo.GetUserInfo().SetAddChip(chips_);
				}

				playerSeat.DisplayChips();
			}
		}

		private NHPLOGameTable _table = null;
		private P_RIT_Result_INFO _pk = null; // PK 정보

		private void HideWinAll()
		{
			if (_table == null)
			{
				return;
			}

			_table.HideWinAll();
		}

		private void DisplayWin(int disp_idx_, _e_win_type winType)
		{
			PlayerSeat playerSeat = _table.GetPlayerSeatController().GetPlayerSeat(disp_idx_);
			playerSeat?.GetPlayerStatusPanel()?.DisplayWin(winType);
		}

		private void SetDim(int idx_, bool show_)
		{
			_boards[idx_].ClearHighlight();
			_boards[idx_].SetGreyColorAll(show_);
		}

		/// <summary>
		/// Advances flop → turn → river, restarting StartAni each time. After the river it plays
		/// the board's "settlement" animation, which is expected to lead to OnCompleteBoard. Each
		/// call also shows the next win-probability set.
		/// </summary>
		public void OnCompleteCard(int idx_)
		{
			if (_board_idx <= 2 && _card_ani_type <= _e_card_ani_type.river && 0 < _handInfos.Count)
			{
				DisplayHand(_handInfos.Dequeue());
			}

			if (_e_card_ani_type.flop == _card_ani_type)
			{
				_card_ani_type = _e_card_ani_type.turn;
				StartAni();
			}
			else if (_e_card_ani_type.turn == _card_ani_type)
			{
				_card_ani_type = _e_card_ani_type.river;
				StartAni();
			}
			else if (_e_card_ani_type.river == _card_ani_type)
			{
				_boards[_board_idx].GetComponent<DOTweenAnimation>().DOPlayById("settlement");
			}
			
			ShowWinProb();
		}

		/// <summary>
		/// Maps the previous board to the next: -1 → 0; 0 → 1 with three runs, else 2; anything
		/// else → 2.
		/// </summary>
		private int GetNextBoardIdx(int idx_)
		{
			if (-1 == idx_)
			{
				return 0;
			}

			if (0 == idx_)
			{
				if (3 != _multi_time_cnt)
				{
					return 2;
				}

				return 1;
			}

			return 2;
		}

		/// <summary>
		/// Inverse of the board layout: board 2 holds run 2 with three runs but run 1 with two
		/// runs, e.g. two runs and board 2 gives run 1.
		/// </summary>
		private int GetPKIdx(int board_idx_)
		{
			if (0 == board_idx_)
			{
				return 0;
			}

			if (1 == board_idx_)
			{
				return 1;
			}

			if (3 != _multi_time_cnt)
			{
				return 1;
			}

			return 2;
		}

		/// <summary>
		/// An index of 2 or more means the last board finished dealing, so settlement begins at
		/// board 0. Smaller values, including the default -1, move to the next board and restart
		/// its reveal from the stage that _card_cnt implies.
		/// </summary>
		public void OnCompleteBoard(int idx_ = -1)
		{
			if (2 <= idx_)
			{
				ClearHand();
				HideWinProb();
				
				_process_type = _e_process.show_0;
				StartShowBoard();
			}
			else
			{
				_board_idx = GetNextBoardIdx(idx_);

				_win_prob_idx = 0;
				ShowWinProb();
				
				switch (_card_cnt)
				{
					case 1:
						_card_ani_type = _e_card_ani_type.river;
						break;
					case 2:
						_card_ani_type = _e_card_ani_type.turn;
						break;
					default:
						_card_ani_type = _e_card_ani_type.flop;
						break;
				}
				

				StartAni();
			}
		}

		/// <summary>
		/// Credits this run's winnings to seat chip counts and then picks the next board to settle:
		/// 0 → 1 with three runs, else 0 → 2, and 1 → 2. After the last board it plays "end" and
		/// the combined acquired-chips effect instead.
		/// </summary>
		public void OnCompleteBoardShow(int board_idx_)
		{
			ClearHand();
			HidePotAll();
			HideWinAll();

			int pk_idx = GetPKIdx(board_idx_);
			TableInfo table_info = _table.GetTableInfo();

			foreach (var v in _pk.handDataList[pk_idx].resultList)
			{
				long chips = v.returnChips.Sum(x => x.returnChip);
				if (0 != chips)
				{
					int disp_idx = table_info.ToDisplaySeatIndex(v.seatIdx);
					AddChip(disp_idx, chips);
				}
			}

			if (board_idx_ == 0)
			{
				_process_type = _e_process.show_2;
				if (3 == _multi_time_cnt)
				{
					_process_type = _e_process.show_1;
				}
			}
			else if (1 == board_idx_)
			{
				_process_type = _e_process.show_2;
			}
			else
			{
				_boards[board_idx_].GetComponent<DOTweenAnimation>().DOPlayById("end");
				
				PlayAcquiredChips();

				return;
			}

			StartShowBoard();
		}
		

		/// <summary>
		/// Sums returnChip per display seat over every run, e.g. 100 on run 0 plus 50 on run 2
		/// gives 150. Each total is played once on the current board sequence.
		/// </summary>
		private void PlayAcquiredChips()
		{
			var tableInfo = _table.GetTableInfo();
			
			Dictionary<int, long> dicAcquiredChips = new Dictionary<int, long>();

			foreach (var handData in _pk.handDataList)
			{
				var resultList = handData.resultList;
				foreach (var resultData in resultList)
				{
					long chips = resultData.returnChips.Sum(x => x.returnChip);
					
					if (0 != chips)
					{
						int disp_index = tableInfo.ToDisplaySeatIndex(resultData.seatIdx);
						if (false == dicAcquiredChips.ContainsKey(disp_index))
						{
							dicAcquiredChips.Add(disp_index, 0);
						}

						dicAcquiredChips[disp_index] += chips;
					}
				}
			}

			foreach (var temp in dicAcquiredChips)
			{
				var playerSeat = _table.GetPlayerSeatController().GetPlayerSeat(temp.Key);
				if (null != playerSeat)
				{
					playerSeat.GetAcquiredChipsFX().PlayAcquiredChips(_showBoardSequence, temp.Value, tableInfo.IsTour(), tableInfo.GetClubNo(), tableInfo.GetBigBlind(), tableInfo.IsBounty());
				}
			}
		}

		#region Community Card

		private List<List<Card>> _communityCardsList = new List<List<Card>>();

		/// <summary>
		/// Builds the full board for each run. For 1 or 2 dealt cards it prepends the table's
		/// existing community cards. For 5 it uses the dealt cards alone, and any other count
		/// leaves an empty list.
		/// </summary>
		private void UpdateCommunityCards()
		{
			_communityCardsList.Clear();

			for (int i = 0, iLoopCount = _pk.handDataList.Count; i < iLoopCount; i++)
			{
				var v = _pk.handDataList[i];
				
				int cardCount = v.bCardList.Count;
				
				var communityCards = new List<Card>();

				switch (cardCount)
				{
					case 1:
					case 2:
						foreach (var v2 in _table.GetTableInfo().GetCommunityCards(0))
						{
							communityCards.Add(v2);
						}

						foreach (var v2 in v.bCardList)
						{
							communityCards.Add(new Card(v2.cardVal));
						}

						break;
					// 5장.
					case 5:
						foreach (var v2 in v.bCardList)
						{
							communityCards.Add(new Card(v2.cardVal));
						}

						break;
				}


				_communityCardsList.Add(communityCards);
			}
		}

		#endregion

		#region Analy Text

		/// <summary>
		/// Precomputes the local player's hand texts only when there are at least two runs. If any
		/// run's board lacks exactly 5 cards, or the local seat is missing from any top-card list,
		/// the whole queue is cleared so no partial labels are shown.
		/// </summary>
		private void hand_text_analysis()
		{
			if (_handInfos == null)
			{
				_handInfos = new Queue<HandInfo>();
			}
			
			if (_pk == null || 2 > _pk.handDataList.Count)
			{
				return;
			}

			var mySeatInfo = _table?.GetTableInfo()?.GetMySeatInfo();
			if (mySeatInfo == null)
			{
				return;
			}


			for (int i = 0, iLoopCount = _pk.handDataList.Count; i < iLoopCount; i++)
			{
				var pkInfo = _pk.handDataList[i];
				var communityCards = _communityCardsList[i];
				if (5 != communityCards.Count)
				{
					_handInfos.Clear();
					return;
				}
				
				foreach (var v2 in pkInfo.topCardHandList)
				{
					var v3 = v2.user_list.Find(x =>
					{
						return x.seatIdx == mySeatInfo.GetRealSeatIndex();
					});
					if (v3 == null)
					{
						_handInfos.Clear();
						return;
					}

					var game = _table.GetTableInfo().GetGame();
					
					int displayLine = 0;
					string handText = string.Empty;

					if (ModuleGameType.IsHiLo(game))
					{
						displayLine = 2;
						handText = ModuleHand.MakeHandString_HiLo(mySeatInfo.GetHoleCards(), communityCards, v3.card_hands);
					}
					else if (ModuleHand.IsWeekHand(v3.card_hands[0].handResult, game))
					{
						displayLine = 1;
						handText = ModuleHand.MakeHandString(mySeatInfo.GetHoleCards(), communityCards, v3.card_hands);
					}

					_handInfos.Enqueue(new HandInfo(handText, displayLine));
				}
			}
		}

		/// <summary>
		/// Targets the local player's seat only; each null link in the chain simply skips the
		/// display.
		/// </summary>
		private void DisplayHand(HandInfo handInfo)
		{
			if (_table == null)
			{
				return;
			}

			SeatInfo seatInfo = _table.GetTableInfo()?.GetMySeatInfo();
			if (seatInfo == null)
			{
				return;
			}

			_table.GetPlayerSeatController()
				?.GetPlayerSeat(seatInfo.GetDisplaySeatIndex())
				?.GetPlayerStatusPanel()
				?.DisplayHand(handInfo.Text, handInfo.LineCount);
		}

		private void ClearHand()
		{
			if (_table == null)
			{
				return;
			}

			SeatInfo seatInfo = _table.GetTableInfo()?.GetMySeatInfo();
			if (seatInfo == null)
			{
				return;
			}

			_table.GetPlayerSeatController()
				?.GetPlayerSeat(seatInfo.GetDisplaySeatIndex())
				?.GetPlayerStatusPanel()
				?.ClearHand();
		}

		#endregion

		private void HidePotAll()
		{
			foreach (var v in _chipPotsHigh)
			{
				v.Hide();
			}

			foreach (var v in _chipPotsLow)
			{
				v.Hide();
			}
		}

		/// <summary>
		/// table_info is read before _pk is cleared; the request then tells the server that this
		/// stage's display has finished.
		/// </summary>
		public void OnEnd()
		{
			TableInfo table_info = _table.GetTableInfo();
			
			_pk = null; // 이전 pk정보 초기화했다가.

			LazySingleton<SocketManager>.Instance.Sender.game_P_Stage_End_Complete_REQ(table_info.GetGCKey(), table_info.GetStageNo());
		}
	} // end class
} // end namespace
