using Melnolin.DoseVision2.Devices.Connectivity;

namespace Melnolin.DoseVision2.Devices;

public delegate void DeviceConnectionAdded(object sender, IDeviceConnection connection);

public delegate void DeviceConnectionRemoved(object sender, IDeviceConnection connection);

/// <summary>
/// Finds device connections and keeps them checked once started.
/// </summary>
public interface IDeviceConnectionManager
{
    event DeviceConnectionAdded ConnectionAdded;
    event DeviceConnectionRemoved ConnectionRemoved;

    Task Start(CancellationToken cancellationToken = default);
}
