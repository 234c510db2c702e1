/*
 * Pairs the SetSimulation request and response types with the SetSimulation command-type byte
 * through CommandMessage.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetSimulation
{
    public sealed record SetSimulationCommand : Common.CommandMessage<SetSimulationRequest, SetSimulationResponse>
    {
        public SetSimulationCommand() : base((byte)DeviceCommandType.SetSimulation)
        {
        }
    }
}
