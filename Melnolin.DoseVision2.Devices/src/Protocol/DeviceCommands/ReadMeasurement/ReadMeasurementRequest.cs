/*
 * Request record with no fields or overrides of its own.
 */
using System.Text.Json;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadMeasurement;

public sealed record ReadMeasurementRequest : Message
{
}
