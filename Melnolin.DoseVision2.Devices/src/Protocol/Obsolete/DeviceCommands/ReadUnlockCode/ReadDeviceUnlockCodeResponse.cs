using System.IO;

using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadUnlockCode
{
    [System.Obsolete]
    public sealed record ReadDeviceUnlockCodeResponse : Message
    {
        /// <summary>
        /// The whole payload is this one uint; Read and Write must stay mirrored so a round trip
        /// keeps it.
        /// </summary>
        public uint Code { get; set; }

        public override void Read(Stream stream)
        {
            // Read the unlock code from our stream....
            Code = stream.ReadUint();
        }

        public override void Write(Stream stream)
        {
            // Write our value into the stream.
            stream.WriteUint(Code);
        }
    }
}
