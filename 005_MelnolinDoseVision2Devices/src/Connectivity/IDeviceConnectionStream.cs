namespace Melnolin.DoseVision2.Devices.Connectivity;

/// <summary>
/// The raw streams of a connection: requests are written to OutputStream, responses read from InputStream.
/// </summary>
public interface IDeviceConnectionStream
{
    Stream InputStream { get; }
    Stream OutputStream { get; }
}

/// <summary>
/// Hands out the streams of a connection, so UseStream callers get the streams and not the connection.
/// </summary>
public sealed class DeviceConnectionStreamWrapper : IDeviceConnectionStream
{
    private readonly IDeviceConnectionStream _connection;

    public DeviceConnectionStreamWrapper(IDeviceConnectionStream connection)
    {
        _connection = connection;
    }

    public Stream InputStream => _connection.InputStream;
    public Stream OutputStream => _connection.OutputStream;
}
