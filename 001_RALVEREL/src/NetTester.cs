/*
 * Runs the network checks periodically as a singleton component. After a fixed 3 s start delay,
 * each cycle runs the API checks and then the socket checks, one after the other, and then waits
 * CoolTimeSec. While the tester is deactivated, paused or the socket manager is disabled, it
 * rechecks every 60 s instead. Update and LateUpdate forward frame ticks to the socket tester.
 */
using System.Collections;
using Cysharp.Threading.Tasks;
using RALVEREL.Rum;
using UnityEngine;

namespace RALVEREL
{
	public class NetTester : FSMonoSingleton<NetTester>
	{
		#region Consts

		private const float FixedStartDelay = 3f;
		private const float MinCoolTimeSec = 300f;

		#endregion // Consts
		
		#region Attributes

		private readonly ApiTester _apiTester = new ApiTester();
		private readonly SocketTester _socketTester = new SocketTester();
		
		private bool _paused;
		private bool _activated;
		
		public bool Activated
		{
			get => _activated;
			// Setting false stops a running loop and disconnects the socket tester; setting true
			// does not start the loop, which only Run does.
			set
			{
				if (value == false && IsRunning)
				{
					Stop();
				}
				
				_activated = value;
			} 
		}

		private float _coolTimeSec = 1200f;
		public float CoolTimeSec
		{
			get => _coolTimeSec;
			// The value is clamped to at least 300 s, so setting 60 gives 300; the default is 1200
			// s.
			set => _coolTimeSec = Mathf.Max(value, MinCoolTimeSec);
		}
		
		public bool IsRunning => _coroutine != null;
		private Coroutine _coroutine;

		#endregion // Attributes

		#region MonoBehaviours

		public void InitSocketClients(int port, int sendTimeMs, int expireTimeMs, bool turningSend, int turningSendMs)
		{
			_socketTester.Initialize(port, sendTimeMs, expireTimeMs, turningSend, turningSendMs);
		}

		private void Update()
		{
			_socketTester.ManualUpdate();
		}

		private void LateUpdate()
		{
			_socketTester.ManualLateUpdate();
		}

		#endregion // MonoBehaviours
		
		public void Run()
		{
			if (IsRunning)
			{
				return;
			}

			_coroutine = StartCoroutine(TestSocketEnumerate());
		}

		public void Stop()
		{
			if (_coroutine != null)
			{
				StopCoroutine(_coroutine);
				_coroutine = null;
				_socketTester.Disconnect();
			}
		}

		/// <summary> 네트워크 테스트 코루틴 </summary>
		private IEnumerator TestSocketEnumerate()
		{
			yield return Yielders.WaitForSeconds(FixedStartDelay);

			while (true)
			{
				// These are checked only at the top of a cycle, so a pause during a running check
				// does not interrupt it.
				if (_activated == false || _paused || LazySingleton<SocketManager>.Instance.Enabled == false)
				{
					yield return Yielders.WaitForSeconds(60f);
					continue;
				}
				
				yield return _apiTester.RunAsync().ToCoroutine();
				yield return _socketTester.RunAsync().ToCoroutine();
				
				yield return Yielders.WaitForSeconds(CoolTimeSec);
			}
		}

		#region ApplicationEvents

		private void OnApplicationPause(bool pauseStatus)
		{
			_paused = pauseStatus;
		}
		
		private void OnApplicationQuit()
		{
			// Unlike Stop, this does not disconnect the socket tester.
			if (_coroutine != null)
			{
				StopCoroutine(_coroutine);
				_coroutine = null;
			}
		}

		#endregion // ApplicationEvents
	}
}
