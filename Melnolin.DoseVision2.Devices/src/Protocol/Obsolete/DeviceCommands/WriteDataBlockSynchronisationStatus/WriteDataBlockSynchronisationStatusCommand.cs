/*
 * Declares the write synchronisation status command as a command message that pairs its request
 * and response types, taking its command byte from the matching DeviceCommandType value cast to
 * byte.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.WriteDataBlockSynchronisationStatus
{
    [Obsolete]
    public sealed record WriteDataBlockSynchronisationStatusCommand
       : CommandMessage<WriteDataBlockSynchronisationStatusRequest, WriteDataBlockSynchronisationStatusResponse>
    {
        public WriteDataBlockSynchronisationStatusCommand()
            : base((byte)DeviceCommandType.WriteDataBlockSynchronisationStatus)
        {

        }
    }
}
