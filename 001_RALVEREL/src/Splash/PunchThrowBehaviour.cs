/*
 * Throw-side punch effect that pins one anchor to _from and another to _to, both on play and every
 * fixed tick. The from object hides when _from turns invalid, and the effect stops when _to does.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class PunchThrowBehaviour : SplashItemBehaviour
	{
		[SerializeField]
		private SetPosBehaviour _fromPosBehaviour;
		[SerializeField]
		private SetPosBehaviour _toPosBehaviour;
		[SerializeField]
		private GameObject fromGameObject;

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			// Only launch index 0 shows the from-side object; other indices hide it.
			fromGameObject.SetActive(playSetting.LaunchingIndex == 0);
			_fromPosBehaviour.SetPos(_from);
			_toPosBehaviour.SetPos(_to);
		}

		protected override void _ManualFixedUpdate(float deltaTime)
		{
			base._ManualFixedUpdate(deltaTime);
			_fromPosBehaviour.SetPos(_from);
			if (!_from.IsValid)
			{
				fromGameObject.SetActive(false);
			}
			_toPosBehaviour.SetPos(_to);
			if (!_to.IsValid)
			{
				Stop();
			}
		}
	}
}
