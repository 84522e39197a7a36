namespace RALVEREL
{
	/// <summary>
	/// Empty base type with no members.
	/// </summary>
	public abstract class NetTestClientBase
	{
	}
}
