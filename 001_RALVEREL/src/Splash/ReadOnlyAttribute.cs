using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// Marks a serialized field that the inspector shows but does not let anyone edit (a value the
	/// component keeps for itself, such as a reference count).
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class ReadOnlyAttribute : PropertyAttribute
	{
	}
}
