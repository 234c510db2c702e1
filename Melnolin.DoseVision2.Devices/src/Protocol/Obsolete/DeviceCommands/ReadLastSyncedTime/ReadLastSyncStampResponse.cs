/*
 * Carries the device's last sync timestamp and its UTC offset as a message body. Read and Write
 * handle the timestamp first and the offset second, and that order must stay the same in both for
 * a written message to read back with the same values.
 */
using System;
using System.IO;

using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadLastSyncedTime
{
    /// <summary>
    /// Represents a Response to a ReadLastSyncedTimeRequest.
    /// </summary>
    [System.Obsolete]
    public sealed record ReadLastSyncStampResponse : Message
    {
        public DateTime LastSyncStamp { get; set; }
        /// <summary>
        /// Kept as its own field rather than folded into LastSyncStamp, so the stamp and its offset
        /// travel as two separate values.
        /// </summary>
        public UtcOffset UtcOffset { get; set; }

        public override void Read(Stream stream)
        {
            // Read timestamp from stream.
            LastSyncStamp = stream.ReadDateTime();
            // Read the UTC offset from the stream.
            UtcOffset = stream.ReadEnum<UtcOffset>();
        }

        public override void Write(Stream stream)
        {
            stream.WriteDateTime(LastSyncStamp);
            stream.WriteEnum(UtcOffset);
        }
    }
}
