/*
 * Defines an obsolete command that pairs the timed count start request with its response type and
 * identifies them by the StartTimedCount command byte.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.StartTimedCount
{
    [Obsolete]
    public sealed record StartTimedCountCommand : CommandMessage<StartTimedCountRequest, StartTimedCountResponse>
    {
        /// <summary>
        /// The command byte comes from DeviceCommandType and is narrowed to byte for the base
        /// constructor.
        /// </summary>
        public StartTimedCountCommand() : base((byte)DeviceCommandType.StartTimedCount)
        {
        }
    }
}
