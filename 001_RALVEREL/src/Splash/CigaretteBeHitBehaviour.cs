/*
 * Hit-side cigarette effect that moves a piece from _from to _to while keeping it turned toward
 * the target. Play places the from-side anchors, aims, starts the move and matches the viewport
 * size. Each fixed tick advances or pins the move, then re-aims and re-places the from side while
 * _from is valid.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class CigaretteBeHitBehaviour : BaseBeHitBehaviour
	{
		[SerializeField]
		private float moveToDuration;
		[SerializeField]
		private SetPosBehaviour[] fromBehaviours;
		[SerializeField]
		private MoveToBehaviour moveToBehaviour;
		[SerializeField]
		private UILookAtBehaviour uiLookAtBehaviour;
		[SerializeField]
		private UIMatchVector2Behaviour uiMatchVector2Behaviour;
		[SerializeField]
		private GameObject fromGameObject;

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			// Only launch index 0 shows the from-side object; other indices hide it.
			fromGameObject.SetActive(playSetting.LaunchingIndex == 0);
			foreach (SetPosBehaviour item in fromBehaviours)
			{
				item.SetPos(playSetting.From);
			}

			uiLookAtBehaviour.LookAt(_from, _to);
			moveToBehaviour.Move(_from, _to, moveToDuration);
			uiMatchVector2Behaviour.Match(_dependency.Viewport.rect.size);
		}

		protected override void _ManualFixedUpdate(float deltaTime)
		{
			base._ManualFixedUpdate(deltaTime);
			if (!moveToBehaviour.IsArrived)
			{
				moveToBehaviour.ManualFixedUpdate(deltaTime);
			}
			else
			{
				moveToBehaviour.SetPos(_to);
			}
			// While _from is valid, the aim and from-side anchors follow it. After that the from
			// object is hidden and those anchors keep their last position.
			if (_from.IsValid)
			{
				uiLookAtBehaviour.LookAt(_from, _to);
				foreach (SetPosBehaviour item in fromBehaviours)
				{
					item.SetPos(_from);
				}
				return;
			}
			fromGameObject.SetActive(false);
		}
	}
}
