/*
 * Carries one registration error code as its whole payload, read and written through the shared
 * type serializers. Read and Write touch only this field, so a written response reads back to the
 * same code.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.RegisterDevice;
using global::System.IO;

public sealed record RegisterDeviceResponse : Message
{
    public DeviceRegistrationErrorCode DeviceRegistrationErrorCode { get; set; }
    public override void Read(Stream stream)
    {
        DeviceRegistrationErrorCode = stream.Deserialize<DeviceRegistrationErrorCode>();
    }
    public override void Write(Stream stream)
    {
        DeviceRegistrationErrorCode.Serialize(stream);
    }
}
