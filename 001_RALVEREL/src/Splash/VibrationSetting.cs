using System;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 진동 관리할 데이터 클래스
	/// 진동 매니저를 등록해야 사용할 수 있다.
	/// </summary>
	[Serializable]
	public class VibrationSetting
	{
		/// <summary>
		/// Passed as-is to the vibration player.
		/// </summary>
		public float strength;
		public float duration;
	}
}
