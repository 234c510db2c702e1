/*
 * Marked obsolete; it declares no fields and inherits Read and Write from Message unchanged.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadStorageRemaining
{
    [System.Obsolete]
    public sealed record SerialReadStorageRemainingRequest : Message
    {
    }
}
