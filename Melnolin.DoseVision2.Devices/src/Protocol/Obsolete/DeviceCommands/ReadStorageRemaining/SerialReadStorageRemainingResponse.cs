/*
 * Holds two int counts, total and remaining kilobytes, read and written in that fixed order. Read
 * mirrors Write, so swapping either pair of lines would make the two counts trade places on a
 * round trip.
 */
using System.IO;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadStorageRemaining
{
    [System.Obsolete]
    public sealed record SerialReadStorageRemainingResponse : Message
    {
        public int TotalKilobytes { get; set; }
        /// <summary>
        /// Nothing here ties this to TotalKilobytes; whatever int the stream holds is kept as is.
        /// </summary>
        public int KilobytesRemaining { get; set; }

        public override void Read(Stream stream)
        {
            // Read our total byte count
            TotalKilobytes = stream.ReadInt();
            // And the remaining byte count
            KilobytesRemaining = stream.ReadInt();
        }

        public override void Write(Stream stream)
        {
            stream.WriteInt(TotalKilobytes);
            stream.WriteInt(KilobytesRemaining);
        }
    }
}
