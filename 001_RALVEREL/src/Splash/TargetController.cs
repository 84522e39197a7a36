/*
 * Supplies splash code with seat data from PlayerSeatController: the local seat id, the seat
 * count, and per-seat targets built by SplashTarget.Factory.
 */
using UnityEngine;
using RALVEREL.Splash.Internal;

namespace RALVEREL.Splash
{
	public class TargetController : ITargetController
	{
		private PlayerSeatController _playerSeatController;
		private ISplashTargetFactory _targetFactory;

		public sbyte? MySeatId
		{
			get
			{
				// Any missing link (no own seat, no seat info, or a real index of -1) yields null.
				PlayerSeat myPlayerSeat = _playerSeatController.GetMyPlayerSeat();
				if (myPlayerSeat == null)
				{
					return null;
				}

				SeatInfo seatInfo = myPlayerSeat.GetSeatInfo();
				if (seatInfo == null)
				{
					return null;
				}

				// The real index is narrowed to sbyte before the -1 check, so values outside
				// -128..127 wrap around.
				sbyte realSeatIndex = (sbyte)seatInfo.GetRealSeatIndex();
				if (realSeatIndex == -1)
				{
					return null;
				}

				return realSeatIndex;
			}
		}

		public TargetController(TableInfo tableInfo, PlayerSeatController playerSeatController)
		{
			this._playerSeatController = playerSeatController;
			this._targetFactory = new SplashTarget.Factory(tableInfo, playerSeatController);
		}

		public ISplashTarget CreateTarget(sbyte seatId)
		{
			return _targetFactory.Create(seatId);
		}

		public int SeatCount => _playerSeatController.SeatCount;
	}
}
