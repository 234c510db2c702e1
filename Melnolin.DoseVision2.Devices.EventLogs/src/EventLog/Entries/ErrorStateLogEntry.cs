/*
 * Log entry record holding two 64-bit error masks, one for the current error state and one for
 * which errors changed. An indexer reads a single error's bit from a mask. The text form lists
 * only the changed errors, grouped as SET or CLEAR according to their current state.
 */
using System;
using System.Linq;
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries
{
    public sealed record ErrorStateLogEntry(EventLogEntryPointer Pointer, EventTimestamp Timestamp, ErrorStateLogEntry.ErrorsBitfield ErrorStateBitfield, ErrorStateLogEntry.ErrorsBitfield ErrorDeltaBitfield)
        : EventLogEntry(Pointer, Timestamp)
    {
        public record struct ErrorsBitfield(ulong Bitfield)
        {
            /// <summary>
            /// GetLowerBound and GetUpperBound return array index bounds, 0 and count minus one
            /// (here 0 and 5). These match the enum's values only while the values run contiguously
            /// from zero.
            /// </summary>
            private static readonly int Minimum = Enum.GetValues(typeof(DiagnosticsErrors)).GetLowerBound(0);

            private static readonly int Maximum = Enum.GetValues(typeof(DiagnosticsErrors)).GetUpperBound(0);

            public bool this[DiagnosticsErrors error]
            {
                get
                {
                    if ((int) error > Maximum || (int) error < Minimum)
                    {
                        return false;
                    }

                    // Masks out the single bit at the error's numeric value. For example, Bitfield
                    // 10 (binary 1010) gives true for value 1 and false for value 2.
                    return ((long) Bitfield & (1L << (int) error)) == 1L << (int) error;
                }
            }

            public enum DiagnosticsErrors
            {
                eDERROR_GM_INTERFACE_RAD_EVENT_BUFFER_OVERFLOW = 0,
                eDERROR_SV_RAD_COUNTS_DOSE_TOO_LARGE = 1,
                eDERROR_RTC_MASTER_CLOCK_INITIALISE_FAIL = 2,
                eDERROR_RTC_MASTER_CLOCK_OSCILLATOR_STOPPED = 3,
                eDERROR_RTC_MASTER_CLOCK_INVALID_DATETIME = 4,
                eDERROR_RTC_BATT_REMOVAL_INITIALISE_FAIL = 5,
            };
        }

        public override string ToString()
        {
            StringBuilder sb = new ();
            DateTime dt = Timestamp.ToDateTime();

            sb.AppendFormat($"{nameof(ErrorStateLogEntry)}:" +
                $" {dt.Hour:D2}:{dt.Minute:D2}:{dt.Second:D2} {dt.Day:D2}/{dt.Month:D2}/{dt.Year:D2}");

            // Keeps the errors whose delta bit is set and splits them by current state. Descending
            // order puts key 1 first, so CLEAR prints before SET. For example, delta 5 with state
            // 1 prints CLEAR with error 2's name, then SET with error 0's name.
            var ordered = Enum.GetValues<ErrorsBitfield.DiagnosticsErrors>()
                .Where(error => ErrorDeltaBitfield[error])
                .GroupBy(error => ErrorStateBitfield[error])
                .OrderByDescending(group => group.Key ? 0 : 1)
                .Where(group => group.Any());

            foreach (var group in ordered)
            {
                sb.AppendFormat(" " + (group.Key ? "SET" : "CLEAR") + ":" + string.Join(',', group.ToArray()));
            }

            return sb.ToString();
        }
    }
}
