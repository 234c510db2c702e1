/*
 * Ties the WritePeakDoseRateResetBehavior command code to its request and response types, so the
 * typed send has one command identity.
 */
using System.Text;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WritePeakDoseRateResetBehavior
{
    public sealed record WritePeakDoseRateResetBehaviorCommand : CommandMessage<WritePeakDoseRateResetBehaviorRequest, WritePeakDoseRateResetBehaviorResponse>
    {
        public WritePeakDoseRateResetBehaviorCommand() : base((byte)DeviceCommandType.WritePeakDoseRateResetBehavior) { }

        /// <summary>
        /// Delegates to the base, so ToString shows only the base record's members.
        /// </summary>
        protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
    }
}
