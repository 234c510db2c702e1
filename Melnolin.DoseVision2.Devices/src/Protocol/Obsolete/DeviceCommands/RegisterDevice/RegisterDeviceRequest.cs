/*
 * Carries a single string key that Read and Write pass through the shared Deserialize and
 * Serialize helpers, so both ends must agree on that string encoding.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.RegisterDevice;
using global::System.IO;

public sealed record RegisterDeviceRequest : Message
{
    /// <summary>
    /// Starts as an empty string rather than null, so Write has a value before any Read.
    /// </summary>
    public string Key { get; set; } = string.Empty;

    public override void Read(Stream stream)
    {
        Key = stream.Deserialize<string>();
    }

    public override void Write(Stream stream)
    {
        Key.Serialize(stream);
    }
}
