/*
 * One dose and dose-rate sample at a device timestamp, tied to its session through DoseSessionId.
 */
namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

public sealed class DoseRecordEntity
{
	public DoseSessionEntity DoseSession { get; init; } = null!;
	public Guid DoseSessionId { get; init; }
	public decimal Dose { get; init; }
	public decimal DoseRate { get; init; }
	public uint Timestamp { get; init; }
}
