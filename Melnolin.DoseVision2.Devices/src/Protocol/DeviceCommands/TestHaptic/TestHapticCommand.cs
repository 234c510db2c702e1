/*
 * Pairs TestHapticRequest with TestHapticResponse under one command message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestHaptic
{
    public sealed record TestHapticCommand
        : CommandMessage<TestHapticRequest, TestHapticResponse>
    {
        /// <summary>
        /// Identified by the TestHaptic command type, cast to a byte.
        /// </summary>
        public TestHapticCommand() : base((byte)DeviceCommandType.TestHaptic)
        {
        }
    }
}
