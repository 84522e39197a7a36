using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 지정된 대상의 위치로 이동시키는 컴포넌트
	/// </summary>
	public class SetPosBehaviour : MonoBehaviour
	{
		public void SetPos(ITarget to)
		{
			// Copies only the world position; rotation and scale stay as they are.
			transform.position = to.Transform.position;
		}
	}
}
