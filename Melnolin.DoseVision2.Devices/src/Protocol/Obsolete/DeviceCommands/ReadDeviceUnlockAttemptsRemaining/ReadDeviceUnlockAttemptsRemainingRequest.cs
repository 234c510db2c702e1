/*
 * Declares a message with no fields and no Read or Write override of its own.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDeviceUnlockAttemptsRemaining
{
    [Obsolete]
    public sealed record ReadDeviceUnlockAttemptsRemainingRequest : Message
    {
    }
}
