/*
 * Binds the ReadDeviceUnlockAttemptsRemaining request and response types into one command message
 * that has a fixed command code.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDeviceUnlockAttemptsRemaining;

using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

[Obsolete]
public sealed record ReadDeviceUnlockAttemptsRemainingCommand : CommandMessage<ReadDeviceUnlockAttemptsRemainingRequest, ReadDeviceUnlockAttemptsRemainingResponse>
{
    /// <summary>
    /// The command code is the literal 35, not a DeviceCommandType member.
    /// </summary>
    public ReadDeviceUnlockAttemptsRemainingCommand()
        : base(35)
    {
    }
}
