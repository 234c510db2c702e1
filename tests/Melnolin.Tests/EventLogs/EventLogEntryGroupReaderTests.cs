/*
 * Tests that event-log records written to a temporary file are read back through the file source,
 * entry reader and group reader, and split into groups. Each test packs entry bytes into framed
 * records and then checks group sizes, whether each group is complete, or entry pointers.
 */
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.EventLogs.EventLog.Entries;
using static Melnolin.Tests.EventLogs.DeviceEventLogDataParserTests;

namespace Melnolin.Tests.EventLogs;

public class EventLogEntryGroupReaderTests
{
    /// <summary>
    /// Frames one record as revision, index, next revision, next index and data length in
    /// BitConverter byte order, followed by the data, so the header is 4 + 1 + 4 + 1 + 4 = 14
    /// bytes.
    /// </summary>
    private static byte[] Record(uint revision, byte index, uint nextRevision, byte nextIndex, byte[] data) =>
        BitConverter.GetBytes(revision).Append(index).Concat(BitConverter.GetBytes(nextRevision)).Append(nextIndex)
            .Concat(BitConverter.GetBytes(data.Length)).Concat(data).ToArray();

    private static async Task<List<EventLogEntryGroup>> ReadGroups(params byte[][] blocks)
    {
        var path = Path.GetTempFileName();
        try
        {
            // Arguments are evaluated left to right, so each record gets the current index as its
            // own index and index += 8 as its next index. The first block is numbered 1 and links
            // to 9; the second is numbered 9 and links to 17.
            byte index = 1;
            var file = blocks.SelectMany(block => Record(1, index, 1, index += 8, block)).ToArray();
            await File.WriteAllBytesAsync(path, file);
            var reader = new EventLogEntryGroupReader(new EventLogEntryReader(new FileEventLogDataSource(path)));
            // The whole list is awaited inside try, so the file is read completely before finally
            // deletes it.
            return await reader.ReadEventLogEntryGroup().ToListAsync();
        }
        finally { File.Delete(path); }
    }

    [Fact]
    public async Task SavedLogFileIsReadAndSplitIntoGroups()
    {
        var groups = await ReadGroups(
            Dose(100, 1).Concat(Dose(150, 2)).ToArray(),
            Dose(300, 3).Concat(Dose(310, 4)).ToArray());

        Assert.Equal(new[] { 2, 2 }, groups.Select(g => g.Entries.Length));
        // The first group ends at a split. The second runs to the end of the data and is expected
        // to be incomplete.
        Assert.Equal(new[] { true, false }, groups.Select(g => g.IsCompleteGroup));
        // The second group starts at the second record, whose revision 1 and index 9 come from the
        // numbering in ReadGroups.
        Assert.Equal(new EventLogEntryPointer(1, 9), groups[1].Entries[0].Pointer);
    }

    /// <summary>
    /// Each row holds a label, entry bytes and the expected group sizes. A gap of 91 − 1 = 90 stays
    /// in one group and 92 − 1 = 91 splits, yet charge readings 499 apart stay together. A run of
    /// task or dose-rate entries forms its own group between the doses.
    /// </summary>
    public static TheoryData<string, byte[], int[]> SplitRules => new()
    {
        { "user change", Dose(1, 1).Concat(Entry(DeviceEventLogEntryType.ChangeUser, 2, new byte[16])).ToArray(), new[] { 1, 1 } },
        { "gap of 90 keeps", Dose(1, 1).Concat(Dose(91, 2)).ToArray(), new[] { 2 } },
        { "gap of 91 splits", Dose(1, 1).Concat(Dose(92, 2)).ToArray(), new[] { 1, 1 } },
        { "sparse charge readings stay", Entry(DeviceEventLogEntryType.StateOfCharge, 1, new byte[13]).Concat(Entry(DeviceEventLogEntryType.StateOfCharge, 500, new byte[13])).ToArray(), new[] { 2 } },
        { "time reverses", Dose(50, 1).Concat(Dose(40, 2)).ToArray(), new[] { 1, 1 } },
        { "dose resets", Dose(1, 5).Concat(Dose(2, 4)).ToArray(), new[] { 1, 1 } },
        { "peak dose rate resets", Entry(DeviceEventLogEntryType.PeakDoseRate, 1, 5, 0, 0, 0).Concat(Entry(DeviceEventLogEntryType.PeakDoseRate, 2, 5, 0, 0, 0)).Concat(Entry(DeviceEventLogEntryType.PeakDoseRate, 3, 4, 0, 0, 0)).ToArray(), new[] { 2, 1 } },
        { "task start and stop", Dose(1, 1).Concat(Entry(DeviceEventLogEntryType.TaskEvent, 2, 1, 0, 0, 0, 0)).Concat(Entry(DeviceEventLogEntryType.TaskEvent, 3, 0, 0, 0, 0, 0)).Concat(Dose(4, 2)).ToArray(), new[] { 1, 2, 1 } },
        { "dose rate mode", Dose(1, 1).Concat(Entry(DeviceEventLogEntryType.DoseRate, 2, 1, 0, 0, 0)).Concat(Entry(DeviceEventLogEntryType.DoseRate, 3, 1, 0, 0, 0)).Concat(Dose(4, 2)).ToArray(), new[] { 1, 2, 1 } },
    };

    [Theory]
    [MemberData(nameof(SplitRules))]
    public async Task GroupsSplitByTheirRules(string rule, byte[] data, int[] sizes)
    {
        var groups = await ReadGroups(data);

        // The row label is the failure message, so a failing case names its rule.
        Assert.True(sizes.SequenceEqual(groups.Select(g => g.Entries.Length)), rule);
    }
}
