/*
 * Contract for building a PedDevice from its variant, serial number and firmware version.
 */
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.DoseVision2.Devices;

public interface IDeviceFactory
{
    PedDevice Create(PedDeviceVariant variant, uint serialNumber, FirmwareVersion firmwareVersion);
}
