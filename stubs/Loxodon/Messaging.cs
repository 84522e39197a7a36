// Stand-in for Loxodon Framework messaging (Loxodon.Framework.Messaging): an in-process publish/subscribe messenger.
using System;
using System.Collections.Generic;

namespace Loxodon.Framework.Messaging
{
    public class MessageBase : EventArgs
    {
        public object Sender { get; }

        public MessageBase(object sender)
        {
            Sender = sender;
        }
    }

    public class Messenger
    {
        private sealed class Subscription : IDisposable
        {
            public readonly Type MessageType;
            public readonly string Channel;
            public readonly Action<object> Handler;
            private Messenger _owner;

            public Subscription(Messenger owner, Type messageType, string channel, Action<object> handler)
            {
                _owner = owner;
                MessageType = messageType;
                Channel = channel;
                Handler = handler;
            }

            public void Dispose()
            {
                Messenger owner = _owner;
                _owner = null;
                owner?.Remove(this);
            }
        }

        private readonly List<Subscription> _subscriptions = new List<Subscription>();

        /// <summary>Subscribes to messages of type T (and its subtypes) published without a channel.</summary>
        public IDisposable Subscribe<T>(Action<T> action) => Add(typeof(T), null, action);

        /// <summary>Subscribes to messages of type T (and its subtypes) published on the channel.</summary>
        public IDisposable Subscribe<T>(string channel, Action<T> action) => Add(typeof(T), channel ?? throw new ArgumentNullException(nameof(channel)), action);

        public void Publish(object message) => Deliver(null, message);

        public void Publish(string channel, object message) => Deliver(channel, message);

        private IDisposable Add<T>(Type type, string channel, Action<T> action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            Subscription subscription = new Subscription(this, type, channel, message => action((T)message));
            lock (_subscriptions)
                _subscriptions.Add(subscription);
            return subscription;
        }

        private void Remove(Subscription subscription)
        {
            lock (_subscriptions)
                _subscriptions.Remove(subscription);
        }

        private void Deliver(string channel, object message)
        {
            if (message == null)
                return;
            Subscription[] targets;
            lock (_subscriptions)
                targets = _subscriptions.ToArray();
            Type messageType = message.GetType();
            foreach (Subscription subscription in targets)
            {
                if (subscription.Channel == channel && subscription.MessageType.IsAssignableFrom(messageType))
                    subscription.Handler(message);
            }
        }
    }
}
