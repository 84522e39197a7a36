/*
 * Collects the results of one HTTP group test and reports them once it has settled. Each unit is
 * stored under the HTTP RUM minor for its endpoint and domain.
 */
using System;
using RALVEREL.Rum;
using static RALVEREL.Rum.Http;
using Newtonsoft.Json.Linq;

namespace RALVEREL
{
	public class ApiGroupTestResult : GroupTestResultBase
	{
		private ApiTestMode _mode;

		public ApiGroupTestResult(ApiTestMode mode)
		{
			_mode = mode;
		}

		protected override string GetMinorName(NetTestEndPoint endPoint, _e_domain domain)
		{
			return endPoint.ToRumMinor_Http(domain).ToString();
		}
		
		public void SendLog()
		{
			// EventState is set by WaitForCanceledOrDone, so call this after it; any state other
			// than Succeeded or Failed writes nothing.
			switch (EventState)
			{
				case EventState.Succeeded:
					RumHelper.WriteInfo(RumLogData.Create_Http(Minor.GROUP_TEST, _mode.ToEvent(), EventState.Succeeded)
						.AddProperty("TestResult", ResultObj).AddProperty("Flags", Flags));
					break;
				
				case EventState.Failed:
					RumHelper.WriteError(RumLogData.Create_Http(Minor.GROUP_TEST, _mode.ToEvent(), EventState.Failed)
						.AddProperty("TestResult", ResultObj).AddProperty("Flags", Flags));
					break;
			}
		}
	}
}
