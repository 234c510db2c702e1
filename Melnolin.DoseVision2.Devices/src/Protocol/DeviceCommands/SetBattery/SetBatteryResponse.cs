/*
 * An empty reply to a battery-setting request that adds no fields to Message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBattery;

public sealed record SetBatteryResponse : Message
{
}
