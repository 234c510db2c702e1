/*
 * Pairs the SetPowerState request and response types with the SetPowerState command-type byte
 * through CommandMessage.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetPowerState
{
    public sealed record SetPowerStateCommand : Common.CommandMessage<SetPowerStateRequest, SetPowerStateResponse>
    {
        public SetPowerStateCommand() : base((byte)DeviceCommandType.SetPowerState)
        {
        }
    }
}
