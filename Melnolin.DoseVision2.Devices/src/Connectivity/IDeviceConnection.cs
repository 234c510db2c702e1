namespace Melnolin.DoseVision2.Devices.Connectivity;

/// <summary>
/// A connection to a device: a message sender that can also hand out its raw streams.
/// </summary>
public interface IDeviceConnection : IMessageSender, IDeviceConnectionStream, IAsyncDisposable
{
    int TransmitReceiveDelay { get; set; }
    int Retries { get; set; }
    int RetryDelay { get; set; }
    int Timeout { get; set; }
    bool FlushAfterTransmit { get; set; }

    event EventHandler<RequestCompletedEventArgs> SendComplete;

    Guid InstanceId { get; }
    bool Enabled { get; }
    void Disable();
    void Enable();

    bool IsConnected { get; }
    Task ConnectAsync(CancellationToken cancellationToken = default);
    Task DisconnectAsync();

    /// <summary>
    /// Runs the function with exclusive access to the connection's streams.
    /// </summary>
    Task UseStream(Func<IDeviceConnectionStream, CancellationToken, Task> streamFunction, CancellationToken cancellationToken = default);

    /// <summary>
    /// Runs the function with exclusive access to the connection's streams and returns its result.
    /// </summary>
    Task<T> UseStream<T>(Func<IDeviceConnectionStream, CancellationToken, Task<T>> streamFunction, CancellationToken cancellationToken = default);
}

public delegate void SendAccepted(IDeviceConnection connection, int transactionId);

public delegate void SendBegin(IDeviceConnection connection, int transactionId);

public delegate void SendEnd(IDeviceConnection connection, int transactionId, bool wasCancelled);

public delegate void SendCancelled(IDeviceConnection connection, int transactionId);
