/*
 * Base for a splash item that plays for a fixed duration, counted down by ManualFixedUpdate, and
 * reacts to animation events by playing sounds, vibrating or enabling a dim. Construct must be
 * called first, since sound, vibration and the shared graphics all come from the dependency. Play
 * resets the countdown and activates the object, and OnEnable then takes a use of SplashGraphics.
 * Stop, or any other deactivation, releases that use through OnDisable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Util;

namespace RALVEREL.Splash
{
	/// <summary>
	/// 스플래시 항목을 구성하는 컴포넌트들이 상속하는 추상 클래스
	/// </summary>
	public abstract class SplashItemBehaviour : MonoBehaviour, ISplash, IManualFixedUpdate, IAnimationEvent
	{
		private const float DefaultDuration = 10f;

		private const string AnimEventKeySound = "Sound";
		private const string AnimEventKeyVibrate = "Vibrate";
		private const string AnimEventKeyEnableDim = "EnableDim";

		[SerializeField]
		protected float _duration = DefaultDuration;
		[SerializeField]
		private VibrationSetting[] _vibrationSettings;
		[SerializeField]
		private SoundSetting[] _soundSettings;
		[SerializeField]
		private GameObject[] _disableObjs;

		/// <summary>
		/// Remaining play time. It is positive while playing, and Stop sets it to -1 so
		/// IsDurationOver turns true and further updates are skipped.
		/// </summary>
		protected float _currentDuration;
		protected SplashDependency _dependency;
		protected SplashPlaySetting _playSetting;
		protected ITarget _from;
		protected ITarget _to;
		protected List<SoundToken> _soundTokens = new List<SoundToken>();

		protected virtual void Awake()
		{
			if (_duration <= 0)
			{
				_duration = DefaultDuration;
			}
		}

		public virtual void Construct(SplashDependency dependency)
		{
			_dependency = dependency;
		}

		public bool IsPlaying()
		{
			return _currentDuration > 0
				   && gameObject.activeSelf;
		}

		public virtual void Play(SplashPlaySetting playSetting)
		{
			_currentDuration = _duration;
			_playSetting = playSetting;
			_from = playSetting.From;
			_to = playSetting.To;
			_soundTokens.Clear();

			gameObject.SetActive(true);
		}

		public virtual bool Skip()
		{
			return false;
		}

		public void Stop()
		{
			_currentDuration = -1;

			gameObject.SetActive(false);
		}

		public void StopSound()
		{
			foreach (var token in _soundTokens)
			{
				_dependency.Sound.Stop(_soundSettings[token.SettingIndex], token.InstantKey);
			}
		}

		public void ManualFixedUpdate(float deltaTime)
		{
			if (IsDurationOver())
			{
				return;
			}

			_ManualFixedUpdate(deltaTime);
		}

		protected virtual void _ManualFixedUpdate(float deltaTime)
		{
			_currentDuration -= deltaTime;
		}

		public bool IsDurationOver()
		{
			return _currentDuration <= 0;
		}

		public void OnAnimationEvent(AnimationEvent animationEvent)
		{
			var stringParameter = animationEvent.stringParameter;

			if (string.IsNullOrWhiteSpace(stringParameter))
			{
				return;
			}

			// The string picks the action and intParameter indexes _soundSettings or
			// _vibrationSettings. Sound and vibration also obey the play setting's flags, while
			// the dim key always calls EnableDim.
			switch (stringParameter)
			{
				case AnimEventKeySound:
				{
					if (_playSetting.PlaySound)
					{
						PlaySound(animationEvent.intParameter);
					}

					break;
				}
				case AnimEventKeyVibrate:
				{
					if (_playSetting.PlayVibration)
					{
						Vibrate(animationEvent.intParameter);
					}

					break;
				}
				case AnimEventKeyEnableDim:
				{
					EnableDim();
					
					break;
				}
			}
		}

		protected void PlaySound(int index)
		{
			// Any exception here, such as an out-of-range index or a missing Sound, is caught and
			// reported as a missing setting instead of being thrown.
			try
			{
				var token = _dependency.Sound.Play(_soundSettings[index]);

				// Only valid tokens are kept, so StopSound stops just the sounds this item started
				// since its last Play cleared the list.
				if (token != _dependency.Sound.InvalidToken)
				{
					_soundTokens.Add(new SoundToken(index, token));
				}
			}
			catch
			{
				_dependency.ExceptionHandler?.Handle(new Exception($"{nameof(SoundSetting)} with index {index} does not exist."));
			}
		}

		protected void Vibrate(int index)
		{
			try
			{
				_dependency.Vibrate.Vibrate(_vibrationSettings[index]);
			}
			catch
			{
				_dependency.ExceptionHandler?.Handle(new Exception($"{nameof(VibrationSetting)} with index {index} does not exist."));
			}
		}

		/// <summary>
		/// Hook for subclasses; it does nothing here.
		/// </summary>
		protected virtual void EnableDim()
		{
			
		}

		protected virtual void OnEnable()
		{
			// Before Construct the dependency is null, so an early enable takes no use of the
			// shared graphics.
			if (_dependency != null
				&& _dependency.SplashGraphics != null)
			{
				_dependency.SplashGraphics.OnUseStart();
			}
		}

		protected virtual void OnDisable()
		{
			if (_dependency != null
				&& _dependency.SplashGraphics != null)
			{
				_dependency.SplashGraphics.OnUseEnd();
			}

			// 필요없는 오브젝트들 비활성화
			foreach (var obj in _disableObjs)
			{
				if (obj.IsAssigned() && obj.activeSelf)
				{
					obj.SetActive(false);
				}
			}
		}
	}
}
