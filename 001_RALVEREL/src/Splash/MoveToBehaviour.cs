/*
 * Moves the object from one target to another over a set time, shaped by an animation curve. It
 * steps only when its owner calls ManualFixedUpdate.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 두 지점 사이를 커브를 사용하여 이동하는 컴포넌트
	/// </summary>
	public class MoveToBehaviour : SetPosBehaviour, IManualFixedUpdate
	{
		[SerializeField]
		private AnimationCurve curve;

		private ITarget _from;
		private ITarget _to;
		private float _duration = 1;
		private float _dt;
		private bool _isRunning;

		public bool IsArrived => _dt >= _duration;

		public void Move(ITarget from, ITarget to, float duration)
		{
			_from = from;
			_to = to;
			_duration = duration;
			_dt = 0;

			transform.position = _from.Transform.position;

			_isRunning = true;
		}

		private void OnDisable()
		{
			_isRunning = false;
		}

		public void ManualFixedUpdate(float deltaTime)
		{
			if (!_isRunning)
			{
				return;
			}

			if (_dt >= _duration)
			{
				_isRunning = false;
				return;
			}

			// Clamping makes the last step land exactly on t = 1: with a duration of 2 s and _dt
			// at 1.9, a 0.2 step gives 2, not 2.1. The next call then clears _isRunning.
			_dt = Mathf.Min(_dt + deltaTime, _duration);

			var alpha = curve.Evaluate(MathExtensions.SafeDivide(_dt, _duration));

			// Both targets are read on every step, so a moving target is followed; curve values
			// outside 0..1 overshoot the line.
			transform.position = _from.Transform.position * (1 - alpha) + _to.Transform.position * alpha;
		}
	}
}
