using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시 그래픽용 라이트
	/// </summary>
	[RequireComponent(typeof(Light))]
	public class SplashLight : SplashGraphic<Light>
	{
	}
}
