/*
 * Base for thrown UI items: Play sets the animator to the throw state, starts the move from the
 * play setting's From to To, and plays sound 0. Each fixed tick advances the move while in the
 * throw state and switches to the hit state on arrival, then keeps the item on _to. The effect
 * stops once _to is invalid.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public abstract class UIThrowBehaviour : SplashItemBehaviour
	{
		protected const int AnimStateThrow = 0;
		protected const int AnimStateHit = 1;
		[SerializeField]
		protected MoveToBehaviour _moveToBehaviour;
		[SerializeField]
		protected float _moveDuration;
		[SerializeField]
		protected Animator _animator;
		protected int _animHashState;
		private int _currentState;

		public int CurrentState
		{
			get
			{
				return _currentState;
			}
			set
			{
				_currentState = value;
				// Every write goes through to the animator's "State" integer.
				_animator.SetInteger(_animHashState, value);
			}
		}

		protected override void Awake()
		{
			base.Awake();
			// The hash must exist before the first CurrentState write, which Play makes.
			_animHashState = Animator.StringToHash("State");
		}

		public override void Play(SplashPlaySetting playSetting)
		{
			base.Play(playSetting);
			CurrentState = AnimStateThrow;
			_moveToBehaviour.Move(playSetting.From, playSetting.To, _moveDuration);
			PlaySound(0);
		}

		protected override void _ManualFixedUpdate(float deltaTime)
		{
			base._ManualFixedUpdate(deltaTime);
			if (CurrentState == AnimStateThrow)
			{
				_moveToBehaviour.ManualFixedUpdate(deltaTime);
				// Arrival is checked right after advancing, so the hit state starts on the same
				// tick the move ends.
				if (_moveToBehaviour.IsArrived)
				{
					CurrentState = AnimStateHit;
				}
			}
			else
			{
				_moveToBehaviour.SetPos(_to);
			}

			if (!_to.IsValid)
			{
				Stop();
			}
		}
	}
}
