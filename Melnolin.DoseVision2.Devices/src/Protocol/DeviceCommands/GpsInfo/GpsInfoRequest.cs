/*
 * Declares the GpsInfo request message, which adds no fields of its own, so its text form, hash
 * and equality reduce to those of the base Message.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.GpsInfo
{
    /// <summary>
    /// Defines a GpsInfo command request.
    /// </summary>
    public sealed record GpsInfoRequest : Common.Message
    {
        protected override System.Type EqualityContract => typeof(GpsInfoRequest);

        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("GpsInfoRequest");
            stringBuilder.Append(" { ");
            // If the base prints no members, no extra space is added and the result is
            // "GpsInfoRequest { }".
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }

            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        protected override bool PrintMembers(StringBuilder builder)
        {
            return base.PrintMembers(builder);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public bool Equals(GpsInfoRequest? other)
        {
            return (object)this == (object?)other || base.Equals((Common.Message?)other);
        }

        /// <summary>
        /// Copy constructor used by with-expressions; there is nothing beyond the base state to
        /// copy.
        /// </summary>
        private GpsInfoRequest(GpsInfoRequest original) : base(original)
        {
        }

        public GpsInfoRequest()
        { }
    }
}
