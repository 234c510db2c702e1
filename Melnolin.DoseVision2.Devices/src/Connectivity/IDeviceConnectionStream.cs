namespace Melnolin.DoseVision2.Devices.Connectivity;

/// <summary>
/// The raw streams of a connection: requests are written to OutputStream, responses read from InputStream.
/// </summary>
public interface IDeviceConnectionStream
{
    Stream InputStream { get; }
    Stream OutputStream { get; }
}
