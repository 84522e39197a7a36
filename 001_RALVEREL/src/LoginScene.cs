/*
 * Login scene. In Awake it starts the same 5-second security polling used by the start and lobby
 * scenes, records an analytics event and stops the network tester.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class LoginScene : SceneBase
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
            if(_currentCoroutine != null)
            {
                StopCoroutine(_currentCoroutine);
                _currentCoroutine = null;
            }
            _currentCoroutine = StartCoroutine(CheckStatusEnumerate());

            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsScene(AnalyticsScene.Type.start, E_SCENE_TYPE.Login));

            // 네트워크 테스트로 들어온 경우는 로비로 바로 들어가게 하고
            // 로그인 화면에서는 스톱하게 함
            FSMonoSingleton<NetTester>.Instance.Stop();
        }

        /// <summary>
        /// Loops until the security manager reports the kill notification. After each 5-second
        /// wait, a kill-ready state triggers NotifyKill once and ends the loop.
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
