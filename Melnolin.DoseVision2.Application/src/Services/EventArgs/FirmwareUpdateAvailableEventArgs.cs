/*
 * Event data naming a serial number with the device firmware version and an update firmware
 * version.
 */
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Services.EventArgs;

[Serializable]
public class FirmwareUpdateAvailableEventArgs : System.EventArgs
{
    public uint SerialNumber { get; init; }

    public Version DeviceFirmwareVersion { get; init; }

    public Version UpdateFirmwareVersion { get; init; }
}
