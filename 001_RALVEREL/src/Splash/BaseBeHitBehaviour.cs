/*
 * Base for hit-side splash effects that can be skipped only after a dim overlay has been
 * requested. The overlay is released when the object is disabled.
 */
namespace RALVEREL.Splash
{
	public abstract class BaseBeHitBehaviour : SplashItemBehaviour
	{
		private bool _useDim;

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			// Each play starts out unskippable until EnableDim runs again.
			_useDim = false;
		}

		public override bool Skip()
		{
			// Returns true only when dim was enabled, stopping both the effect and its sound.
			if (_useDim)
			{
				Stop();
				StopSound();
				return true;
			}

			return false;
		}

		protected override void EnableDim()
		{
			if (_dependency != null && _dependency.SplashSkipDim != null)
			{
				_useDim = true;
				_dependency.SplashSkipDim.OnUseStart();
			}
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			// Releases only a reference taken in EnableDim, which keeps SplashSkipDim's count
			// balanced.
			if (_dependency != null && _dependency.SplashSkipDim != null && _useDim)
			{
				_dependency.SplashSkipDim.OnUseEnd();
			}
		}
	}
}
