/*
 * Reads a saved event log from the file path in args[0] through an entry reader and a group
 * reader, then prints each group, numbered from 1, with its entries and their pointers; returns
 * exit code 0.
 */
using Melnolin.DoseVision2.Devices.EventLogs;

namespace Melnolin.Examples;

/// <summary>Reads a saved event log file and prints its entries group by group.</summary>
public static class EventLogExample
{
    public static async Task<int> Run(string[] args)
    {
        var source = new FileEventLogDataSource(args[0]);
        var groupReader = new EventLogEntryGroupReader(new EventLogEntryReader(source));

        var number = 0;
        await foreach (var group in groupReader.ReadEventLogEntryGroup())
        {
            Console.WriteLine($"Group {++number} ({group.Entries.Length} entries, complete: {group.IsCompleteGroup})");
            foreach (var entry in group.Entries)
                Console.WriteLine($"  {entry.Pointer} {entry}");
        }

        return 0;
    }
}
