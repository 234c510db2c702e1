/*
 * Ties the WriteLogSyncPoint command code to its request and response types for typed sends.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLogSyncPoint
{
    public sealed record WriteLogSyncPointCommand : CommandMessage<WriteLogSyncPointRequest, WriteLogSyncPointResponse>
    {
        public WriteLogSyncPointCommand() : base((byte)DeviceCommandType.WriteLogSyncPoint) { }

        /// <summary>
        /// Prints only the base record's members, since this record declares none of its own.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
    }
}
