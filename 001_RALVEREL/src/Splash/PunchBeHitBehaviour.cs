/*
 * Hit-side punch effect that fits itself to the splash camera on play. It keeps a from-side anchor
 * on _from every fixed tick and hides the from object once _from becomes invalid.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class PunchBeHitBehaviour : BaseBeHitBehaviour
	{
		[SerializeField]
		private SetPosBehaviour _fromPosBehaviour;
		[SerializeField]
		private MatchScreenBehaviour _matchScreenBehaviour;
		[SerializeField]
		private GameObject fromGameObject;

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			// Only launch index 0 shows the from-side object; other indices hide it.
			fromGameObject.SetActive(playSetting.LaunchingIndex == 0);
			_fromPosBehaviour.SetPos(_from);
			_matchScreenBehaviour.Match(_dependency.SplashGraphics.Cam);
		}

		protected override void _ManualFixedUpdate(float deltaTime)
		{
			base._ManualFixedUpdate(deltaTime);
			_fromPosBehaviour.SetPos(_from);
			if (!_from.IsValid)
			{
				fromGameObject.SetActive(false);
			}
		}
	}
}
