/*
 * Log entry record that carries an accumulated dose as an unsigned count. Its text form gives the
 * time, the date and then that value on one line.
 */
using System;
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries
{
    public sealed record DoseEventLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, uint AccumulatedDose)
        : EventLogEntry(Pointer, Timestamp)
    {
        public override string ToString()
        {
            StringBuilder sb = new ();
            DateTime dt = this.Timestamp.ToDateTime();

            sb.Append("DoseEventLogEntry");
            sb.Append(' ');
            sb.AppendFormat($"{dt.Hour:D2}:{dt.Minute:D2}:{dt.Second:D2}");
            sb.Append(' ');
            sb.AppendFormat($"{dt.Day:D2}/{dt.Month:D2}/{dt.Year:D2}");
            sb.Append(' ');
            // The dose is written as a plain decimal with no unit or scaling, so 1500 prints as
            // 1500.
            sb.Append(this.AccumulatedDose.ToString());

            return sb.ToString();
        }
    }
}
