/*
 * Streams event log records from a binary file as an async sequence, reading until end of file or
 * cancellation. Each record is a header (a UInt32 position and byte index for the requested entry,
 * the same pair for the next entry, an Int32 size) followed by that many payload bytes. Each
 * record goes to the optional progress sink before it is yielded.
 */
using System.Text;

namespace Melnolin.DoseVision2.Devices.EventLogs;

public sealed class FileEventLogDataSource : IEventLogDataSource
{
    public FileEventLogDataSource (string filePath)
    {
        FilePath = filePath;
    }

    public string FilePath { get; init; }
    public IProgress<IEventLogDataReaderProgress> ReadEventLogDataProgress { get; init; }

    public async IAsyncEnumerable<EventLogData> ReadEventLogData (
        [System.Runtime.CompilerServices.EnumeratorCancellation]
        CancellationToken cancellationToken = default)
    {
        await using FileStream fileStream = File.OpenRead(FilePath);
        using BinaryReader binaryReader = new BinaryReader(fileStream, Encoding.UTF8, true);
        long position = fileStream.Position;
        long length = fileStream.Length;

        // Cancellation ends the sequence quietly instead of throwing, and it is checked only
        // between records.
        while (position < length && !cancellationToken.IsCancellationRequested)
        {
            var currentPosition = binaryReader.ReadUInt32();
            var currentIndex = binaryReader.ReadByte();
            var nextPosition = binaryReader.ReadUInt32();
            var nextIndex = binaryReader.ReadByte();
            var dataSize = binaryReader.ReadInt32();
            // If the file ends early, ReadBytes returns fewer than dataSize bytes, but a cut-off
            // header throws EndOfStreamException.
            var data = binaryReader.ReadBytes(dataSize);

            EventLogData eventLogData = new EventLogData
            {
                RequestedDataPointer = new EventLogEntryPointer(currentPosition, currentIndex),
                NextDataPointer = new EventLogEntryPointer(nextPosition, nextIndex),
                Data = data
            };

            position = fileStream.Position;
            // Length is read again on each pass, so data appended to the file while reading is
            // still consumed.
            length = fileStream.Length;

            EventLogDataReaderProgress eventLogDataReaderProgress = new EventLogDataReaderProgress
            {
                Current = position,
                Total = length,
                EventLogData = eventLogData
            };
            ReadEventLogDataProgress?.Report(eventLogDataReaderProgress);

            yield return eventLogData;
        }
    }
}
