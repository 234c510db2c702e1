/*
 * Log entry record that holds raw bytes. Its text form gives the timestamp and then each byte as a
 * decimal number.
 */
using System;
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries
{
    public sealed record DebugEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, byte[] bytes)
        : EventLogEntry(Pointer, Timestamp)
    {
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            DateTime dt = Timestamp.ToDateTime();

            sb.Append(nameof(DebugEventLogEntry));
            sb.Append(' ');
            sb.Append($"{dt.Hour:D2}:{dt.Minute:D2}:{dt.Second:D2}");
            sb.Append(' ');
            sb.Append($"{dt.Day:D2}/{dt.Month:D2}/{dt.Year:D2}");
            sb.Append(' ');

            // Each byte is followed by ", ", the last one included, so bytes {1, 255} end the text
            // with "1, 255, ". An empty array ends it with the space after the date.
            foreach (var b in bytes)
            {
                sb.Append(b.ToString());
                sb.Append(", ");
            }

            return sb.ToString();
        }
    }
}
