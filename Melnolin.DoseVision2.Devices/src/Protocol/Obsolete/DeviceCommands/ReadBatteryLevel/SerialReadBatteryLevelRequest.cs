/*
 * Defines the obsolete serial read-battery-level request, a message that carries nothing beyond
 * Message itself. It overrides neither Read nor Write, and its text, equality and hashing all
 * defer to the base.
 */
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadBatteryLevel
{
    [Obsolete]
    public sealed record SerialReadBatteryLevelRequest : Message
    {
        #region Object overrides

        /// <summary>
        /// If base.PrintMembers writes nothing and returns false, this yields
        /// "SerialReadBatteryLevelRequest { }" with no extra space before the brace.
        /// </summary>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SerialReadBatteryLevelRequest");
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

        public bool Equals(SerialReadBatteryLevelRequest? other)
        {
            return (object)this == other || 
                (base.Equals(other));
        }

        /// <summary>
        /// Copy constructor for with-expressions; only Message's state exists to copy.
        /// </summary>
        private SerialReadBatteryLevelRequest(SerialReadBatteryLevelRequest original)
           : base(original)
        {
        }

        public SerialReadBatteryLevelRequest()
        {
        }
        #endregion
    }
}
