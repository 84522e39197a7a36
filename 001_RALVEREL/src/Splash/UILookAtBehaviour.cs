using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// z축으로 바라보는 UI가 지정된 대상을 바라보게하는 컴포넌트
	/// </summary>
	public class UILookAtBehaviour : MonoBehaviour
	{
		[SerializeField]
		private float bios;

		public void LookAt(ITarget from, ITarget to)
		{
			var direction = to.Transform.position - from.Transform.position;
			var euler = transform.eulerAngles;

			// Atan2 gives the angle from +X. bios offsets for art drawn facing another way, e.g.
			// 90 for art that points up.
			euler.z = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg + bios;
			transform.eulerAngles = euler;
		}
	}
}
