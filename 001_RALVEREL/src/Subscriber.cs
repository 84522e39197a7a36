/*
 * Keeps the disposable tokens from Loxodon Messenger subscriptions so that one Clear call can
 * release them all. Both Subscribe overloads return this instance for chaining, and Clear empties
 * the list so the instance can be reused.
 */
using System;
using System.Collections.Generic;
using Loxodon.Framework.Messaging;

namespace RALVEREL
{
	public class Subscriber
	{
		private readonly Messenger _messenger;
		private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

		public Subscriber(Messenger messenger)
		{
			_messenger = messenger;
		}
 
		public Subscriber Subscribe<T>(Action<T> action)
		{
			_subscriptions.Add(_messenger.Subscribe(action));
			return this;
		}

		public Subscriber Subscribe<T>(string channel, Action<T> action)
		{
			_subscriptions.Add(_messenger.Subscribe(channel, action));
			return this;
		}
 
		/// <summary>
		/// Disposes the subscriptions and drops the stored references.
		/// </summary>
		public void Clear()
		{
			foreach (var subscription in _subscriptions)
				subscription.Dispose();
			_subscriptions.Clear();
		}
	}
}
