using static RALVEREL.Rum.Socket;

namespace RALVEREL
{
	public static class NetTestHelper
	{
		/// <summary>
		/// Main domain maps to the plain minor and any other domain to the _SYS one; an unknown
		/// endpoint gives None.
		/// </summary>
		public static Minor ToRumMinor_Socket(this NetTestEndPoint endPoint, _e_domain domainType)
		{
			switch (endPoint)
			{
				case NetTestEndPoint.VA:
					return domainType == _e_domain.first_domain ? Minor.TEST_VA : Minor.TEST_VA_SYS;
				
				case NetTestEndPoint.FF:
					return domainType == _e_domain.first_domain ? Minor.TEST_FF : Minor.TEST_FF_SYS;
				
				default:
					return Minor.None;
			}
		}
		
		public static RALVEREL.Rum.Http.Minor ToRumMinor_Http(this NetTestEndPoint endPoint, _e_domain domainType)
		{
			switch (endPoint)
			{
				case NetTestEndPoint.VA:
					return domainType == _e_domain.first_domain ? RALVEREL.Rum.Http.Minor.TEST_VA : RALVEREL.Rum.Http.Minor.TEST_VA_SYS;
				
				case NetTestEndPoint.FF:
					return domainType == _e_domain.first_domain ? RALVEREL.Rum.Http.Minor.TEST_FF : RALVEREL.Rum.Http.Minor.TEST_FF_SYS;
				
				default:
					return RALVEREL.Rum.Http.Minor.None;
			}
		}

		/// <summary>
		/// Gives the flag bit that Flags gets when this endpoint and domain succeed; None for an
		/// unknown endpoint.
		/// </summary>
		public static NetTestFlag ToFlag(this NetTestEndPoint endPoint, _e_domain domainType)
		{
			switch (endPoint)
			{
				case NetTestEndPoint.VA:
					return domainType == _e_domain.first_domain ? NetTestFlag.VA : NetTestFlag.VA_SYS;
				
				case NetTestEndPoint.FF:
					return domainType == _e_domain.first_domain ? NetTestFlag.FF : NetTestFlag.FF_SYS;
				
				default:
					return NetTestFlag.None;
			}
		}

		/// <summary>
		/// The setting GAME_SERVER (see Api.ApiDomains) points the checks at that one server too: an
		/// API check gets its URL, a socket check its host and port. Without it the address stays.
		/// </summary>
		public static string ToTestUrl(string url)
		{
			string gameServer = System.Environment.GetEnvironmentVariable("GAME_SERVER");
			return string.IsNullOrEmpty(gameServer) ? url : gameServer;
		}

		public static string ToTestHost(string host)
		{
			string gameServer = System.Environment.GetEnvironmentVariable("GAME_SERVER");
			return string.IsNullOrEmpty(gameServer) ? host : new System.Uri(gameServer).Host;
		}

		/// <summary>With GAME_SERVER set, a socket check with a port of its own uses the server's lobby port.</summary>
		public static int ToTestPort(int port, int lsPort)
		{
			return string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable("GAME_SERVER")) ? port : lsPort;
		}
	}
}
