// Stand-in for Prism.Core's event aggregator (Prism.Events), which no package registry here serves.
// Each published payload reaches every subscriber: on the publisher's thread, or, for
// ThreadOption.UIThread, posted to the synchronization context the aggregator was created on
// (the subscriber's own context when the aggregator had none).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Prism.Events
{
    public enum ThreadOption
    {
        PublisherThread,
        UIThread
    }

    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : EventBase, new();
    }

    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, EventBase> events = new Dictionary<Type, EventBase>();
        private readonly SynchronizationContext synchronizationContext = SynchronizationContext.Current;

        public TEventType GetEvent<TEventType>() where TEventType : EventBase, new()
        {
            lock (events)
            {
                if (!events.TryGetValue(typeof(TEventType), out var existing))
                    events[typeof(TEventType)] = existing = new TEventType { SynchronizationContext = synchronizationContext };
                return (TEventType)existing;
            }
        }
    }

    public abstract class EventBase
    {
        public SynchronizationContext SynchronizationContext { get; set; }
    }

    public class PubSubEvent<TPayload> : EventBase
    {
        private sealed class Subscription
        {
            public Action<TPayload> Action;
            public ThreadOption ThreadOption;
            public SynchronizationContext Context;
        }

        private readonly List<Subscription> subscriptions = new List<Subscription>();

        /// <summary>
        /// In this stub Subscribe returns nothing, whereas Prism returns a SubscriptionToken.
        /// </summary>
        public void Subscribe(Action<TPayload> action)
        {
            Subscribe(action, ThreadOption.PublisherThread);
        }

        public void Subscribe(Action<TPayload> action, ThreadOption threadOption)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            lock (subscriptions)
                subscriptions.Add(new Subscription { Action = action, ThreadOption = threadOption, Context = SynchronizationContext ?? SynchronizationContext.Current });
        }

        public void Unsubscribe(Action<TPayload> subscriber)
        {
            lock (subscriptions)
                subscriptions.RemoveAll(s => s.Action == subscriber);
        }

        public void Publish(TPayload payload)
        {
            List<Subscription> current;
            lock (subscriptions)
                current = subscriptions.ToList();
            foreach (var subscription in current)
            {
                var action = subscription.Action;
                switch (subscription.ThreadOption)
                {
                    case ThreadOption.UIThread when subscription.Context != null:
                        subscription.Context.Post(_ => action(payload), null);
                        break;
                    default:
                        action(payload);
                        break;
                }
            }
        }
    }
}
