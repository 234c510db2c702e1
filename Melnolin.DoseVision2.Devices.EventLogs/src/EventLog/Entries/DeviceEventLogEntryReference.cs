/*
 * Pairs a parsed entry with its index, block revision and entry index, and exposes the entry's
 * time as a DateTime.
 */
using System;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries
{
    public sealed record DeviceEventLogEntryReference(
        EventLogEntry Entry,
        int Index,
        uint BlockRevision,
        byte EntryIndex
    )
    {
        public DateTime Timestamp => Entry.Timestamp.ToDateTime();
    }
}
