/*
 * Logs a splash exception twice: as text through HSDebug.ErrLog under "Splash", and through
 * Unity's Debug.LogException.
 */
using System;
using UnityEngine;

namespace RALVEREL.Splash
{
	public class ExceptionHandler : IExceptionHandler
	{
		public void Handle(Exception e)
		{
			HSDebug.ErrLog("Splash", "{0}", e.ToString());
			Debug.LogException(e);
		}
	}
}
