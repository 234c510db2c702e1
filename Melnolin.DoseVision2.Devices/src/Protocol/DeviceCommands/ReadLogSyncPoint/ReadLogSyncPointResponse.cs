/*
 * Carries two event-log positions, the latest entry and the user entry, each stored as an unsigned
 * block revision plus a one-byte entry index. Read fills the four values from a stream in a fixed
 * order and Write emits them in that same order, so the two methods must stay in step for a round
 * trip to work. The two pointer properties combine each revision and index pair into an
 * EventLogEntryPointer whenever they are accessed.
 */
using System;
using System.IO;
using System.Text.Json;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Protocol;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;

public sealed record ReadLogSyncPointResponse : Message
{
    /// <summary>
    /// A new pointer is built on every access from the current revision and index, so it always
    /// matches the most recent Read and has no storage of its own.
    /// </summary>
    public EventLogEntryPointer LatestEventLogDataPointer => new EventLogEntryPointer(LatestBlockRevision, LatestEntryIndex);

    public EventLogEntryPointer UserEventLogDataPointer => new EventLogEntryPointer(UserBlockRevision, UserEntryIndex);

#pragma warning disable CS0612 // Type or member is obsolete
    /// <summary>
    /// The private setters leave Read as the only member here that assigns these four values; a
    /// response that has never been read holds zero in each.
    /// </summary>
    public uint LatestBlockRevision { get; private set; }
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
    public byte LatestEntryIndex { get; private set; }
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
    public uint UserBlockRevision { get; private set; }
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
    public byte UserEntryIndex { get; private set; }
#pragma warning restore CS0612 // Type or member is obsolete

    /// <summary>
    /// The field order is the stream layout: latest revision, latest index, user revision, user
    /// index. Changing the order here without matching it in Write shifts every later field.
    /// </summary>
    public override void Read(Stream stream)
    {
#pragma warning disable CS0612 // Type or member is obsolete
        LatestBlockRevision = ProtocolTypeSerialization.Deserialize<uint>(stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        LatestEntryIndex = stream.ReadUInt8();
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        UserBlockRevision = ProtocolTypeSerialization.Deserialize<uint>(stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        UserEntryIndex = stream.ReadUInt8();
#pragma warning restore CS0612 // Type or member is obsolete
    }

    /// <summary>
    /// Emits the values exactly as they stand, so a response that was never read writes zeros for
    /// all four.
    /// </summary>
    public override void Write(Stream stream)
    {
#pragma warning disable CS0612 // Type or member is obsolete
        ProtocolTypeSerialization.Serialize(LatestBlockRevision, stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        stream.WriteUInt8(LatestEntryIndex);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        ProtocolTypeSerialization.Serialize(UserBlockRevision, stream);
#pragma warning restore CS0612 // Type or member is obsolete

#pragma warning disable CS0612 // Type or member is obsolete
        stream.WriteUInt8(UserEntryIndex);
#pragma warning restore CS0612 // Type or member is obsolete
    }
}
