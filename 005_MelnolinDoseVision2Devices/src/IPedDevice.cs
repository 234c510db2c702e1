using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.DoseVision2.Devices;

public interface IDeviceRegistration
{
    Guid OrganisationId { get; }
    Guid UserId { get; }
    string DisplayName { get; }
}

public interface IPedDevice
{
    Version? FirmwareVersion { get; }
    IDeviceConnection? Connection { get; }
}

public interface IDeviceFactory
{
    PedDevice Create(PedDeviceVariant variant, uint serialNumber, FirmwareVersion firmwareVersion);
}

public class PedDeviceEventArgs : System.EventArgs
{
    public PedDeviceEventArgs(PedDevice device)
    {
        Device = device;
    }

    public PedDevice Device { get; }
}
