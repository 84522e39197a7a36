/*
 * Base for a splash graphic that toggles the enabled flag of one component on its own object.
 * Awake caches that component, applies the on-awake setting and then raises Awaked. After that, On
 * and Off do nothing while _disposing is set.
 */
using UnityEngine;

namespace RALVEREL.Splash
{
	public class SplashGraphic<T> : DisposableMonoBehaviour, ISplashGraphic
		where T : Behaviour
	{
		[SerializeField]
		private bool _enableOnAwake;
		protected T _component;
		public bool Awaked;

		protected virtual void Awake()
		{
			_component = GetComponent<T>();

			if (_enableOnAwake)
			{
				On();
			}
			else
			{
				Off();
			}

			Awaked = true;
		}

		public virtual void On()
		{
			if (_disposing)
			{
				return;
			}

			if (!_component.enabled)
			{
				_component.enabled = true;
			}
		}

		public virtual void Off()
		{
			if (_disposing)
			{
				return;
			}

			if (_component.enabled)
			{
				_component.enabled = false;
			}
		}
	}
}
