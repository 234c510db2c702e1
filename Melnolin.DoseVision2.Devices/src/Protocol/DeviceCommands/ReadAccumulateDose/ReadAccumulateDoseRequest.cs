using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadAccumulateDose;

/// <summary>
/// This command is used to send a request for the amount of accumulated dose, note there are no parameters
/// </summary>
public sealed record ReadAccumulateDoseRequest : Message
{
}
