/*
 * Carries the obsolete end-firmware-update reply, whose only payload is a FirmwareUpdateErrorCode.
 * The code travels through ReadUint and WriteUint and is narrowed to a byte on both sides. The
 * rest of the record provides text, equality and hashing over that one field on top of Message.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.EndFirmwareUpdate
{
    [Obsolete]
    public sealed record EndFirmwareUpdateResponse : Message
    {
        #region Fields

        private FirmwareUpdateErrorCode firmwareUpdateErrorCode;

        #endregion

        #region Properties

        public FirmwareUpdateErrorCode FirmwareUpdateErrorCode { get => firmwareUpdateErrorCode; set => firmwareUpdateErrorCode = value; }

        #endregion

        public override void Read(Stream stream)
        {
            // The value from ReadUint is cast to byte before the enum cast, so only its low 8 bits
            // survive in the default unchecked context; for example, 0x00000102 becomes 2. The
            // enum cast accepts any byte, whether or not it names a defined
            // FirmwareUpdateErrorCode member.
            FirmwareUpdateErrorCode = (FirmwareUpdateErrorCode)(byte)stream.ReadUint();
        }

        public override void Write(Stream stream)
        {
            // The same byte cast is applied on the way out, so the written value always lies in 0
            // to 255 and matches what Read keeps.
            stream.WriteUint((byte)FirmwareUpdateErrorCode);
        }

        #region Object overrides

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("EndFirmwareUpdateResponse");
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
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }
            builder.Append("FirmwareUpdateErrorCode = ");
            // Enum ToString prints the member name, or the plain number when the value matches no
            // member.
            builder.Append(FirmwareUpdateErrorCode.ToString());
            return true;
        }

        public override int GetHashCode()
        {
            return (base.GetHashCode() * -1521134295) + EqualityComparer<FirmwareUpdateErrorCode>.Default.GetHashCode(firmwareUpdateErrorCode);
        }

        public bool Equals(EndFirmwareUpdateResponse? other)
        {
            return (object)this == other || 
                (base.Equals(other) &&
                EqualityComparer<FirmwareUpdateErrorCode>.Default.Equals(firmwareUpdateErrorCode, other.firmwareUpdateErrorCode));
        }

        private EndFirmwareUpdateResponse(EndFirmwareUpdateResponse original)
           : base(original)
        {
            this.firmwareUpdateErrorCode = original.firmwareUpdateErrorCode;
        }

        public EndFirmwareUpdateResponse()
        {
        }
        #endregion
    }
}
