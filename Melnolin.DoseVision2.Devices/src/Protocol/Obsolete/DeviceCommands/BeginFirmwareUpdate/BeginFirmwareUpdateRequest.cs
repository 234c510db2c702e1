/*
 * Carries the obsolete begin-firmware-update message: the firmware file size, its version, and two
 * CRC32 checksums, one for the plain hex file and one for the encrypted file. Read and Write move
 * the four values through ProtocolTypeSerialization in one fixed order, and that order is the
 * whole wire layout, because nothing else marks where a field starts. The remaining members give
 * the record its text form, value equality and hashing over the same four fields, each chained
 * after Message's own part.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Types;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.BeginFirmwareUpdate
{
    [Obsolete]
    public sealed record BeginFirmwareUpdateRequest : Message
    {
        #region Fields

        /// <summary>
        /// Equals, GetHashCode and the copy constructor read these backing fields directly. A new
        /// field has to be added to all three and to Read, Write and PrintMembers, or copies,
        /// comparisons and the wire form will drift apart.
        /// </summary>
        private uint size;
        private FirmwareVersion version;
        private uint hexCrc32;
        private uint encryptedCrc32;

        #endregion

        #region Properties

        /// <summary>
        /// Total size of the firmware hex file.
        /// </summary>
        [Description("Total size of the firmware hex file.")]
        public uint Size { get => size; set => size = value; }

        /// <summary>
        /// Versin number of the firmware file.
        /// </summary>
        [Description("Versin number of the firmware file.")]
        public FirmwareVersion Version { get => version; set => version = value; }

        /// <summary>
        /// CRC32 of the firmware hex file, before it has been crypted.
        /// </summary>
        [Description("CRC32 of the firmware hex file, before it has been crypted.")]
        public uint HexCrc32 { get => hexCrc32; set => hexCrc32 = value; }
        
        /// <summary>
        /// CRC32 of the firmware hex file, after it has been encrypted.
        /// </summary>
        [Description("CRC32 of the firmware hex file, after it has been encrypted.")]
        public uint EncryptedCrc32 { get => encryptedCrc32; set => encryptedCrc32 = value; }

        #endregion

        /// <summary>
        /// Fields are read back to back with no separators, in the same order Write uses. Reading
        /// them in any other order would shift every later field.
        /// </summary>
        public override void Read(Stream stream)
        {
            Size = ProtocolTypeSerialization.Deserialize<uint>(stream);
            Version = ProtocolTypeSerialization.Deserialize<FirmwareVersion>(stream);
            HexCrc32 = ProtocolTypeSerialization.Deserialize<uint>(stream);
            EncryptedCrc32 = ProtocolTypeSerialization.Deserialize<uint>(stream);
        }

        public override void Write(Stream stream)
        {
            ProtocolTypeSerialization.Serialize<uint>(Size, stream);
            ProtocolTypeSerialization.Serialize<FirmwareVersion>(Version, stream);
            ProtocolTypeSerialization.Serialize<uint>(HexCrc32, stream);
            ProtocolTypeSerialization.Serialize<uint>(EncryptedCrc32, stream);
        }

        #region Object overrides

        /// <summary>
        /// Produces text of the form "BeginFirmwareUpdateRequest { Size = 1024, Version = ...,
        /// HexCrc32 = ..., EncryptedCrc32 = ... }". The space before '}' is added only when
        /// PrintMembers reports that it wrote something.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("BeginFirmwareUpdateRequest");
            builder.Append(" { ");
            if (PrintMembers(builder))
            {
                builder.Append(' ');
            }
            builder.Append('}');
            return builder.ToString();
        }

        protected override bool PrintMembers(StringBuilder builder)
        {
            // Base members come first, and the comma is added only when the base wrote some, so
            // the member list never starts with ", ".
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("Size = ");
            builder.Append(Size.ToString());
            builder.Append(", Version = ");
            // Version is appended through the object overload, so its text comes from
            // FirmwareVersion's own ToString.
            builder.Append(Version);
            builder.Append(", HexCrc32 = ");
            builder.Append(HexCrc32.ToString());
            builder.Append(", EncryptedCrc32 = ");
            builder.Append(EncryptedCrc32.ToString());
            // Always returns true, so ToString always adds the space before the closing brace.
            return true;
        }

        public override int GetHashCode()
        {
            // Starts from Message's hash and folds in each field by multiplying the running value
            // by -1521134295 and adding that field's hash. The arithmetic wraps on overflow in the
            // default unchecked context. Field order matters, so swapping two unequal field values
            // gives a different hash.
            int num = base.GetHashCode();
            num = (num * -1521134295) + EqualityComparer<uint>.Default.GetHashCode(size);
            num = (num * -1521134295) + EqualityComparer<FirmwareVersion>.Default.GetHashCode(version);
            num = (num * -1521134295) + EqualityComparer<uint>.Default.GetHashCode(hexCrc32);
            return (num * -1521134295) + EqualityComparer<uint>.Default.GetHashCode(encryptedCrc32);
        }

        /// <summary>
        /// The reference check short-circuits same-instance comparisons. other is dereferenced only
        /// after base.Equals succeeds, so a null other depends on base.Equals returning false.
        /// </summary>
        public bool Equals(BeginFirmwareUpdateRequest? other)
        {
            return (object)this == other || 
                (base.Equals(other) &&
                EqualityComparer<uint>.Default.Equals(size, other.size) &&
                EqualityComparer<FirmwareVersion>.Default.Equals(version, other.version) &&
                EqualityComparer<uint>.Default.Equals(hexCrc32, other.hexCrc32) &&
                EqualityComparer<uint>.Default.Equals(encryptedCrc32, other.encryptedCrc32));
        }

        /// <summary>
        /// Copy constructor used by the record's with-expression; it copies all four fields after
        /// the base constructor has copied Message's state.
        /// </summary>
        private BeginFirmwareUpdateRequest(BeginFirmwareUpdateRequest original)
           : base(original)
        {
            this.size = original.size;
            this.version = original.version;
            this.hexCrc32 = original.hexCrc32;
            this.encryptedCrc32 = original.encryptedCrc32;
        }

        public BeginFirmwareUpdateRequest()
        {
        }
        #endregion
    }
}
