/*
 * First scene to run. In Awake it sets runtime settings, records analytics and runs the Rum
 * manager. In Start it initializes either the multi-process helper or the log writer and Rum
 * manager. It then waits for the end of the frame and loads the Init scene.
 */
using System.Collections;
using System.Collections.Generic;
using RALVEREL.Rum;
using UnityEngine;

namespace RALVEREL
{
    public class IntroScene : SceneBase
    {
        #region Unity Messages (Life cycles)

		/// <summary>
		/// 가장 먼저 호출됨
		/// </summary>
		private void Awake()
		{
			Application.runInBackground = true;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			// Vsync has to be off for Unity to honour the 60 fps targetFrameRate.
			QualitySettings.vSyncCount = 0;
			Application.targetFrameRate = 60;

			LazySingleton<AnalyticsManager>.Instance.AddEvent(new AnalyticsScene(AnalyticsScene.Type.start, E_SCENE_TYPE.Intro));

			FSMonoSingleton<RumManager>.Instance.Run();

			FSMonoSingleton<NetTester>.Instance.Stop();
		}

        /// <summary>
        /// Awake 다음으로 호출됨
        /// </summary>
        private IEnumerator Start()
        {
            if (App.IsMultiProcess())
            {
                MultiProcessHelper.Initialize();
            }
            else
            {
                LazySingleton<LogWriter>.Instance.Initialize();
                FSMonoSingleton<RumManager>.Instance.Initialize();
            }
            
		    // Waiting for the end of the frame lets the initialization above complete its frame
		    // before the scene switch.
		    yield return Yielders.WaitForEndOfFrame;

			// Init 씬으로 이동
			LazySingleton<SceneSystem>.Instance.Load(E_SCENE_TYPE.Init);
		}

		#endregion
    }
}
