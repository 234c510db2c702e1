using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.EventLogs;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadDeviceEventLogEntries;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLogSyncPoint;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadUser;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteUser;

namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// An event log data source for a DoseVision2 device <see cref="IDeviceConnection"/>
/// </summary>
public sealed class DeviceConnectionEventLogDataSource : IEventLogDataSource
{
    /// <summary>
    /// Gets or sets a value indicating whether the full event log is to be pulled down (true), or whether only new log data is to be pulled down (false).
    /// </summary>
    public bool FullDownload { get; set; } = true;

    private readonly IDeviceConnection _deviceConnection;

    /// <summary>
    /// Gets or sets a value indicating where an additional force flush command is to be performed prior to a write command.
    /// This forces write cache to flush to the non-volatile memory.
    /// </summary>
    public bool ForceFlushBeforeWrite { get; set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceConnectionEventLogDataSource"/>
    /// </summary>
    /// <param name="deviceConnection">The device connection where the data is sourced from.</param>
    public DeviceConnectionEventLogDataSource(IDeviceConnection deviceConnection)
    {
        _deviceConnection = deviceConnection;
    }

    /// <summary>
    /// The event log data pointer has been read.
    /// </summary>
    public Action<ReadLogSyncPointResponse>? EventLogDataPointersRead { get; set; }

    /// <summary>
    /// Performs a force flush to the device.
    /// </summary>
    /// <param name="cancellationToken">Optional cancellation token to cancel the operation.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    private async Task ForceFlush(CancellationToken cancellationToken = default)
    {
        // Read the user...
        var user = await _deviceConnection.ReadUser(cancellationToken).ConfigureAwait(true);

        // ...then write it back to the device.
        await _deviceConnection.WriteUser(new WriteUserRequest()
        {
            DisplayName = user.DisplayName,
            Id = user.Id
        }, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Reads the event log data from the source.
    /// </summary>
    /// <param name="cancellationToken">Optional cancellation token to cancel the operation.</param>
    /// <returns>A collection of event log data.</returns>
    public async IAsyncEnumerable<EventLogData> ReadEventLogData([EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // Read the sync points
        var syncPoint = await _deviceConnection.ReadLogSyncPoint(cancellationToken).ConfigureAwait(false);
        // With no sync point the sequence is empty: no callback, no flush and no page read.
        if (syncPoint is null)
        {
            yield break;
        }

        // Subscribers see the pointers before any flush or page read.
        EventLogDataPointersRead?.Invoke(syncPoint);

        // Force a flush, if required.
        if (ForceFlushBeforeWrite)
        {
            await ForceFlush(cancellationToken).ConfigureAwait(false);
        }

        // Determine where the download is to begin.
        var readLogPointer = FullDownload
            ? EventLogEntryPointer.Default
            : syncPoint.UserEventLogDataPointer;
        // An invalid stored pointer falls back to a full download from the start.
        if (!readLogPointer.IsValid)
        {
            readLogPointer = EventLogEntryPointer.Default;
        }

        var currentPosition = readLogPointer.Position;
        var totalPosition = syncPoint.LatestEventLogDataPointer.Position;

        while (true)
        {
            EventLogData? response;
            try
            {
                response = await _deviceConnection.GetEventLogData(readLogPointer, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // The exception is logged and rethrown with its original stack, which ends the
                // enumeration.
                Console.WriteLine(e);
                throw;
            }

            // The pointer advances before reporting, so Current is the position after this page.
            readLogPointer = response.NextDataPointer;

            currentPosition = readLogPointer.Position;
            // Total comes from the sync point read once at the start, so entries logged during the
            // download are not counted in it.
            totalPosition = syncPoint.LatestEventLogDataPointer.Position;

            var progress = new EventLogDataReaderProgress
            {
                Current = currentPosition,
                Total = totalPosition,
                EventLogData = response
            };
            // Progress is reported before the page is handed to the caller.
            ReadEventLogDataProgress?.Report(progress);

            // The page is yielded before the end check, so the last page is always delivered.
            yield return response;

            if (!response.HasMoreData())
            {
                yield break;
            }

            // Cancellation between pages ends the sequence quietly instead of throwing. A read
            // already in progress gets the token itself.
            if (cancellationToken.IsCancellationRequested)
            {
                yield break;
            }
        }
    }

    /// <summary>
    /// Gets the progress report
    /// </summary>
    public IProgress<IEventLogDataReaderProgress>? ReadEventLogDataProgress { get; init; }
}
