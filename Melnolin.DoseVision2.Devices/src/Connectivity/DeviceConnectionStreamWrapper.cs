namespace Melnolin.DoseVision2.Devices.Connectivity;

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
