/*
 * Defines the obsolete end-firmware-update request, a message with no fields of its own. It
 * overrides neither Read nor Write here, and its text form, equality and hash come entirely from
 * Message.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.EndFirmwareUpdate
{
    [Obsolete]
    public sealed record EndFirmwareUpdateRequest : Message
    {
        #region Object overrides

        /// <summary>
        /// When base.PrintMembers writes nothing and returns false, the result is
        /// "EndFirmwareUpdateRequest { }" with no extra space before the brace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("EndFirmwareUpdateRequest");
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
            return base.PrintMembers(builder);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Equals(EndFirmwareUpdateRequest? other)
        {
            return (object)this == other || 
                (base.Equals(other));
        }

        /// <summary>
        /// Used by with-expressions; there is no state beyond Message's to copy.
        /// </summary>
        private EndFirmwareUpdateRequest(EndFirmwareUpdateRequest original)
           : base(original)
        {
        }

        public EndFirmwareUpdateRequest()
        {
        }
        #endregion
    }
}
