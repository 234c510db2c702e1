/*
 * Pairs the StartChargingLogic request and response types with the StartChargingLogic command-type
 * byte through the CommandMessage base.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.StartChargingLogic
{
    public sealed record StartChargingLogicCommand : Common.CommandMessage<StartChargingLogicRequest, StartChargingLogicResponse>
    {
        public StartChargingLogicCommand() : base((byte)DeviceCommandType.StartChargingLogic)
        {
        }
    }
}
