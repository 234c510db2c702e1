/*
 * Minimal device view implemented by PedDevice; both members may be null.
 */
using Melnolin.DoseVision2.Devices.Connectivity;

namespace Melnolin.DoseVision2.Devices;

public interface IPedDevice
{
    Version? FirmwareVersion { get; }
    IDeviceConnection? Connection { get; }
}
