/*
 * Creates one PlayerSeat per seat on initialization, scaling each seat anchor by the display table
 * scale exactly as the other seat controllers do. List index equals display index, and every
 * lookup and fan-out relies on that. UpdateSeatInfoAll pushes the table's seat info into each
 * display slot. Clear, Refresh, ClearAllAni and ClearStageEnd forward to every seat.
 */
namespace RALVEREL
{
	using System.Collections.Generic;
	using UnityEngine;
	using Util;


	public class PlayerSeatController : GameControllerBase
	{
		private List<PlayerSeat> _playerSeats = new List<PlayerSeat>();

		public List<PlayerSeat> GetPlayerSeatList()
		{
			return _playerSeats;
		}

		public override void Initialize(GameTable gameTable)
		{
			base.Initialize(gameTable);

			for (int i = 0; i < SeatCount; i++)
			{
				SeatLocation seatLocation = _locationContainer.GetSeatLocation(i);

				DataManager.DisplayInfo data = DataManager.Instance.GetTable("DisplayInfo") as DataManager.DisplayInfo;
				if (data != null)
				{
					float fScale = data.GetTableScale(App.IsHorizontal());
					seatLocation.PlayerSeat.localPosition = new Vector3(seatLocation.PlayerSeat.localPosition.x * fScale, seatLocation.PlayerSeat.localPosition.y * fScale, 0.0f);
				}

				PlayerSeat playerSeat = Instantiate<PlayerSeat>(_gamePrefab.PlayerSeat, seatLocation.PlayerSeat, seatLocation.PlayerSeat.position);
				// The loop index i is given to the seat as its index, tying each seat to its
				// display slot.
				playerSeat.Initialize(_tableInfo.GetClubNo(), gameTable, _tableInfo.GetSeatRingType(), _tableInfo.GetGCKey(), i, _tableInfo.GetSINo(), true);
				playerSeat.SetPosition_Straddle(seatLocation);
				_playerSeats.Add(playerSeat);
			}
		}

		public void UpdateSeatInfoAll()
		{
			for (int i = 0; i < SeatCount; i++)
			{
				// The table maps display index i to its SeatInfo. Initialize must have filled the
				// list first, because the list is indexed directly.
				SetSeatInfo(i, _tableInfo.GetSeatInfoDisplaySeatIndex(i));
			}
		}

		public void SetSeatInfo(int displayIdx, SeatInfo seatInfo)
		{
			// An out-of-range display index throws from the list indexer.
			_playerSeats[displayIdx].SetSeatInfo(seatInfo);
		}

		// PlayerSeat Clear.
		public override void Clear()
		{
			foreach (var item in _playerSeats)
			{
				Destroy(item.gameObject);
			}
			_playerSeats.Clear();
		}

		// PlayerSeat Refresh.
		public override void Refresh(bool forDisplay = false)
		{
			foreach (var item in _playerSeats)
			{
				item.Refresh(forDisplay);
			}
		}


		public override void ClearAllAni()
		{
			foreach (PlayerSeat seat in _playerSeats)
			{
				seat.ClearAllAni();
			}
		}

		public override void ClearStageEnd()
		{
			foreach (PlayerSeat seat in _playerSeats)
			{
				seat.ClearStageEnd();
			}
		}

		public PlayerSeat GetPlayerSeat(int displayIndex)
		{
			return _playerSeats[displayIndex];
		}

		/// <summary>
		/// get MyPlayerSeat.
		/// </summary>
		public PlayerSeat GetMyPlayerSeat()
		{
			// Returns the first assigned seat whose info reports it as the local player's, or null
			// if there is none.
			for (int i = 0; i < _playerSeats.Count; i++)
			{
				PlayerSeat playerSeat = _playerSeats[i];
				if (playerSeat.IsAssigned() && playerSeat.GetSeatInfo() != null && playerSeat.GetSeatInfo().IsMySeat())
					return playerSeat;
			}
			return null;
		}


		/// <summary>
		/// GetPlayerSeatByUserNo
		/// </summary>
		public PlayerSeat GetPlayerSeatByUserNo(long user_no_)
		{
			for (int i = 0; i < _playerSeats.Count; i++)
			{
				PlayerSeat playerSeat = _playerSeats[i];
				// Returns the first seat with a matching user number, or null if there is none.
				if (playerSeat.GetUserNo() == user_no_)
				{
					return playerSeat;
				}
			}

			return null;
		}


		/// <summary>
		/// Determine whether the seat is empty.
		/// </summary>
		public bool IsEmptySeat(int displaySeatIndex_)
		{
			// A too-high index, a null entry, an unassigned seat, and null or empty seat info all
			// count as empty. A negative index still throws from the list indexer.
			if (displaySeatIndex_ >= _playerSeats.Count ||
				_playerSeats[displaySeatIndex_] == null ||
				_playerSeats[displaySeatIndex_].IsAssigned() == false)
			{
				return true;
			}

			SeatInfo seatInfo = _playerSeats[displaySeatIndex_].GetSeatInfo();
			if (seatInfo == null || seatInfo.IsEmpty())
			{
				return true;
			}

			return false;
		}
	}
}
