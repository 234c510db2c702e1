/*
 * Lists the kinds of device event log entry as one-byte codes: 0x00 through 0x14 run without gaps,
 * and 0xFF stands apart as Invalid.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs
{
    using System;
    using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

    public enum DeviceEventLogEntryType : byte
    {
        Dose = 0x00,
        PeakDoseRate = 0x01,

        PowerEvent = 0x02,
        StateOfCharge = 0x03,
        AlarmEvent = 0x04,
        ChangeUser = 0x05,
        TaskEvent = 0x06,
        Gps = 0x07,
        Environment = 0x08,
        Status = 0x09,
        DebugEvent = 0x0A,
        OperatingMode = 0x0B,

        DoseRate = 0x0C,
        BackgroundDoseRateFiltering = 0x0D,
        ErrorsState = 0x0E,
        WarningsState = 0x0F,
        UnexpectedShutdown = 0x10,
        StackDump = 0x11,
        AssertFailed = 0x12,
        WdtEarlyWarn = 0x13,
        TemperatureAndHumidity = 0x14,

        /// <summary>
        /// Casting any byte to this type succeeds, so an undefined code such as 0x15 becomes an
        /// unnamed value rather than Invalid.
        /// </summary>
        Invalid = 0xFF
    }
}
