/*
 * One reading in a dose session: dose, dose rate and timestamp.
 */
namespace Melnolin.DoseVision2.Devices.EventLogs;

public sealed record DoseSessionRecord
{
    public decimal Dose { get; init; }
    public decimal DoseRate { get; init; }

    public EventTimestamp Timestamp { get; init; }
}
