/*
 * Holds the organisation Guid that a device reports, and moves it to and from a stream. Read fills
 * OrganisationId with the stream's Guid helper and Write puts it back with the matching helper, so
 * the two must stay in step. ToString, GetHashCode and Equals all work from OrganisationId plus
 * the record's type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId
{
    public sealed record ReadOrganisationIdResponse : IMessage
    {
        private Type EqualityContract => typeof(ReadOrganisationIdResponse);

        public Guid OrganisationId { get; set; }

        public void Read(Stream stream)
        {
            OrganisationId = stream.ReadGuid();
        }

        public void Write(Stream stream)
        {
            stream.WriteGuid(OrganisationId);
        }

        /// <inheritdoc />
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append(nameof(ReadOrganisationIdResponse));
            builder.Append(" { ");
            // PrintMembers always returns true, so the output takes the form
            // "ReadOrganisationIdResponse { OrganisationId = <guid> }" with a space before the
            // closing brace.
            if (PrintMembers(builder))
                builder.Append(' ');
            builder.Append('}');
            return builder.ToString();
        }

        private bool PrintMembers(StringBuilder builder)
        {
            // Throws InsufficientExecutionStackException instead of overflowing if the call stack
            // is already too deep.
            RuntimeHelpers.EnsureSufficientExecutionStack();
            builder.Append(nameof(OrganisationId));
            builder.Append(" = ");
            builder.Append(OrganisationId);
            return true;
        }

        public override int GetHashCode()
        {
            // Mixes the type's hash and the Guid's hash with a fixed multiplier, so instances of
            // this type with equal Guids hash alike.
            return EqualityComparer<Type>.Default.GetHashCode(EqualityContract) * -1521134295 + EqualityComparer<Guid>.Default.GetHashCode(OrganisationId);
        }

        public bool Equals(ReadOrganisationIdResponse? other)
        {
            // Two instances are equal when they are the same object, or when other is non-null,
            // has the same EqualityContract and holds the same Guid.
            return ReferenceEquals(this, other) || other is not null && EqualityContract == other.EqualityContract && EqualityComparer<Guid>.Default.Equals(OrganisationId, other.OrganisationId);
        }
    }
}
