/*
 * Hit-side egg effect that starts a move from the play setting's From to To. Each fixed tick
 * advances the move until arrival, then keeps the item pinned to _to.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class EggBeHitBehaviour : BaseBeHitBehaviour
	{
		[SerializeField]
		private MoveToBehaviour _moveToBehaviour;
		[SerializeField]
		private float _moveDuration;

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			// Reads From and To from playSetting directly, not from the inherited _from and _to.
			_moveToBehaviour.Move(playSetting.From, playSetting.To, _moveDuration);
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
				_moveToBehaviour.SetPos(_to);
			}
		}
	}
}
