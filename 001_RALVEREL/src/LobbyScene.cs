/*
 * Lobby scene. In Awake it starts a security polling coroutine and records an analytics event. It
 * runs the network tester only in single-process mode or in the main process of a multi-process
 * setup.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
	public class LobbyScene : SceneBase
    {
        private Coroutine _currentCoroutine;

	    #region Unity Messages (Life cycles)

	    /// <summary>
	    /// 가장 먼저 호출됨
	    /// </summary>
	    private void Awake()
	    {
		    // The handle is cleared first, so at most one polling coroutine is tracked by this
		    // component.
		    if (_currentCoroutine != null)
		    {
                StopCoroutine(_currentCoroutine);
                _currentCoroutine = null;
            }
            _currentCoroutine = StartCoroutine(CheckStatusEnumerate());

			LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsScene(AnalyticsScene.Type.start, E_SCENE_TYPE.Lobby));

			// 테이블 입장 실패시 로비 씬이 디스플레이되지 않도록 테이블 입장 전에 Net Tester를 동작 시킴
			if(App.IsSingleProcess() ||
				App.IsMultiMain())
			{
				FSMonoSingleton<NetTester>.Instance.Run();
			}
	    }

        /// <summary>
        /// Every 5 seconds, checks whether the security manager is kill-ready; if so, it sends the
        /// notification once and stops. The loop also ends as soon as a notification has been
        /// recorded.
        /// </summary>
        private IEnumerator CheckStatusEnumerate()
        {
            while (!FSMonoSingleton<SecurityManager>.Instance.IsKillNotified)
	        {
                yield return Yielders.WaitForSeconds(5f);
                if (FSMonoSingleton<SecurityManager>.Instance.IsKillReady)
                {
                    FSMonoSingleton<SecurityManager>.Instance.NotifyKill();
                    break;
                }
            }
        }

        #endregion
    }
}
