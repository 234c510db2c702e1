/*
 * Declares the set-battery command message, tying it to its request and response record types.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBattery
{
    public sealed record SetBatteryCommand : CommandMessage<SetBatteryRequest, SetBatteryResponse>
    {
        /// <summary>
        /// Passes the SetBattery enum value, narrowed to a byte, to the base.
        /// </summary>
        public SetBatteryCommand()
            : base((byte)DeviceCommandType.SetBattery)
        {
        }
    }
}
