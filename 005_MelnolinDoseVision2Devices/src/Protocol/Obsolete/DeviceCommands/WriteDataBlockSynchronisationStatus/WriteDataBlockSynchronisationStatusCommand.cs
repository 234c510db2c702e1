using System;
using System.Diagnostics.CodeAnalysis;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.WriteDataBlockSynchronisationStatus
{
    [Obsolete]
    public sealed record WriteDataBlockSynchronisationStatusCommand
       : CommandMessage<WriteDataBlockSynchronisationStatusRequest, WriteDataBlockSynchronisationStatusResponse>
    {
        public WriteDataBlockSynchronisationStatusCommand()
            : base(0xC)// 0d12
        {

        }
    }
}
