/*
 * Pairs TestAudioRequest with TestAudioResponse under one command message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.TestAudio
{
    public sealed record TestAudioCommand
        : CommandMessage<TestAudioRequest, TestAudioResponse>
    {
        /// <summary>
        /// Identified by the TestAudio command type, cast to a byte.
        /// </summary>
        public TestAudioCommand() : base((byte)DeviceCommandType.TestAudio)
        {
        }
    }
}
