/*
 * Carries the obsolete serial reply to a battery-level read. It holds one signed int, Value, which
 * is read and written with the stream's ReadInt and WriteInt helpers. Equality, hashing and the
 * text form cover Value after Message's own members, and the copy constructor serves
 * with-expressions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadBatteryLevel
{
    [Obsolete]
    public sealed record SerialReadBatteryLevelResponse : Message
    {
        #region Fields

        private int value;

        #endregion

        #region Properties

        /// <summary>
        /// The setter must write this.value because the setter's implicit parameter, also named
        /// value, hides the field.
        /// </summary>
        public int Value { get => value; set => this.value = value; }

        #endregion

        public override void Read(Stream stream)
        {
            // Nothing here limits the range; whatever int the stream yields, negative values
            // included, is stored as is.
            Value = stream.ReadInt();
        }

        public override void Write(Stream stream)
        {
            stream.WriteInt(Value);
        }

        #region Object overrides

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SerialReadBatteryLevelResponse");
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
            builder.Append("Value = ");
            builder.Append(Value.ToString());
            return true;
        }

        public override int GetHashCode()
        {
            // Computes Message's hash times -1521134295 plus Value's hash, wrapping on overflow.
            // Two responses that differ only in Value will usually, though not always, hash
            // differently.
            return (base.GetHashCode() * -1521134295) + EqualityComparer<int>.Default.GetHashCode(value);
        }

        public bool Equals(SerialReadBatteryLevelResponse? other)
        {
            return (object)this == other || 
                (base.Equals(other) &&
                EqualityComparer<int>.Default.Equals(value, other.value));
        }

        private SerialReadBatteryLevelResponse(SerialReadBatteryLevelResponse original)
           : base(original)
        {
            this.value = original.value;
        }

        public SerialReadBatteryLevelResponse()
        {
        }
        #endregion
    }
}
