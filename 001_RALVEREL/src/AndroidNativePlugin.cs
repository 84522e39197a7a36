/*
 * Declares a singleton MonoBehaviour through FSMonoSingleton and adds no members of its own.
 */
using UnityEngine;

namespace RALVEREL
{
	public class AndroidNativePlugin : FSMonoSingleton<AndroidNativePlugin>
	{
		
	}
}
