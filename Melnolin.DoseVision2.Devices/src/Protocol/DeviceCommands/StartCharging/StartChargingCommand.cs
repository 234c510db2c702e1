/*
 * Pairs the StartCharging request and response types with the StartCharging command-type byte
 * through CommandMessage.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartCharging
{
    public sealed record StartChargingCommand : Common.CommandMessage<StartChargingRequest, StartChargingResponse>
    {
        public StartChargingCommand() : base((byte)DeviceCommandType.StartCharging)
        {
        }
    }
}
