/*
 * Pairs StopChargingLogicRequest with StopChargingLogicResponse under one command message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StopChargingLogic
{
    public sealed record StopChargingLogicCommand
        : CommandMessage<StopChargingLogicRequest, StopChargingLogicResponse>
    {
        /// <summary>
        /// Identifies the message by the StopChargingLogic enum value, cast to a byte.
        /// </summary>
        public StopChargingLogicCommand() : base((byte)DeviceCommandType.StopChargingLogic)
        {
        }
    }
}
