/*
 * Declares an obsolete response record that adds no fields or members of its own.
 */
using System;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;




namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.UnlockDevice;
using global::System;


[Obsolete]
public sealed record UnlockDeviceResponse : Message
{

}
