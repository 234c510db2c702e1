namespace Melnolin.DoseVision2.Devices;

public delegate Task AsynchronousEventSubscription<in TEventArgs>(object sender, TEventArgs eventArgs, CancellationToken cancellationToken)
    where TEventArgs : System.EventArgs;

/// <summary>
/// Publishes events to the subscriptions of their event args type.
/// </summary>
public interface IAsynchronousEventManager
{
    /// <summary>
    /// Publishes without waiting for the subscriptions.
    /// </summary>
    void Raise<TEventArgs>(object sender, TEventArgs eventArgs) where TEventArgs : System.EventArgs;

    Task Publish<TEventArgs>(object sender, TEventArgs eventArgs, CancellationToken cancellationToken = default) where TEventArgs : System.EventArgs;

    void Subscribe<TEventArgs>(AsynchronousEventSubscription<TEventArgs> subscription) where TEventArgs : System.EventArgs;

    void Unsubscribe<TEventArgs>(AsynchronousEventSubscription<TEventArgs> subscription) where TEventArgs : System.EventArgs;
}
