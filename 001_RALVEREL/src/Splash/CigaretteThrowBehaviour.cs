/*
 * Throw-side cigarette effect with no travel: it places from-side anchors on _from and a marker on
 * _to, and points between them. It redoes this every fixed tick so both ends follow their targets,
 * hides the from object once _from is invalid, and stops once _to is.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class CigaretteThrowBehaviour : SplashItemBehaviour
	{
		[SerializeField]
		private SetPosBehaviour[] fromBehaviours;
		[SerializeField]
		private SetPosBehaviour toBehaviour;
		[SerializeField]
		private UILookAtBehaviour uiLookAtBehaviour;
		[SerializeField]
		private GameObject fromGameObject;

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			fromGameObject.SetActive(playSetting.LaunchingIndex == 0);
			foreach (SetPosBehaviour item in fromBehaviours)
			{
				item.SetPos(_from);
			}

			toBehaviour.SetPos(_to);
			uiLookAtBehaviour.LookAt(_from, _to);
		}

		protected override void _ManualFixedUpdate(float deltaTime)
		{
			base._ManualFixedUpdate(deltaTime);
			if (!_from.IsValid)
			{
				fromGameObject.SetActive(false);
			}
			foreach (SetPosBehaviour item in fromBehaviours)
			{
				item.SetPos(_from);
			}

			toBehaviour.SetPos(_to);
			uiLookAtBehaviour.LookAt(_from, _to);
			if (!_to.IsValid)
			{
				Stop();
			}
		}
	}
}
