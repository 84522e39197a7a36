/*
 * Animates and shows the community cards on one or more boards, where board i shows community
 * group i of the table. Refresh shows as many boards as the table has groups and hides the rest.
 * The flop, turn and river dealing methods and the rabbit-hunt Play methods add per-board
 * callbacks to a caller's DOTween Sequence and return false if no board has enough cards. Most of
 * them end with a callback that shows each seat's win probability. Squeeze calls go only to board
 * 0. Each rabbit-hunt Set method prepares cards and attaches a completion callback that starts
 * gameTable.Show_Rabbit_Card_Play and then removes the rabbit-hunt listeners from every board.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using static RALVEREL.gcs_co;

namespace RALVEREL
{
	public class CommunityCardController : GameControllerBase
	{
		[SerializeField] private Boards _boards;


		#region INITIALIZE GAME CONTROLLERS
		public override void Initialize(GameTable gameTable)
		{
			base.Initialize(gameTable);

			foreach (var board in _boards.All)
			{
				board.Initialize(gameTable);
			}
		}
		#endregion

		public bool IsOpenSqueezePopup()
		{
			return _boards[0].IsOpenSqueezePopup();
		}

		/// <summary>
		/// Only active boards are touched: the target board highlights the given card positions,
		/// and every other active board deselects, so only one board is highlighted. Inactive
		/// boards are left as they are.
		/// </summary>
		public void DoHighlight(int boardIndex, int holdCardCount, List<byte> cardPoses)
		{
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				if (_boards[i].activeSelf)
				{
					if (i == boardIndex)
					{
						_boards[i].DoHighlight(holdCardCount, cardPoses);
					}
					else
					{
						_boards[i].DeselectAll();
					}
				}
			}
		}

		public override void ClearStageEnd()
		{
			foreach (var board in _boards.All)
			{
				board.ClearStageEnd();
			}
		}

		public override void Clear()
		{

		}

		public override void Refresh(bool forDisplay = false)
		{
			var boardCount = _tableInfo.GetCommunityGroupCount();
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				// Example: with two boards and a group count of 1, board 0 shows group 0 and board
				// 1 is hidden. Positions are updated only after visibility is set, the same order
				// the dealing methods use.
				_boards[i].Refresh();

				if (i < boardCount)
				{
					_boards[i].Show(_tableInfo.GetCommunityCards(i));
				}
				else
				{
					_boards[i].Hide();
				}
			}
			_boards.UpdateBoardPosition();
		}

		public void RefreshByTabChange(bool next_yn_)
		{
			_boards[0].RefreshByTabChange(next_yn_);
		}

		public override void ClearAllAni()
		{
			foreach (var board in _boards.All)
			{
				board.ClearAllAni();
			}
		}

		public void ReplaceSqueezeToRiverCard()
		{
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				var Cards = _tableInfo.GetCommunityCards(i);
				// Boards holding fewer than five cards have no river to replace and are skipped.
				if (null != Cards && 5 <= Cards.Count)
					_boards[i].ReplaceSqueezeToRiverCard(Cards);
			}
		}

		public bool FlopCardDealing(Sequence sequence)
		{
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				// Boards without a flop (fewer than three cards) are hidden and add no steps.
				if (null == Cards || 3 > Cards.Count)
				{
					_boards[i].Hide();
					continue;
				}

				_boards[i].SetActive(true);
				Showed = true;

				// 곧 Flop 칩 베팅이 시작되며, 목록이 갱신되서 사용되지 않을 수 있지만 일단 넣어둔다.
				_boards[i].SetCard(0, 0, Cards);

				// The index is copied because every lambda would otherwise share the one loop
				// variable i and read its final value n, which is out of range, when the sequence
				// runs.
				var boardIdx = i;
				sequence.AppendCallback(() =>
				{
					// Card 0 is set immediately, and cards 1 and 2 animate when playback reaches
					// this callback.
					_boards[boardIdx].DoCard(1, 0, Cards);
					_boards[boardIdx].DoCard(2, 0, Cards);
				});
			}

			// If no board had a flop, no sound plays and nothing more is appended.
			if (!Showed)
				return false;

			_boards.UpdateBoardPosition();
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Flop, this._tableInfo.GetGCIndex());

			sequence
				.AppendInterval(0.6f)
				.AppendCallback(() =>
				{
					//다음에 수신받아야할 내용은 플랍이므로 미리 포인터를 이동시켜줍니다.
					//(애니메이션시스템에서 이전 지급카드의 플랍이 먼저 들어와도 적절하게 뽑아줄 수 있습니다.)
					LazySingleton<SocketManager>.Instance.Command.ProcessAsyncNextForce(_tableInfo.GetGCKey(),
						command => command.GetType() == typeof(Cmd_gcs_co.CardHand_INFO));

					//플랍 지급중에 패를 까질 수 있으므로 충분한 딜레이이후에 까진 패들을 보여줍니다.
					foreach (var seat in _tableInfo.GetGameTable()?.GetPlayerSeatController()?.GetPlayerSeatList())
					{
						if (seat.IsAssigned())
							seat.DisplayWinProbAll(true);
					}
				})
				.AppendInterval(_tableInfo.all_allin?1.6f:0.70000005f);
			return true;
		}

		public bool TurnCardDealing(Sequence sequence)
		{
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 4 > Cards.Count)
				{
					_boards[i].Hide();
					continue;
				}

				_boards[i].SetActive(true);
				Showed = true;

				// Copied per iteration for the same closure reason as in FlopCardDealing.
				var boardIdx = i;
				sequence.AppendCallback(() =>
				{
					_boards[boardIdx].FlipCard_Step1(3, 3, Cards);
				});
			}

			if (!Showed)
				return false;

			_boards.UpdateBoardPosition();
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Turn_River, this._tableInfo.GetGCIndex());

			// Step 1 runs on every eligible board in one pass and step 2 in a second pass, so all
			// boards flip card 3 in step.
			sequence.AppendInterval(0.25f);

			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 4 > Cards.Count)
					continue;

				var boardIdx = i;
				sequence.AppendCallback(() =>
				{
					_boards[boardIdx].FlipCard_Step2(3);
				});
			}

			sequence.AppendInterval(0.25f);
			sequence.AppendCallback(() =>
					{
						//다음에 수신받아야할 내용은 리버이므로 미리 포인터를 이동시켜줍니다.
						//(애니메이션시스템에서 이전 지급카드의 플랍이 먼저 들어와도 적절하게 뽑아줄 수 있습니다.)
						LazySingleton<SocketManager>.Instance.Command.ProcessAsyncNextForce(_tableInfo.GetGCKey(),
							command => command.GetType() == typeof(Cmd_gcs_co.CardHand_INFO));

						//턴 지급중에 패를 까질 수 있으므로 충분한 딜레이이후에 까진 패들을 보여줍니다.
						foreach (var seat in _tableInfo.GetGameTable()?.GetPlayerSeatController()?.GetPlayerSeatList())
						{
							if (null != seat) seat.DisplayWinProbAll(true);
						}
					});

			// The extra pause is added only when every player is all in.
			if (_tableInfo.all_allin)
				sequence.AppendInterval(1.5f);

			return true;
		}

		public bool RiverCardDealing(Sequence sequence)
		{
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 5 > Cards.Count)
				{
					_boards[i].Hide();
					continue;
				}

				_boards[i].SetActive(true);
				Showed = true;

				var boardIdx = i;
				sequence.AppendCallback(() =>
				{
					// Same two-pass flip as the turn, on card 4 with 0.4 s gaps.
					_boards[boardIdx].FlipCard_Step1(4, 4, Cards);
				});
			}

			if (!Showed)
				return false;

			_boards.UpdateBoardPosition();
			LazySingleton<SystemManager>.Instance.Sound.PlayOneShot(SoundService._e_effect.Card_Turn_River, this._tableInfo.GetGCIndex());

			sequence.AppendInterval(0.4f);

			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 4 > Cards.Count)
					continue;

				var boardIdx = i;
				sequence.AppendCallback(() =>
				{
					_boards[boardIdx].FlipCard_Step2(4);
				});
			}

			sequence.AppendInterval(0.4f);
			sequence.AppendCallback(() =>
					{
						//다른 액션을 받아와도 대처하도록 다음 수신 포인터를 이동합니다. (원활한 액션을 위해 필요)
						LazySingleton<SocketManager>.Instance.Command.ProcessAsyncNextForce(_tableInfo.GetGCKey(),
							command => command.GetType() == typeof(Cmd_gcs_co.CardHand_INFO));

						//리버 지급중에 패를 까질 수 있으므로 충분한 딜레이이후에 까진 패들을 보여줍니다.
						foreach (var seat in _tableInfo.GetGameTable()?.GetPlayerSeatController()?.GetPlayerSeatList())
						{
							if (null != seat) seat.DisplayWinProbAll(true);
						}
					});

			if (_tableInfo.all_allin)
				sequence.AppendInterval(1.0f);

			return true;
		}

		/// <summary>
		/// Card Squeeze
		/// </summary>
		/// <returns></returns>
		public bool ExistSqueezeCmd()
		{
			return _boards[0].ExistSqueezeCmd();
		}
		public void StartSqueeze(P_Card_Squeeze_Start_CMD pk_)
		{
			// Squeeze start and end go only to board 0.
			_boards[0].StartSqueeze(pk_);
		}
		public void EndSqueeze()
		{
			_boards[0].EndSqueeze();
		}
		public bool isSqueezeOn { get { return _boards[0].isSqueezeOn; } }

       
		/// <summary>
		/// 보드의 Hole Card 뒤집기: Flop
		/// </summary>
		public bool FlopCardRabbitHunt_Set(NHPLOGameTable gameTable, int cardCount)
        {
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 3 > Cards.Count)
				{
					_boards[i].Hide();
					continue;
				}

				_boards[i].SetActive(true);
				Showed = true;

				// Only the third card gets the completion callback, so the play step on each board
				// follows its last flop card.
				_boards[i].RabbitHuntSet(0, 0, Cards);
				_boards[i].RabbitHuntSet(1, 0, Cards);
				_boards[i].RabbitHuntSet(2, 0, Cards, delegate
				{
					gameTable.Show_Rabbit_Card_Play(cardCount);
					RemoveListeners_RabbitHunt();
				});
			}

			// Unlike the dealing methods, positions are updated even when no board is shown.
			_boards.UpdateBoardPosition();

			return Showed;
		}

		/// <summary>
		/// 보드의 Hole Card 뒤집기: Flop
		/// </summary>
		public bool FlopCardRabbitHunt_Play(Sequence sequence)
		{
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 3 > Cards.Count)
					continue;

				Showed = true;

				var boardIndex = i;
				sequence.AppendCallback(() =>
				{
					_boards[boardIndex].DoMove_RabbitHunt(1);
					_boards[boardIndex].DoMove_RabbitHunt(2);
				});
			}

			if (!Showed)
				return false;

			// Cards 1 and 2 move first, and the 0.62 s pause lets them settle before every
			// eligible board opens.
			sequence.AppendInterval(0.62f);

			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 3 > Cards.Count)
					continue;

				// The method group binds the board chosen at this iteration, so no index copy is
				// needed here.
				sequence.AppendCallback(_boards[i].DoOpenAll_RabbitHunt);
			}

			sequence.AppendInterval(0.08f)
				.AppendCallback(() =>
				{
					foreach (var seat in _tableInfo.GetGameTable()?.GetPlayerSeatController()?.GetPlayerSeatList())
					{
						if (null != seat) seat.DisplayWinProbAll(true);
					}
				});

			sequence.AppendInterval(0.70000005f);

			return true;
		}

		/// <summary>
		/// 보드의 Hole Card 뒤집기: Turn
		/// </summary>
		public bool TurnCardRabbitHunt_Set(NHPLOGameTable gameTable, int cardCount)
        {
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				// Five cards are required; boards without them are skipped but, unlike the flop
				// version, not hidden.
				if (null == Cards || 5 > Cards.Count)
					continue;

				Showed = true;

				_boards[i].RabbitHuntSet(3, 3, Cards);
				// Cards 3 and 4 are both set with 3 as the second argument, and the callback goes
				// on card 4.
				_boards[i].RabbitHuntSet(4, 3, Cards, delegate
				{
					gameTable.Show_Rabbit_Card_Play(cardCount);
					RemoveListeners_RabbitHunt();
				});
			}

			return Showed;
		}

		/// <summary>
		/// 보드의 Hole Card 뒤집기: Turn
		/// </summary>
		public bool TurnCardRabbitHunt_Play(Sequence sequence)
		{
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 5 > Cards.Count)
					continue;

				Showed = true;

				var boardIndex = i;
				sequence.AppendCallback(() =>
				{
					// Only card 4 moves here before the open.
					_boards[boardIndex].DoMove_RabbitHunt(4);
				});
			}

			if (!Showed)
				return false;

			sequence.AppendInterval(0.62f);

			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 5 > Cards.Count)
					continue;

				sequence.AppendCallback(_boards[i].DoOpenAll_RabbitHunt);
			}

			sequence.AppendInterval(0.08f)
				.AppendCallback(() =>
				{
					foreach (var seat in _tableInfo.GetGameTable()?.GetPlayerSeatController()?.GetPlayerSeatList())
					{
						if (null != seat) seat.DisplayWinProbAll(true);
					}
				});

			// An extra 2 s pause is added only when every player is all in.
			if (_tableInfo.all_allin)
				sequence.AppendInterval(2.0f);

			return true;
		}

		/// <summary>
		/// 보드의 Hole Card 뒤집기: River
		/// </summary>
		public bool RiverCardRabbitHunt_Set(NHPLOGameTable gameTable, int cardCount)
        {
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 5 > Cards.Count)
					continue;

				Showed = true;

				// Only card 4 is prepared, carrying the completion callback.
				_boards[i].RabbitHuntSet(4, 4, Cards, delegate
				{
					gameTable.Show_Rabbit_Card_Play(cardCount);
					RemoveListeners_RabbitHunt();
				});
			}

			return Showed;
		}

		/// <summary>
		/// 보드의 Hole Card 뒤집기: River
		/// </summary>
		public bool RiverCardRabbitHunt_Play(Sequence sequence)
		{
			bool Showed = false;
			for (int i = 0, n = _boards.Length; i < n; ++i)
			{
				List<Card> Cards = _tableInfo.GetCommunityCards(i);
				if (null == Cards || 5 > Cards.Count)
					continue;

				Showed = true;

				// Unlike the flop and turn versions, there is no move step; the boards open
				// directly.
				sequence.AppendCallback(_boards[i].DoOpenAll_RabbitHunt);
			}

			if (!Showed)
				return false;

			sequence.AppendInterval(0.08f)
				.AppendCallback(() =>
				{
					foreach (var seat in _tableInfo.GetGameTable()?.GetPlayerSeatController()?.GetPlayerSeatList())
					{
						if (null != seat) seat.DisplayWinProbAll(true);
					}
				});

			return true;
		}

		private void RemoveListeners_RabbitHunt()
        {
			// Called from every rabbit-hunt completion callback, so it affects all boards and not
			// just the one that finished.
			foreach (var board in _boards.All)
				board.RemoveListeners_RabbitHunt();
		}
	}
}
