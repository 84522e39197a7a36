/*
 * Holds a grid of splash loaders indexed by loader id and item id. It routes play, stop and skip
 * calls to one cell, and stop-all and fixed updates to every cell. Construct must run first: it
 * stores the grid, caches both dimensions and makes sure a FixedUpdateLifeCycle exists on the
 * object.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class SplashShooterBehaviour : MonoBehaviour, IManualFixedUpdate
	{
		private ISplashLoader[,] _loaderMat;
		private int _loaderIdMax;
		private int _itemIdMax;

		public void Construct(ISplashLoader[,] loaderMat)
		{
			this._loaderMat = loaderMat;
			this._loaderIdMax = loaderMat.GetLength(0);
			this._itemIdMax = loaderMat.GetLength(1);

			FixedUpdateLifeCycle fixedUpdateLifeCycle = gameObject.GetComponent<FixedUpdateLifeCycle>();
			// Init is called only on a newly added component; an existing FixedUpdateLifeCycle is
			// left as it is.
			if (fixedUpdateLifeCycle == null)
			{
				gameObject.AddComponent<FixedUpdateLifeCycle>().Init(this);
			}
		}

		public void Play(int loaderId, int itemId, SplashPlaySetting splashPlaySetting)
		{
			// Ids outside the grid's dimensions throw IndexOutOfRangeException.
			_loaderMat[loaderId, itemId].Play(splashPlaySetting);
		}

		public void Stop(int loaderId, int itemId)
		{
			// Sound is stopped before the loader itself.
			_loaderMat[loaderId, itemId].StopSound();
			_loaderMat[loaderId, itemId].Stop();
		}

		public void Skip(int loaderId, int itemId)
		{
			// Skip's result is discarded.
			_loaderMat[loaderId, itemId].Skip();
		}

		public void StopAll()
		{
			for (int i = 0; i < _loaderIdMax; i++)
			{
				for (int j = 0; j < _itemIdMax; j++)
				{
					Stop(i, j);
				}
			}
		}

		public void ManualFixedUpdate(float deltaTime)
		{
			// Cells are ticked row by row, in loader-id order.
			for (int i = 0; i < _loaderIdMax; i++)
			{
				for (int j = 0; j < _itemIdMax; j++)
				{
					_loaderMat[i, j].ManualFixedUpdate(deltaTime);
				}
			}
		}
	}
}
