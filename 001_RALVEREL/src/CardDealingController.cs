/*
 * Schedules hole card deal animations on a DOTween sequence for every seat holding cards, walking
 * the seats from the one after the dealer around to the dealer. Holdem and SixPlusHo games deal
 * one card per round with staggered delays, and other games place all cards at once. Both paths
 * then wait, refresh the multi-table button when the player is at the table, and turn up the local
 * player's cards. Initialize must run first to set the seat count and the player seat controller,
 * and OnEndDealing repeats the same seat walk to skip the deals.
 */
using Cysharp.Threading.Tasks;
using DG.Tweening;
using UnityEngine;

namespace RALVEREL
{
	public class CardDealingController : GameControllerBase
	{
		[SerializeField]
		private Transform _transformCardDealingOrigin = null;

		private PlayerSeatController _playerSeatController;
		private int _cardCount;
		private int _seatCount;

		public Transform GetCardMoveOriginTf()
		{
			return _transformCardDealingOrigin;
		}

		public override void Initialize(GameTable gameTable)
		{
			base.Initialize(gameTable);

			_playerSeatController = gameTable.GetPlayerSeatController();

			// 몇개의 카드를 주는가
			_seatCount = _tableInfo.GetSeatCount();
			// Hole card count for the table's game is stored here, while callers pass their own
			// cardCount to the dealing methods.
			_cardCount = CardDefine.GetHoleCardCount(_tableInfo.GetGame());
		}

		public override void Clear()
		{
		}

		public override void Refresh(bool forDisplay = false)
		{

		}

		public override void ClearAllAni()
		{
		}

		public override void ClearStageEnd()
		{
		}

		public void Refresh()
		{
		}

		/// <summary>
		/// Holdem, Six Plus Holdem 같이 카드를 한장씩 나눠주는 방식 (each card deal one by in turn)
		/// </summary>
		bool PlayHoleCardDealing_Singly(int cardCount, TableInfo tableInfo, Sequence sequence, ref float delay)
		{
			// True when the local player holds cards, which gates turning each of their cards up
			// as it lands.
			bool bMySeatPlaying = false;

			SeatInfo seat_info = tableInfo.GetMySeatInfo();
			if (null != seat_info && 0 < seat_info.GetHoleCardCount())
			{
				bMySeatPlaying = true;
			}

				// a1, b1, a2, b2. ... 같이 나눠지는 방식 (each card deal one by in turn)
				for (int i = 0; i < cardCount; ++i)
				{
					int seat_idx = tableInfo.GetDealerSeat();
				int plyaing_seat_count = 0;
				// 딜러시트에서 한바퀴 돌아오기
				for (int k = 0; k < _seatCount; ++k)
					{
						// Steps one seat ahead, wrapped by _seatCount, so the inner loop visits
						// every seat index once, starting after the dealer and ending on the
						// dealer.
						seat_idx = MathExtensions.SafeModular(seat_idx + 1, _seatCount);
						SeatInfo seat = tableInfo.GetSeatInfoByRealSeatIndex(seat_idx);
					if (null == seat || 0 == seat.GetHoleCardCount())
					{
						continue;
					}
					PlayerSeat ps = _playerSeatController.GetPlayerSeat(seat.GetDisplaySeatIndex());
					if (false == (null == ps))
					{
						// Round i starts 0.3 s after the previous round and each seat already
						// dealt adds 0.1 s. For example, round 1 for the third seat dealt gives
						// 0.3 + 0.2 = 0.5, and the local card opens at 1.0.
						delay = 0.3f * i + 0.1f * plyaing_seat_count;
						plyaing_seat_count++;
						PlayerHoleCards hole = ps.GetHoleCards();
						if (false == (hole == null))
						{
							hole.PlayDeal(tableInfo.GetGCIndex(), sequence, i, delay);
							if (bMySeatPlaying && seat.IsMySeat())
							{
							hole.PlayOpen(i, delay + 0.5f);
							}
						}
					}
				}
			}

			// delay still holds the last card's start time, and 0.8 s more is added before the
			// closing interval and callback.
			delay += 0.8f;

            sequence.AppendInterval(delay + 0.1f);
            sequence.AppendCallback(() =>
            {
                if (tableInfo.IsMyPlayerInTable())
                {
                    FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().UpdateDisp(tableInfo.GetGCIndex());
                }
            });

            return true;
		}

		// 플롭이나 OMAHA 는 모두가 홀카드를 한번에 다 놓는 방식
		bool PlayHoleCardDealing_Whole(int cardCount, TableInfo tableInfo, Sequence sequence, ref float delay)
		{
			// 0.8f 기다림
			int seat_idx = tableInfo.GetDealerSeat();
			for (int i = 0; i < _seatCount; ++i)
			{
				seat_idx = MathExtensions.SafeModular(seat_idx + 1, _seatCount);
				SeatInfo seatInfo = tableInfo.GetSeatInfoByRealSeatIndex(seat_idx);
				if (null == seatInfo || 0 == seatInfo.GetHoleCardCount())
				{
					continue;
				}
				PlayerSeat ps = _playerSeatController.GetPlayerSeat(seatInfo.GetDisplaySeatIndex());
				if (false == (null == ps))
				{
					PlayerHoleCards hole = ps.GetHoleCards();
					if (false == (hole == null))
					{
						for (int j = 0; j < cardCount; j++)
						{
							// All of a seat's cards start with zero delay, so every seat's cards
							// go out together.
							hole.PlayDeal(tableInfo.GetGCIndex(), sequence, j, 0.0f);
						}
					}
				}
			}
			// Overwrites whatever delay the caller passed with a fixed 0.8 s wait.
			delay = 0.8f;
            sequence.AppendInterval(delay + 0.1f);
            sequence.AppendCallback(() =>
            {
                if (tableInfo.IsMyPlayerInTable())
                {
                    FSMonoSingleton<GameUIManager>.Instance.GetMultiTableBtn().UpdateDisp(tableInfo.GetGCIndex());
                }
            });

            SeatInfo seat_info = tableInfo.GetMySeatInfo();
			// When the local player has no hole cards, nothing is opened.
			if (null == seat_info || 0 >= seat_info.GetHoleCardCount())
			{
				return true;
			}

			PlayerSeat myps = _playerSeatController.GetMyPlayerSeat();

			if (null != myps)
			{
				myps.GetHoleCards().PlayOpenAll(false, sequence);
			}

			return true;
		}

		public void OnEndDealing(int cardCount, TableInfo tableInfo)
		{
			int seat_idx = tableInfo.GetDealerSeat();
			for (int i = 0; i < _seatCount; ++i)
			{
				seat_idx = MathExtensions.SafeModular(seat_idx + 1, _seatCount);
				SeatInfo seat = tableInfo.GetSeatInfoByRealSeatIndex(seat_idx);
				if (null == seat || 0 == seat.GetHoleCardCount())
				{
					continue;
				}
				PlayerSeat ps = _playerSeatController.GetPlayerSeat(seat.GetDisplaySeatIndex());
				if (!(null == ps))
				{
					PlayerHoleCards hole = ps.GetHoleCards();
					if (false == (hole == null))
					{
						for (int j = 0; j < cardCount; ++j)
						{
							hole.SkipDeal();
						}
					}
				}
			}
		}
		
		// seat 에게 cardCount 만큼의 카드를 나눠준다.
		public bool PlayHoleCardDealing(int cardCount, TableInfo tableInfo, Sequence sequence, ref float delay)
		{
			if (tableInfo == null)
			{
				return false;
			}

			// 하나씩 나눠줄 것인가/통째를 줄 것인가?
			_e_game game = tableInfo.GetGame();
			// Only these two games deal singly. Both paths return true, so false means the table
			// was null.
			if (_e_game.Holdem == game || _e_game.SixPlusHo == game)
			{
				return PlayHoleCardDealing_Singly(cardCount, tableInfo, sequence, ref delay);
			}
			return PlayHoleCardDealing_Whole(cardCount, tableInfo, sequence, ref delay);
		}
	}

} // namespace RALVEREL
