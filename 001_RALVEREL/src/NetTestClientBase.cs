namespace RALVEREL
{
	/// <summary>
	/// Base of the network test clients; holds their shared step time limit.
	/// </summary>
	public abstract class NetTestClientBase
	{
		/// <summary>Seconds a test step may take (the API requests' own timeout is 10 s).</summary>
		protected const float LimitedTime = 10f;
	}
}
