/*
 * Log entry record that carries a Guid alongside the base pointer and timestamp. Its text form
 * gives the time, the date and then that Guid on one line.
 */
using System;
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries
{
    public sealed record ChangeUserEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, Guid Id)
        : EventLogEntry(Pointer, Timestamp)
    {
        public override string ToString()
        {
            StringBuilder sb = new ();
            DateTime dt = this.Timestamp.ToDateTime();

            sb.Append("ChangeUserEventLogEntry");
            sb.Append(' ');
            sb.AppendFormat($"{dt.Hour:D2}:{dt.Minute:D2}:{dt.Second:D2}");
            sb.Append(' ');
            // D2 only sets a minimum width, so a four-digit year prints in full, as in 05/03/2024.
            sb.AppendFormat($"{dt.Day:D2}/{dt.Month:D2}/{dt.Year:D2}");
            sb.Append(' ');
            sb.Append(this.Id);

            return sb.ToString();
        }
    }
}
