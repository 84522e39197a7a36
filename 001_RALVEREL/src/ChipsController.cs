/*
 * Draws the chips on a card table: one bet-chip stack per seat, one stack per side-pot location,
 * and a total-pot label. Initialize builds both lists and stores, for each seat, where every pot
 * location sits in that seat's bet-chip local space, so bet chips can later tween onto a pot. The
 * Play methods add steps to a caller's DOTween Sequence and return false when there is nothing to
 * animate, so the caller can skip that phase. Refresh and DisplaySidePot redraw from table state.
 * Clear destroys what Initialize created, while ClearStageEnd only hides it.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using static RALVEREL.gcs_co;

namespace RALVEREL
{
	public class ChipsController : GameControllerBase
	{
		[Header("Main")]
		[SerializeField] private TotalPot _totalPot;

		/// <summary>
		/// One entry per seat, added in seat order with displaySeatIdx equal to the list index, so
		/// display seat indices index this list directly.
		/// </summary>
		private List<PlayerChip> _playerChips = new List<PlayerChip>();
		/// <summary>
		/// One pot per location in _locationContainer.Pot.All, in that order; entry i shows entry i
		/// of GetSidePotList.
		/// </summary>
		private List<GGPot> _potChipsList = new List<GGPot>();



		#region INITIALIZE GAME CONTROLLERS

		public override void Initialize(GameTable gameTable)
		{
			base.Initialize(gameTable);
			// Clear runs first so that a second Initialize destroys the earlier instances instead
			// of adding duplicates to both lists.
			Clear();

			//initialize playerChips
			for(int i = 0, n = _tableInfo.GetSeatCount(); i < n; ++i)
			{
				var info = new PlayerChip();

				//좌석별 Ani 칩과 Cur 칩을 설정

				var seatLocation = _locationContainer.GetSeatLocation(i);

				info.displaySeatIdx = i;
				info.tfCurBet = seatLocation.BettingChip;
				info.tfAni = seatLocation.GainChip;

				// Each seat's bet chip is created under its BettingChip transform; the tweens
				// below move it in that parent's local space.
				info.chipCurBet = Instantiate<GGChips>(_gamePrefab.Chip, seatLocation.BettingChip, seatLocation.BettingChip.position);
				info.chipCurBet.SetActive(true);

				info._doTweenSequence = null;

				info.InitAniPot(_gamePrefab.Pot);

				_playerChips.Add(info);
			}

			//_potChipsList initialize
			var potLocations = _locationContainer.Pot.All;
			for (int i = 0, n = potLocations.Length; i < n; ++i)
			{
				var pot = Instantiate<GGPot>(_gamePrefab.Pot, potLocations[i], potLocations[i].position);

				// SetParent keeps world position by default, so parenting the pot under each
				// seat's bet chip and reading localPosition converts the pot location into that
				// chip's local space; entry i of _potChipLocalPositions is pot location i.
				foreach (var info in _playerChips)
				{
					//각각의 플레이어별 pott의 부모를 칩으로 바꿈으로서 칩을 이동시킬 때 같이 이동하도록 세팅
					pot.transform.SetParent(info.chipCurBet.transform);
					info._potChipLocalPositions.Add(pot.transform.localPosition);
				}

				//칩 초기화가 끝났따면 원래 부모로 돌려놓는다.
				pot.transform.SetParent(potLocations[i]);
				pot.transform.localPosition = Vector3.zero;
				pot.SetActive(true);

				_potChipsList.Add(pot);
			}
		}

		/// <summary>
		/// Pots, seat chips and ani pots are destroyed here.
		/// </summary>
		public override void Clear()
		{
			foreach (var pot in _potChipsList)
			{
				// Unity's overloaded null check also skips objects that were already destroyed.
				if (pot != null)
					Destroy(pot.gameObject);
			}
			_potChipsList.Clear();
			foreach (var info in _playerChips)
			{
				if (info.chipCurBet != null)
					Destroy(info.chipCurBet.gameObject);

				info.DestroyAniPots();
				info.ClearDOTweenSequence();
			}
			_playerChips.Clear();
		}
		#endregion

		public override void ClearAllAni()
		{
			foreach (var playerChip in _playerChips)
			{
				playerChip.ClearDOTweenSequence();
				playerChip.KillAllAniPots();
				// Bet-chip moves from PlayToPotAnimation and PlayDeadBlindAnimation are not stored
				// in _doTweenSequence, so they are killed on the transform directly.
				playerChip.chipCurBet.transform.DOKill();
			}
		}

		public override void Refresh(bool forDisplay = false)
		{
			foreach (var playerChip in _playerChips)
			{
				playerChip.chipCurBet.Hide();
				playerChip.HideAniPots();

				// Empty seats (null info) keep their bet chip hidden.
				var seatInfo = _tableInfo.GetSeatInfoDisplaySeatIndex(playerChip.displaySeatIdx);
				if (seatInfo != null)
				{
					playerChip.chipCurBet.DispChips(seatInfo.GetCurBetChips(), _tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(), playerChip.tfCurBet);
				}
				playerChip.ClearDOTweenSequence();
			}

			DisplaySidePot();
		}

		/// <summary>
		/// StageEnd, GameEnd 에서칩등을 초기화해줌
		/// </summary>
		public override void ClearStageEnd()
		{
			_totalPot.Clear();

			foreach (var pot in _potChipsList)
			{
				// Pots are only hidden, so later display calls can reuse them without another
				// Initialize.
				pot.SetActive(false);
			}

			foreach (var playerChip in _playerChips)
			{
				playerChip.chipCurBet.Hide();
				playerChip.HideAniPots();
				playerChip.ClearDOTweenSequence();
			}

			for (int i = 0, n = _potChipsList.Count; i < n; ++i)
			{
				_potChipsList[i].Hide();
			}
		}

		public void ClearRoundEnd()
		{
			
		}

		public PlayerChip GetBettingChips(int displaySeatIndex)
		{
			// Returns null for an index outside the seat list.
			if (displaySeatIndex < 0 || displaySeatIndex >= _playerChips.Count)
			{
				return null;
			}

			return _playerChips[displaySeatIndex];
		}

		public void DisplaySidePot()
		{
			var potList = this._tableInfo.GetSidePotList();
			for (int i = 0, n = _potChipsList.Count; i < n; ++i)
			{
				var pot = _potChipsList[i];
				pot.SetActive(false);

				// Example: side pots [500, 0] with three pot objects show 500 on pot 0 and hide
				// pots 1 and 2: pot 1 because its amount is 0, pot 2 because the list has no entry
				// for it. Side pots beyond the pot count are not drawn.
				if (i < potList.Count && 0 < potList[i])
				{
					pot.SetActive(true);
					pot.DispChips(potList[i], true, _tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind());
				}
			}
		}

		private bool CheckSeat(int displaySeatIndex)
		{
			return (0 <= displaySeatIndex && displaySeatIndex < _playerChips.Count);
		}

		/// <summary>
		/// 딜드블 애니메이션
		/// </summary>
		/// <param name="sequence"></param>
		/// <param name="blind"></param>
		/// <returns></returns>
		public bool PlayDeadBlindAnimation(Sequence sequence, P_Blind_INFO blind)
		{
			// With no dead chip, nothing is added to the sequence and the caller is told to skip.
			if (blind.rBlind.deadChip == 0)
				return false;

			var dspSeatIndex = _tableInfo.ToDisplaySeatIndex(blind.seatIdx);
			var playerChip = _playerChips[dspSeatIndex];

			// The seat stack shows only the dead chip, without its text, and then slides over 0.3
			// s to pot location 0.
			playerChip.chipCurBet.DispChips(new List<long>() { blind.rBlind.deadChip }
				, _tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(), playerChip.tfCurBet, false);
			playerChip.chipCurBet.HideChipText();

			sequence
				.Append(playerChip.chipCurBet.transform.DOLocalMove(playerChip._potChipLocalPositions[0], 0.3f).SetEase(Ease.InOutQuad))
				.AppendCallback(() =>
				{
					// Example: side pots [1000] and a dead chip of 50 become [1050]; an empty list
					// becomes [50]. The pots are then redrawn.
					var sidePots = _tableInfo.GetSidePotList();
					if (sidePots.Count > 0)
					{
						sidePots[0] = sidePots[0] + blind.rBlind.deadChip;
					}
					else
					{
						sidePots.Add(blind.rBlind.deadChip);
					}
					DisplaySidePot();
				});
			return true;
		}


        /// <summary>
        /// Ante 베팅 애니메이션.
        /// </summary>
        /// <param name="sequence_"></param>
        /// <param name="pk"></param>
        public bool PlayAnteAnimation(Sequence sequence_, PlayerSeatController playerSeatController, P_Ante_INFO pk)
		{
			// Only positive antes count; if they sum to 0, nothing is appended and false is
			// returned.
			var totalAnteChip = 0L;
			foreach (var rAnte in pk.seatDataList)
			{
				if (0 < rAnte.postedAnteChip) 
					totalAnteChip += rAnte.postedAnteChip;
			}

			if (0L == totalAnteChip)
				return false;

			// The redraw is deferred into a callback, so it happens when the sequence reaches this
			// point and not when the animation is built.
			sequence_.AppendCallback(() =>
			{
				foreach (var rAnte in pk.seatDataList)
				{
					if (0L < rAnte.postedAnteChip)
					{
						var dspSeatIndex = _tableInfo.ToDisplaySeatIndex(rAnte.seatIdx);
						var playerChip = _playerChips[dspSeatIndex];
						var playerSeat = playerSeatController.GetPlayerSeat(playerChip.displaySeatIdx);
						if (playerSeat.IsAssigned())
						{
							var seatInfo = playerSeat.GetSeatInfo();
							if (seatInfo != null)
							{
								playerChip.chipCurBet.DispChips(seatInfo.GetCurBetChips(), _tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(), playerChip.tfCurBet);
							}
							playerSeat.DisplayChips();
						}
					}
				}
				//플레이어 시트 칩과 상관없이 항상 팟을 갱신해야한다.
				DisplayMainPot();
			}).AppendInterval(0.4f);

			return true;
		}

		/// <summary>
		/// Any sequence still pending for this seat is killed first. The new one is stored on the
		/// seat so that Refresh, ClearStageEnd or a later call can kill it. It is then nested in
		/// the caller's sequence, so OnStart fires when playback reaches it.
		/// </summary>
		public bool PlayBettingChipAnimation(Sequence sequence_, int displaySeatIndex_, long chip_, long curTotalPot, float delay_ = 0f)
		{
			if (CheckSeat(displaySeatIndex_) == false)
				return false;

			var playerChip = _playerChips[displaySeatIndex_];
			playerChip.ClearDOTweenSequence();

			playerChip._doTweenSequence = DOTween.Sequence()
				.OnStart(() =>
				{
					var seatInfo = _tableInfo.GetSeatInfoDisplaySeatIndex(playerChip.displaySeatIdx);
					if (seatInfo != null)
					{
						playerChip.chipCurBet.DispChips(seatInfo.GetCurBetChips(),
							_tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(),playerChip.tfCurBet,true);
					}
					//플레이어 시트 칩과 상관없이 항상 팟을 갱신해야한다.
					DisplayMainPot();
				})
				.AppendInterval(0.4f);
			sequence_.Append(playerChip._doTweenSequence);
			return true;
		}

		public bool PlayBlindBettingChipAnimation(int displaySeatIndex_)
		{
			if (CheckSeat(displaySeatIndex_) == false)
				return false;

			var playerChip = _playerChips[displaySeatIndex_];
			playerChip.ClearDOTweenSequence();

			playerChip._doTweenSequence = DOTween.Sequence()
				.OnStart(() =>
				{
					var seatInfo = _tableInfo.GetSeatInfoDisplaySeatIndex(playerChip.displaySeatIdx);
					if (seatInfo != null)
					{
						playerChip.chipCurBet.DispChips(seatInfo.GetCurBetChips(), _tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(), playerChip.tfCurBet);
					}
					//플레이어 시트 칩과 상관없이 항상 팟을 갱신해야한다.
					DisplayMainPot();
				})
				.AppendInterval(0.4f);

			return true;
		}

		public bool PlayReturnChipAnimation(int displaySeatIdx, long chip_, List<long> curChip)
		{
			if (CheckSeat(displaySeatIdx) == false)
				return false;

			var clubNo = this._tableInfo.GetClubNo();

			var playerChip = _playerChips[displaySeatIdx];
			// The seat stack is set to the remaining chips, while a spawned ani pot shows chip_
			// and tweens to local zero over 0.2 s.
			playerChip.chipCurBet.DispChips(curChip, _tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(),playerChip.tfCurBet);


			var pot = playerChip.SpawnAniPot();
			pot.DispChips(chip_, true, _tableInfo.IsTour(), clubNo, _tableInfo.GetBigBlind(), playerChip.tfCurBet);

			pot.transform.DOLocalMove(Vector3.zero, 0.2f).SetEase(Ease.InOutQuad);
			return true;
		}

		/// <summary>
		/// 베팅 칩이 팟으로 이동하는 애니메이션.
		/// </summary>
		/// <param name="sequence_"></param>
		public bool PlayToPotAnimation(Sequence sequence_)
		{
			// The 0.1 s lead-in is appended even when no chip moves and false is returned.
			sequence_.AppendInterval(0.1f);

			int count = 0;
			foreach (var playerChip in _playerChips)
			{
				// Only chips that are both active and shown are moved; count records whether any
				// were.
				if (playerChip.chipCurBet.gameObject.activeSelf && playerChip.chipCurBet.IsShow())
				{
					// The foreach variable is new on each iteration, so each callback moves its
					// own seat's chip.
					sequence_.AppendCallback(() =>
					{
						playerChip.chipCurBet.HideChipText();
						// These tweens are started inside callbacks and not appended, so all chips
						// move together. The 0.4 s interval after them outlasts the 0.3 s move
						// before CallbackToPot hides the chips.
						playerChip.chipCurBet.transform.DOLocalMove(playerChip._potChipLocalPositions[0], 0.3f)
							.SetEase(Ease.InOutQuad);
					});
					++count;
				}
			}

			if (count == 0)
				return false;

			sequence_.AppendInterval(0.4f);
			sequence_.AppendCallback(CallbackToPot);
			return true;
		}


		private void CallbackToPot()
		{
			foreach (var playerChip in _playerChips)
			{
				if (playerChip.chipCurBet.gameObject.activeSelf)
				{
					playerChip.chipCurBet.Hide();
				}
			}
		}

		public void HideAniChip(int displaySeatIdx)
		{
			if (CheckSeat(displaySeatIdx))
			{

				_playerChips[displaySeatIdx].HideAniPots();
			}
		}

		public void ShowPot(int idx, long money, TableInfo tableInfo)
		{
			if (null == _potChipsList || idx >= _potChipsList.Count)
				return;

			_potChipsList[idx].SetActive(true);
			_potChipsList[idx].DispChips(money, true, tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind());
		}

		public void UpdatePot(int idx, long money)
		{
			// Only pots that are already active are updated; a hidden pot stays hidden.
			if (null == _potChipsList || idx >= _potChipsList.Count || !_potChipsList[idx].activeSelf)
				return;

			_potChipsList[idx].SetActive(true);
			_potChipsList[idx].UpdateChips(money);
		}
		public void HidePot(int idx)
		{
			if (null == _potChipsList || idx >= _potChipsList.Count)
				return;

			_potChipsList[idx].SetActive(false);
		}

		/// <summary>
		/// Returns the tween so the caller can place it, or null for an invalid seat. The ani pot
		/// shows chips_ at pot pot_idx_ and moves to local zero over 0.3 s.
		/// </summary>
		public Tweener PlayResultAnimation(int pot_idx_, int displaySeatIdx, long chips_, DataManager.MoneyType moneyType_)
		{
			if (CheckSeat(displaySeatIdx) == false)
				return null;

			var clubNo = this._tableInfo.GetClubNo();

			var playerChip = _playerChips[displaySeatIdx];
			var pot = playerChip.SpawnAniPot();
			pot.DispChips(chips_, true, _tableInfo.IsTour(), clubNo, _tableInfo.GetBigBlind(), _potChipsList[pot_idx_].transform);

			return pot.transform.DOLocalMove(Vector3.zero, 0.3f).SetEase(Ease.InOutQuad);
		}

		public void UpdatePosMainPot(bool isDoubleBoard)
		{
			_totalPot.UpdatePosition(isDoubleBoard);
		}

		public void ShowMainPot()
		{
			_totalPot.Show();
		}

		public void HideMainPot()
		{
			_totalPot.Hide();
		}

		public void DisplayMainPot()
		{
			// Example: total pot 1000, current betting 200 and dead chips 50 show 1250. A negative
			// sum clears the label instead.
			long totalPot = _tableInfo.GetTotalPot() + _tableInfo.get_cur_betting() + _tableInfo.get_total_dead_chip();
			if (0 > totalPot)
			{
				_totalPot.Clear();
				return;
			}


            var chipData = new InGameChipBBDispData(_tableInfo.IsTour(), _tableInfo.GetClubNo(), _tableInfo.GetBigBlind(),
                totalPot);
			_totalPot.SetText(chipData);
		}
	}
}
