using System;
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시 항목 그룹
	/// </summary>
	[Serializable]
	public class SplashSettingGroup
	{
		[SerializeField]
		public SplashItemSetting[] ItemSettings;
	}

	/// <summary>
	/// 스플래시 오브젝트
	/// 스플래시에서 실행될 항목들을 정의하고 있다.
	/// </summary>
	[CreateAssetMenu(fileName = "SplashSetting", menuName = "ScriptableObjects/SplashSetting", order = 100)]
	public class SplashSettingObject : ScriptableObject
	{
		/// <summary>
		/// Project assets that list the effect prefabs by group, each with its icons.
		/// </summary>
		[SerializeField]
		public GameObject prefabAim;

		[SerializeField]
		public SplashSettingGroup[] settingGroups;
	}
}
