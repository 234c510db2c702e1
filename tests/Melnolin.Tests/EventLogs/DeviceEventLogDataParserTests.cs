/*
 * Checks the event log parser on hand-built byte streams: each entry type must consume exactly its
 * payload, fields must decode, and a truncated, unknown or badly sized entry must end the run.
 * Each entry is a type byte with bit 0x80 set when a 4-byte timestamp follows, then its payload.
 * Entries get pointers with revision 7, counting up from the requested index.
 */
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;

namespace Melnolin.Tests.EventLogs;

public class DeviceEventLogDataParserTests
{
    /// <summary>
    /// Sets 0x80 on the type byte and appends the timestamp in BitConverter's byte order before the
    /// payload.
    /// </summary>
    internal static byte[] Entry(DeviceEventLogEntryType type, uint timestamp, params byte[] payload) =>
        new[] { (byte)((byte)type | 0x80) }.Concat(BitConverter.GetBytes(timestamp)).Concat(payload).ToArray();

    internal static byte[] Dose(uint timestamp, uint dose) => Entry(DeviceEventLogEntryType.Dose, timestamp, BitConverter.GetBytes(dose));

    /// <summary>
    /// The data is wrapped as though it had been read at revision 7 from the given index, which is
    /// where the pointers start.
    /// </summary>
    private static IReadOnlyList<EventLogEntry> Parse(byte[] data, byte index = 0) =>
        DeviceEventLogDataParser.Parse(new EventLogData { RequestedDataPointer = new EventLogEntryPointer(7, index), Data = data });

    [Theory]
    [InlineData(DeviceEventLogEntryType.Dose, 4, typeof(DoseEventLogEntry))]
    [InlineData(DeviceEventLogEntryType.PeakDoseRate, 4, typeof(PeakDoseRateEventLogEntry))]
    [InlineData(DeviceEventLogEntryType.PowerEvent, 1, typeof(PowerStateChangeLogEntry))]
    [InlineData(DeviceEventLogEntryType.ChangeUser, 16, typeof(ChangeUserEventLogEntry))]
    [InlineData(DeviceEventLogEntryType.Status, 1, typeof(StatusEventLogEntry))]
    [InlineData(DeviceEventLogEntryType.TaskEvent, 5, typeof(TaskEventLogEntry))]
    [InlineData(DeviceEventLogEntryType.StateOfCharge, 13, typeof(StateOfChargeLogEntry))]
    [InlineData(DeviceEventLogEntryType.Gps, 9, typeof(GpsEventLogEntry))]
    [InlineData(DeviceEventLogEntryType.OperatingMode, 1, typeof(OperatingModeEventLogEntry))]
    [InlineData(DeviceEventLogEntryType.DoseRate, 4, typeof(DoseRateLogEntry))]
    [InlineData(DeviceEventLogEntryType.BackgroundDoseRateFiltering, 5, typeof(BackgroundDoseRateFilteringLogEntry))]
    [InlineData(DeviceEventLogEntryType.UnexpectedShutdown, 20, typeof(UnexpectedShutdownLogEntry))]
    [InlineData(DeviceEventLogEntryType.StackDump, 32, typeof(StackDumpLogEntry))]
    [InlineData(DeviceEventLogEntryType.AssertFailed, 44, typeof(AssertFailedLogEntry))]
    [InlineData(DeviceEventLogEntryType.WdtEarlyWarn, 4, typeof(WdtEarlyWarnLogEntry))]
    [InlineData(DeviceEventLogEntryType.TemperatureAndHumidity, 6, typeof(TemperatureAndHumidityLogEntry))]
    public void EachEntryTypeReadsItsPayloadAndTheNextEntryFollows(DeviceEventLogEntryType type, int payloadLength, Type expected)
    {
        // The zeroed payload is followed by a dose entry; if the parser read too many or too few
        // bytes, the second entry would not decode as pointer (7,1), time 60, dose 123.
        var entries = Parse(Entry(type, 50, new byte[payloadLength]).Concat(Dose(60, 123)).ToArray());

        Assert.Equal(2, entries.Count);
        Assert.IsType(expected, entries[0]);
        Assert.Equal(50u, entries[0].Timestamp.Timestamp);
        Assert.Equal(new DoseEventLogEntry(new EventLogEntryPointer(7, 1), 60, 123), entries[1]);
    }

    [Fact]
    public void VariableAndBitfieldEntriesDecodeTheirFields()
    {
        var user = Guid.NewGuid();
        // StateOfCharge bytes 1,0,0,0,2,0,0,0 form 0x0000000200000001 and the next byte 1 sets
        // Trusted; DebugEvent starts with a length of 2, and the error and warning entries start
        // with a field width of 4 and 8 bytes, the delta being the second field.
        var data = Entry(DeviceEventLogEntryType.ChangeUser, 1, user.ToByteArray())
            .Concat(Entry(DeviceEventLogEntryType.StateOfCharge, 2, 1, 0, 0, 0, 2, 0, 0, 0, 1, 9, 0, 0, 0))
            .Concat(Entry(DeviceEventLogEntryType.DebugEvent, 3, 2, (byte)'h', (byte)'i'))
            .Concat(Entry(DeviceEventLogEntryType.ErrorsState, 4, 4, 1, 0, 0, 0, 3, 0, 0, 0))
            .Concat(Entry(DeviceEventLogEntryType.WarningsState, 5, new byte[] { 8 }.Concat(BitConverter.GetBytes(5UL)).Concat(BitConverter.GetBytes(6UL)).ToArray()))
            .Concat(Entry(DeviceEventLogEntryType.TemperatureAndHumidity, 6, 20, 0, 0, 0, 55, 0))
            .Concat(new byte[] { (byte)DeviceEventLogEntryType.Dose, 1, 0, 0, 0 }) // no timestamp bit
            .ToArray();

        var entries = Parse(data);

        Assert.Equal(user, Assert.IsType<ChangeUserEventLogEntry>(entries[0]).Id);
        var charge = Assert.IsType<StateOfChargeLogEntry>(entries[1]);
        Assert.Equal(0x0000000200000001UL, charge.StateOfCharge);
        Assert.True(charge.Trusted);
        Assert.Equal("hi"u8.ToArray(), Assert.IsType<DebugEventLogEntry>(entries[2]).bytes);
        Assert.Equal(new ErrorStateLogEntry.ErrorsBitfield(3), Assert.IsType<ErrorStateLogEntry>(entries[3]).ErrorDeltaBitfield);
        Assert.Equal(6UL, Assert.IsType<WarningStateLogEntry>(entries[4]).ErrorDeltaBitfield.Bitfield);
        Assert.Equal(55, Assert.IsType<TemperatureAndHumidityLogEntry>(entries[5]).Humidity_percentx10);
        // The entry without the timestamp bit gets timestamp 0 and takes the next index, 6.
        Assert.Equal(new DoseEventLogEntry(new EventLogEntryPointer(7, 6), 0, 1), entries[6]);
    }

    [Fact]
    public void TruncatedEntryEndsWithMalformedEntryKeepingItsTimestamp()
    {
        // A GPS entry needs 9 payload bytes and is given 2, so it is cut short.
        var entries = Parse(Dose(10, 1).Concat(Entry(DeviceEventLogEntryType.Gps, 20, 1, 2)).ToArray());

        Assert.Equal(2, entries.Count);
        var malformed = Assert.IsType<MalformedEventLogEntry>(entries[1]);
        Assert.Equal(20u, malformed.Timestamp.Timestamp);
    }

    [Theory]
    [InlineData(DeviceEventLogEntryType.ErrorsState, 8)]
    [InlineData(DeviceEventLogEntryType.WarningsState, 4)]
    [InlineData(DeviceEventLogEntryType.Invalid, 0)]
    public void UnknownTypeOrWrongFieldWidthEndsWithInvalidEntry(DeviceEventLogEntryType type, byte width)
    {
        // ErrorsState with width 8, WarningsState with width 4 and the Invalid type all stop
        // parsing, so the dose entry after them is never returned.
        var entries = Parse(Entry(type, 5, width).Concat(Dose(6, 1)).ToArray());

        Assert.IsType<InvalidEventLogEntry>(Assert.Single(entries));
    }

    [Fact]
    public void EntryPointersWrapWithinTheRevision()
    {
        // Indexes fit in a byte: starting at 255, the next entry wraps to 0 while the revision
        // stays 7.
        var entries = Parse(Dose(1, 1).Concat(Dose(2, 2)).ToArray(), index: 255);

        Assert.Equal(new[] { new EventLogEntryPointer(7, 255), new EventLogEntryPointer(7, 0) }, entries.Select(e => e.Pointer));
    }
}
