/*
 * Describes one recorded dose session from a device: totals, timestamp span, pointers and log file
 * path for its raw data, upload state and per-sample Records.
 */
using System.Diagnostics.CodeAnalysis;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

[SuppressMessage("ReSharper", "CollectionNeverUpdated.Global")]
public sealed class DoseSessionEntity
{
	public Guid Id { get; init; }
	public uint SerialNumber { get; init; }
	public PedDeviceVariant Variant { get; init; }
	public decimal AccumulatedDose { get; init; }
	public decimal PeakDoseRate { get; init; }
	public Guid? UserId { get; init; }
	public uint StartTimestamp { get; init; }
	public uint EndTimestamp { get; init; }
	public long StartPointer { get; init; }
	public long EndPointer { get; init; }
	public string LogEventDataFilePath { get; init; } = null!;
	public Guid? CloudStorageId { get; set; }
	public bool RawDataUploaded { get; set; }
	public bool IsTask { get; init; }
	public bool IsSurvey { get; init; }
	/// <summary>
	/// Starts empty rather than null, so a session without loaded records reads as zero entries.
	/// </summary>
	public List<DoseRecordEntity> Records { get; init; } = new();
}
