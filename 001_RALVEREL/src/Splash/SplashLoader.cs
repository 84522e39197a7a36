/*
 * Plays splashes from one factory, reusing stopped instances from a pool before creating new ones.
 * Running splashes advance in ManualFixedUpdate. They return to the pool when their duration ends,
 * when Stop is called, or when their Skip returns true. All list work is done under one lock.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시의 로더 클래스
	/// </summary>
	public class SplashLoader : ISplashLoader, IManualFixedUpdate
	{
		private readonly object _listLock = new object();

		private ISplashFactory _factory;
		private SplashDependency _dependency;
		private ConcurrentBag<ISplash> _bag = new ConcurrentBag<ISplash>();
		private List<ISplash> _runningSplashes = new List<ISplash>();
		private List<ISplash> _stoppedSplashes = new List<ISplash>();

		public SplashLoader(SplashDependency splashDependency, ISplashFactory splashFactory)
		{
			_dependency = splashDependency;
			_factory = splashFactory;
		}

		public bool IsPlaying()
		{
			lock (_listLock)
			{
				foreach (var splash in _runningSplashes)
				{
					if (splash.IsPlaying())
					{
						return true;
					}
				}

				return false;
			}
		}

		public void Play(SplashPlaySetting splashPlaySetting)
		{
			lock (_listLock)
			{
				// A pooled splash is reused when one is available; otherwise the factory builds
				// and constructs a new one.
				if (!_bag.TryTake(out ISplash splash))
				{
					splash = _factory.Create(_dependency);
				}

				_runningSplashes.Add(splash);
				splash.Play(splashPlaySetting);
			}
		}

		public void Stop()
		{
			lock (_listLock)
			{
				// Every running splash is stopped and pooled, leaving none running.
				foreach (var splash in _runningSplashes)
				{
					splash.Stop();
					_stoppedSplashes.Add(splash);
				}

				_runningSplashes.Clear();

				foreach (var splash in _stoppedSplashes)
				{
					_bag.Add(splash);
				}

				_stoppedSplashes.Clear();
			}
		}

		public void Skip()
		{
			lock (_listLock)
			{
				foreach (var splash in _runningSplashes)
				{
					// Only splashes whose Skip returns true leave the running list.
					if (splash.Skip())
					{
						_stoppedSplashes.Add(splash);
					}
				}

				foreach (var splash in _stoppedSplashes)
				{
					_runningSplashes.Remove(splash);
					_bag.Add(splash);
				}

				_stoppedSplashes.Clear();
			}
		}

		public void StopSound()
		{
			lock (_listLock)
			{
				foreach (var splash in _runningSplashes)
				{
					splash.StopSound();
				}
			}
		}

		public void ManualFixedUpdate(float deltaTime)
		{
			lock (_listLock)
			{
				// Finished splashes are gathered in _stoppedSplashes and removed after the loop,
				// because changing _runningSplashes inside the foreach would throw.
				foreach (var splash in _runningSplashes)
				{
					splash.ManualFixedUpdate(deltaTime);

					if (splash.IsDurationOver())
					{
						splash.Stop();
						_stoppedSplashes.Add(splash);
					}
				}

				foreach (var splash in _stoppedSplashes)
				{
					_runningSplashes.Remove(splash);
					_bag.Add(splash);
				}

				_stoppedSplashes.Clear();
			}
		}
	}
}
