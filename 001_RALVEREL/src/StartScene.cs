/*
 * Start scene. In Awake it starts the 5-second security polling coroutine, records an analytics
 * event and stops the network tester.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RALVEREL
{
    public class StartScene : SceneBase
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

            LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsScene(AnalyticsScene.Type.start, E_SCENE_TYPE.Start));

            // 스타트 씬으로 들어옴은 의미가 없으니
            FSMonoSingleton<NetTester>.Instance.Stop();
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
