/*
 * Routes events to asynchronous handlers keyed by their event-args type, keeping strong references
 * to subscribed delegates until they are unsubscribed. Subscribe and Unsubscribe edit per-type
 * lists under one lock, while Publish copies the matching list under that lock and invokes the
 * handlers outside it. Raise hands Publish to the thread pool and returns without waiting, so
 * handler exceptions never reach its caller.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Devices
{
    public sealed class StrongReferenceAsynchronousEventManager : IAsynchronousEventManager
    {
        /// <summary>
        /// Values are stored as object but always hold AsynchronousEventSubscription&lt;T&gt; for
        /// the key type T.
        /// </summary>
        private readonly Dictionary<Type, List<object>> _subscriptions = new();
        private readonly object _subscriptionLock = new();

        public void Raise<TEventArgs>(object sender, TEventArgs eventArgs) where TEventArgs : System.EventArgs
        {
            Task.Run(() => Publish(sender, eventArgs, CancellationToken.None));
        }

        public Task Publish<TEventArgs>(object sender, TEventArgs eventArgs, CancellationToken cancellationToken = default) where TEventArgs : System.EventArgs
        {
            IReadOnlyCollection<object> subscriptions;

            lock (_subscriptionLock)
            {
                // Lookup uses the static type argument, not the runtime type of eventArgs, so only
                // handlers subscribed for exactly that type receive it.
                var type = typeof(TEventArgs);
                subscriptions = _subscriptions.TryGetValue(type, out var list) ? list.ToArray() : Array.Empty<object>();
            }

            if (subscriptions.Count == 0)
            {
                return Task.CompletedTask;
            }

            var tasks = new List<Task>();
            foreach (var item in subscriptions)
            {
                if (item is not AsynchronousEventSubscription<TEventArgs> subscription)
                {
                    continue;
                }

                tasks.Add(subscription(sender, eventArgs, cancellationToken));
            }

            return Task.WhenAll(tasks);
        }

        public void Subscribe<TEventArgs>(AsynchronousEventSubscription<TEventArgs> subscription) where TEventArgs : System.EventArgs
        {
            lock (_subscriptionLock)
            {
                var type = typeof(TEventArgs);
                object value = subscription;
                
                // Duplicates are kept, so a handler added twice runs twice per publish.
                if (_subscriptions.TryGetValue(type, out var list))
                {
                    list.Add(value);
                }
                else
                {
                    _subscriptions.Add(type, new List<object> { value });
                }
            }
        }

        public void Unsubscribe<TEventArgs>(AsynchronousEventSubscription<TEventArgs> subscription) where TEventArgs : System.EventArgs
        {
            lock (_subscriptionLock)
            {
                var type = typeof(TEventArgs);

                _subscriptions.TryGetValue(type, out var subscriptions);
                if (subscriptions is null || subscriptions.Count == 0)
                {
                    return;
                }

                // Delegate equality picks the match and only the first occurrence is removed; an
                // emptied list stays in the dictionary.
                subscriptions.Remove(subscription);
            }
        }
    }
}
