using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadTimedCount
{
    /// <summary>
    /// Represents a request to read timed count.
    /// </summary>
    [System.Obsolete]
    public sealed record ReadTimedCountRequest : Message
    {
    }
}
