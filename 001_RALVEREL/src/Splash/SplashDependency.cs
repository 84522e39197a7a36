using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시 항목이 사용하는 의존 객체 모음
	/// </summary>
	public class SplashDependency
	{
		/// <summary>
		/// Shared by every item that a loader creates; fields are read at use, so later changes
		/// apply.
		/// </summary>
		public IVibrate Vibrate;
		public ISound Sound;
		public SplashGraphics SplashGraphics;
		public Canvas SplashCanvas;
		public RectTransform Viewport;
		public IExceptionHandler ExceptionHandler;
		public SplashSkipDim SplashSkipDim;
	}
}
