/*
 * Hit-side bucket effect: on play it fits itself to the splash camera and starts moving from _from
 * to _to over _moveDuration. Each fixed tick advances the move, then pins the item to _to once it
 * has arrived, and disabling hides every water sprite.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class BucketBeHitBehaviour : BaseBeHitBehaviour
	{
		[SerializeField]
		private MatchScreenBehaviour _matchScreenBehaviour;
		[SerializeField]
		private MoveToBehaviour _moveToBehaviour;
		[SerializeField]
		private float _moveDuration;
		[SerializeField]
		private SpriteRenderer[] _waters;

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			_matchScreenBehaviour.Match(_dependency.SplashGraphics.Cam);
			_moveToBehaviour.Move(_from, _to, _moveDuration);
		}

		protected override void _ManualFixedUpdate(float deltaTime)
		{
			base._ManualFixedUpdate(deltaTime);
			if (!_moveToBehaviour.IsArrived)
			{
				_moveToBehaviour.ManualFixedUpdate(deltaTime);
			}
			else
			{
				// Pinning on every tick after arrival keeps the item on _to's current position.
				_moveToBehaviour.SetPos(_to);
			}
		}

		protected override void OnDisable()
		{
			base.OnDisable();
			foreach (SpriteRenderer item in _waters)
			{
				item.enabled = false;
			}
		}
	}
}
