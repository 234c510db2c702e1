/*
 * Declares the set-device-details command message, tying it to its request and response record
 * types.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetDeviceDetails
{
    public sealed record SetDeviceDetailsCommand : CommandMessage<SetDeviceDetailsRequest, SetDeviceDetailsResponse>
    {
        /// <summary>
        /// Passes the SetDeviceDetails enum value, narrowed to a byte, to the base.
        /// </summary>
        public SetDeviceDetailsCommand()
            : base((byte)DeviceCommandType.SetDeviceDetails)
        {
        }
    }
}
