/*
 * Collects stop callbacks through chainable OnStop calls and fires them all with the stopped
 * splash; firing with none registered does nothing.
 */
using System;

namespace RALVEREL.Splash
{
	public class SplashEvent
	{
		private Action<ISplash> _actionOnStop;

		public SplashEvent OnStop(Action<ISplash> action)
		{
			_actionOnStop += action;

			return this;
		}

		public void InvokeOnStop(ISplash splash)
		{
			_actionOnStop?.Invoke(splash);
		}
	}
}
