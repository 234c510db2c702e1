/*
 * Describes one completed offline task as a sealed record, so instances compare by value. It hands
 * itself out through IDataBlockModelProvider.
 */
using Melnolin.DoseVision2.Devices.DataBlocks;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Models;

namespace Melnolin.DoseVision2.Application.Models;

/// <summary>
/// An application model characterising a completed task that occurs while the device is offline.
/// </summary>
public sealed record DataBlockModel : IDataBlockModelProvider
{
    public Guid Id { get; init; }

    public uint DeviceSerialNumber { get; init; }

    public UtcOffset UtcOffset { get; init; }

    public MapLocation? GpsLocation { get; init; }

    /// <summary>
    /// TaskName is the only settable property, so it can change after construction.
    /// </summary>
    public string TaskName { get; set; }

    public Dose AccumulatedDose { get; init; }

    public DoseRate PeakDoseRate { get; init; }

    public DataBlockType Type { get; init; }

    public DateTimeOffset Start { get; init; }

    public DateTimeOffset End { get; init; }

    public int PedDataBlockId { get; init; }

    public DataBlockWorkerRecord Worker { get; init; }

    public DataBlockDeviceRecord Device { get; init; }

    /// <summary>
    /// Rebuilt on every read from the device serial number and PED block number, so a
    /// with-expression copy gets a matching Reference.
    /// </summary>
    public DataBlockReference Reference => new(this.DeviceSerialNumber, this.PedDataBlockId);

    /// <summary>
    /// Returns this same instance, not a copy.
    /// </summary>
    DataBlockModel IDataBlockModelProvider.GetDataBlockModel()
    {
        return this;
    }
}
