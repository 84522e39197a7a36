using UnityEngine;
using UnityEngine.EventSystems;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시에서 UI를 사용한다면 이 캔버스를 사용해야 합니다.
	/// </summary>
	[RequireComponent(typeof(Canvas))]
	public class SplashMainCanvas : MonoBehaviour
	{
		public static Canvas GetCanvas()
		{
			// Assumes exactly one SplashMainCanvas exists; with none, this throws.
			return FindObjectOfType<SplashMainCanvas>().GetComponent<Canvas>();
		}
	}
}
