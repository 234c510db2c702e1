/*
 * Pairs StopChargingRequest with StopChargingResponse under one command message.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StopCharging
{
    public sealed record StopChargingCommand
        : CommandMessage<StopChargingRequest, StopChargingResponse>
    {
        /// <summary>
        /// Casts the StopCharging command type to the byte the base constructor takes.
        /// </summary>
        public StopChargingCommand() : base((byte)DeviceCommandType.StopCharging)
        {
        }
    }
}
