/*
 * Maps scene types to the asset names passed to SceneManager.
 */
using UnityEngine.SceneManagement;

namespace RALVEREL
{
    public static class SceneExtensions
	{
		#region Scene Names
		public const string StringInitScene = "PBP_Init";
		public const string StringStartScene = "PBP_Start";
		public const string StringIntroScene = "PBP_Login";
		public const string StringLobbyScene = "PBP_Lobby";
		#endregion

		#region Extensions

		public static string ToAssetName(this E_SCENE_TYPE sceneType)
		{
			switch (sceneType)
			{
				case E_SCENE_TYPE.Init:
					return StringInitScene;
				case E_SCENE_TYPE.Start:
					return StringStartScene;
				case E_SCENE_TYPE.Login:
					// Login returns the constant named StringIntroScene, whose value is
					// "PBP_Login".
					return StringIntroScene;
				case E_SCENE_TYPE.Lobby:
					return StringLobbyScene;
			}

			// Intro, Unknown and any other type end up here and get an empty name.
			return string.Empty;
		}

		#endregion
	}
}
