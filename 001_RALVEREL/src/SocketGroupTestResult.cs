/*
 * Socket counterpart of the HTTP group result. Unit results are stored under the socket RUM minor
 * for each endpoint and domain, and the settled group is logged under the socket GROUP_TEST minor.
 */
using RALVEREL.Rum;
using static RALVEREL.Rum.Socket;
using Newtonsoft.Json.Linq;

namespace RALVEREL
{
	public class SocketGroupTestResult : GroupTestResultBase
	{
		private SocketTestMode _mode;

		public SocketGroupTestResult(SocketTestMode mode)
		{
			_mode = mode;
		}

		protected override string GetMinorName(NetTestEndPoint endPoint, _e_domain domain)
		{
			return endPoint.ToRumMinor_Socket(domain).ToString();
		}
		
		public void SendLog()
		{
			// Relies on the EventState set by WaitForCanceledOrDone; any other state writes
			// nothing.
			switch (EventState)
			{
				case EventState.Succeeded:
					RumHelper.WriteInfo(RumLogData.Create_Socket(Minor.GROUP_TEST, _mode.ToEvent(), EventState.Succeeded)
						.AddProperty("TestResult", ResultObj).AddProperty("Flags", Flags));
					break;
				
				case EventState.Failed:
					RumHelper.WriteError(RumLogData.Create_Socket(Minor.GROUP_TEST, _mode.ToEvent(), EventState.Failed)
						.AddProperty("TestResult", ResultObj).AddProperty("Flags", Flags));
					break;
			}
		}
	}
}
