/*
 * Moves the entry type enum to and from one stream byte by plain casts in each direction.
 */
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.TypeSerializers
{
    /// <summary>
    /// The entry type byte of an event log entry.
    /// </summary>
    public sealed class DeviceEventLogEntryTypeSerializer : IProtocolTypeSerializer<DeviceEventLogEntryType>
    {
        /// <summary>
        /// The cast does not check the value, so a byte with no matching member comes back as an
        /// unnamed enum value.
        /// </summary>
        public DeviceEventLogEntryType DeserializeValue(Stream stream) => (DeviceEventLogEntryType)stream.ReadUInt8();

        public void SerializeValue(DeviceEventLogEntryType value, Stream stream) => stream.WriteUInt8((byte)value);
    }
}
