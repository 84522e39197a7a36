using System;
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 사운드 관리할 데이터 클래스
	/// 사운드 매니저를 등록해야 사용할 수 있다.
	/// </summary>
	[Serializable]
	public class SoundSetting
	{
		/// <summary>
		/// Passed as-is to the sound player.
		/// </summary>
		public int id;
	}

	/// <summary>
	/// 사운드 관리할 항목
	/// </summary>
	public struct SoundToken
	{
		/// <summary>
		/// SettingIndex indexes the owning item's _soundSettings array; InstantKey is the handle
		/// returned by the sound player for this play.
		/// </summary>
		public int SettingIndex;
		public int InstantKey;

		public SoundToken(int settingIndex, int instantKey)
		{
			SettingIndex = settingIndex;
			InstantKey = instantKey;
		}
	}
}
