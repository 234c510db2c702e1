/*
 * Decodes a watchdog early-warning log record whose 32-bit mask marks the blocking tasks, with bit
 * n standing for the Tasks member whose value is n. The indexer tests one task's bit, and ToString
 * runs every Tasks value through it to list the set ones after a timestamp.
 */
using System;
using System.Linq;
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

public sealed record WdtEarlyWarnLogEntry(
    EventLogEntryPointer          Pointer,
    EventTimestamp                Timestamp,
    WdtEarlyWarnLogEntry.TasksBitfield BlockingTasks
)
    : EventLogEntry(Pointer, Timestamp)
{
    #region Nested type: TasksBitfield

    public record struct TasksBitfield(uint Bitfield)
    {
        /// <summary>
        /// These are index bounds of the value array, 0 and 23 for the 24 members, and they match
        /// task values only because the members run from 0 without gaps.
        /// </summary>
        private static readonly int Minimum = Enum.GetValues(typeof(Tasks)).GetLowerBound(0);
        private static readonly int Maximum = Enum.GetValues(typeof(Tasks)).GetUpperBound(0);

        /// <summary>
        /// The range check rejects values outside 0..23 before the shift, because a C# uint shift
        /// uses only the low five bits of its count and value 32 would otherwise test bit 0; bits
        /// 24 to 31 are never reported. Example: Bitfield 0x5 makes eST_WATCHDOG and eST_POWER
        /// true.
        /// </summary>
        public bool this[Tasks task] => (int)task <= Maximum && (int)task >= Minimum && ((Bitfield & (1U << (int)task)) == (1U << (int)task));

        #region Task ID

        public enum Tasks: int
        {
            eST_WATCHDOG = 0,
            eST_I2C_RECOVER,
            eST_POWER,

            //COMMS
            eST_BLUETOOTH_RX,
            eST_BLUETOOTH_DRIVER_UPDATE,
            eST_GNSS_RX,
            eST_GNSS_UPDATE,
            eST_SERIAL_RX,
            eST_GM_INTERFACE,

            //GM COUNT
            eST_RAD_CALCS,

            //BUTTON
            eST_BUTTON,

            //NFC
            eST_NFC,

            //MENUS
            eST_MENU_EVENTS,
            eST_MENU_UPDATE,
            eST_MENU_TIMEOUT,

            //TEMP&HUM
            eST_TEMP_HUM_UPDATE,

            //ACCELEROMETER
            eST_ACCEL_ADXL343_UPDATE,

            //USB
            eST_USB,

            //LEGACY APP
            eST_APP_DOSEVISION_LEGACY_COMMS,
            eST_APP_BLUETOOTH_COMMS,

            //RTC
            eST_RTC_UPDATE,

            //ALARMS
            eST_ALARM_UPDATE,
            eST_ALARM_ANIMATE,

            //DEVICE COMMS
            eST_APP_DEVICE
        }
        #endregion
    }

    #endregion

    #region Overrides of EventLogEntry

    public override string ToString()
    {
        var stringBuilder = new StringBuilder();
        var timestamp     = Timestamp.ToDateTime();

        stringBuilder.AppendFormat($"{nameof(WdtEarlyWarnLogEntry)}:" +
                                   $" {timestamp.Hour:D2}:{timestamp.Minute:D2}:{timestamp.Second:D2}" +
                                   $" {timestamp.Day:D2}/{timestamp.Month:D2}/{timestamp.Year:D2}");

        // Tasks come out in ascending value order, joined by commas, e.g. "Blocking
        // tasks:eST_WATCHDOG,eST_POWER"; when no bit is set, the string ends in "Blocking tasks:".
        stringBuilder.AppendFormat(@" Blocking tasks:" +
                                   string.Join(',',
                                               Enum.GetValues<TasksBitfield.Tasks>().Where(task => this.BlockingTasks[task])
                                                   .ToArray()));

        return stringBuilder.ToString();
    }
    #endregion
    #region Overrides of EventLogEntry

    public override WdtEarlyWarnLogEntry DeepCopy() => new WdtEarlyWarnLogEntry(this);

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append("BlockingTasks = ");
        // Appends the record struct's generated text, e.g. "TasksBitfield { Bitfield = 5 }".
        builder.Append(this.BlockingTasks.ToString());
        return true;
    }
    #endregion
}
