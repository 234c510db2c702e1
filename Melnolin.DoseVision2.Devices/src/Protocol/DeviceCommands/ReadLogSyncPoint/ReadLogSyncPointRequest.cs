/*
 * Request record with no fields or overrides beyond what Message defines.
 */
using System.Text.Json;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;

public sealed record ReadLogSyncPointRequest : Message
{
}
