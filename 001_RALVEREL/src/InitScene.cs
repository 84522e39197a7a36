/*
 * On Awake, records an Init scene-start analytics event, immediately loads the Start scene and
 * stops the network tester.
 */
using UnityEngine;

namespace RALVEREL
{
    public class InitScene : SceneBase
    {
		#region Unity Messages (Life cycles)

		/// <summary>
		/// 가장 먼저 호출됨
		/// </summary>
		private void Awake()
		{
			LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsScene(AnalyticsScene.Type.start, E_SCENE_TYPE.Init));

			// 스타트로 이동
			LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Start);

			FSMonoSingleton<NetTester>.Instance.Stop();
		}

		#endregion
    }
}
