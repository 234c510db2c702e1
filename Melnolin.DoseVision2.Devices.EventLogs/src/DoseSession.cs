/*
 * Immutable summary of one dose session, holding its readings, totals, optional user, start and
 * end timestamps, bounding event-log pointers and task or survey flags.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs;

public sealed record DoseSession
{
    /// <summary>
    /// Defaults to an empty array, so an unset Records is not null.
    /// </summary>
    public DoseSessionRecord[] Records { get; init; } = Array.Empty<DoseSessionRecord>();
    public decimal TotalDose { get; init; }
    public decimal PeakDoseRate { get; init; }
    public Guid? UserId { get; init; }
    public EventTimestamp StartTimestamp { get; init; }
    public EventTimestamp EndTimestamp { get; init; }

    public EventLogEntryPointer StartPointer { get; init; }

    public EventLogEntryPointer EndPointer { get; init; }

    public EventLogEntryGroup EventLogGroup { get; init; }

    public bool IsTask { get; init; }
    public bool IsSurvey { get; init; }
}
